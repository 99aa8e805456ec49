/*
 * Defines the MOD channel command as ten positional fields, a log interval followed by nine flags,
 * each reached through a property that casts its slot. The other ChannelConfigCommand members are
 * overridden to return freshly built default fields rather than slots.
 */
namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;

    /// <summary>
    /// Verb used to set all properties of a Modbus channel
    /// </summary>
    public class ModbusCommand : ChannelConfigCommand
    {
        /// <summary>
        /// Slot 0 is the only interval held in Fields; SampleInterval and MinMaxSampleInterval
        /// below do not read Fields.
        /// </summary>
        public override FieldTimeInterval LogInterval
        {
            get { return (FieldTimeInterval)Fields[0]; }
        }

        public FieldFlag IsVelocityEnabled
        {
            get { return (FieldFlag)Fields[1]; }
        }

        public FieldFlag IsFlowEnabled
        {
            get { return (FieldFlag)Fields[2]; }
        }

        public FieldFlag IsCumulativeTotalEnabled
        {
            get { return (FieldFlag)Fields[3]; }
        }

        public FieldFlag IsPressureEnabled
        {
            get { return (FieldFlag)Fields[4]; }
        }

        public FieldFlag IsTemperatureEnabled
        {
            get { return (FieldFlag)Fields[5]; }
        }

        public FieldFlag ForwardVolume
        {
            get { return (FieldFlag)Fields[6]; }
        }

        public FieldFlag ReverseVolume
        {
            get { return (FieldFlag)Fields[7]; }
        }

        public FieldFlag Flags
        {
            get { return (FieldFlag)Fields[8]; }
        }

        public FieldFlag IsFTPEnabled
        {
            get { return (FieldFlag)Fields[9]; }
        }

        /// <summary>
        /// Verb used to set all properties of a Modbus channel
        /// </summary>
        public ModbusCommand(int channelnumber, string strSendPrefix = "#", string strReceivePrefix = "d") :
            base("MOD", channelnumber, strSendPrefix, strReceivePrefix)
        {
            // The add order defines the indices the properties above use: 0 for the interval, and
            // 1 to 9 for the flags from velocity through FTP.
            Fields.Add(new FieldTimeInterval());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());
            Fields.Add(new FieldFlag());

        }

        /// <summary>
        /// Each get builds a new FieldFlag, so a value set on the returned object is lost by the
        /// next read and never reaches Fields; the same holds for every override below.
        /// </summary>
        public override FieldFlag Enabled
        {
            get { return new FieldFlag(); }
        }

        public override FieldFlag IsShadowChannel
        {
            get { return new FieldFlag(); }
        }

        public override FieldFlag MessagingEnabled
        {
            get { return new FieldFlag(); }
        }

        public override FieldTimeInterval SampleInterval
        {
            get { return new FieldTimeInterval(); }
        }

        public override FieldLoggingFunctionEnum ChannelDescriptionEnum
        {
            get { return new FieldLoggingFunctionEnum(); }
        }

        public override FieldTimeInterval MinMaxSampleInterval
        {
            get { return new FieldTimeInterval(); }
        }

        public override FieldTimeInterval SMSDataInterval
        {
            get { return new FieldTimeInterval(); }
        }

        public override FieldSMSMessageType SMSMessageType
        {
            // A new field is built on each read, always with MessageTypeCode.None.
            get { return new FieldSMSMessageType(MessageTypeCode.None); }
        }

        public override FieldUnits UnitsEnum
        {
            get
            {
                return new FieldUnits();
            }
        }
    }
}
