/*
 * xUnit checks of the "LOG" command as sent by Log and by LoggingControl: the five values written,
 * replies read back into start and end, cyclic logging swapping in a maximum end and purge size,
 * and PropertyChanged notices. Each LoggingControl test starts from NewControl or a fresh
 * instance.
 */
namespace Valmebex.Logger.DeltaSeries.Tests
{
    using Commands;
    using System;
    using System.Collections.Generic;
    using Xunit;

    public class LoggingTests
    {
        /// <summary>A command from 01/08/2026 09:30 to 31/08/2026 17:45.</summary>
        private static LoggingControl NewControl()
        {
            LoggingControl control = new LoggingControl("#", "d");
            control.LoggingStart = new DateTime(2026, 8, 1, 9, 30, 0);
            control.LoggingEnd = new DateTime(2026, 8, 31, 17, 45, 0);
            return control;
        }

        [Fact]
        public void LogGoesOutAsLogAndReadsItsReply()
        {
            // "IGNORED" is passed as the name, yet the test expects the command to go out as LOG.
            // Dates and times are set separately, with times placed on day 1 of year 1.
            Log log = new Log("IGNORED", "#", "d");
            log.LoggingStartDate = new DateTime(2026, 8, 1);
            log.LoggingStartTime = new DateTime(1, 1, 1, 9, 30, 0);
            log.LoggingEndData = new DateTime(2026, 8, 31);
            log.LoggingEndTime = new DateTime(1, 1, 1, 17, 45, 0);
            log.MinBytesBeforePurge = 4096;
            Assert.Equal("#LOG=01/08/2026,09:30,31/08/2026,17:45,4096", log.ToString(CommandFormat.Normal));

            CommandFormatErrorReport error;
            // A successful Parse sets error to null, and here accepts -1 as the purge size.
            Assert.True(log.Parse("dLOG=02/09/2026,06:05,30/09/2026,23:10,-1", out error));
            Assert.Null(error);
            Assert.Equal(new DateTime(2026, 9, 2), log.LoggingStartDate);
            // A time value is read onto day 1 of year 1, so 06:05 comes back with no date part.
            Assert.Equal(new DateTime(1, 1, 1, 6, 5, 0), log.LoggingStartTime);
            Assert.Equal(new DateTime(2026, 9, 30), log.LoggingEndData);
            Assert.Equal(new DateTime(1, 1, 1, 23, 10, 0), log.LoggingEndTime);
            Assert.Equal(-1, log.MinBytesBeforePurge);
        }

        [Fact]
        public void LoggingControlWritesStartAndEndAndReadsThemBack()
        {
            LoggingControl control = NewControl();
            // Start and end are each written as a date value and a time value; the purge size
            // starts at 0.
            Assert.Equal("#LOG=01/08/2026,09:30,31/08/2026,17:45,0", control.ToString(CommandFormat.Normal));

            CommandFormatErrorReport error;
            Assert.True(control.Parse("dLOG=02/08/2026,10:00,30/08/2026,18:15,512", out error));
            // The date and time values of the reply are joined back into one DateTime, so 10:00
            // moves the start forward by half an hour.
            Assert.Equal(new DateTime(2026, 8, 2, 10, 0, 0), control.LoggingStart);
            Assert.Equal(new DateTime(2026, 8, 30, 18, 15, 0), control.LoggingEnd);
            // The purge size is unsigned here, hence 512u.
            Assert.Equal(512u, control.MinBytesBeforePurge.Value);
        }

        [Fact]
        public void CyclicLoggingOnWritesMaximumEndAndOffRestoresIt()
        {
            LoggingControl control = NewControl();
            control.MinBytesBeforePurge.Value = 4096;

            control.CyclicLogging = true;
            // Cyclic logging keeps the start but writes the maximum end at 23:59 and a purge size
            // of 1048576.
            Assert.Equal("#LOG=01/08/2026,09:30,31/12/2099,23:59,1048576", control.ToString(CommandFormat.Normal));

            control.CyclicLogging = false;
            // Switching cyclic logging off restores the end and the purge size set before it was
            // switched on.
            Assert.Equal(new DateTime(2026, 8, 31, 17, 45, 0), control.LoggingEnd);
            Assert.Equal(4096u, control.MinBytesBeforePurge.Value);
        }

        [Fact]
        public void ReplyMovingOnlyTheTimesNotifiesStartAndEnd()
        {
            LoggingControl control = NewControl();
            List<string> changed = new List<string>();
            control.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            CommandFormatErrorReport error;
            // Only the times differ from NewControl (10:15 and 18:00); the dates are the same, yet
            // notices for both LoggingStart and LoggingEnd are expected.
            Assert.True(control.Parse("dLOG=01/08/2026,10:15,31/08/2026,18:00,0", out error));
            Assert.Contains("LoggingStart", changed);
            Assert.Contains("LoggingEnd", changed);
        }

        [Fact]
        public void EchoOfACyclicCommandReadsAsCyclic()
        {
            LoggingControl control = new LoggingControl("#", "d");
            control.CyclicLogging = true;
            LoggingControl reader = new LoggingControl("#", "d");
            CommandFormatErrorReport error;
            // Substring(1) drops the one-character "#" so the echoed text reads as a reply, and
            // another instance must recognise cyclic logging from the values alone.
            Assert.True(reader.Parse("d" + control.ToString(CommandFormat.Normal).Substring(1), out error));
            Assert.True(reader.CyclicLogging);

            // The same maximum end date and purge size with 22:00 instead of 23:59 must not count
            // as cyclic.
            Assert.True(reader.Parse("dLOG=01/08/2026,09:30,31/12/2099,22:00,1048576", out error));
            Assert.False(reader.CyclicLogging);
        }
    }
}
