/*
 * Holds one device type code, fixed at construction, and exposes the display text that goes with
 * it.
 */
using ZBUS;
using static ZBUS.ZBUSBase;

namespace PelreVik
{
    public class HOCHIKITypeItem
    {
        public HOCHIKIDEVICES Type { get { return type; } }
        private HOCHIKIDEVICES type;

        /// <summary>
        /// The text is looked up from the code on every read rather than stored.
        /// </summary>
        public string Text { get { return HOCHIKIBase.GetTypeStringByCode(type); } }

        public HOCHIKITypeItem(HOCHIKIDEVICES type)
        {
            this.type = type;
        }
    }
}
