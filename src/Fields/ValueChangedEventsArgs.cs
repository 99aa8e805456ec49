/*
 * Event data for Field<T>.ValueChanged; it is built after the new value is stored, so handlers
 * read that value from Field.Value.
 */
namespace Valmebex.Logger.DeltaSeries.Fields
{
    using System;

    /// <summary>Tells which field's value changed.</summary>
    public class ValueChangedEventsArgs<T> : EventArgs
    {
        public Field<T> Field { get; private set; }

        public ValueChangedEventsArgs(Field<T> field)
        {
            Field = field;
        }
    }
}
