/*
 * Wraps one ph_amin_io row describing an input of an AM device and exposes its fields as editable
 * properties. The constructor copies the row into the properties, turning the stored notice
 * strings into numeric NOTICES codes through ZBUSBase. It then calls LoadValidate, which resets
 * values that don't fit the input type and sets HaveLoadErrors. Validate is meant to pass before
 * Save writes the properties back into the same row. The threshold and norm lists depend on Type,
 * so changing Type clears those three values.
 */
using Fenralin.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using ZBUS;

namespace PelreVik.Ver2_0
{
    internal class AmInput
    {
        /// <summary>
        /// The row belongs to the CfgDataSet. Save always writes into it, and Validate can write
        /// into it too.
        /// </summary>
        private CfgDataSet.ph_amin_ioRow _row;
        /// <summary>
        /// Used only in log and message texts to identify the device.
        /// </summary>
        private ulong _amId;

        // id входа
        public Byte Id { get; set; }

        /// <summary>
        /// Backing field for Type. The setter compares against this field, so it starts as false
        /// for every new object.
        /// </summary>
        private Boolean _type;
        // тип входа
        public Boolean Type
        {
            get { return _type; }
            set
            {
                // Fire and information inputs accept different code sets, so old thresholds and
                // the norm are zeroed when the type flips. In the constructor these values are
                // still 0 at that point, so loaded values are not lost.
                if (_type != value)
                {
                    Threshold1 = 0;
                    Threshold2 = 0;
                    Norm = 0;
                }

                _type = value;
            }
        }

        // включение входа
        public Int32 Scheme { get; set; }

        // номер зоны контроля
        public UInt16 Zone { get; set; }

        // порог 1
        public Int32 Threshold1 { get; set; }

        // порог 2
        public Int32 Threshold2 { get; set; }

        // норма
        public Int32 Norm { get; set; }

        // текст входа
        public String Text { get; set; }

        // перезапрос
        public Boolean Recalc { get; set; }

        // длительность отключения питания при перезапросе
        public byte OffPowerLenght { get; set; }

        // время игнорирования при перезапросе
        public Byte IgnoreTime { get; set; }

        /// <summary>
        /// Holds 0, 1 or 2 as listed by GetFireResetFlag. Save writes it back unchanged.
        /// </summary>
        private byte _fireResetFlag;
        public byte FireResetFlag
        {
            get { return _fireResetFlag; }
            set { _fireResetFlag = value; }
        }

        // Параметры сохранены неккоректно
        public Boolean HaveLoadErrors { get; set; }
        /// <summary>
        /// Mirrors rejim_overload and falls back to false if that column can't be read.
        /// </summary>
        public Boolean FlagR { get; set; }

        // конструктор
        public AmInput(CfgDataSet indata, CfgDataSet.ph_amin_ioRow row, UInt64 amId)
        {
            _row = row;
            _amId = amId;
            this.Id = row.io_num;
            // Type must be set before the thresholds and norm are loaded, because its setter
            // resets them.
            this.Type = row.io_typ;
            // Reading the column can throw, for example when the typed row holds DBNull. Unlike
            // the other optional columns, a failure here also repairs the row itself to 0.
            try
            {
                _fireResetFlag = row.fireResetFlag;
            }
            catch (Exception error)
            {
                row.fireResetFlag = 0;
                _fireResetFlag = 0;
            }
            // Maps the row flags to Scheme: disabled gives 0, enabled and normally closed gives 2,
            // enabled and open gives 1. Save reverses this mapping.
            if (!_row.enabled) Scheme = 0;
            else Scheme = _row.isnormalclosed ? 2 : 1;

            // For zone 5 the filter is "(number = 5)". The zone is kept only if zones_f contains a
            // row with that number; otherwise it becomes 0, which Validate rejects for an enabled
            // input.
            var select = ("(number = " + row.zone) + ")";
            CfgDataSet.zones_fRow[] zoneOf = (CfgDataSet.zones_fRow[])indata.zones_f.Select(select);
            if (zoneOf.Length > 0)
            {
                Zone = row.zone;
            } else Zone = 0;
            // The row stores thresholds and the norm as notice strings. They are held here as
            // integer codes and converted back in Save.
            Threshold1 = (int)ZBUSBase.GetCodeByNoticeString(row.threshold1);
            Threshold2 = (int)ZBUSBase.GetCodeByNoticeString(row.threshold2);
            Norm =  (int)ZBUSBase.GetCodeByNoticeString(row.norm);
            this.Text = row.text;
            try
            {
                FlagR = row.rejim_overload;
            }
            catch (Exception error)
            {
                FlagR = false;
            }
            try
            {
                // Only a stored value of 1 switches recalc on; any other byte means off.
                Recalc = (byte)(row.recalc == 1 ? 1 : 0) != 0;
            }
            catch (Exception error)
            {
                Recalc = false;
            }
            try
            {
                OffPowerLenght = row.offPowerTime;
            }
            catch (Exception error)
            {
                OffPowerLenght = 0;
            }
            try
            {
                IgnoreTime = row.timeIgnore;
            }
            catch (Exception error)
            {
                IgnoreTime = 0;
            }
            // Runs last because it checks every loaded value against the Type-dependent lists.
            LoadValidate();
        }

        // разрешено ли редактирование
        public Boolean CanEdit()
        {
            // Only enabled inputs (Scheme 1 or 2) are editable.
            return Scheme != 0;
        }   
        /// <summary>
        /// Checks each threshold and the norm against the list for the current Type. A code not in
        /// its list is logged, set to 0 and flagged in HaveLoadErrors. It then checks the recalc
        /// settings for consistency.
        /// </summary>
        public void LoadValidate()
        {
            
            var tresholdes = GetTresholdes();
            if (tresholdes.All(keypairs => keypairs.Key != Threshold1))
            {
                Log.Add(
                    $"Устройство АМ под номером {StaticFunction.getAddressText(_amId)}. Значение порога1 {Threshold1} не соотвествует типу входа");
                Threshold1 = 0;
                HaveLoadErrors = true;
            }

            var tresholdes1 = GetTresholdes1();
            if (tresholdes1.All(keypairs => keypairs.Key != Threshold2))
            {
                Log.Add(
                    $"Устройство АМ под номером {StaticFunction.getAddressText(_amId)}. Значение порога2 {Threshold2} не соотвествует типу входа");
                Threshold2 = 0;
                HaveLoadErrors = true;
            }

            var norms = GetNorm();
            if (norms.All(keypairs => keypairs.Key != Norm))
            {
                Log.Add(
                    $"Устройство АМ под номером {StaticFunction.getAddressText(_amId)}. Значение нормы {Norm} не соотвествует типу входа");
                Norm = 0;
                HaveLoadErrors = true;
            }

            // Recalc requires FIRE_1 in either raw row threshold string, even if a property was
            // zeroed just above. Otherwise an error box is shown, the warning is logged and recalc
            // is switched off together with both times.
            if (Recalc)
            {
                if (ZBUS.ZBUSBase.GetCodeByNoticeString(_row.threshold1) != NOTICES.FIRE_1 &&
                    ZBUS.ZBUSBase.GetCodeByNoticeString(_row.threshold2) != NOTICES.FIRE_1)
                {
                    System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm,
                        $" Устройство АМ {StaticFunction.getAddressText(_row.address)} под номером {StaticFunction.getAddressText(_amId)}. Перезапроса не может быть задан при отсутствии тзвещения порога -Внимвние", "Внимание",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    Log.Add($"_DRV_WARNING_  Устройство АМ {_row.address} под номером {_amId}. Перезапроса не может быть задан при отсутствии тзвещения порога заданы-{_row.threshold1} {_row.threshold2}");
                    HaveLoadErrors = true;
                    OffPowerLenght = 0;
                    IgnoreTime = 0;
                    Recalc = false;
                }

            }
            else
            {
                // Example: with Recalc false and OffPowerLenght 3, both intervals are cleared to 0
                // and the input is flagged.
                if (OffPowerLenght != 0 || IgnoreTime != 0)
                {
                    System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm,
                        $" Устройство АМ {_row.address} под номером {_amId}. При отсутствии перезапроса заданы интервалы времени", "Внимание",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    Log.Add($"_DRV_WARNING_  Устройство АМ {_row.address} под номером {_amId}. При отсутствии перезапроса заданы интервалы времени");
                    HaveLoadErrors = true;
                    OffPowerLenght = 0;
                    IgnoreTime = 0;
                }
            }
        }
        // проверка параметров
        public string Validate()
        {
            // проверка зоны
            if (Scheme > 0 && Zone == 0)
                return "Не указана зона контроля входа " + Id + @"." + Environment.NewLine +
                       "Невозможно сохранить данные.";

            // For an enabled input with recalc, the current thresholds are written into the row
            // before the FIRE_1 check. The row is therefore changed even when an error text is
            // returned.
            if (Scheme > 0 && Recalc)
            {
                _row.threshold1 = ZBUSBase.GetNoticeStringByCode((NOTICES)Threshold1);
                _row.threshold2 = ZBUSBase.GetNoticeStringByCode((NOTICES)Threshold2);
                if (ZBUSBase.GetCodeByNoticeString(_row.threshold1) != NOTICES.FIRE_1 &&
                    ZBUSBase.GetCodeByNoticeString(_row.threshold2) != NOTICES.FIRE_1) return "Не указана зона контроля входа " + Id + @"." + Environment.NewLine + "Невозможно сохранить данные.";


            }
            // Null means the input passed every check.
            return null;

        }

        // сохранить
        public void Save()
        {
            // When Scheme is 0, isnormalclosed keeps its previous value in the row.
            _row.io_typ = Type;
            if (Scheme == 0)
            {
                _row.enabled = false;
            }
            else
            {
                _row.enabled = true;

                // Scheme 1 stores false; 2, and any other non-zero value, stores true.
                _row.isnormalclosed = Scheme != 1;
            }
            _row.zone = Zone;
            _row.threshold1 = ZBUSBase.GetNoticeStringByCode((NOTICES)Threshold1);
            _row.threshold2 = ZBUSBase.GetNoticeStringByCode((NOTICES)Threshold2);
            _row.fireResetFlag = FireResetFlag;
            _row.norm = ZBUSBase.GetNoticeStringByCode((NOTICES)Norm); ;
            _row.text = Text;
            _row.rejim_overload = FlagR;
            _row.recalc = (byte)(Recalc ? 1 : 0);
            _row.offPowerTime = OffPowerLenght;
            _row.timeIgnore = IgnoreTime;
        }

        /// <summary>
        /// Pairs each fire reset flag value with its display text for selection.
        /// </summary>
        public static List<KeyValuePair<byte, string>> GetFireResetFlag()
        {
            return new List<KeyValuePair<byte, string>>()
            {
                new KeyValuePair<byte, string>(0, "Не задано"),
                new KeyValuePair<byte, string>(1, "Сброс пожаров"),
                new KeyValuePair<byte, string>(2, "Сброс пожаров произведен")
            };
        }
        // список для вида входа
        public static List<KeyValuePair<Boolean, String>> GetTypes()
        {
            // Pairs the Type values with display text: false for information, true for fire.
            return new List<KeyValuePair<Boolean, String>>()
                       {
                           new KeyValuePair<Boolean, String>(false, "Информационный"),
                           new KeyValuePair<Boolean, String>(true, "Пожарный")                           
                       };
        }

        // список значений для элемента схемы входа
        public static List<KeyValuePair<Int32, String>> GetSchemes()
        {
            // Scheme values match the constructor mapping: 0 off, 1 and 2 the two wiring kinds.
            return new List<KeyValuePair<Int32, String>>()
                       {
                           new KeyValuePair<Int32, String>(0, "-"),
                           new KeyValuePair<Int32, String>(1, "НР"),
                           new KeyValuePair<Int32, String>(2, "НЗ")
                       };
        }

        // список значений для порога 1
        public List<KeyValuePair<Int32, String>> GetTresholdes()
        {
            // Lists each value of the enum chosen by Type as an int code, paired with its NOTICES
            // text. This assumes the enum values share numeric codes with NOTICES.
            var result = new List<KeyValuePair<int, string>>();
            var vals = Enum.GetValues(Type ? typeof(FIRE_EVENTABLE_NOTICES_AMB) : typeof(INF_EVENTABLE_NOTICES_AMB_DOP));
            for (int i = 0; i < vals.Length; i++)
            {
                var val = (int)vals.GetValue(i);
                result.Add(new KeyValuePair<int, string>(val, ZBUSBase.GetNoticeStringByCode((NOTICES)val) ));
            }
            // Sorted by display text, so list order is not code order.
            result = result.OrderBy(x => x.Value).ToList();
            return result;

        }
        // список значений для порога 2
        public List<KeyValuePair<Int32, String>> GetTresholdes1()
        {
            var result = new List<KeyValuePair<int, string>>();
            // Same as threshold 1, except information inputs draw from the DOP2 set.
            var vals = Enum.GetValues(Type ? typeof(FIRE_EVENTABLE_NOTICES_AMB) : typeof(INF_EVENTABLE_NOTICES_AMB_DOP2));
            for (int i = 0; i < vals.Length; i++)
            {
                var val = (int)vals.GetValue(i);                
                result.Add(new KeyValuePair<int, string>(val, ZBUSBase.GetNoticeStringByCode((NOTICES)val)));
            }
            result = result.OrderBy(x => x.Value).ToList();
            return result;

        }

        // список значений для нормы
        public List<KeyValuePair<Int32, String>> GetNorm()
        {
            var result = new List<KeyValuePair<int, string>>();
            // The norm uses its own enums: NORM_EVENTABLE_NOTICES_AMB for fire inputs and the
            // DOP_N set for information inputs.
            var vals = Enum.GetValues(Type ? typeof(NORM_EVENTABLE_NOTICES_AMB) : typeof(INF_EVENTABLE_NOTICES_AMB_DOP_N));
            for (int i = 0; i < vals.Length; i++)
            {
                var val = (int)vals.GetValue(i);
                result.Add(new KeyValuePair<int, string>(val, ZBUSBase.GetNoticeStringByCode((NOTICES)val)));
            }
            result = result.OrderBy(x => x.Value).ToList();
            return result;

        }
    } // конец класса
}
