namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;
    using System.Text.RegularExpressions;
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
            // The reply arrives as "CME ERROR: text"; the first colon becomes "=" so the base parser
            // can split name and value, and any colon in the message stays.
            strCommand = new Regex(":").Replace(strCommand, "=", 1);

            return base.OnParse(strCommand, out error);
        }
    }
}
