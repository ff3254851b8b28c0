/*
 * Two read-only wrappers, one around NUM_PR_AM_TYPE and one around NUM_PR_CB_TYPE. Each stores an
 * enum value fixed at construction and exposes it together with a display text.
 */
using System;

using ZBUS;
namespace PelreVik
{
    /// <summary>
    /// Класс типа прибора
    /// </summary>
    public class PR_AMTypeItem
    {
        NUM_PR_AM_TYPE _type;

        public NUM_PR_AM_TYPE Type
        {
            get { return _type; }
        }

        public string Text
        {
            // The text is looked up through ZBUSBase on every read and is not stored.
            get { return ZBUSBase.GetAMPRStringByNumCode(_type); }
        }

        public PR_AMTypeItem(NUM_PR_AM_TYPE type)
        {
            _type = type;
        }
    }
    /// <summary>
    /// Класс типа  пульта
    /// </summary>
    public class PR_CBTypeItem
    {
        NUM_PR_CB_TYPE _type;

        public NUM_PR_CB_TYPE Type
        {
            get { return _type; }
        }

        public string Text
        {
            get { return ZBUSBase.GetCBPRStringByNumCode(_type); }
        }

        public PR_CBTypeItem(NUM_PR_CB_TYPE type)
        {
            _type = type;
        }
    }
}
