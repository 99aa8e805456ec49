namespace Valmebex.Logger.DeltaSeries.Commands
{
    /// <summary>
    /// Why a reply could not be read: the text received and the command that read it.
    /// </summary>
    public abstract class CommandFormatErrorReport
    {
        public string Text { get; private set; }
        public DeltaCommand Command { get; private set; }

        protected CommandFormatErrorReport(string strText, DeltaCommand command)
        {
            Text = strText;
            Command = command;
        }
    }
}
