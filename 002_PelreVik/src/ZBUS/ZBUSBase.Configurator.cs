/*
 * Converts between UNITESTDEVICES codes and device names, and builds default unitest_io rows and
 * temperature-class text. The names come in two families: the A16 and ИП names, and the -СТ-А
 * names. Each family has a short form and an extended form. GetCodeByTypeString reverses only the
 * first short family, so of the other names just the shared ТК3 name maps back to a code. Every
 * method is static, keeps no state and reads only the private constants at the end of the class.
 * Adding a device means adding a case to all five switches and new constants, or lookups fall to
 * the unknown value.
 */
using System;
using System.Windows.Forms;
using CynoVio;

namespace ZBUS
{
    public static partial class ZBUSBase // структуры и константы
    {
        public sealed partial class UNITESTBase // структуры и константы автоматизированного тестирования
        {
            #region Константы и функции

            #region Дополнительный функционал

            /// <summary>
            /// Any value not listed, including UNKNOWN or an integer cast outside the enum, falls
            /// to the default and gives UDEVSTR_UNKNOWN. For example, Ip212 gives "ИП 212-108",
            /// which GetCodeByTypeString turns back into Ip212.
            /// </summary>
            public static string GetTypeStringByCode(UNITESTDEVICES devtype)
            {
                switch (devtype)
                {
                    case UNITESTDEVICES.A16_Ipr: return UDEVSTR_IPR;
                    case UNITESTDEVICES.A16_Tk: return UDEVSTR_TK;
                    case UNITESTDEVICES.A16_Tk_3: return UDEVSTR_TK_3;
                    case UNITESTDEVICES.A16_Uop: return UDEVSTR_UOP;
                    case UNITESTDEVICES.A16_UOP_B: return UDEVSTR_UOP_B;
                    case UNITESTDEVICES.Ip101: return UDEVSTR_IPT;
                    case UNITESTDEVICES.Ip212: return UDEVSTR_DIP;
                    case UNITESTDEVICES.Ip435: return UDEVSTR_IPG;
                    case UNITESTDEVICES.Makc_U: return UDEVSTR_MAY;
                    default: return UDEVSTR_UNKNOWN;
                }
            }
            /// <summary>
            /// Takes the same keys as GetTypeStringByCode but returns the -СТ-А short names.
            /// A16_Tk_3 gives the same "ТК3" text as the first method, because UDEVSTR_S_TK_3 is
            /// defined as UDEVSTR_TK_3. Unmatched codes share UDEVSTR_UNKNOWN with the first
            /// method.
            /// </summary>
            public static string GetTypeFenralinStringByCode(UNITESTDEVICES devtype)
            {
                switch (devtype)
                {
                    case UNITESTDEVICES.A16_Ipr: return UDEVSTR_S_IPR;
                    case UNITESTDEVICES.A16_Tk: return UDEVSTR_S_TK;
                    case UNITESTDEVICES.A16_Tk_3: return UDEVSTR_S_TK_3;
                    case UNITESTDEVICES.A16_Uop: return UDEVSTR_S_UOP;
                    case UNITESTDEVICES.A16_UOP_B: return UDEVSTR_S_UOP_B;
                    case UNITESTDEVICES.Ip101: return UDEVSTR_S_IPT;
                    case UNITESTDEVICES.Ip212: return UDEVSTR_S_DIP;
                    case UNITESTDEVICES.Ip435: return UDEVSTR_S_IPG;
                    case UNITESTDEVICES.Makc_U: return UDEVSTR_S_MAY;
                    default: return UDEVSTR_UNKNOWN;
                }
            }
            /// <summary>
            /// A string switch compares with exact, case-sensitive equality, so extra spaces or
            /// other case return UNKNOWN. A null argument matches no case and also reaches the
            /// default. Since the case labels are constants, C# rejects two labels with equal
            /// values, so the short names must stay distinct. Of the -СТ-А names, only the aliased
            /// ТК3 is recognised; for example, "ИПТ-СТ-А" returns UNKNOWN, not Ip101.
            /// </summary>
            public static UNITESTDEVICES GetCodeByTypeString(string type)
            {
                switch (type)
                {
                    // А16
                    case UDEVSTR_TK: return UNITESTDEVICES.A16_Tk;
                    case UDEVSTR_IPR: return UNITESTDEVICES.A16_Ipr;
                    case UDEVSTR_TK_3: return UNITESTDEVICES.A16_Tk_3;
                    case UDEVSTR_UOP: return UNITESTDEVICES.A16_Uop;
                    case UDEVSTR_UOP_B: return UNITESTDEVICES.A16_UOP_B;
                    // ИП
                    case UDEVSTR_IPT: return UNITESTDEVICES.Ip101;
                    case UDEVSTR_DIP: return UNITESTDEVICES.Ip212;
                    case UDEVSTR_IPG: return UNITESTDEVICES.Ip435;
                    // Остальное
                    case UDEVSTR_MAY: return UNITESTDEVICES.Makc_U;
                    // Не определилось
                    default: return UNITESTDEVICES.UNKNOWN;
                }
            }
            /// <summary>
            /// Gives the long descriptive name for a code. Unmatched codes return
            /// UDEVSTR_EXT_UNKNOWN, a constant separate from UDEVSTR_UNKNOWN though its text is the
            /// same. No method maps these long names back to a code.
            /// </summary>
            public static string GetExtendedStringByTypeCode(UNITESTDEVICES devtype)
            {
                switch (devtype)
                {
                    case UNITESTDEVICES.A16_Ipr: return UDEVSTR_EXT_IPR;
                    case UNITESTDEVICES.A16_Tk: return UDEVSTR_EXT_TK;
                    case UNITESTDEVICES.A16_Tk_3: return UDEVSTR_EXT_TK_3;
                    case UNITESTDEVICES.A16_Uop: return UDEVSTR_EXT_UOP;
                    case UNITESTDEVICES.A16_UOP_B: return UDEVSTR_EXT_UOP_B;
                    case UNITESTDEVICES.Ip101: return UDEVSTR_EXT_IPT;
                    case UNITESTDEVICES.Ip212: return UDEVSTR_EXT_DIP;
                    case UNITESTDEVICES.Ip435: return UDEVSTR_EXT_IPG;
                    case UNITESTDEVICES.Makc_U: return UDEVSTR_EXT_MAY;
                    default: return UDEVSTR_EXT_UNKNOWN;
                }
            }
            /// <summary>
            /// Gives the -СТ-А long names. A16_Tk_3 returns the same text as
            /// GetExtendedStringByTypeCode through the UDEVSTR_EXT_S_TK_3 alias, and the default is
            /// the shared UDEVSTR_EXT_UNKNOWN.
            /// </summary>
            public static string GetExtendedFenralinStringByTypeCode(UNITESTDEVICES devtype)
            {
                switch (devtype)
                {
                    case UNITESTDEVICES.A16_Ipr: return UDEVSTR_EXT_S_IPR;
                    case UNITESTDEVICES.A16_Tk: return UDEVSTR_EXT_S_TK;
                    case UNITESTDEVICES.A16_Tk_3: return UDEVSTR_EXT_S_TK_3;
                    case UNITESTDEVICES.A16_Uop: return UDEVSTR_EXT_S_UOP;
                    case UNITESTDEVICES.A16_UOP_B: return UDEVSTR_EXT_S_UOP_B;
                    case UNITESTDEVICES.Ip101: return UDEVSTR_EXT_S_IPT;
                    case UNITESTDEVICES.Ip212: return UDEVSTR_EXT_S_DIP;
                    case UNITESTDEVICES.Ip435: return UDEVSTR_EXT_S_IPG;
                    case UNITESTDEVICES.Makc_U: return UDEVSTR_EXT_S_MAY;
                    default: return UDEVSTR_EXT_UNKNOWN;
                }
            }

            /// <summary>
            /// Newunitest_ioRow only builds a row with the table's schema and does not add it to
            /// unitest_io, so the caller must add it for it to be stored. The row is an input
            /// (isinput true). Both activation conditions and the deactivation condition are set to
            /// the no-notice string, the numeric fields are zero and io_number starts at 1. Any
            /// column not assigned here keeps its column default.
            /// </summary>
            public static PelreVik.CfgDataSet.unitest_ioRow CreateDefaultUInput(PelreVik.CfgDataSet lcdata)
            {
                PelreVik.CfgDataSet.unitest_ioRow r = lcdata.unitest_io.Newunitest_ioRow();
                r.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                r.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                r.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                r.delay = 0;
                r.duration = 0;
                r.hdev_adr = 0;
                r.io_number = 1;
                r.isinput = true;
                r.lc_address = 0;
                r.text = "";
                r.zone = 0;
                return r;
            }
            /// <summary>
            /// Differs from CreateDefaultUInput in two ways: isinput is false, and act_condition2
            /// is never assigned, so it keeps whatever default its column has. As with inputs, the
            /// row is returned detached and must be added to the table by the caller.
            /// </summary>
            public static PelreVik.CfgDataSet.unitest_ioRow CreateDefaultUOutput(PelreVik.CfgDataSet lcdata)
            {
                PelreVik.CfgDataSet.unitest_ioRow r = lcdata.unitest_io.Newunitest_ioRow();
                r.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                r.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                r.delay = 0;
                r.duration = 0;
                r.hdev_adr = 0;
                r.io_number = 1;
                r.isinput = false;
                r.lc_address = 0;
                r.text = "";
                r.zone = 0;
                return r;
            }
            /// <summary>
            /// Returns the class name as text for the four named classes. The empty start value of
            /// retval is always replaced, since every branch, default included, assigns it before
            /// the break.
            /// </summary>
            public static String GetStringByTEMPERATUTE_CLASS(KCHU_TEMPERATUTE_CLASS notice)
            {
                String retval = "";

                switch (notice)
                {
                    case KCHU_TEMPERATUTE_CLASS.A1R:
                    {
                        retval = "A1R";
                        break;
                    }

                    case KCHU_TEMPERATUTE_CLASS.A2R:
                    {
                        retval = "A2R";
                        break;
                    }

                    case KCHU_TEMPERATUTE_CLASS.AOR:
                    {
                        retval = "AOR";
                        break;
                    }

                    case KCHU_TEMPERATUTE_CLASS.BR:
                    {
                        retval = "BR";
                        break;
                    }

                    // NOT shares the default block, so it returns "Нет" just as any value outside
                    // the enum does.
                    case KCHU_TEMPERATUTE_CLASS.NOT:
                    default :
                    {
                        retval = "Нет";
                        break;
                    }
                }

                return retval;
            }
            #endregion


            #region Константы наименовований исполнителей заданий
            /// <summary>
            /// Short names used by GetTypeStringByCode and as case labels in GetCodeByTypeString,
            /// so their values must stay unique.
            /// </summary>
            private const string UDEVSTR_IPG = "ИП 435-7";
            private const string UDEVSTR_DIP = "ИП 212-108";
            private const string UDEVSTR_IPT = "ИП 101-50";
            // A16
            private const string UDEVSTR_IPR = "А16-ИПР";
            private const string UDEVSTR_TK = "А16-ТК";
            private const string UDEVSTR_MAY = "МАКС-У";
            private const string UDEVSTR_UOP = "УОП";
            private const string UDEVSTR_UOP_B = "УОП-В";
            private const string UDEVSTR_TK_3 = "ТК3";
            /// <summary>
            /// Неизвестный тип исполнителя заданий
            /// </summary>
            private const string UDEVSTR_UNKNOWN = "Неизвестное устройство";

            // S-A16
            private const string UDEVSTR_S_IPG = "ИПГ-СТ-А";
            /// <summary>
            /// Short -СТ-А names returned by GetTypeFenralinStringByCode. Apart from the ТК3 alias,
            /// none of them is accepted by GetCodeByTypeString.
            /// </summary>
            private const string UDEVSTR_S_DIP = "ДИП-СТ-А";
            private const string UDEVSTR_S_IPT = "ИПТ-СТ-А";
            // S-A16
            private const string UDEVSTR_S_IPR = "ИПР-СТ-А";
            private const string UDEVSTR_S_TK = "ТК-СТ-А";
            private const string UDEVSTR_S_MAY = "У-СТ-А";
            private const string UDEVSTR_S_UOP = "УОП-СТ-А";
            private const string UDEVSTR_S_UOP_B = "УОП-В-СТ-А";
            /// <summary>
            /// Aliasing gives A16_Tk_3 one short name in both families. It is also why this
            /// family's ТК3 name maps back to a code.
            /// </summary>
            private const string UDEVSTR_S_TK_3 = UDEVSTR_TK_3;

            #endregion

            #region Константы расширенных наименований исполнителей заданий
            private const string UDEVSTR_EXT_IPR = "Извещатель пожарный ручной адресный А16-ИПР (ИПР)";
            private const string UDEVSTR_EXT_TK = "Адресная метка пожарная двухпороговая А16-ТК (ТК)";
            private const string UDEVSTR_EXT_TK_3 = "Адресная метка охранная и контрольная А16-ТК-3";
            private const string UDEVSTR_EXT_UOP = "Модуль адресный управляющий оповещением, пожаротуше\u00ADнием А16- УОП";
            private const string UDEVSTR_EXT_UOP_B = "Модуль адресный управляющий табло «Выход». А16 - УОП-В";
            private const string UDEVSTR_EXT_IPT = "Извещатель пожарный тепловой максимально-дифференциальный  адресно-аналоговый ИП 101-50 (ИПТ)";
            private const string UDEVSTR_EXT_DIP = "Извещатель пожарный дымовой адресно-аналоговый с системой самотестирования ИП 212-108 (ДИП)";
            private const string UDEVSTR_EXT_IPG = "Извещатель пожарный газовый адресно-аналоговый с системой самотестирования  ИП 435-7 (ИПГ)";
            private const string UDEVSTR_EXT_MAY = "Модуль адресный управляющий МАКС - У";
            /// <summary>
            /// Неизвестный тип исполнителя заданий
            /// </summary>
            private const string UDEVSTR_EXT_UNKNOWN = "Неизвестное устройство";

            // S-A16
            private const string UDEVSTR_EXT_S_IPR = "Извещатель пожарный ручной адресный ИПР-CТ-А";
            private const string UDEVSTR_EXT_S_TK = "Адресная метка пожарная двухпороговая ТК-СТ-А";
            /// <summary>
            /// Aliasing gives A16_Tk_3 the same long name in both families.
            /// </summary>
            private const string UDEVSTR_EXT_S_TK_3 = UDEVSTR_EXT_TK_3;
            private const string UDEVSTR_EXT_S_UOP = "Модуль адресный управляющий оповещением, пожаротуше\u00ADнием УОП-СТ-А";
            private const string UDEVSTR_EXT_S_UOP_B = "Модуль адресный управляющий табло «Выход». УОП-В-СТ-А";

            private const string UDEVSTR_EXT_S_IPT = "Извещатель пожарный тепловой максимально-дифференциальный  адресно-аналоговый ИПТ-СТ-А";
            private const string UDEVSTR_EXT_S_DIP = "Извещатель пожарный дымовой адресно-аналоговый с системой самотестирования ДИП-СТ-А";
            private const string UDEVSTR_EXT_S_IPG = "Извещатель пожарный газовый адресно-аналоговый с системой самотестирования  ИПГ-СТ-А";

            /// <summary>
            /// Long -СТ-А name for Makc_U, returned only by GetExtendedFenralinStringByTypeCode.
            /// </summary>
            private const string UDEVSTR_EXT_S_MAY = "Модуль адресный управляющий У-СТ-А";
            #endregion

            #endregion
        }
    }
}
