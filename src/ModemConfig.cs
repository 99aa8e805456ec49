/*
 * Turns modem settings into lines of AT commands stored in a configuration file on the logger, and
 * uses a FileWriteString for the wire format. ToString first rebuilds the file's lines from the
 * Band, UserId and Pswd fields. Parsing goes the other way: the file command parses the reply, and
 * its lines are then read back into the fields. Response and prefix checks are handed to the same
 * file command.
 */
using System;
using System.Text;
using Valmebex.Logger.DeltaSeries.Commands;
using Valmebex.Logger.DeltaSeries.Fields;

namespace Valmebex.Logger.DeltaSeries.Commands
{

    /// <summary>
    /// Verb used to set all parameters related to the modem ISP
    /// </summary>
    public class ModemConfig : DeltaCommand
    {
        public const string MODEM_FILE_NAME = "CONFIG\\MDMCFG.ATS";

        private const string AT = "AT#";
        private const string BND = "BND";
        private const string USER_ID = "USERID";
        private const string PASSW = "PASSW";
        private const string SKTSAV = "SKTSAV";

        /// <summary>
        /// Built once in the constructor and reused for every send and parse, so its Lines value
        /// carries over between calls.
        /// </summary>
        private FileWriteString m_writefile;

        public FieldInt32 Band { get { return (FieldInt32)Fields[0]; } }
        public FieldString UserId { get { return (FieldString)Fields[1]; } }
        public FieldString Pswd { get { return (FieldString)Fields[2]; } }
        public FieldString SktSave { get { return (FieldString)Fields[3]; } }

        private string BandCommand { get { return string.Format("{0}{1}={2}", AT, BND, Band.ToString()); } }
        private string UserIdCommand { get { return string.Format("{0}{1}=\"{2}\"", AT, USER_ID, UserId.Value); } }
        private string PswdCommand { get { return string.Format("{0}{1}=\"{2}\"", AT, PASSW, Pswd.Value); } }
        private string SktSaveCommand { get { return string.Format("{0}{1}", AT, SKTSAV); } }

        public ModemConfig(string strSendPrefix, string strReceivePrefix)
            : base(MODEM_FILE_NAME, strSendPrefix, strReceivePrefix)
        {
            m_writefile = new FileWriteString(strSendPrefix, strReceivePrefix, MODEM_FILE_NAME);
            m_writefile.FilePath.Value = CommandPrefix;
            m_writefile.AcceptChanges();

            Fields.Add(new FieldInt32());
            Fields.Add(new FieldString());
            Fields.Add(new FieldString());
            Fields.Add(new FieldString());
        }

        /// <summary>
        /// A band of -1 leaves out the band line, and an empty user id leaves out the user,
        /// password and socket-save lines together. Example: a set band, user "u" and password "p"
        /// give AT#BND= followed by the band text, then AT#USERID="u", AT#PASSW="p" and AT#SKTSAV,
        /// one per line.
        /// </summary>
        private void UpdateWriteCommand()
        {
            StringBuilder bld = new StringBuilder();
            if (this.Band.Value != -1) { bld.AppendLine(BandCommand); }
            if (!string.IsNullOrEmpty(this.UserId.Value))
            {
                bld.AppendLine(UserIdCommand);
                bld.AppendLine(PswdCommand);
                bld.AppendLine(SktSaveCommand);
            }
            m_writefile.Lines.Value = bld.ToString();
        }

        /// <summary>
        /// Reads the fields back from the file's lines; a missing band line gives a band of -1.
        /// </summary>
        private bool ReadWriteCommand()
        {
            this.Band.Value = -1;
            this.UserId.Value = this.Pswd.Value = string.Empty;
            // Splitting on both CR and LF and dropping empty entries handles CRLF endings. The
            // value is the text after the first '=', with surrounding quotes trimmed; a line with
            // no '=' yields the whole line. Lines that match no known prefix are ignored, and a
            // band that fails to parse ends the read with false.
            foreach (string line in m_writefile.Lines.Value.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string value = line.Substring(line.IndexOf('=') + 1).Trim('"');
                if (line.StartsWith(AT + BND + "=") && !this.Band.Parse(value)) { return false; }
                if (line.StartsWith(AT + USER_ID + "=")) { this.UserId.Value = value; }
                if (line.StartsWith(AT + PASSW + "=")) { this.Pswd.Value = value; }
            }
            return true;
        }

        protected override bool OnParse(string strCommand, out CommandFormatErrorReport error)
        {
            try
            {
                // Parsing is handed to the file write command and its lines are read back into the
                // fields; any exception becomes a format error, and a false result is reported as an
                // invalid parameter.
                if (!m_writefile.Parse(strCommand, out error) || !ReadWriteCommand())
                {
                    error = new InvalidParameterErrorReport(strCommand, this, -1);
                    return false;
                }
            }
            catch
            {
                error = new InvalidFormatErrorReport(strCommand, this);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whatever format is asked for, the lines are rebuilt first and the file command renders
        /// them in Normal format.
        /// </summary>
        public override string ToString(CommandFormat format)
        {
            UpdateWriteCommand();
            return m_writefile.ToString(CommandFormat.Normal);
        }

        public override bool VerifyResponse(string a_Data)
        {
            return m_writefile.VerifyResponse(a_Data);
        }

        public override bool VerifyPrefix(string prefixToCheck)
        {
            return m_writefile.VerifyPrefix(prefixToCheck);
        }
    }
}
