namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>The logger only works in ECO mode, 1 or 0</summary>
    public class FieldEcoFlag : FieldFlag
    {
    }
}
