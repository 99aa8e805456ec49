namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>Single precision number</summary>
    public class FieldFloat : Field<float>
    {
    }
}
