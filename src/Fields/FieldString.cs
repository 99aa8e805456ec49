namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>Text</summary>
    public class FieldString : Field<string>
    {
    }
}
