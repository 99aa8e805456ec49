namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>
    /// One value of a command; ToString() gives the text it is sent as.
    /// </summary>
    public abstract class Field
    {
        /// <summary>
        /// Reads the value from its text; false, with the value kept, when the text is no such value.
        /// </summary>
        public abstract bool Parse(string text);

        public abstract void AcceptChanges();
    }
}
