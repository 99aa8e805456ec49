/*
 * Reads and writes the analogue channel list as one field value, turning each ";"-separated 1 or 0
 * into an AnalogChanDesc. Because the list uses ";", it stays inside a single comma-separated
 * value of a reply.
 */
namespace Valmebex.Logger.DeltaSeries.Fields
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The analogue channels, separated by ";", each 1 when internal and 0 when not; empty for none.
    /// </summary>
    public class FieldAnalogChanDescCollection : Field
    {
        public List<AnalogChanDesc> Channels { get; private set; }

        public FieldAnalogChanDescCollection()
        {
            Channels = new List<AnalogChanDesc>();
        }

        public override bool Parse(string text)
        {
            // Fills a new list and swaps it in only at the end, so a rejected text leaves the old
            // channels in place. An empty segment, as in "1;;0", is rejected.
            List<AnalogChanDesc> channels = new List<AnalogChanDesc>();
            if (text != "")
            {
                foreach (string channel in text.Split(';'))
                {
                    if (channel != "1" && channel != "0")
                    {
                        return false;
                    }
                    channels.Add(new AnalogChanDesc { IsInternal = channel == "1" });
                }
            }
            Channels = channels;
            return true;
        }

        public override void AcceptChanges() { }

        public override string ToString()
        {
            return string.Join(";", Channels.Select(channel => channel.IsInternal ? "1" : "0"));
        }
    }
}
