namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>Kind of SMS message a channel sends</summary>
    public enum MessageTypeCode
    {
        None
    }
}
