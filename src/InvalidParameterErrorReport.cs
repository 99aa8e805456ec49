namespace Valmebex.Logger.DeltaSeries.Commands
{
    /// <summary>
    /// A value of the reply that its field cannot read; FieldIndex is -1 when no single field is
    /// to blame.
    /// </summary>
    public class InvalidParameterErrorReport : CommandFormatErrorReport
    {
        public int FieldIndex { get; private set; }

        public InvalidParameterErrorReport(string strText, DeltaCommand command, int fieldIndex)
            : base(strText, command)
        {
            FieldIndex = fieldIndex;
        }
    }
}
