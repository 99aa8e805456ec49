namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>One analogue channel of the logger</summary>
    public class AnalogChanDesc
    {
        public bool IsInternal { get; set; }
    }
}
