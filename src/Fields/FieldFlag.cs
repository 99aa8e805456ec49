/*
 * A true/false field that reads only "1" or "0" and writes the same two texts.
 */
namespace Valmebex.Logger.DeltaSeries.Fields
{
    /// <summary>A flag sent as 1 or 0</summary>
    public class FieldFlag : Field<bool>
    {
        public FieldFlag() { }

        public FieldFlag(bool value)
            : base(value)
        { }

        protected override bool TryRead(string text, out bool value)
        {
            // For any other text this returns false, and Field<T>.Parse then keeps the old value.
            value = text == "1";
            return value || text == "0";
        }

        public override string ToString()
        {
            return Value ? "1" : "0";
        }
    }
}
