/*
 * Edits one output of an AM device stored in a ph_amout_ioRow. The constructor copies the row's
 * notice strings, timings, flags and split zone bytes into properties, keeping a notice code only
 * when it belongs to the set allowed for that field. LoadValidate then resets any activation or
 * deactivation code outside the current lists and sets HaveLoadErrors. Save writes every property
 * back to the same row, turning codes into notice strings and the zone into two bytes. The allowed
 * deactivation depends on the activation code, so setting ActivationC across the fault (1–63) or
 * 148 group replaces DeactivationC.
 */
using System.Collections.Generic;
using System.Linq;
using ZBUS;

namespace PelreVik.Ver2_0
{
    internal class AmOutput
    {
        /// <summary>
        /// The row this output is read from in the constructor and written back to by Save and
        /// SaveRejimFlag.
        /// </summary>
        private readonly CfgDataSet.ph_amout_ioRow _row;
        /// <summary>
        /// Control zone as a 16-bit value, with the high byte taken from controlZoneHight and the
        /// low byte from controlZone.
        /// </summary>
        private ushort _zone;
        private int _delay       ;
        private int _duration    ;
        private int _activationC  ;
        private int _deactivationC;
        private int _activationM  ;
        public byte Id { get; set; }

        /// <summary>
        /// Used only to name the device in LoadValidate log messages.
        /// </summary>
        private readonly ulong _amId;
        public bool FlagK { get; set; }
        public bool FlagR { get; set; }
        public bool FlagF { get; set; }

        public ushort ZoneK
        {
            get { return _zone; }
            set { _zone = value; }
        }

        public int ActivationC
        {
            get { return _activationC; }
            set
            {
                // The groups of the old code are captured before the assignment so that a move
                // between groups can be detected.
                var oldIsFault = IsFault();
                var oldIsTOReset = IsTOReset();
                _activationC = value;
                // DeactivationC is replaced only when the code enters or leaves the fault or 148
                // group. For example, 5 to 20 keeps it, 5 to 148 sets it to the single
                // reset-to-end entry, and 148 to 70 sets it to 0.
                if (oldIsFault != IsFault() || oldIsTOReset != IsTOReset())
                {
                    if (IsFault() || IsTOReset()) DeactivationC = GetDeactivationsC().First().Key;
                    else DeactivationC = 0;
                }
            }
        }

        public int DeactivationC
        {
            get { return _deactivationC; }
            set { _deactivationC = value; }
        }

        public int ActivationM
        {
            get { return _activationM; }
            set { _activationM = value; }
        }

        public int DeactivationM { get; set; }

        public int Delay
        {
            get { return _delay; }
            set
            {
                // Clamped to 0xFFFF because Save stores the value with Convert.ToUInt16; 70000
                // becomes 65535.
                if (value > 0xFFFF) value = 0xFFFF;
                _delay = value;
            }
        }

        public int Duration
        {
            get { return _duration; }
            set
            {
                // Same 0xFFFF upper clamp as Delay.
                if (value > 0xFFFF) value = 0xFFFF;
                _duration = value;
            }
        }

        /// <summary>
        /// This class only ever sets this to true, in LoadValidate, when a stored code had to be
        /// replaced.
        /// </summary>
        public bool HaveLoadErrors { get; set; }

        public string Text { get; set; }

        public AmOutput(CfgDataSet.ph_amout_ioRow row, ulong amId)
        {
            _row = row;
            Id = row.io_num;
            _amId = amId;
            // Any exception while reading the row goes to PelreVikMain.AddException, and
            // properties already assigned keep their values.
            try
            {
                ActivationC = 0;
                if (row.activation != null && row.activation.Length > 0)
                {
                    // The notice string is converted to a code and kept only if it is a member of
                    // FIRE_EVENTABLE_NOTICES_OUT_AM; otherwise ActivationC stays 0.
                    if (System.Enum.IsDefined(typeof(ZBUS.FIRE_EVENTABLE_NOTICES_OUT_AM), (ZBUS.FIRE_EVENTABLE_NOTICES_OUT_AM) ZBUS.ZBUSBase.GetCodeByNoticeString(row.activation)))
                        ActivationC = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.activation);
                }
                
                // Setting ActivationC above may already have picked a deactivation. It is cleared
                // here and re-read from the row, and LoadValidate restores the forced value if the
                // row holds none that fits.
                DeactivationC = 0;
                if (row.deactivation != null && row.deactivation.Length > 0)
                {
                    // Accepts the fault-reset notice, the reset-to-end notice, or any member of
                    // FIRE_EVENTABLE_NOTICES_OUT1_AM. Whether the code fits the activation is
                    // checked later by LoadValidate.
                    if (ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivation) == ZBUS.NOTICES.EVENT_FAULT_RESET)
                        DeactivationC = (int)ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivation);
                    else
                    if (ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivation) == ZBUS.NOTICES.EVENT_RESET_TO_END)
						DeactivationC = (int)ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivation);                    
                    else
                    if (System.Enum.IsDefined(typeof (ZBUS.FIRE_EVENTABLE_NOTICES_OUT1_AM), (ZBUS.FIRE_EVENTABLE_NOTICES_OUT1_AM) ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivation)))
                        DeactivationC = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivation);
                }
                
                ActivationM = 0;
                if (row.activationMessage != null && row.activationMessage.Length > 0)
                {
                   // A message code is kept if it is in AM_EVENTABLE_NOTICES_OUT or is
                   // EVENT_GA_STOP or EVENT_OUTPUT_ACTIVE. LoadValidate does not recheck message
                   // codes.
                   if (System.Enum.IsDefined(typeof(AM_EVENTABLE_NOTICES_OUT), (AM_EVENTABLE_NOTICES_OUT)ZBUS.ZBUSBase.GetCodeByNoticeString(row.activationMessage)))
                       ActivationM = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.activationMessage);
                   if (NOTICES.EVENT_GA_STOP == ZBUS.ZBUSBase.GetCodeByNoticeString(row.activationMessage))
                       ActivationM = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.activationMessage);
                   if (NOTICES.EVENT_OUTPUT_ACTIVE == ZBUS.ZBUSBase.GetCodeByNoticeString(row.activationMessage))
                       ActivationM = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.activationMessage);
                }
                
                DeactivationM = 0;
                if (row.deactivationMessage != null && row.deactivationMessage.Length > 0)
                {
                   // Same acceptance as the activation message, but with AM_EVENT_FAULT_RESET as
                   // the enum set.
                   if (System.Enum.IsDefined(typeof(AM_EVENT_FAULT_RESET), (AM_EVENT_FAULT_RESET)ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivationMessage)))
                       DeactivationM = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivationMessage);
                   if (NOTICES.EVENT_GA_STOP == ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivationMessage))
                       DeactivationM = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivationMessage);
                   if (NOTICES.EVENT_OUTPUT_ACTIVE == ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivationMessage))
                       DeactivationM = (int) ZBUS.ZBUSBase.GetCodeByNoticeString(row.deactivationMessage);
                }
                
                Delay = row.delay;
                Duration = row.duration;
                Text = row.text;
                FlagK = row.control_overload;
                FlagR = row.rejim_overload;
                FlagF = row.rejim_prioritet;
                Fenralin.Logging.Log.Add(string.Format("io_num {0} K {1} R {2} F {3}", row.io_num, FlagK, FlagR, FlagF));
                try
                {
                    // controlZoneHight is the high byte of the zone, so 2 here and a controlZone
                    // of 5 give 2*256+5 = 517. If reading it throws, the zone starts from 0.
                    ZoneK = (ushort)(row.controlZoneHight * 0x0100);
                }
                catch (System.Exception ex)
                { ZoneK = 0; }
                try
                {
                    // If this read throws, only the high part of the zone is kept.
                    ZoneK += (ushort)row.controlZone;
                }
                catch (System.Exception ex)
                { }
                // Runs last because the allowed deactivation list depends on the final
                // ActivationC.
                LoadValidate();
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        
        /// <summary>
        /// An output whose activation code is 0 counts as not editable.
        /// </summary>
        public bool CanEdit()
        {
            return ActivationC != 0;
        }
 
        public void LoadValidate()
        {
            // Activation codes missing from the list are logged with the device id and reset to 0.
            var aC = GetActivationsC();
            if (aC.All(keypairs => keypairs.Key != ActivationC))
            {
              Fenralin.Logging.Log.Add(string.Format("Устройство АМ под номером {0}. Значение включения {1} не соотвествует типу выхода", _amId, ActivationC));
              ActivationC = 0;
              HaveLoadErrors = true;
            }

            var dC = GetDeactivationsC();
            if (dC.All(keypairs => keypairs.Key != DeactivationC))
            {
              Fenralin.Logging.Log.Add(string.Format("Устройство АМ под номером {0}. Значение выключения {1} не соотвествует типу выхода", _amId, DeactivationC));
              // A fault or 148 activation gets its single allowed reset notice, and any other
              // activation falls back to 0, matching the rule in the ActivationC setter.
              DeactivationC = (IsFault() || IsTOReset()) ? GetDeactivationsC().First().Key : 0;
              HaveLoadErrors = true;
            }

        }

        public bool IsFault()
        {
            // Codes 1 through 63 inclusive form the fault group, whose only deactivation is
            // EVENT_FAULT_RESET.
            return (ActivationC >= 1 && ActivationC <= 63);
        }
		
		public bool IsTOReset()
        {
            var retVal = false;
            // Only code 148 belongs to this group; GetActivationsM and GetDeactivationsM test the
            // same number directly.
            if (ActivationC == 148) retVal = true;
            return retVal;
        }
 
        public void Save()
        {

            Fenralin.Logging.Log.Add(string.Format("Save()->io_num {0} K {1} R {2} F {3}", _row.io_num, FlagK, FlagR, FlagF));
            // Each code is cast to NOTICES and stored as its notice string, which reverses the
            // constructor's GetCodeByNoticeString.
            _row.activation = ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)ActivationC);
            _row.deactivation = ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)DeactivationC);
            _row.delay = System.Convert.ToUInt16(Delay);
            _row.duration = System.Convert.ToUInt16(Duration);
            _row.text = Text;
            _row.activationMessage = ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)ActivationM);
            _row.deactivationMessage = ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)DeactivationM);
            _row.control_overload = FlagK;
            _row.rejim_overload = FlagR;
            _row.rejim_prioritet = FlagF;
            // The zone is split back into bytes, so 517 gives controlZone 5 and controlZoneHight
            // 2.
            _row.controlZone = (byte) (ZoneK%0x0100);
            _row.controlZoneHight = (byte) (ZoneK/0x0100);
        }
        
        /// <summary>
        /// Writes only rejim_overload to the row, leaving FlagR and every other field unchanged.
        /// </summary>
        public void SaveRejimFlag(bool value)
        {
            _row.rejim_overload = value;
        }


        /// <summary>
        /// Static because the list does not depend on instance state. It holds every member of
        /// FIRE_EVENTABLE_NOTICES_OUT_AM, sorted by notice text.
        /// </summary>
        static public List<KeyValuePair<int, string>> GetActivationsC()
        {
            var list = GetEnemList(System.Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_OUT_AM)));
            list = list.OrderBy(x => x.Value).ToList();
            return list;
        }

        public List<KeyValuePair<int, string>> GetDeactivationsC()
        {
            // The fault group is tested before 148, and each yields a one-entry list. The
            // ActivationC setter and LoadValidate take First() of these lists, so they rely on
            // that single entry.
            if (IsFault())
            {
                var list = GetEnemList(new [] { ZBUS.NOTICES.EVENT_FAULT_RESET});
                list = list.OrderBy(x => x.Value).ToList();
                return list;
            }
            if (IsTOReset())
            {
                var list = GetEnemList(new [] { ZBUS.NOTICES.EVENT_RESET_TO_END});
                list = list.OrderBy(x => x.Value).ToList();
                return list;
            }
            else
            {
                var list = GetEnemList(System.Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_OUT1_AM)));
                list = list.OrderBy(x => x.Value).ToList();
                return list;
            }
        }
        
        public List<KeyValuePair<int, string>> GetActivationsM()
        {
            // For activation 148, the message choices narrow to no notice, GA stop and output
            // active.
            if (ActivationC == 148)
            {
                var list = GetEnemList(new [] {
                       NOTICES.NO_NOTICES,
                       NOTICES.EVENT_GA_STOP,
                       NOTICES.EVENT_OUTPUT_ACTIVE
                   });
                list = list.OrderBy(x => x.Value).ToList();
                return list;
            }

            var alist = GetEnemList(System.Enum.GetValues(typeof(AM_EVENTABLE_NOTICES_OUT)));
            alist = alist.OrderBy(x => x.Value).ToList();
            return alist;
        }

        public List<KeyValuePair<int, string>> GetDeactivationsM()
        {
            // Here the test uses ActivationC, like GetActivationsM.
            if (ActivationC == 148)
            {
                var list = GetEnemList(new [] {
                       NOTICES.NO_NOTICES,
                       NOTICES.EVENT_GA_STOP,
                       NOTICES.EVENT_OUTPUT_ACTIVE
                   });
                list = list.OrderBy(x => x.Value).ToList();
                return list;
            }
            // For any other activation, every member of AM_EVENT_FAULT_RESET is offered.
            var dlist = GetEnemList(System.Enum.GetValues(typeof(AM_EVENT_FAULT_RESET)));
            dlist = dlist.OrderBy(x => x.Value).ToList();
            return dlist;
        }

        /// <summary>
        /// Each element is unboxed to int, so the array must hold ints or int-based enum values.
        /// Each element is paired with its notice text, keeping the array's order.
        /// </summary>
        static public List<KeyValuePair<int, string>> GetEnemList(System.Array ar)
        {
            var list = new List<KeyValuePair<int, string>>();
            for (var i = 0; i < ar.Length; i++)
            {
                var val = (int) ar.GetValue(i);
                list.Add(new KeyValuePair<int, string>(val, ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES) val)));
            }
            return list;
        }
    }
}
