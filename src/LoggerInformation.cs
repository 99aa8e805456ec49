/*
 * Describes the read-only LI query reply, parsed into fifteen positional fields. The constructor
 * sets their order and the typed accessors rely on it. After the base parser fills the fields,
 * OnParse derives CanCompressMessages from the digital channel count and the first analogue
 * channel, and raises a change notification each time.
 */
using Valmebex.Logger.DeltaSeries.Commands;
using Valmebex.Logger.DeltaSeries.Fields;

namespace Valmebex.Logger.DeltaSeries.Commands
{

    /// <summary>
    /// Query for the logger's information
    /// </summary>
    public class LoggerInformation : DeltaCommand
    {
        /// <summary>
        /// Stays false until a reply is parsed or the public setter is used, since those are the
        /// only writers.
        /// </summary>
        private bool m_CanCompressMessages = false;

        /// <summary>
        /// The command name is fixed as LI; only the prefixes vary, defaulting to # and d.
        /// </summary>
        public LoggerInformation(string strSendPrefix = "#", string strReceivePrefix = "d")
            : base("LI", strSendPrefix, strReceivePrefix)
        {
            //Define the slots to hold the data

            IsReadOnly = true;
            Fields.Add(new FieldString());  // Logger type
            Fields.Add(new FieldFloat());   // Pressure Rating
            Fields.Add(new FieldFlag(true));// Has Modem
            Fields.Add(new FieldString());   // Current App Version
            Fields.Add(new FieldString());   // Boot Loader Version
            Fields.Add(new FieldString());   // Firmware Version
            Fields.Add(new FieldString());   // Serial Number
            Fields.Add(new FieldInt16(0));  // Number Of Digital Channels
            Fields.Add(new FieldAnalogChanDescCollection());  // Analog Channels
            Fields.Add(new FieldUInt8());   // Logger Max Channels
            Fields.Add(new FieldString());  // File System Capacity
            Fields.Add(new FieldUInt8());   // Preamble Length
            Fields.Add(new FieldWiringOptions()); // Wiring Options
            Fields.Add(new FieldEcoFlag()); // ECO-Only flag
            Fields.Add(new FieldInt32());   // Control Output Count

            IsVolatile = false;
        }

        /// <summary>
        /// Each accessor returns the field object itself, so its Value reads and changes the parsed
        /// data directly; indices follow the constructor, and because slot 11 sits between
        /// FileSystemCapacity and WiringOptions, WiringOptions reads index 12.
        /// </summary>
        public FieldString LoggerType { get { return (FieldString)Fields[0]; } }
        public FieldFloat PressureRating { get { return (FieldFloat)Fields[1]; } }
        public FieldFlag HasModem { get { return (FieldFlag)Fields[2]; } }
        public FieldString ApplicationVersion { get { return (FieldString)Fields[3]; } }
        public FieldString BootLoaderVersion { get { return (FieldString)Fields[4]; } }
        /// <summary>
        /// Reads slot 5, the slot the constructor labels as the firmware version.
        /// </summary>
        public FieldString SensorPICVersion { get { return (FieldString)Fields[5]; } }
        public FieldString SerialNumber { get { return (FieldString)Fields[6]; } }
        public FieldInt16 DigitalChannels { get { return (FieldInt16)Fields[7]; } }
        public FieldAnalogChanDescCollection AnalogueChannels { get { return (FieldAnalogChanDescCollection)Fields[8]; } }
        public FieldUInt8 LoggerMaxChannels { get { return (FieldUInt8)Fields[9]; } }
        public FieldString FileSystemCapacity { get { return (FieldString)Fields[10]; } }
        public FieldWiringOptions WiringOptions { get { return (FieldWiringOptions)Fields[12]; } }
        public FieldEcoFlag EcoFlag { get { return (FieldEcoFlag)Fields[13]; } }
        public FieldInt32 ControlOutputCount { get { return (FieldInt32)Fields[14]; } }

        /// <summary>
        /// Logger supports compressed messages.
        /// </summary>
        public bool CanCompressMessages
        {
            get { return m_CanCompressMessages; }
            set
            {
                m_CanCompressMessages = value;
                NotifyPropertyChanged("CanCompressMessages");
            }
        }

        /// <summary>
        /// The base parse runs first so the fields hold the reply before the flag is derived; the
        /// flag is updated even when the base parse fails, and that result is passed back
        /// unchanged. Example: 2 digital channels and a first analogue channel with IsInternal true
        /// give true, while 0 digital channels give false whatever the analogue list holds.
        /// </summary>
        protected override bool OnParse(string strCommand, out CommandFormatErrorReport error)
        {
            bool retVal = base.OnParse(strCommand, out error);
            if (DigitalChannels.Value > 0 && AnalogueChannels.Channels.Count > 0)
            {
                CanCompressMessages = AnalogueChannels.Channels[0].IsInternal;
            }
            else
            {
                CanCompressMessages = false;
            }

            return retVal;
        }
    }
}
