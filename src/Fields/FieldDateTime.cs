namespace Valmebex.Logger.DeltaSeries.Fields
{
    using System;
    using System.Globalization;

    /// <summary>
    /// A date sent as dd/MM/yyyy and read at midnight, or a time of day sent as HH:mm and read onto
    /// 1 Jan year 1.
    /// </summary>
    public class FieldDateTime : Field<DateTime>
    {
        public enum DisplayType
        {
            Date,
            ShortTime
        }

        private readonly DisplayType m_DisplayType;

        private string Format { get { return m_DisplayType == DisplayType.Date ? "dd/MM/yyyy" : "HH:mm"; } }

        public FieldDateTime(DisplayType displayType)
        {
            m_DisplayType = displayType;
        }

        protected override bool TryRead(string text, out DateTime value)
        {
            return DateTime.TryParseExact(text, Format, CultureInfo.InvariantCulture,
                DateTimeStyles.NoCurrentDateDefault, out value);
        }

        public override string ToString()
        {
            return Value.ToString(Format, CultureInfo.InvariantCulture);
        }
    }
}
