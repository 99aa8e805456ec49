namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>The logger's wiring options code</summary>
    public class FieldWiringOptions : Field<int>
    {
    }
}
