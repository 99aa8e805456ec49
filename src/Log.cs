/*
 * Wraps a LOG command as five positional fields: start date, start time, end date, end time and a
 * purge byte count. Each is exposed through a typed property that casts the matching slot in
 * Fields. The constructor sets the slot order, so every property index depends on it.
 */
namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;
    using System;

    /// <summary>Logging start and end dates and times</summary>
    public class Log : DeltaCommand
    {
        public DateTime LoggingStartDate
        {
            get { return (Fields[0] as FieldDateTime).Value; }
            set { (Fields[0] as FieldDateTime).Value = value; }
        }

        public DateTime LoggingStartTime
        {
            get { return (Fields[1] as FieldDateTime).Value; }
            set { (Fields[1] as FieldDateTime).Value = value; }
        }

        /// <summary>
        /// Reads slot 2, the end date; the time of day for the end is held separately in slot 3.
        /// </summary>
        public DateTime LoggingEndData
        {
            get { return (Fields[2] as FieldDateTime).Value; }
            set { (Fields[2] as FieldDateTime).Value = value; }
        }

        public DateTime LoggingEndTime
        {
            get { return (Fields[3] as FieldDateTime).Value; }
            set { (Fields[3] as FieldDateTime).Value = value; }
        }

        public int MinBytesBeforePurge
        {
            get { return (Fields[4] as FieldInt32).Value; }
            set { (Fields[4] as FieldInt32).Value = value; }
        }

        /// <summary>
        /// After the base constructor runs, CommandPrefix is set to LOG whatever prefix was passed
        /// in; the fields must be added in this order because each property reads a fixed index.
        /// </summary>
        public Log(string strCommandPrefix, string strSendPrefix, string strReceivePrefix)
            : base(strCommandPrefix, strSendPrefix, strReceivePrefix)
        {
            CommandPrefix = "LOG";
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.Date));      // Start DATE
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.ShortTime)); // Start TIME
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.Date));      // End DATE
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.ShortTime)); // End TIME
            Fields.Add(new FieldInt32());                                       // Bytes before purge
        }
    }
}
