namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>32-bit unsigned integer</summary>
    public class FieldUInt32 : Field<uint>
    {
    }
}
