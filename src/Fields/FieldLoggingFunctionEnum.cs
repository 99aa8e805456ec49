namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>The logger's logging function code</summary>
    public class FieldLoggingFunctionEnum : Field<int>
    {
    }
}
