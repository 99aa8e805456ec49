namespace Valmebex.Logger.DeltaSeries.Commands
{
    /// <summary>How a command is written out</summary>
    public enum CommandFormat
    {
        Normal
    }
}
