namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;

    /// <summary>
    /// Verb used to create a directory on the logger
    /// </summary>
    public class MakeDirectory : DeltaCommand
    {
        public FieldString DirectoryPath
        {
            get
            {
                return (FieldString)Fields[0];
            }
            set
            {
                // This replaces the field object itself, so any reference held to the old field is
                // no longer sent.
                Fields[0] = value;
            }
        }

        /// <summary>
        /// Verb used to create a directory on the logger
        /// </summary>
        public MakeDirectory(string strSendPrefix, string strReceivePrefix)
            : base("MKDIR", strSendPrefix, strReceivePrefix)
        {
            Fields.Add(new FieldString());      // Directory path
        }
    }
}
