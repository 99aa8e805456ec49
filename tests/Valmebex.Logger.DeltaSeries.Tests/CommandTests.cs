/*
 * xUnit checks of the text that commands send and of how they read replies, using "#" as the send
 * prefix and "d" as the receive prefix. Each fact sets field values and asserts ToString. It then
 * feeds reply strings to Parse and asserts the field values, or the type of error report, index
 * and command that come back.
 */
namespace Valmebex.Logger.DeltaSeries.Tests
{
    using Commands;
    using Fields;
    using System;
    using Xunit;

    public class CommandTests
    {
        /// <summary>
        /// Fifteen comma-separated values; the analogue channels "1;0" use ";" so they stay one
        /// value when the reply is cut at commas.
        /// </summary>
        private const string INFORMATION_REPLY = "dLI=DELTA-4,16.5,1,2.10,1.02,3.4,SN12345,2,1;0,8,64MB,12,3,0,2";

        [Fact]
        public void LoggerInformationQueriesAndReadsTheReply()
        {
            LoggerInformation information = new LoggerInformation();
            // A read-only command goes out as a query: send prefix and name with no "=" or values.
            Assert.Equal("#LI", information.ToString(CommandFormat.Normal));
            Assert.True(information.VerifyResponse(INFORMATION_REPLY));

            CommandFormatErrorReport error;
            Assert.True(information.Parse(INFORMATION_REPLY, out error));
            Assert.Equal("DELTA-4", information.LoggerType.Value);
            Assert.Equal(16.5f, information.PressureRating.Value);
            Assert.True(information.HasModem.Value);
            Assert.Equal("2.10", information.ApplicationVersion.Value);
            Assert.Equal("1.02", information.BootLoaderVersion.Value);
            Assert.Equal("3.4", information.SensorPICVersion.Value);
            Assert.Equal("SN12345", information.SerialNumber.Value);
            // The 2 after the serial number is the digital channel count, which the last
            // assertions also vary.
            Assert.Equal(2, information.DigitalChannels.Value);
            Assert.Equal(new[] { true, false }, information.AnalogueChannels.Channels.ConvertAll(c => c.IsInternal));
            Assert.Equal(8, information.LoggerMaxChannels.Value);
            Assert.Equal("64MB", information.FileSystemCapacity.Value);
            Assert.Equal(3, information.WiringOptions.Value);
            Assert.False(information.EcoFlag.Value);
            Assert.Equal(2, information.ControlOutputCount.Value);
            Assert.True(information.CanCompressMessages);

            // Changing only the digital channel count from 2 to 0 must turn CanCompressMessages
            // from true to false.
            Assert.True(information.Parse(INFORMATION_REPLY.Replace("SN12345,2,", "SN12345,0,"), out error));
            Assert.False(information.CanCompressMessages);
        }

        [Fact]
        public void MEErrorResultCodeReadsTheMessage()
        {
            MEErrorResultCode code = new MEErrorResultCode();
            CommandFormatErrorReport error;
            // This reply has no "=" form; the test expects the text after "+CME ERROR: " to become
            // Message.
            Assert.True(code.Parse("+CME ERROR: SIM failure", out error));
            Assert.Equal("SIM failure", code.Message.Value);

            // The last value keeps any further commas.
            Assert.True(code.Parse("+CME ERROR: SIM PIN, PUK required", out error));
            Assert.Equal("SIM PIN, PUK required", code.Message.Value);
        }

        [Fact]
        public void MakeDirectorySendsThePathAlsoFromANewField()
        {
            MakeDirectory command = new MakeDirectory("#", "d");
            command.DirectoryPath.Value = "DATA";
            Assert.Equal("#MKDIR=DATA", command.ToString(CommandFormat.Normal));

            FieldString path = new FieldString();
            path.Value = "LOGS";
            // Swapping in a new field object must change what ToString writes, so the command
            // reads the current field and keeps no earlier copy.
            command.DirectoryPath = path;
            Assert.Equal("#MKDIR=LOGS", command.ToString(CommandFormat.Normal));
        }

        [Fact]
        public void ModbusCommandGoesOutUnderItsChannelAndRefusesAnotherChannel()
        {
            // No prefixes are passed, yet the command goes out as "#MOD3", with the channel number
            // added to the name. It carries an interval and nine flags, so setting flow and FTP
            // must put 1 only in the third and last places.
            ModbusCommand command = new ModbusCommand(3);
            command.LogInterval.Value = TimeSpan.FromMinutes(15);
            command.IsFlowEnabled.Value = true;
            command.IsFTPEnabled.Value = true;
            Assert.Equal("#MOD3=00:15:00,0,1,0,0,0,0,0,0,1", command.ToString(CommandFormat.Normal));

            CommandFormatErrorReport error;
            Assert.True(command.Parse("dMOD3=01:00:00,1,0,0,0,0,0,0,0,0", out error));
            Assert.Equal(TimeSpan.FromHours(1), command.LogInterval.Value);
            Assert.True(command.IsVelocityEnabled.Value);
            Assert.False(command.IsFlowEnabled.Value);

            // The name includes the channel, so a MOD4 reply fails both the prefix check and
            // VerifyPrefix, and Parse leaves its InvalidFormatErrorReport.
            Assert.False(command.VerifyResponse("dMOD4=01:00:00,1,0,0,0,0,0,0,0,0"));
            Assert.False(command.Parse("dMOD4=01:00:00,1,0,0,0,0,0,0,0,0", out error));
            Assert.IsType<InvalidFormatErrorReport>(error);
        }

        [Fact]
        public void ModemConfigWritesTheModemFile()
        {
            // The modem settings go out as an FWRITE of the modem file path followed by AT lines,
            // each ending in Environment.NewLine.
            ModemConfig config = new ModemConfig("#", "d");
            config.Band.Value = 3;
            config.UserId.Value = "web";
            config.Pswd.Value = "secret";
            string nl = Environment.NewLine;
            Assert.Equal("#FWRITE=CONFIG\\MDMCFG.ATS,AT#BND=3" + nl + "AT#USERID=\"web\"" + nl
                + "AT#PASSW=\"secret\"" + nl + "AT#SKTSAV" + nl, config.ToString(CommandFormat.Normal));

            // With band -1 and an empty user id, the test expects no lines at all, not even the
            // password line or AT#SKTSAV, only the path and its comma.
            config.Band.Value = -1;
            config.UserId.Value = "";
            Assert.Equal("#FWRITE=CONFIG\\MDMCFG.ATS,", config.ToString(CommandFormat.Normal));

            CommandFormatErrorReport error;
            Assert.True(config.VerifyResponse("dFWRITE=CONFIG\\MDMCFG.ATS,"));
            Assert.True(config.Parse("dFWRITE=CONFIG\\MDMCFG.ATS,AT#SKTSAV", out error));
            // Without the comma the path has no lines value, and the report expected is
            // InvalidParameterErrorReport with FieldIndex -1 rather than a format error.
            Assert.False(config.Parse("dFWRITE=CONFIG\\MDMCFG.ATS", out error));
            Assert.Equal(-1, Assert.IsType<InvalidParameterErrorReport>(error).FieldIndex);

            // The password holds "="; the reply is split at the first "=" only, so "a=b" survives
            // and the text reads back unchanged.
            string lines = "CONFIG\\MDMCFG.ATS,AT#BND=5" + nl + "AT#USERID=\"web\"" + nl + "AT#PASSW=\"a=b\"" + nl
                + "AT#SKTSAV" + nl;
            Assert.True(config.Parse("dFWRITE=" + lines, out error));
            Assert.Equal(5, config.Band.Value);
            Assert.Equal("#FWRITE=" + lines, config.ToString(CommandFormat.Normal));
        }

        [Fact]
        public void RepliesThatCannotBeReadAreReported()
        {
            LoggingControl control = new LoggingControl("#", "d");
            CommandFormatErrorReport error;

            // Four values where five are needed is a format error, and the report keeps the
            // command that read it.
            Assert.False(control.Parse("dLOG=01/08/2026,09:30,31/08/2026,17:45", out error));
            Assert.IsType<InvalidFormatErrorReport>(error);
            Assert.Same(control, error.Command);

            // "9h30" fails the exact HH:mm time format, so the report names field 1, the start
            // time.
            Assert.False(control.Parse("dLOG=01/08/2026,9h30,31/08/2026,17:45,0", out error));
            Assert.Equal(1, Assert.IsType<InvalidParameterErrorReport>(error).FieldIndex);

            // A wrong command name, a missing "d" receive prefix and a missing "=" each give a
            // format error.
            Assert.False(control.Parse("dMKDIR=01/08/2026,09:30,31/08/2026,17:45,0", out error));
            Assert.IsType<InvalidFormatErrorReport>(error);
            Assert.False(control.Parse("LOG=01/08/2026,09:30,31/08/2026,17:45,0", out error));
            Assert.IsType<InvalidFormatErrorReport>(error);
            Assert.False(control.Parse("dLOG", out error));
            Assert.IsType<InvalidFormatErrorReport>(error);
        }
    }
}
