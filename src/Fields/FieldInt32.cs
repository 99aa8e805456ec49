namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>32-bit signed integer</summary>
    public class FieldInt32 : Field<int>
    {
    }
}
