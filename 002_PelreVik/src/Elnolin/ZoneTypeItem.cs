/*
 * Wraps one ZEUS_ZONE_TYPE code so it can be stored as an item, returning the code and the text
 * ZBUSBase.GetZeusZoneTypeStringByCode gives for it.
 */
using System;
using ZBUS;

namespace Elnolin
{
    sealed class ZoneTypeItem
    {
        private ZEUS_ZONE_TYPE _type;

        public ZEUS_ZONE_TYPE Type
        {
            get { return this._type; }
        }

        public string Text
        {
            get { return ZBUSBase.GetZeusZoneTypeStringByCode(this._type) ; }
        }

        public ZoneTypeItem(ZEUS_ZONE_TYPE type)
        {
            this._type = type;
        }

    }
}
