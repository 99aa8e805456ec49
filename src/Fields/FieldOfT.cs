namespace Valmebex.Logger.DeltaSeries.Fields
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// A field holding a value of type T, written and read in the invariant culture unless a
    /// field type says otherwise.
    /// </summary>
    public abstract class Field<T> : Field
    {
        public delegate void ValueChangedDelegate(object sender, ValueChangedEventsArgs<T> e);

        /// <summary>Raised only when the value really changes.</summary>
        public event ValueChangedDelegate ValueChanged;

        private T m_Value;
        private T m_AcceptedValue;
        private readonly Stack<T> m_Backups = new Stack<T>();

        protected Field() { }

        protected Field(T value)
        {
            m_Value = value;
            m_AcceptedValue = value;
        }

        public T Value
        {
            get { return m_Value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(m_Value, value))
                {
                    return;
                }
                m_Value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, new ValueChangedEventsArgs<T>(this));
                }
            }
        }

        /// <summary>The value differs from the one last accepted.</summary>
        public bool IsChanged { get { return !EqualityComparer<T>.Default.Equals(m_Value, m_AcceptedValue); } }

        public override void AcceptChanges()
        {
            m_AcceptedValue = m_Value;
        }

        public void PushBackup()
        {
            m_Backups.Push(m_Value);
        }

        /// <summary>Gives back the value last saved, boxed as T; false when none is left.</summary>
        public bool TryPopBackup(out object value)
        {
            T saved;
            bool found = m_Backups.TryPop(out saved);
            value = found ? (object)saved : null;
            return found;
        }

        public override bool Parse(string text)
        {
            T value;
            if (!TryRead(text, out value))
            {
                return false;
            }
            Value = value;
            return true;
        }

        protected virtual bool TryRead(string text, out T value)
        {
            try
            {
                value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch (SystemException)
            {
                value = default(T);
                return false;
            }
        }

        public override string ToString()
        {
            return Convert.ToString(m_Value, CultureInfo.InvariantCulture);
        }
    }
}
