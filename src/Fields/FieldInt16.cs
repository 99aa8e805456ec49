/*
 * A short integer field that must be given a starting value, which IsChanged treats as already
 * accepted.
 */
namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>16-bit signed integer</summary>
    public class FieldInt16 : Field<short>
    {
        public FieldInt16(short value)
            : base(value)
        { }
    }
}
