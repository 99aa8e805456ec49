namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;

    /// <summary>
    /// Verb used to write text lines to a file on the logger
    /// </summary>
    public class FileWriteString : DeltaCommand
    {
        public FieldString FilePath { get { return (FieldString)Fields[0]; } }
        public FieldString Lines { get { return (FieldString)Fields[1]; } }

        public FileWriteString(string strSendPrefix, string strReceivePrefix, string strFilePath)
            : base("FWRITE", strSendPrefix, strReceivePrefix)
        {
            Fields.Add(new FieldString());      // File path
            Fields.Add(new FieldString());      // Lines
            FilePath.Value = strFilePath;
        }
    }
}
