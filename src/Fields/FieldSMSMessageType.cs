namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>Kind of SMS message a channel sends</summary>
    public class FieldSMSMessageType : Field<MessageTypeCode>
    {
        public FieldSMSMessageType(MessageTypeCode value)
            : base(value)
        { }
    }
}
