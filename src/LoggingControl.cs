/*
 * Holds LOG start and stop settings as four date and time fields plus a purge byte count, and
 * joins each date with its time into LoggingStart and LoggingEnd. Turning CyclicLogging on backs
 * up the end fields and purge count, then writes fixed values; turning it off restores whichever
 * backups exist. After a parse, the cyclic flag is inferred from those same fixed values. Field
 * change events are mapped onto the combined property notifications.
 */
namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;
    using System;

    /// <summary>Set the START and STOP times for the Logging of data</summary>
    public class LoggingControl : DeltaCommand
    {

        private bool m_NeedsDateCoerce = false;

        private bool m_CyclicLogging = false;

        private bool m_UseMaximumDates = false;

        public bool CyclicLogging
        {
            get { return m_CyclicLogging; }
            set
            {
                m_CyclicLogging = value;
                SetCyclicLogging(value);
                NotifyPropertyChanged("CyclicLogging");
            }
        }
        /// <summary>
        /// On true, the end becomes 31 Dec 2099 at 23:59 and the purge count becomes 1048576 bytes
        /// (1024 × 1024); the time sits on 1 Jan of year 1 because only its clock part is read. On
        /// false, a field is restored only if a backup can be popped, so a field without one keeps
        /// its cyclic value.
        /// </summary>
        private void SetCyclicLogging(bool value)
        {
            if (value == true)
            {
                EndDate.PushBackup();
                EndDate.Value = new DateTime(2099, 12, 31);
                EndTime.PushBackup();
                EndTime.Value = new DateTime(1, 1, 1, 23, 59, 0);
                MinBytesBeforePurge.PushBackup();
                MinBytesBeforePurge.Value = 1048576;
            }
            else
            {
                object end;
                if (EndDate.TryPopBackup(out end))
                {
                    EndDate.Value = (DateTime)end;
                }
                object time;
                if (EndTime.TryPopBackup(out time))
                {
                    EndTime.Value = (DateTime)time;
                }
                object bytes;
                if (MinBytesBeforePurge.TryPopBackup(out bytes))
                {
                    // The popped value is unboxed as UInt32, matching the FieldUInt32 in slot 4.
                    MinBytesBeforePurge.Value = (UInt32)bytes;
                }
            }
        }

        public readonly static DateTime MAX_DATE = new DateTime(2099, 12, 31, 23, 59, 59);

        /// <summary>
        /// A parsed reply counts as cyclic only when the end date is 31 Dec 2099, the end time
        /// is 23:59 and the purge size is not 0, as SetCyclicLogging writes them. If the date does
        /// not match, the flag is left as it was and no change is raised.
        /// </summary>
        private void SetCyclicLoggingFromParse()
        {
            if (EndDate.Value == new DateTime(2099, 12, 31))
            {
                if (EndTime.Value.Hour == 23)
                {
                    if (EndTime.Value.Minute == 59 && MinBytesBeforePurge.Value != 0)
                    {
                        // The backing field is written directly rather than through the setter, so
                        // parsing neither pushes backups nor rewrites the end fields.
                        m_CyclicLogging = true;
                    }
                    else
                    {
                        m_CyclicLogging = false;
                    }
                }
                else
                {
                    m_CyclicLogging = false;
                }
                NotifyPropertyChanged("CyclicLogging");
            }
        }

        /// <summary>
        /// Joins EndDate's day with EndTime's clock: an end date of 31 Dec 2099 and an end time of
        /// 23:59:00 give 31 Dec 2099 23:59:00. The setter splits a value the same way and drops
        /// fractions of a second.
        /// </summary>
        public DateTime LoggingEnd
        {
            get
            {
                return new DateTime(EndDate.Value.Year, EndDate.Value.Month, EndDate.Value.Day,
                    EndTime.Value.Hour, EndTime.Value.Minute, EndTime.Value.Second);
            }
            set
            {
                EndDate.Value = new DateTime(value.Year, value.Month, value.Day);
                EndTime.Value = new DateTime(1, 1, 1, value.Hour, value.Minute, value.Second);
                NotifyPropertyChanged("LoggingEnd");
            }
        }

        /// <summary>
        /// Mirrors LoggingEnd for the start fields; Date_ValueChanged also raises this name when
        /// the start fields themselves change.
        /// </summary>
        public DateTime LoggingStart
        {
            get
            {
                return new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day,
                    StartTime.Value.Hour, StartTime.Value.Minute, StartTime.Value.Second);
            }
            set
            {
                StartDate.Value = new DateTime(value.Year, value.Month, value.Day);
                StartTime.Value = new DateTime(1, 1, 1, value.Hour, value.Minute, value.Second);
                NotifyPropertyChanged("LoggingStart");
            }
        }

        public FieldDateTime StartDate { get { return Fields[0] as FieldDateTime; } }
        public FieldDateTime StartTime { get { return Fields[1] as FieldDateTime; } }
        public FieldDateTime EndDate { get { return Fields[2] as FieldDateTime; } }
        public FieldDateTime EndTime { get { return Fields[3] as FieldDateTime; } }
        public FieldUInt32 MinBytesBeforePurge { get { return Fields[4] as FieldUInt32; } }

        /// <summary>
        /// All four date and time fields share one handler, so edits made through the fields also
        /// reach LoggingStart and LoggingEnd listeners.
        /// </summary>
        public LoggingControl(string strSendPrefix, string strReceivePrefix)
            : base("LOG", strSendPrefix, strReceivePrefix)
        {
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.Date));      // Start DATE
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.ShortTime)); // Start TIME
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.Date));      // End DATE
            Fields.Add(new FieldDateTime(FieldDateTime.DisplayType.ShortTime)); // End TIME
            Fields.Add(new FieldUInt32());                                      // Bytes before decimation.

            StartDate.ValueChanged += Date_ValueChanged;
            StartTime.ValueChanged += Date_ValueChanged;
            EndDate.ValueChanged += Date_ValueChanged;
            EndTime.ValueChanged += Date_ValueChanged;
        }

        private DateTime m_TempStart = DateTime.MinValue;

        private DateTime m_TempEnd = DateTime.MaxValue;

        /// <summary>
        /// Picks the combined property to announce by comparing the sender field by reference with
        /// the start and end fields.
        /// </summary>
        private void Date_ValueChanged(object sender, ValueChangedEventsArgs<DateTime> e)
        {
            if (e.Field == StartDate || e.Field == StartTime)
            {
                NotifyPropertyChanged("LoggingStart");
            }

            if (e.Field == EndDate || e.Field == EndTime)
            {
                NotifyPropertyChanged("LoggingEnd");
            }
        }

        /// <summary>
        /// The cyclic flag is derived even when the base parse fails, and the base result is
        /// returned unchanged.
        /// </summary>
        protected override bool OnParse(string strCommand, out CommandFormatErrorReport error)
        {
            bool retVal = base.OnParse(strCommand, out error);
            SetCyclicLoggingFromParse();
            return retVal;
        }
    }
}
