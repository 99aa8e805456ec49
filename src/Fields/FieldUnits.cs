namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>The logger's units code</summary>
    public class FieldUnits : Field<int>
    {
    }
}
