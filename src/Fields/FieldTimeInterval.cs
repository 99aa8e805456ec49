/*
 * An interval field read and written exactly as hours, minutes and seconds, such as 00:15:00 for
 * fifteen minutes.
 */
namespace Valmebex.Logger.DeltaSeries.Fields
{
    using System;
    using System.Globalization;

    /// <summary>An interval sent as hh:mm:ss</summary>
    public class FieldTimeInterval : Field<TimeSpan>
    {
        /// <summary>
        /// The colons are escaped because TimeSpan custom formats need literal separators quoted.
        /// </summary>
        private const string FORMAT = @"hh\:mm\:ss";

        protected override bool TryRead(string text, out TimeSpan value)
        {
            return TimeSpan.TryParseExact(text, FORMAT, CultureInfo.InvariantCulture, out value);
        }

        public override string ToString()
        {
            return Value.ToString(FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
