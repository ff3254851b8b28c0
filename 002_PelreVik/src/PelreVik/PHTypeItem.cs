/*
 * Wraps a PH_CB_TYPE code so a list can show it by its display text, which ZBUSBase looks up on
 * every read of Text.
 */
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Класс типа (модификации) пульта
    /// </summary>
    public class PHTypeItem
    {
        PH_CB_TYPE _type;

        public PH_CB_TYPE Type
        {
            get { return _type; }
        }

        public string Text
        {
            get { return ZBUSBase.GetPHCBStringByTypeCode(_type); }
        }

        public PHTypeItem(PH_CB_TYPE type)
        {
            _type = type;
        }
    }
}
