namespace Valmebex.Logger.DeltaSeries.Commands
{
    using Fields;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// A command sent to a Delta series logger and the reply it reads back. A command goes out as
    /// send prefix, name, "=" and the field texts joined by ","; a read-only one as a query, send
    /// prefix and name alone. A reply is receive prefix, name, "=" and one value a field.
    /// </summary>
    public abstract class DeltaCommand : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string CommandPrefix { get; protected set; }
        public string SendPrefix { get; private set; }
        public string ReceivePrefix { get; private set; }
        public List<Field> Fields { get; private set; }
        public bool IsReadOnly { get; protected set; }
        public bool IsVolatile { get; protected set; }

        protected DeltaCommand(string strCommandPrefix, string strSendPrefix, string strReceivePrefix)
        {
            CommandPrefix = strCommandPrefix;
            SendPrefix = strSendPrefix;
            ReceivePrefix = strReceivePrefix;
            Fields = new List<Field>();
            IsVolatile = true;
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Reads a reply into the fields; on failure error tells why.
        /// </summary>
        public bool Parse(string strCommand, out CommandFormatErrorReport error)
        {
            return OnParse(strCommand, out error);
        }

        /// <summary>
        /// The values are cut at "," into one a field, the last keeping any further commas, and
        /// spaces around each are trimmed.
        /// </summary>
        protected virtual bool OnParse(string strCommand, out CommandFormatErrorReport error)
        {
            error = new InvalidFormatErrorReport(strCommand, this);
            int equals = strCommand == null ? -1 : strCommand.IndexOf('=');
            if (equals < 0 || !strCommand.StartsWith(ReceivePrefix, StringComparison.Ordinal)
                || !VerifyPrefix(strCommand.Substring(ReceivePrefix.Length, equals - ReceivePrefix.Length)))
            {
                return false;
            }

            string[] values = strCommand.Substring(equals + 1).Split(',', Fields.Count);
            if (values.Length < Fields.Count)
            {
                return false;
            }

            for (int i = 0; i < Fields.Count; i++)
            {
                if (!Fields[i].Parse(values[i].Trim(' ')))
                {
                    error = new InvalidParameterErrorReport(strCommand, this, i);
                    return false;
                }
            }
            error = null;
            return true;
        }

        public virtual string ToString(CommandFormat format)
        {
            if (IsReadOnly)
            {
                return SendPrefix + CommandPrefix;
            }
            return SendPrefix + CommandPrefix + "=" + string.Join(",", Fields);
        }

        public virtual bool VerifyResponse(string a_Data)
        {
            return a_Data != null && a_Data.StartsWith(ReceivePrefix + CommandPrefix, StringComparison.Ordinal);
        }

        public virtual bool VerifyPrefix(string prefixToCheck)
        {
            return prefixToCheck == CommandPrefix;
        }

        /// <summary>
        /// Takes every field's value as its baseline.
        /// </summary>
        public void AcceptChanges()
        {
            foreach (Field field in Fields)
            {
                field.AcceptChanges();
            }
        }
    }
}
