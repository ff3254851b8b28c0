/*
 * Wraps one UNITESTDEVICES value, exposing it read-only with display text looked up by
 * ZBUSBase.UNITESTBase.GetTypeFenralinStringByCode on every read.
 */
using System; 
using ZBUS;

namespace PelreVik
{
    public class UNITESTTypeItem
    {
        private UNITESTDEVICES type;

        public UNITESTDEVICES Type { get { return type; } }
        public string Text { get { return ZBUSBase.UNITESTBase.GetTypeFenralinStringByCode(type); } }

        public UNITESTTypeItem(UNITESTDEVICES type)
        {
            this.type = type;            
        }
    }
}
