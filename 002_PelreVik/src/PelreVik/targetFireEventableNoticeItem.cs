// ************************************************************************************************
// ФАЙЛ: targetFireEventableNoticeItem.cs - Тексты извещений для КАУ

// *************************************************************************************************


using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Wraps one FIRE_EVENTABLE_NOTICES_HCP_E code so it can be listed with its display text; each
    /// class below repeats this pattern for another notice group.
    /// </summary>
    public class FireEventableNoticeHCP_EItemIn
    {
        /// <summary>
        /// Assigned only in the constructor, so an item keeps one code for its whole lifetime.
        /// </summary>
        FIRE_EVENTABLE_NOTICES_HCP_E notice;
        public FIRE_EVENTABLE_NOTICES_HCP_E Notice { get { return notice; } }
        /// <summary>
        /// Casting to NOTICES keeps the number and drops the group, so the text depends only on the
        /// numeric code and two groups with the same number get the same text. The lookup runs on
        /// every read, with no caching.
        /// </summary>
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeHCP_EItemIn(FIRE_EVENTABLE_NOTICES_HCP_E notice) { this.notice = notice; }
    }
    /// <summary>
    /// Same wrapper for FIRE_EVENTABLE_NOTICES_IN codes, with text from the same NOTICES lookup.
    /// </summary>
    public class FireEventableNoticeItemIn
    {
        FIRE_EVENTABLE_NOTICES_IN notice;
        public FIRE_EVENTABLE_NOTICES_IN Notice	{ get	{ return notice; } }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemIn(FIRE_EVENTABLE_NOTICES_IN notice) { this.notice = notice; }
    }

	/// <summary>
	/// Wrapper for MaptSh8 fire codes; the MaptSh8 info and normal wrappers that follow differ only
	/// in the enum they take.
	/// </summary>
	public class FireEventableNoticeItemMaptSh8
	{
        FIRE_EVENTABLE_NOTICES_MaptSh8 notice;
        public FIRE_EVENTABLE_NOTICES_MaptSh8 Notice
		{
			get
			{
				return notice;
			}
		}
        /// <summary>
        /// Nothing here checks that the code is a named NOTICES value; the result is whatever
        /// GetNoticeStringByCode returns for that number.
        /// </summary>
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemMaptSh8(FIRE_EVENTABLE_NOTICES_MaptSh8 notice) { this.notice = notice; }
    }
	public class InfEventableNoticeItemMaptSh8
	{
        INF_EVENTABLE_NOTICES_MaptSh8 notice;
        public INF_EVENTABLE_NOTICES_MaptSh8 Notice
		{
			get
			{
				return notice;
			}
		}
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public InfEventableNoticeItemMaptSh8(INF_EVENTABLE_NOTICES_MaptSh8 notice) { this.notice = notice; }
    }
    public class NORMEventableNoticeItemMaptSh8
	{
        NORM_EVENTABLE_NOTICES_MaptSh8 notice;
        public NORM_EVENTABLE_NOTICES_MaptSh8 Notice
		{
			get
			{
				return notice;
			}
		}
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public NORMEventableNoticeItemMaptSh8(NORM_EVENTABLE_NOTICES_MaptSh8 notice) { this.notice = notice; }
    }
    /// <summary>
    /// First of the AMB wrappers (fire, normal, info, DOP, DOP_N, CD); each keeps one code of its
    /// own enum and reads its text through the NOTICES lookup.
    /// </summary>
    public class FireEventableNoticeItemAMB
    {
        FIRE_EVENTABLE_NOTICES_AMB notice;
        public FIRE_EVENTABLE_NOTICES_AMB Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemAMB(FIRE_EVENTABLE_NOTICES_AMB notice) { this.notice = notice; }
    }
    public class NormEventableNoticeItemAMB
    {
        NORM_EVENTABLE_NOTICES_AMB notice;
        public NORM_EVENTABLE_NOTICES_AMB Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public NormEventableNoticeItemAMB(NORM_EVENTABLE_NOTICES_AMB notice) { this.notice = notice; }
    }
    public class InfEventableNoticeItemAMB
    {
        INF_EVENTABLE_NOTICES_AMB notice;
        public INF_EVENTABLE_NOTICES_AMB Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public InfEventableNoticeItemAMB(INF_EVENTABLE_NOTICES_AMB notice) { this.notice = notice; }
    }
    /// <summary>
    /// DOP variant of the AMB info wrapper; only the enum type differs from
    /// InfEventableNoticeItemAMB.
    /// </summary>
    public class InfEventableNoticeItemAMB_DOP
    {
        INF_EVENTABLE_NOTICES_AMB_DOP notice;
        public INF_EVENTABLE_NOTICES_AMB_DOP Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public InfEventableNoticeItemAMB_DOP(INF_EVENTABLE_NOTICES_AMB_DOP notice) { this.notice = notice; }
    }
    public class InfEventableNoticeItemAMB_DOP_N
    {
        INF_EVENTABLE_NOTICES_AMB_DOP_N notice;
        public INF_EVENTABLE_NOTICES_AMB_DOP_N Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public InfEventableNoticeItemAMB_DOP_N(INF_EVENTABLE_NOTICES_AMB_DOP_N notice) { this.notice = notice; }
    }
    /// <summary>
    /// CD variant of the AMB info wrapper, same shape as the others.
    /// </summary>
    public class InfEventableNoticeItemAMB_CD
    {
        INF_EVENTABLE_NOTICES_AMB_CD notice;
        public INF_EVENTABLE_NOTICES_AMB_CD Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public InfEventableNoticeItemAMB_CD(INF_EVENTABLE_NOTICES_AMB_CD notice) { this.notice = notice; }
    }
    /// <summary>
    /// Wrapper for MANAGEMENT_TO_NOTICES codes whose text comes from a different lookup than most
    /// items here.
    /// </summary>
    public class ManagmentToNotice
    {
        MANAGEMENT_TO_NOTICES notice;
        public MANAGEMENT_TO_NOTICES Notice	{ get { return notice; } }
        /// <summary>
        /// Uses GetNoticeStringByCode1 rather than GetNoticeStringByCode, so its text need not
        /// match an item of another group with the same numeric code.
        /// </summary>
        public string Text { get { return ZBUSBase.GetNoticeStringByCode1((NOTICES)notice); } }

        public ManagmentToNotice(MANAGEMENT_TO_NOTICES notice) { this.notice = notice; }
    }
    /// <summary>
    /// Wrapper for Hochiki fire codes; Text follows the shared NOTICES lookup.
    /// </summary>
    public class FireEventableNoticeItemHochiki
    {
        FIRE_EVENTABLE_NOTICES_HOCHIKI notice;
        public FIRE_EVENTABLE_NOTICES_HOCHIKI Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemHochiki(FIRE_EVENTABLE_NOTICES_HOCHIKI notice) { this.notice = notice; }
    }
    /// <summary>
    /// The two Unitest wrappers differ only in which fire notice enum they hold.
    /// </summary>
    public class FireEventableNoticeItemUnitest1
    {
        FIRE_EVENTABLE_NOTICES_UNITEST1 notice;
        public FIRE_EVENTABLE_NOTICES_UNITEST1 Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemUnitest1(FIRE_EVENTABLE_NOTICES_UNITEST1 notice) { this.notice = notice; }
    }
    public class FireEventableNoticeItemUnitest2
    {
        FIRE_EVENTABLE_NOTICES_UNITEST2 notice;
        public FIRE_EVENTABLE_NOTICES_UNITEST2 Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemUnitest2(FIRE_EVENTABLE_NOTICES_UNITEST2 notice) { this.notice = notice; }
    }

    /// <summary>
    /// Wrapper for output fire codes; its one-line Notice getter behaves like the multi-line ones
    /// elsewhere.
    /// </summary>
    public class FireEventableNoticeItemOut
    {
        FIRE_EVENTABLE_NOTICES_OUT notice;
        public FIRE_EVENTABLE_NOTICES_OUT	Notice	{			get			{				return notice;			}		}
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemOut(FIRE_EVENTABLE_NOTICES_OUT notice) { this.notice = notice; }
    }

    /// <summary>
    /// Wrapper for blocked-output fire codes, same shape as FireEventableNoticeItemOut.
    /// </summary>
    public class FireEventableNoticeItemOutBLK
    {
        FIRE_EVENTABLE_NOTICES_OUT_BLK notice;
        public FIRE_EVENTABLE_NOTICES_OUT_BLK Notice
        {
            get
            {
                return notice;
            }
        }
        public string Text { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }
        public FireEventableNoticeItemOutBLK(FIRE_EVENTABLE_NOTICES_OUT_BLK notice) { this.notice = notice; }
    }

    /// <summary>
    /// Pump station wrapper with two texts: TextOne is the plain lookup, while Text can add a
    /// suffix taken from lstDs.
    /// </summary>
    public class PumpStationEventableNoticeItem
    {
        PUMP_STATION_NOTICES notice;
        public PUMP_STATION_NOTICES Notice	{ get { return notice; } }


        public string TextOne { get { return ZBUSBase.GetNoticeStringByCode((NOTICES)notice); } }

        /// <summary>
        /// Per-instance list of (code, suffix) pairs that Text consults; it starts empty, and while
        /// it holds no pair for this code Text equals TextOne.
        /// </summary>
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> lstDs = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
        public string Text
        {
            get
            {
                var outResult = string.Empty;
                outResult = ZBUSBase.GetNoticeStringByCode((NOTICES)notice);
                // When several pairs share a key, Find returns the first: code 5 with pairs (5,
                // "a") and (5, "b") gets only "a" appended to the base text.
                if (lstDs.Exists(x => x.Key == (int)notice))
                {
                    var findItem = lstDs.Find(x => x.Key == (int)notice);
                    outResult += findItem.Value;
                }
                return outResult;
            }
        }

        public PumpStationEventableNoticeItem(PUMP_STATION_NOTICES notice) { this.notice = notice; }


    }
    /// <summary>
    /// Takes a KCHU_ADDRESS_LINE value and passes it to GetKchUAddressLinetringByCode without a
    /// NOTICES cast, so its text comes from a lookup keyed by that enum.
    /// </summary>
    public class KCHUtemTypAdrLineItem
    {
        KCHU_ADDRESS_LINE notice;
        public KCHU_ADDRESS_LINE Notice { get { return notice; } }
        public string Text { get { return ZBUSBase.GetKchUAddressLinetringByCode(notice); } }
        public KCHUtemTypAdrLineItem(KCHU_ADDRESS_LINE notice) { this.notice = notice; }
    }
}
