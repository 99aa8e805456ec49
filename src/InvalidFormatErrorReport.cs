namespace Valmebex.Logger.DeltaSeries.Commands
{
    /// <summary>
    /// The reply lacks the receive prefix, the command name or the "=", or has too few values.
    /// </summary>
    public class InvalidFormatErrorReport : CommandFormatErrorReport
    {
        public InvalidFormatErrorReport(string strText, DeltaCommand command)
            : base(strText, command)
        { }
    }
}
