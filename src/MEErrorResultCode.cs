namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;
    /// <summary>
    /// Command for a mobile equipment error result code.
    /// </summary>
    public class MEErrorResultCode : DeltaCommand
    {
        private const string PREFIX = "+";
        private const string COMMAND_NAME = "CME ERROR";

        public FieldString Message { get { return (FieldString)Fields[0]; } }

        public MEErrorResultCode()
            : this(PREFIX, PREFIX )
        { }

        public MEErrorResultCode(string strSendPrefix, string strReceivePrefix)
            : base(COMMAND_NAME, strSendPrefix, strReceivePrefix)
        {
            Fields.Add(new FieldString());
        }

        protected override bool OnParse(string strCommand, out CommandFormatErrorReport error)
        {
            // The reply arrives as "CME ERROR: text"; the colon becomes "=" so the base parser can
            // split name and value. Every colon is replaced, including any in the message.
            strCommand = strCommand.Replace(":", "=");

            return base.OnParse(strCommand, out error);
        }
    }
}
