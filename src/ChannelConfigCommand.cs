namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;

    /// <summary>
    /// Base of the commands that configure one channel; the command goes out under its name
    /// followed by the channel number.
    /// </summary>
    public abstract class ChannelConfigCommand : DeltaCommand
    {
        public abstract FieldTimeInterval LogInterval { get; }
        public abstract FieldFlag Enabled { get; }
        public abstract FieldFlag IsShadowChannel { get; }
        public abstract FieldFlag MessagingEnabled { get; }
        public abstract FieldTimeInterval SampleInterval { get; }
        public abstract FieldLoggingFunctionEnum ChannelDescriptionEnum { get; }
        public abstract FieldTimeInterval MinMaxSampleInterval { get; }
        public abstract FieldTimeInterval SMSDataInterval { get; }
        public abstract FieldSMSMessageType SMSMessageType { get; }
        public abstract FieldUnits UnitsEnum { get; }

        protected ChannelConfigCommand(string strCommandPrefix, int channelNumber, string strSendPrefix, string strReceivePrefix)
            : base(strCommandPrefix + channelNumber, strSendPrefix, strReceivePrefix)
        { }
    }
}
