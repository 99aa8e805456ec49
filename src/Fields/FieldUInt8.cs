namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>8-bit unsigned integer</summary>
    public class FieldUInt8 : Field<byte>
    {
    }
}
