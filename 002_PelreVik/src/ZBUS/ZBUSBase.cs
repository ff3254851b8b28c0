
/*
 * Defines ZBUSBase's compile-time constants and nothing else. The text constants give device-type
 * names in three tiers (full DEVSTR_, short SDEVSTR_ and SADEVSTR_), plus captions for modes,
 * loop, zone and role kinds, events, faults, replies and commands; the rest are numeric limits.
 * There is no state and no code to run. Every public value is copied into any compiled caller, so
 * changing one means rebuilding that caller, while private values are reachable only from the
 * parts of this partial class. Several texts repeat exactly across groups, so a string alone
 * cannot always tell which constant it came from. The numeric limits mix byte, int and uint:
 * MAX_ZEUS_RELAY_DELAY equals byte.MaxValue (255), and MAX_ZEUS_RELAY_DURATION equals
 * ushort.MaxValue (65535) but is typed int.
 */
namespace ZBUS
{
    /// <summary>
    /// Константы, сообщения об ошибках, переменные, которые используются в разных частях проекта
    /// </summary>
    public static partial class ZBUSBase
    {
        /* Константы и переменные */
        #region Константы и переменные
        //константы для устройств Зеус

        //Полные название параметров класса ZKTypes        
        private const string DEVSTR_ZEUS_AOB = "Зевс-АОБ";
        /// <summary>
        /// The three name tiers for one device are linked only by the part of the identifier after
        /// the prefix. Nothing in the declarations ties a DEVSTR_ value to its SDEVSTR_ or
        /// SADEVSTR_ partner, so editing one tier leaves the others as they were.
        /// </summary>
        private const string DEVSTR_ZEUS_PANEL = "Центральный блок ППКО Зевс";
        private const string DEVSTR_ZEUS_RELAY_BOARD_8 = "Зевс-АРБ-8(И)";
        private const string DEVSTR_ZEUS_LC = "Зевс-КЛО";
        private const string DEVSTR_ZEUS_LOCAL_PANEL = "Зевс-АЛПУ";
        private const string DEVSTR_ZEUS_RELAY_BOARD_4 = "Зевс-АРБ-4(И)";
        // Краткие названия устройств
        private const string SDEVSTR_ZEUS_AOB = "АОБ";
        /// <summary>
        /// Short forms. The texts АОБ, ЦБ, КЛО and АЛПУ are spelled identically in the SADEVSTR_
        /// tier below, so a text alone does not show which tier produced it.
        /// </summary>
        private const string SDEVSTR_ZEUS_PANEL = "ЦБ";
        private const string SDEVSTR_ZEUS_LC = "КЛО";
        private const string SDEVSTR_ZEUS_LOCAL_PANEL = "АЛПУ";
        private const string SDEVSTR_ZEUS_RELAY_BOARD_4 = "АРБ-4";
        // Названия в формате Квантода 4.0
        private const string SADEVSTR_ZEUS_AOB = "АОБ";
        /// <summary>
        /// For the 8-output relay board this tier has the numbered "АРБ-8", while its short form,
        /// declared later among the second family's short names, is the bare "АРБ".
        /// </summary>
        private const string SADEVSTR_ZEUS_PANEL = "ЦБ";
        private const string SADEVSTR_ZEUS_RELAY_BOARD_8 = "АРБ-8";
        private const string SADEVSTR_ZEUS_LC = "КЛО";
        private const string SADEVSTR_ZEUS_LOCAL_PANEL = "АЛПУ";
        //тексты режимов Зевс - значения в свойстве CBMdoe
        public const string ZRMSTR_NO_USE = "Не используется";
        /// <summary>
        /// Mode texts are public so other code can compare against them. "Не используется" is also
        /// the exact value of ZLOOPTYPE_NOT_USED, so a string equal to one is equal to the other.
        /// </summary>
        public const string ZRMSTR_PCN = "ПЦН";
        public const string ZRMSTR_LIGHT_ANNOUNCIATOR = "Световой оповещатель";
        public const string ZRMSTR_SOUND_ANNOUNCIATOR = "Звуковой оповещатель";
        public const string ZRMSTR_ALARM = "Тревога";
        public const string ZRMSTR_FAULT = "Неисправность";
        public const string ZRMSTR_GUARDING_ON = "Поставлено на охрану";
        public const string ZRMSTR_GUARDING_OFF = "Снято с охраны";
        public const string ZRMSTR_SABOTAGE = "Саботаж";
        public const string ZRMSTR_INFORMATION_FAULT = "Нарушение технологического ШС";
        public const string ZRMSTR_REMOTE_CONTROL = "Дистанционный контроль";
        /// <summary>
        /// This private version-condition text has the same shape as the CSTR_PR_ group further
        /// down. Being private, it is visible only inside ZBUSBase, even though it sits among
        /// public mode texts.
        /// </summary>
        private const string CSTR_PR_D_CONT = "Начиная с версии V.5.1";
        //типы АЦБ
        public const string ZCBMODE_UNKNOWN = "Неизвестен";
        /// <summary>
        /// The unknown entry shares its exact text "Неизвестен" with ZKLOMODE_UNKNOWN, so a stored
        /// unknown value cannot be attributed to either list by text. Every model text is distinct
        /// and maps back to one constant.
        /// </summary>
        public const string ZCBMODE_100 = "Зевс-ЦБ-100";
        public const string ZCBMODE_200 = "Зевс-ЦБ-200";
        public const string ZCBMODE_300 = "Зевс-ЦБ-300";
        public const string ZCBMODE_110 = "Зевс-ЦБ-110";
        public const string ZCBMODE_220 = "Зевс-ЦБ-220";
        public const string ZCBMODE_330 = "Зевс-ЦБ-330";
        public const string ZCBMODE_101 = "Зевс-ЦБ-101";
        public const string ZCBMODE_201 = "Зевс-ЦБ-201";
        public const string ZCBMODE_301 = "Зевс-ЦБ-301";
        public const string ZCBMODE_111 = "Зевс-ЦБ-111";
        public const string ZCBMODE_221 = "Зевс-ЦБ-221";
        public const string ZCBMODE_331 = "Зевс-ЦБ-331";
        //типы КЛО
        public const string ZKLOMODE_UNKNOWN = "Неизвестен";
        /// <summary>
        /// Loop-controller type texts follow the same model-number pattern as the central-block
        /// list; only the unknown entry overlaps with another list.
        /// </summary>
        public const string ZKLOMODE_101 = "Зевс-КЛО-101";
        public const string ZKLOMODE_202 = "Зевс-КЛО-202";
        public const string ZKLOMODE_302 = "Зевс-КЛО-302";
        public const string ZKLOMODE_111 = "Зевс-КЛО-111";
        public const string ZKLOMODE_222 = "Зевс-КЛО-222";
        public const string ZKLOMODE_332 = "Зевс-КЛО-332";
        public const string ZKLOMODE_303 = "Зевс-КЛО-303";
        public const string ZKLOMODE_333 = "Зевс-КЛО-333";
        // Типы ПЛ
        public const string ZLOOPTYPE_NOT_USED = "Не используется";
        /// <summary>
        /// "Контроля" here is identical to ZZONETYPE_CONTROL. It differs from NSTR_Zone_Kontrol
        /// only by the spaces around that constant's value, so a comparison that trims whitespace
        /// treats all three as equal.
        /// </summary>
        public const string ZLOOPTYPE_GUARD = "Немедленной тревоги";
        public const string ZLOOPTYPE_ENTEREXIT = "Входа / выхода";
        public const string ZLOOPTYPE_PASS = "Прохода";
        public const string ZLOOPTYPE_ALARM = "Тревожный";
        public const string ZLOOPTYPE_QUIET_ALARM = "Тихой тревоги";
        public const string ZLOOPTYPE_CONTROL = "Контроля";
        public const string ZLOOPTYPE_INFORMATION = "Технологический";
        // Типы зон
        public const string ZZONETYPE_UNKNOWN = "Не задан";
        /// <summary>
        /// The unset zone text "Не задан" is not NotDefineString ("Не задано"), so a check against
        /// one does not catch the other.
        /// </summary>
        public const string ZZONETYPE_GUARD = "Охранная";
        public const string ZZONETYPE_ALARM = "Тревожная";
        public const string ZZONETYPE_INFORMATIONAL = "Технологическая";
        public const string ZZONETYPE_CONTROL = "Контроля";
        // роли пользователей
        public const string ZEUSUSER_ADMINISTRATOR = "Администратор";
        /// <summary>
        /// All five role texts differ from one another, so a role text maps back to exactly one
        /// constant.
        /// </summary>
        public const string ZEUSUSER_OPERATOR = "Оператор";
        public const string ZEUSUSER_PROTECTION = "Постановка";
        public const string ZEUSUSER_SYSTEM_OPERATOR = "Оператор системы";
        public const string ZEUSUSER_USER = "Пользователь";
        //клиентский режим работы ЧУ Посейдон
        //константы для выпадающих списков
        public const string KCHU_STR_AL1 = "Работа только АЛ1";
        /// <summary>
        /// Dropdown texts for the client line mode. As public consts they can serve directly as
        /// switch case labels, and changing a text changes which stored selections match.
        /// </summary>
        public const string KCHU_STR_AL2 = "Работа только АЛ2";
        public const string KCHU_STR_BOTH = "Работа двух лучей";
        public const string KCHU_STR_RING = "Кольцевая АЛ";
        //константы для расширенного выпадающего списка решений при пожаре
        public const string FEMSTR_FIREDECISION_2IN1 = "по двум датчикам в одном шлейфе";
        /// <summary>
        /// All three fire-decision texts begin with the same phrase and differ only at the end, so
        /// matching must compare whole strings, not prefixes.
        /// </summary>
        public const string FEMSTR_FIREDECISION_2IN3 = "по двум датчикам в разных шлейфах";
        public const string FEMSTR_FIREDECISION_2INANY = "по двум датчикам в любых шлейфах";
        //константы для устройств Посейдон

        //Полные название параметров класса ZKTypes        
        private const string DEVSTR_PHE_C_PANEL_OLD = "АППКУП Посейдон-Н-ПТ-C";
        /// <summary>
        /// The second family's full names come in _OLD and current pairs. Each current text ends in
        /// "-E" or a bracketed interface, and each differs from its _OLD partner, so entries
        /// written with either name can be told apart.
        /// </summary>
        private const string DEVSTR_PHE_C_PANEL = "АППКУП Посейдон-Н-ПТ-E (RS-485)";
        private const string DEVSTR_PHE_E_PANEL_OLD = "АППКУП Посейдон-Н-ПТ-E";
        private const string DEVSTR_PHE_E_PANEL = "АППКУП Посейдон-Н-ПТ-E (Ethernet)";
        private const string DEVSTR_HOCHIKI_LC_OLD = "Контроллер шлейфа HOCHIKI";
        private const string DEVSTR_ARIADNA_OLD = "Центральный блок СОУЭ Ариадна";
        private const string DEVSTR_PH_ROUTER_OLD = "Концентратор Посейдон-Н-К";
        private const string DEVSTR_PH_E_ROUTER_OLD = "Концентратор Посейдон-Н-K-E";
        private const string DEVSTR_PUMP_STATION_6_OLD = "БУНС-Н6";
        private const string DEVSTR_FEM_GAS_OLD = "ППКУП(БУП) Посейдон-Н-СП(Б)-Г";
        private const string DEVSTR_FEM_WATER_OLD = "ППКУП(БУП) Посейдон-Н-СП(Б)-В";
        private const string DEVSTR_FEM_FOAM_OLD = "ППКУП(БУП) Посейдон-Н-СП(Б)-П";
        private const string DEVSTR_PH_PDP8_PANEL_OLD = "Посейдон-Н-ПДП8";
        /// <summary>
        /// In the FEM current forms, "СП(Б)" also becomes "СБ", so they differ from their _OLD
        /// partners by more than the suffix.
        /// </summary>
        private const string DEVSTR_HOCHIKI_LC = "Контроллер шлейфа HOCHIKI-E";
        private const string DEVSTR_ARIADNA = "Центральный блок СОУЭ Ариадна -E";
        private const string DEVSTR_PH_ROUTER = "Концентратор Посейдон-Н-К-E (RS-485)";
        private const string DEVSTR_PH_E_ROUTER = "Концентратор Посейдон-Н-K-E (Ethernet)";
        private const string DEVSTR_PUMP_STATION_6 = "БУНС-Н6-E";
        private const string DEVSTR_FEM_GAS = "ППКУП(БУП) Посейдон-Н-СБ-Г-E";
        private const string DEVSTR_FEM_WATER = "ППКУП(БУП) Посейдон-Н-СБ-В-E";
        private const string DEVSTR_FEM_FOAM = "ППКУП(БУП) Посейдон-Н-СБ-П-E";
        private const string DEVSTR_PH_PDP8_PANEL = "Посейдон-Н-ПДП8-E";

        /// <summary>
        /// The same _OLD and current pattern holds for a further set of devices; each current text
        /// adds "-E" to its _OLD partner.
        /// </summary>
        private const string DEVSTR_FEM_AUTONOMOUS_OLD = "ППКУП Посейдон-Н-СП-Г(а)";
        private const string DEVSTR_PUMP_STATION_3_OLD = "БУНС-Н3";
        private const string DEVSTR_PH_OUTPUT_VOLTAGE_OLD = "АМ Посейдон-Н-АМ(п)";
        private const string DEVSTR_PH_OUTPUT_RELAY_OLD = "АМ Посейдон-Н-АМ(р)";
        private const string DEVSTR_PH_INPUT_OLD = "АМ Посейдон-Н-АМ(в)";
        private const string DEVSTR_UNITEST_LC_OLD = "Контроллер шлейфа UNITEST";

        private const string DEVSTR_FEM_AUTONOMOUS = "ППКУП Посейдон-Н-СП-Г(а)-E";
        private const string DEVSTR_PUMP_STATION_3 = "БУНС-Н3-E";
        private const string DEVSTR_PH_OUTPUT_VOLTAGE = "АМ Посейдон-Н-АМ(п)-E";
        private const string DEVSTR_PH_OUTPUT_RELAY = "АМ Посейдон-Н-АМ(р)-E";
        private const string DEVSTR_PH_INPUT = "АМ Посейдон-Н-АМ(в)-E";
        private const string DEVSTR_PH_INPUT_CD = "АМ Посейдон-Н-АМ(сд)-E";

        /// <summary>
        /// The plain "Адаптер" text is also the value of SDEVSTR_ADAPTER, SADEVSTR_ADAPTER and
        /// SADEVSTR_MODBUS_ADAPTER, so that text alone cannot identify which adapter kind it came
        /// from.
        /// </summary>
        private const string DEVSTR_MODBUS_ADAPTER = "Адаптер MODBUS";
        private const string DEVSTR_MODBUS_ADAPTER_RTU = "Адаптер MODBUS RTU MASTER";
        private const string DEVSTR_MODBUSMB_ADAPTER = "Посейдон-Н-К-А(з)";
        private const string DEVSTR_ADAPTER = "Адаптер";

        /// <summary>
        /// The short and SADEVSTR_ forms of this device are both the lowercase "извещатель", not
        /// this capitalised full phrase, so an exact comparison between tiers does not match.
        /// </summary>
        private const string DEVSTR_MODBUS_FIRE_ALERT = "Пожарный извещатель";

        private const string DEVSTR_UNITEST_LC = "Контроллер шлейфа UNITEST-E";

        // Краткие названия устройств
        private const string SDEVSTR_PHE_C_PANEL = "ПТ-С";
        /// <summary>
        /// Members ending in _J are alternative short forms beside the plain ones. Several equal
        /// the SADEVSTR_ text of the same device; for example, SDEVSTR_PHE_C_PANEL_J and
        /// SADEVSTR_PHE_C_PANEL are both "АППКУП-С".
        /// </summary>
        private const string SDEVSTR_PHE_EE_PANEL = "ПТ-Е";
        private const string SDEVSTR_PHE_C_PANEL_J = "АППКУП-С";
        private const string SDEVSTR_PHE_T_PANEL_J = "АППКУП-Е";
        private const string SDEVSTR_HOCHIKI_LC = "HOCHIKI";
        private const string SDEVSTR_HOCHIKI_LC_J = "КШ";
        private const string SDEVSTR_REMOTE_TABLE = "BT";
        private const string SDEVSTR_ARIADNA = "СОУЭ";
        private const string SDEVSTR_PH_ROUTER = "Концентратор -К";
        private const string SDEVSTR_PH_ROUTER_J = "К";
        private const string SDEVSTR_PH_E_ROUTER = "Концентратор -К-E";
        private const string SDEVSTR_PH_E_ROUTER_J = "К-E";
        private const string SDEVSTR_PUMP_STATION_6 = "БУНС-Н6";
        /// <summary>
        /// This is the first family's 8-output relay board, declared among the second family's
        /// short names. Its value "АРБ" has no number, while SADEVSTR_ZEUS_RELAY_BOARD_8 is "АРБ-8"
        /// and the 4-output board's short form is "АРБ-4".
        /// </summary>
        private const string SDEVSTR_ZEUS_RELAY_BOARD_8 = "АРБ";
        private const string SDEVSTR_FEM_GAS = "ППКУП(БУП)-Г";
        private const string SDEVSTR_FEM_GAS_J = "СБ-Г";
        private const string SDEVSTR_FEM_WATER = "ППКУП(БУП) -В";
        private const string SDEVSTR_FEM_WATER_J = "СБ-В";
        private const string SDEVSTR_FEM_FOAM = "ППКУП(БУП)-П";
        private const string SDEVSTR_FEM_FOAM_J = "СБ-П";
        private const string SDEVSTR_PH_PDP8_PANEL = "ПДП8";
        /// <summary>
        /// This short form begins "БУП-" while SADEVSTR_FEM_STORY begins "СБ-", so the two tiers
        /// give different text for this device.
        /// </summary>
        private const string SDEVSTR_FEM_STORY = "БУП-ЭП";

        private const string SDEVSTR_FEM_AUTONOMOUS = "ППКУП(а)";
        private const string SDEVSTR_PUMP_STATION_3 = "БУНС-Н3";
        private const string SDEVSTR_PH_OUTPUT_VOLTAGE = "АМ(п)-Е";
        private const string SDEVSTR_PH_OUTPUT_RELAY = "АМ(р)-Е";
        private const string SDEVSTR_PH_INPUT = "АМ(в)";
        private const string SDEVSTR_PH_INPUT_CD = "АМ(сд)";

        /// <summary>
        /// Both MODBUS short names start with a space, which is part of the value. A comparison
        /// after trimming would see "MODBUS" and no longer match the untrimmed constant.
        /// </summary>
        private const string SDEVSTR_MODBUS_ADAPTER = " MODBUS";
        private const string SDEVSTR_MODBUS_ADAPTER_RTU = " MODBUS RTU MASTER";
        private const string SDEVSTR_MODBUSMB_ADAPTER = "MB-A";
        private const string SDEVSTR_ADAPTER = "Адаптер";

        private const string SDEVSTR_MODBUS_FIRE_ALERT = "извещатель";

        private const string SDEVSTR_UNITEST_LC = "UNITEST";

        // Названия в формате Квантода 4.0
        private const string SADEVSTR_PHE_C_PANEL = "АППКУП-С";
        /// <summary>
        /// Several SADEVSTR_ texts repeat the _J short texts exactly; for example,
        /// SADEVSTR_HOCHIKI_LC and SDEVSTR_HOCHIKI_LC_J are both "КШ".
        /// </summary>
        private const string SADEVSTR_PHE_E_PANEL = "АППКУП-Е";
        private const string SADEVSTR_HOCHIKI_LC = "КШ";
        private const string SADEVSTR_ARIADNA = "СОУЭ";
        private const string SADEVSTR_PH_ROUTER = "К";
        private const string SADEVSTR_PH_E_ROUTER = "К-Е";
        private const string SADEVSTR_PUMP_STATION_6 = "БУНС-Н6";
        private const string SADEVSTR_FEM_GAS = "СБ-Г";
        private const string SADEVSTR_FEM_WATER = "СБ-В";
        private const string SADEVSTR_FEM_FOAM = "СБ-П";
        private const string SADEVSTR_PH_PDP8_PANEL = "ПДП8";
        private const string SADEVSTR_FEM_STORY = "СБ-ЭП";

        private const string SADEVSTR_FEM_AUTONOMOUS = "СП-Г(а)";
        private const string SADEVSTR_PUMP_STATION_3 = "БУНС-Н3";
        private const string SADEVSTR_PH_OUTPUT_VOLTAGE = "АМ(п)";
        private const string SADEVSTR_PH_OUTPUT_RELAY = "АМ(р)";
        private const string SADEVSTR_PH_INPUT = "АМ(в)";
        private const string SADEVSTR_PH_INPUT_CD = "АМ(сд)";
        /// <summary>
        /// The 4-output relay board's SADEVSTR_ form sits with the second family's entries. Its
        /// text equals SDEVSTR_ZEUS_RELAY_BOARD_4.
        /// </summary>
        private const string SADEVSTR_ZEUS_RELAY_BOARD_4 = "АРБ-4";
        /// <summary>
        /// This tier drops the MODBUS word that the short tier keeps. The RTU variant keeps only
        /// "RTU MASTER" after "Адаптер".
        /// </summary>
        private const string SADEVSTR_MODBUS_ADAPTER = "Адаптер";
        private const string SADEVSTR_MODBUS_ADAPTER_RTU = "Адаптер RTU MASTER";
        private const string SADEVSTR_MODBUSMB_ADAPTER = "MB-A";
        private const string SADEVSTR_ADAPTER = "Адаптер";
        
        private const string SADEVSTR_MODBUS_FIRE_ALERT = "извещатель";

        /// <summary>
        /// "КШ-Ю" stays distinct from SADEVSTR_HOCHIKI_LC ("КШ") only under exact comparison; a
        /// prefix test on "КШ" matches both.
        /// </summary>
        private const string SADEVSTR_UNITEST_LC = "КШ-Ю";

        // Виды, Спецификации
        private const string CSTR_PR_1_ASK = "Начиная с версии V.5.01";
        /// <summary>
        /// These version-condition texts come in equal pairs: CSTR_PR_1_ASK equals CSTR_PR_T_ASK,
        /// and CSTR_PR_3_ASK equals CSTR_PR_K_ASK. They are separate constants, so editing one
        /// leaves its twin unchanged.
        /// </summary>
        private const string CSTR_PR_3_ASK = "Начиная с версии V.5.03";
        private const string CSTR_PR_T_ASK = "Начиная с версии V.5.01";
        private const string CSTR_PR_K_ASK = "Начиная с версии V.5.03";

        /// <summary>
        /// Captions for measured quantities; none of them carries a unit.
        /// </summary>
        private const string AMCD_Massa_GOTB = "Масса ГОТВ";
        private const string AMCD_T = "Температура помещения";
        private const string AMCD_P_T = "Давление трубопровода";
        private const string AMCD_P_P = "Давление пенообразователя в ёмкости";
        private const string AMCD_A = "Ток цепей электродвигателя";
        private const string AMCD_H_Water = "Высота жидкости в резервуаре";

        /// режимы ППКУП (Панели, центра, Эвакуа1ции, ФЭМ)
        public const string PHMODE_PHPT0_C_OLD = "АППКУП Посейдон-Н-ПТ0_С";
        /// <summary>
        /// These public panel mode texts are built like the DEVSTR_PHE_ pairs, with "ПТ0_" where
        /// those have "ПТ-". The current forms carry the same bracketed interface names.
        /// </summary>
        public const string PHMODE_PHPT0_C = "АППКУП Посейдон-Н-ПТ0_E (RS-485)";
        public const string PHMODE_PHPT0_E_OLD = "АППКУП Посейдон-Н-ПТ0_E";
        public const string PHMODE_PHPT0_E = "АППКУП Посейдон-Н-ПТ0_E (Ethernet)";

        //режимы БУНС
        public const string PSMODESTR_BASE = "Базовая модификация";
        /// <summary>
        /// The pump-station modification texts are all distinct. This includes the two HALF_
        /// entries at the end, which equal PSMODESTR_BASE and PSMODESTR_VALVE_ON_INPUT except for
        /// one trailing space.
        /// </summary>
        public const string PSMODESTR_VALVE_ON_INPUT = "Задвижка на вводе";
        public const string PSMODESTR_CIRCULATION_PUMP_1 = "Циркуляционные насосы 1";
        public const string PSMODESTR_CIRCULATION_PUMP_2 = "Циркуляционные насосы 2";
        public const string PSMODESTR_CIRCULATION_PUMP_3 = "Циркуляционные насосы 3";
        public const string PSMODESTR_BUTCHER_PUMP_1 = "Насосы - дозаторы 1";
        public const string PSMODESTR_BUTCHER_PUMP_2 = "Насосы - дозаторы 2";
        public const string PSMODESTR_2MFP_RPN_3VALVES = "3 насоса с задвижками";
        public const string PSMODESTR_3MFP_RFP_JOCKEY_DRENAGE = "3 ОПН, РПН, жокей, дренаж";
        public const string PSMODESTR_4MFP_RFP_DRENAGE = "4 ОПН, РПН, дренаж";
        public const string PSMODESTR_4MFP_RFP_JOCKEY = "4 ОПН, РПН, жокей";
        public const string PSMODESTR_5MFP_RFP = "5 ОПН, РПН";
        public const string PSMODESTR_DRENAGE_TANK_VALVE = "ДП и задвижка пополнения резервуара";
        public const string PSMODESTR_AIR_DIRECTION = "Воздушная секция";
        public const string PSMODESTR_ACCUMULATOR_TANK = "Накопительный резервуар";
        public const string PSMODESTR_2OPN_RPN_JOCKEY = "2 ОПН, РПН, жокей, 2 задвижки на вводе";
        public const string PSMODESTR_OPN_RPN_2JOCKEY = "ОПН, РПН, 2 жокея, 2 задвижки на вводе";
        public const string PSMODESTR_OPN2_RPN_JOCKEY_DP2 = "ОПН, РПН, жокей, дренаж, ОПН, дренаж";
        public const string PSMODESTR_UNKNOWN = "Неизвестная модификация";
        /// <summary>
        /// The trailing space is the only thing separating this text from PSMODESTR_BASE. Trim(),
        /// whitespace-insensitive comparison or an editor that strips trailing blanks would make
        /// the two indistinguishable.
        /// </summary>
        public const string PSMODESTR_HALF_BASE = "Базовая модификация ";
        /// <summary>
        /// This has the same one-space difference from PSMODESTR_VALVE_ON_INPUT; keep the space
        /// when editing.
        /// </summary>
        public const string PSMODESTR_HALF_VALVE_ON_INPUT = "Задвижка на вводе ";

        /// максимальное количество точек ввода для АУ
        public const int MaxBunsInputForAdapter = 14;

        /* Максимально возможные значения */

        /// максимальный размер строки с состоянием адреса
        public const int MaxStateAdressString = 4064;

        /// слово, которое вставляется, если в конфигурационном файле отсутствует необходимый параметр
        public const string NotDefineString = "Не задано";

        /// максимальный размер устройства по вертикали
        public const byte MAX_DEVICE_V_HIGHT = 60;

        /// максимальный размер устройства по горизонтали
        public const byte MAX_DEVICE_G_HIGHT = 30;

        /// максимальное число зон в системе
        public const uint MAX_FIRE_ZONES = 1022;

        /// максимальное число устройств на одной виртуальной линии связи
        public const uint MAX_ZBUS_VADDRESS = 64;

        /// максимальное число хардваров устройств
        public const uint MAX_ZBUS_DEVPERPORT = 30;

        /// максимальное число хардваров линий связи
        public const uint MAX_ZBUS_HADDRESS = 30;

        /// номер зоны управления по умолчанию
        public const byte DEFAULT_FIRE_CONTROL_ZONE = 1;

        /// количество исп. выходов, которое можно записать
        public const uint MAX_HOCHIKI_IO = 3;

        /// максимальное число выносных табло
        public const byte MAX_EXT_REMOTE_TABLE = 7;

        /// таймаут для перехода в режим конфигурирования
        public const int CFGMODE_SET_TIMEOUT = 20000;

        /// максимальное количество групп в Зевсе
        public const int MAX_ZEUS_GROUP_COUNT = 3600;

        /// максимальная длина текста для записи в зевс
        public const byte MAX_ZEUS_TEXT_LENGTH = 14;

        /// максимальная задержка для реле
        public const byte MAX_ZEUS_RELAY_DELAY = byte.MaxValue;

        /// максимальная длительность выхода для реле
        public const int MAX_ZEUS_RELAY_DURATION = ushort.MaxValue;

        /// смещение адреса для резервного устройства на кольцевой АЛ
        public const int RESERVE_DEVICE_ADDRESS_DELTA = 30;

        /// Описания Execution
        public const string NSTR_Zone_Kontrol = " Контроля ";
        /// <summary>
        /// Both Execution texts have a space on each side as part of the value. NSTR_Zone_Kontrol
        /// therefore equals "Контроля" in ZLOOPTYPE_CONTROL and ZZONETYPE_CONTROL only after
        /// trimming.
        /// </summary>
        public const string NSTR_Zone_Work = " Срабатывания ";
        #endregion Константы и переменные
        //стринговые константы
        #region Константы строк, типы устройств

        //Полные название параметров класса ZKTypes
        private const string DEVSTR_UNKNOWN = "Неизвестное устройство";
        /// <summary>
        /// The remote table's two full names differ only by the "-E" ending, which belongs to
        /// DEVSTR_REMOTE_TABLE_OLD.
        /// </summary>
        private const string DEVSTR_REMOTE_TABLE = "Выносное табло";
        private const string DEVSTR_REMOTE_TABLE_OLD = "Выносное табло-E";

        // Краткие названия устройств
        private const string SDEVSTR_UNKNOWN = "Неизвестное устройство";
        /// <summary>
        /// SDEVSTR_UNKNOWN repeats DEVSTR_UNKNOWN exactly. The remote table's _J short form is a
        /// single letter, different from the plain two-letter SDEVSTR_REMOTE_TABLE.
        /// </summary>
        private const string SDEVSTR_REMOTE_TABLE_J = "T";
        // Названия в формате Квантода 4.0
        private const string SADEVSTR_UNKNOWN = "-";
        /// <summary>
        /// In this tier an unknown device is just "-", not the phrase the other two tiers use, so a
        /// test for unknown must use the constant of the tier being handled.
        /// </summary>
        private const string SADEVSTR_REMOTE_TABLE = "ВТ";

        #endregion Константы строк, типы устройств
        //константы строк для событий
        #region Константы строк для событий

        // Зевсовские события на клиенте (коды 0..0x7F) 
        // пожарные события
        private const string NSTR_EVENT_DEFAULT = "Код не определен";
        // общее событие сброса питания всех извещателей на клиенте 
        public const string NSTR_EVENT_DAFAULT_POWER = "Сброс питания извещателей";

        // состояния выхода с оповещателей
        private const string NSTR_NO_NOTICES = "Извещение не задано";
        /// <summary>
        /// The two no-notice texts hold different words; the 1-suffixed one is not a shortened form
        /// of the other.
        /// </summary>
        private const string NSTR_NO_NOTICES1 = "Стандартный";

        // отказы
        private const string NSTR_FAULT_INNER = "Внутренняя неисправность";
        /// <summary>
        /// Many faults have a 1-suffixed twin with a shorter or different wording; for example, the
        /// mains power pair drops "источника". The twins are independent constants, so editing one
        /// leaves the other as it was.
        /// </summary>
        private const string NSTR_FAULT_USER = "Пользовательская неисправность";
        private const string NSTR_FAULT_USER1 = "Неисправность устройства";
        private const string NSTR_FAULT_NOT_ACTIVE = "Выход не активировался";
        private const string NSTR_FAULT_NOT_INACTIVE = "Выход не деактивировался";
        private const string NSTR_FAULT_SHORT_CIRCUIT = "Короткое замыкание";
        private const string NSTR_FAULT_OPEN_CIRCUIT = "Обрыв";
        private const string NSTR_FAULT_SHORT_OR_OPEN_CIRCUIT = "Короткое замыкание или обрыв";
        private const string NSTR_FAULT_MAINS_POWER = "Неисправность источника основного питания";
        private const string NSTR_FAULT_EXTENDED_POWER = "Неисправность источника дополнительного питания";
        private const string NSTR_FAULT_MAINS_POWER1 = "Неисправность основного питания";
        private const string NSTR_FAULT_EXTENDED_POWER1 = "Неисправность дополнительного питания";
        private const string NSTR_FAULT_CALIBRATION_OR_OPERATION = "Ошибка калибровки или не пройден тест функционирования";
        private const string NSTR_FAULT_CALIBRATION_OR_OPERATION1 = "Ошибка калибровки";
        private const string NSTR_FAULT_RESERVE_POWER = "Неисправность источника резервного питания";
        private const string NSTR_FAULT_RESERVE_POWER1 = "Неисправность резервного питания";
        private const string NSTR_FAULT_UNAUTHORIZED_ACCESS = "Несанкционированный доступ";
        private const string NSTR_FAULT_BAD_CONNECTION_LINE = "Плохая линия связи";
        private const string NSTR_FAULT_DRIVE_CONTROL_BOX = "Неисправность шкафа управления приводом";
        private const string NSTR_FAULT_BAD_TYPE = "Неверный тип";
        private const string NSTR_FAULT_DOUBLE_ADDRESS = "Двойной адрес";
        /// <summary>
        /// This is the exact text of DEVSTR_UNKNOWN and SDEVSTR_UNKNOWN, so a device name equal to
        /// it cannot be told apart from this fault caption by value.
        /// </summary>
        private const string NSTR_FAULT_UNKNOWN_DEVICE = "Неизвестное устройство";
        private const string NSTR_FAULT_CONNECTION_LOST = "Потеря связи";
        private const string NSTR_FAULT_BAD_CONFIG = "Ошибка в конфигурационном файле";
        private const string NSTR_FAULT_BAD_CONFIG1 = "Ошибка конфигурации";
        private const string NSTR_FAULT_OPENING = "Вскрытие";
        private const string NSTR_FAULT_DRIVE_CIRCUITS = "Неисправность цепей управления и контроля привода";
        private const string NSTR_FAULT_VALVE_BLOCKED = "Неисправность устройства пуска";
        private const string NSTR_FAULT_WATER_LEAKING = "Утечка воды";
        private const string NSTR_FAULT_NOT_ENOUGH_EXTINGUISHER = "Недостаточно ОТВ";
        private const string NSTR_FAULT_DRIVE_FAIL = "Отказ привода";
        private const string NSTR_FAULT_DRIVE_BLOCKED = "Автоматика привода отключена";
        private const string NSTR_FAULT_EXTINGUISHER_OVERFLOW = "Повышенный уровень ОТВ, гидропуск блокирован";
        private const string NSTR_FAULT_EXTINGUISHER_OVERFLOW1 = "Повышенный уровень воды в ПБ, блокировка гидропуска";
        private const string NSTR_FAULT_MAIN_POWER_SOURCE_FAIL = "Нет питания на основном вводе сети";
        private const string NSTR_FAULT_RESERVE_POWER_SOURCE_FAIL = "Нет питания на резервном вводе сети";
        private const string NSTR_FAULT_PUMP_STATION = "Неисправность насосной станции";
        private const string NSTR_FAULT_WATER_LEVEL_ALARM = "Аварийный уровень воды";
        private const string NSTR_FAULT_AIR_PRESSURE_ALARM = "Аварийное давление воздуха";
        private const string NSTR_FAULT_D_CONTROL_NOT_GO = "Дистанционный контроль не пройден";
        private const string NSTR_FAULT_POWER_FAIL = "Неисправность источника питания";
        private const string NSTR_FAULT_WATER_GO = "Неисправность блока питания";
        private const string NSTR_FAULT_COMMON = "Общая  неисправность";
        private const string NSTR_FAULT_TEMPERATURE = "Аварийный уровень температуры";
        /// <summary>
        /// This text ends with a space, as does NSTR_STATE_MEASURED_DATA. Text appended directly
        /// after it stays separated by that space, and trimming the constant would run the words
        /// together.
        /// </summary>
        private const string NSTR_FAULT_WEIGHT_ALARM_LEVEL = "Аварийный уровень массы ";
        private const string NSTR_FAULT_FOAM_ALARM_LEVEL = "Аварийный уровень пенообразователя";
        private const string NSTR_STATE_MEASURED_DATA = "Измеренные данные ";
        private const string NSTR_FAULT_MAINTENANCE_REQUIRED = "Требуется техническое обслуживание";

        // состояния
        private const string NSTR_EVENT_CONFIG_ERASED = "Удаление конфигурационного файла завершено";
        /// <summary>
        /// NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER and NSTR_EVENT_UNAUTHORIZED_ACCESS differ from their
        /// NSTR_FAULT_ namesakes only by the "(инф.)" marker. That marker is the only textual
        /// difference between the informational event and the fault.
        /// </summary>
        private const string NSTR_EVENT_RESERVE_MODE_CHANGED = "Изменен режим резервирования";
        private const string NSTR_EVENT_RESERVE_MODE_CHANGED1 = "Смена режима резервирования";
        private const string NSTR_EVENT_ZEUS_ZONE_CHANGED = "Изменение состояния зоны \"Зевс\"";
        private const string NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER = "Недостаточно ОТВ(инф.)";
        private const string NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER1 = "Низкий уровень воды на вводе";
        private const string NSTR_EVENT_UNAUTHORIZED_ACCESS = "Несанкционированный доступ(инф.)";
        private const string NSTR_EVENT_UNAUTHORIZED_ACCESS1 = "Дверь открыта";
        private const string NSTR_EVENT_CORRECT_WATER_LEVEL = "Нормальный уровень воды";
        private const string NSTR_EVENT_FIRE_OFF_SUBSTANCE = "Норма ОТВ";
        private const string NSTR_EVENT_FIRE_OFF_SUBSTANCE1 = "Нормальный уровень воды на вводе";
        private const string NSTR_EVENT_CLOSED_DOOR = "Дверь закрыта";
        private const string NSTR_EVENT_D_CONTROL_GO = "Дистанционный контроль пройден";
        private const string NSTR_EVENT_PUSK_STOP = "Останов пуска";
        private const string NSTR_EVENT_POWER_RESTORE = "Восстановление источника питания";
        private const string NSTR_EVENT_EQUIPMENT_CONFIRM_WAIT = "Ожидание квитанции TO";
        private const string NSTR_FIRE_2 = "Пожар2";
        /// <summary>
        /// This equals ZRMSTR_ALARM, so the alarm state caption and the alarm mode text compare
        /// equal.
        /// </summary>
        private const string NSTR_ALARM = "Тревога";
        private const string NSTR_ALARM_SILENT = "Тихая тревога";
        private const string NSTR_ALARM_AGGRESSION = "Нападение";
        private const string NSTR_PUMP_STATION_START = "Пуск насосной станции";

        //ответы
        private const string NSTR_ERROR_BAD_COMMAND = "Неверная команда";
        /// <summary>
        /// Every error-reply text is distinct, so a reply caption maps back to one constant.
        /// </summary>
        private const string NSTR_ERROR_COMMAND_BUFFER_OVERFLOW = "Переполнение буфера команд";
        private const string NSTR_ERROR_BAD_MODE = "Неверный режим";
        private const string NSTR_ERROR_LOGIN = "Ошибка авторизации";
        private const string NSTR_ERROR_BAD_ADDRESS = "Неверный адрес";
        private const string NSTR_ERROR_UNCONFIGURABLE_ADDRESS = "Неконфигурируемый адрес";
        private const string NSTR_ERROR_PRIVILIGIES = "Недостаточно прав";
        private const string NSTR_ERROR_MODE_ALREADY_SET = "Режим уже установлен";
        private const string NSTR_ERROR_PAROL_SET = "Введен неверный пароль";
        private const string NSTR_STATE_ADDRESS = "Текущее состояние адреса";
        private const string NSTR_STATE_CONFIG_PAGE = "Страница тома конфигурации";
        private const string NSTR_STATE_DATETIME = "Текущие время и дата";
        private const string NSTR_STATE_LOG_PAGE = "Страница журнала";
        private const string NSTR_STATE_ZONE = "Текущее состояние зоны";
        private const string NSTR_STATE_GROUP = "Текущее состояние группы";
        private const string NSTR_STATE_LOG = "Текущая позиция в журнале";
        private const string NSTR_STATE_USER_PAGE = "Страница пользователя";
        private const string NSTR_STATE_QUERY = "Запрос состояния";
        private const string NSTR_GET_REJIM_CHANGE = "Запрос на изменение режима резервирования";
        
        // остальное
        private const string NSTR_STATE_TYPE = "Тип устройства";
        /// <summary>
        /// Despite the SERIAL_NUMBER name, both texts name the software version of an address or
        /// device. The command CSTR_CONFIG_GET_SERIAL_NUMBER likewise asks for the software
        /// version.
        /// </summary>
        private const string NSTR_STATE_SERIAL_NUMBER = "Версия ПО адреса";
        private const string NSTR_STATE_SERIAL_NUMBER1 = "Версия ПО устройства";
        private const string NSTR_EVENT_RESET = "Сброс произведен. Начата инициализация";
        private const string NSTR_EVENT_RESET1 = "Инициализация прибора";
        private const string NSTR_EVENT_MASK_SET = "Маска установлена";
        private const string NSTR_EVENT_MASK_SET1 = "Отключение установлено";
        private const string NSTR_EVENT_OUTPUT_ACTIVE = "Выход активирован";
        private const string NSTR_EVENT_OUTPUT_INACTIVE = "Выход деактивирован";
        private const string NSTR_EVENT_INPUT_ACTIVE = "Вход активирован";
        private const string NSTR_EVENT_INPUT_INACTIVE = "Вход деактивирован";
        private const string NSTR_EVENT_MASK_CLEAR = "Маска снята";
        private const string NSTR_EVENT_MASK_CLEAR1 = "Отключение сброшено";
        private const string NSTR_EVENT_FIRE_RESET_RESULT = "Результат сброса пожаров";
        private const string NSTR_EVENT_PRIMARY_START_CONFIRM = "Предварительное подтверждение пуска";
        private const string NSTR_EVENT_START_COUNTDOWN = "Идет отсчет задержки пуска";
        private const string NSTR_EVENT_START_COUNTDOWN1 = "Отсчет задержки пуска";
        /// <summary>
        /// The equipment receipt has full wordings, 1-suffixed short forms, and
        /// NSTR_EVENT_EQUIPMENT_CONFIRM_WAIT among the states. All of these texts are distinct.
        /// </summary>
        private const string NSTR_EVENT_EQUIPMENT_CONFIRM = "Получена квитанция технологического оборудования";
        private const string NSTR_EVENT_EQUIPMENT_CONFIRM1 = "Есть квитанция ТО";
        private const string NSTR_EVENT_EQUIPMENT_CONFIRM_TIMEOUT = "Таймаут квитанции технологического оборудования";
        private const string NSTR_EVENT_EQUIPMENT_CONFIRM_TIMEOUT1 = "Нет квитанции ТО";
        private const string NSTR_EVENT_CONFIG_MODE_SET = "Установлен режим конфигурирования";
        private const string NSTR_EVENT_CONFIG_MODE_SET1 = "Режим конфигурирования";
        private const string NSTR_EVENT_DATETIME_CHANGED = "Изменены время и дата";
        private const string NSTR_EVENT_DATETIME_CHANGED1 = "Коррекция времени и даты";
        private const string NSTR_EVENT_INITIALIZATION_DONE = "Инициализация завершена";
        private const string NSTR_EVENT_AUTOSUMMER_CHANGED = "Произведена коррекция перехода на летнее время";
        private const string NSTR_EVENT_AUTOSUMMER_CHANGED1 = "Коррекция перехода на летнее время";
        private const string NSTR_EVENT_AUTOSTART_OFF = "Режим автоматического пуска отключен";
        private const string NSTR_EVENT_AUTOSTART_ON = "Режим автоматического пуска восстановлен";
        private const string NSTR_EVENT_AUTOSTART_OFF1 = "Автоматика отключена";
        private const string NSTR_EVENT_AUTOSTART_ON1 = "Автоматика восстановлена";
        private const string NSTR_EVENT_AUTOSTART_BLOCKED = "Пуск блокирован";
        private const string NSTR_EVENT_AUTOSTART_UNBLOCKED = "Пуск разблокирован";
        private const string NSTR_EVENT_AUTOSTART_BLOCKED1 = "Блокировка пуска";
        private const string NSTR_EVENT_AUTOSTART_UNBLOCKED1 = "Блокировка пуска снята";
        private const string NSTR_EVENT_START_COMMAND = "Прошла команда пуска";
        private const string NSTR_EVENT_MAINS_POWER_RESTORE = "Восстановление источника основного питания";
        private const string NSTR_EVENT_RESERVE_POWER_RESTORE = "Восстановление источника резервного питания";
        private const string NSTR_EVENT_MAINS_POWER_RESTORE1 = "Восстановление основного питания";
        private const string NSTR_EVENT_RESERVE_POWER_RESTORE1 = "Восстановление резервного питания";
        private const string NSTR_EVENT_FIRST_LEVEL_PASSWORD_CHANGED = "Изменен пароль первого уровня";
        private const string NSTR_EVENT_SECOND_LEVEL_PASSWORD_CHANGED = "Изменен пароль второго уровня";
        private const string NSTR_EVENT_FIRST_LEVEL_PASSWORD_CHANGED1 = "Смена пароля 1";
        private const string NSTR_EVENT_SECOND_LEVEL_PASSWORD_CHANGED1 = "Смена пароля 2";
        /// <summary>
        /// These two texts equal ZRMSTR_GUARDING_ON and ZRMSTR_GUARDING_OFF exactly, and
        /// NSTR_EVENT_SABOTAGE below equals ZRMSTR_SABOTAGE, so each event and its mode text
        /// compare equal.
        /// </summary>
        private const string NSTR_EVENT_PROTECTION_SET = "Поставлено на охрану";
        private const string NSTR_EVENT_PROTECTION_RESET = "Снято с охраны";
        private const string NSTR_EVENT_FIRE_RESET = "Сброс пожаров произведен";
        private const string NSTR_EVENT_FAULT_RESET = "Сброс неисправностей произведен";
        private const string NSTR_EVENT_SABOTAGE = "Саботаж";
        private const string NSTR_EVENT_PANEL_LOCKED = "Локальный пульт блокирован";
        private const string NSTR_EVENT_ALARM_RESET_RESULT = "Результат сброса тревоги";
        private const string NSTR_EVENT_SABOTAGE_RESET_RESULT = "Результат сброса саботажа";
        private const string NSTR_EVENT_PANEL_LOCK_RESET_RESULT = "Результат сброса блокировки локального пульта";
        private const string NSTR_EVENT_FAULT_RESET_RESULT = "Результат сброса неисправности";
        private const string NSTR_EVENT_CONNECTION_RESTORE = "Восстановление связи";
        private const string NSTR_EVENT_TEST_STARTED = "Начата процедура тестирования / инициализации";
        private const string NSTR_EVENT_TEST_STARTED1 = "Начата процедура тестирования";
        /// <summary>
        /// The 1-suffixed pump-station stop text extends the plain one with a hydro-start blocking
        /// note, so it is not a shortened twin.
        /// </summary>
        private const string NSTR_EVENT_PUMP_STATION_FAIL = "Отказ насосной станции";
        private const string NSTR_EVENT_PUMP_STATION_STOP = "Останов насосной станции";
        private const string NSTR_EVENT_PUMP_STATION_FAIL1 = "Отказ пуска насосной станции";
        private const string NSTR_EVENT_PUMP_STATION_STOP1 = "Останов насосной станции. блокировка гидропуска";
        private const string NSTR_EVENT_DRENAGE_LEVEL_FAIL = "Переполнение";
        private const string NSTR_EVENT_DRIVE_STARTED = "Пуск привода";
        private const string NSTR_EVENT_DRIVE_STOPPED = "Останов привода";
        private const string NSTR_EVENT_CONTROL_POINT_PASS = "Проход контрольной точки";

        /// <summary>
        /// Login and logout events end in "выполнен", which is all that separates them from the
        /// command texts CSTR_USER_LOGIN and CSTR_USER_LOGOUT. A prefix match on the command would
        /// also catch the event.
        /// </summary>
        private const string NSTR_EVENT_USER_LOGIN = "Вход пользователя выполнен";
        private const string NSTR_EVENT_USER_LOGOUT = "Выход пользователя выполнен";
        private const string NSTR_EVENT_RESET_TO_END = "Сброс технологической тревоги завершен";

        private const string NSTR_EVENT_TO_CLOSED = "Затвор закрыт";
        private const string NSTR_EVENT_TO_OPENED = "Затвор открыт";
        private const string NSTR_EVENT_TO_NOT_CLOSED = "Затвор приоткрыт";

        /*новые*/
        private const string NSTR_FIRE_RESET_DO = "Производится сброс пожаров";

        /// <summary>
        /// NSTR_EVENT_POROG1 is a prefix of NSTR_EVENT_POROG1_DEACTIVATE, so a StartsWith test on
        /// the shorter text also matches the deactivation event.
        /// </summary>
        private const string NSTR_EVENT_POROG1 = "Порог 1";
        /// <summary>
        /// Порог 1 деактивирован
        /// </summary>
        private const string NSTR_EVENT_POROG1_DEACTIVATE = "Порог 1 деактивирован";
        private const string NSTR_EVENT_POROG2 = "Порог 2";
        private const string NSTR_EVENT_GA_OTKAZ = "Отказ датчика";
        private const string NSTR_EVENT_GA_STOP = "Останов газовой турбины";
        private const string NSTR_STATE_TO_ON = "Оповещение включено";
        private const string NSTR_STATE_TO_OFF = "Оповещение выключено";
        private const string NSTR_FAULT_GAZ_IN_C = "Газ в коллекторе";

        /// <summary>
        /// The plain pair names the local and remote control modes; the _DO pair reports each mode
        /// as set.
        /// </summary>
        private const string NSTR_EVENT_LOCAL_R_CONTROL = "Местный режим управления";
        private const string NSTR_EVENT_D_R_CONTROL = "Дистанционный режим управления";	
        private const string NSTR_EVENT_LOCAL_R_CONTROL_DO = "Местный режим установлен";
        private const string NSTR_EVENT_D_R_CONTROL_DO = "Дистанционный режим установлен";
        /// <summary>
        /// The _OFF member holds the sealed text and the _ON member the unsealed one, so choose
        /// between them by value rather than by the ON or OFF in the name.
        /// </summary>
        private const string NSTR_EVENT_CONTUD_OFF = "Контур герметизирован";
        private const string NSTR_EVENT_CONTUR_ON = "Контур не герметизирован";
        private const string NSTR_EVENT_PUSK_FL = "Пуск флегматизации";
        private const string NSTR_EVENT_PUSK_R = "Пуск резерва";

        /// <summary>
        /// Узел закрыт
        /// </summary>
        private const string NSTR_EVENT_VALVE_CLOSED = "Узел закрыт";

        /// <summary>
        /// Начиная с версии 5.02
        /// Прошла команда отмены пуска
        /// </summary>
        private const string NSTR_EVENT_PUSK_COMMAND_CANCEL = "Прошла команда отмены пуска";

        /// <summary>
        /// Начиная с версии 5.02
        /// Пуск произведен
        /// </summary>
        private const string NSTR_EVENT_EXTINGUISH_DONE = "Пуск произведен";

        /// <summary>
        /// Начиная с версии 5.02
        /// Пуск не произведен
        /// </summary>
        private const string NSTR_EVENT_EXTINGUISH_FAIL = "Пуск не произведен";

        /// <summary>
        /// Начиная с версии 5.02
        /// Узел не закрыт
        /// </summary>
        private const string NSTR_EVENT_VALVE_NOT_CLOSED = "Узел не закрыт";

        /// <summary>
        /// Начиная с версии 5.02
        /// Узел открыт
        /// </summary>
        private const string NSTR_EVENT_VALVE_OPENED = "Узел открыт";


        /// Команды Execution
        private const string NSTR_FIRE_1 = "Пожар1";
        /// <summary>
        /// NSTR_FIRE_3 is the text of a remote start rather than a numbered fire, unlike
        /// NSTR_FIRE_1 and NSTR_FIRE_2.
        /// </summary>
        private const string NSTR_FIRE_3 = "Дистанционный пуск";

        /// новые константы стрингов команд
        /// <summary>
        /// Начиная с версии 5.00
        /// конфигурирование
        /// </summary>
        private const string CSTR_CONFIG_GET_TYPE = "Чтение типа устройства";
        /// <summary>
        /// A /// summary documents only the member directly after it, so the summary above covers
        /// CSTR_CONFIG_GET_TYPE alone. Every command caption from here to CSTR_USER_LOGOUT is
        /// distinct.
        /// </summary>
        private const string CSTR_CONFIG_GET_SERIAL_NUMBER = "Запрос версии ПО";
        private const string CSTR_CONFIG_GET_CONFIGURATION_PAGE = "Чтение страницы тома конфигурации";
        private const string CSTR_CONFIG_SET_CONFIGURATION_PAGE = "Запись страницы тома конфигурации";
        private const string CSTR_CONFIG_GET_USER_PAGE = "Чтение страницы пользователя";
        private const string CSTR_CONFIG_SET_USER_PAGE = "Запись страницы пользователя";
        private const string CSTR_CONFIG_SET_AUTOCONFIGURATION = "Автоконфигурировать";
        private const string CSTR_CONFIG_SET_CONFIGURATION_MODE = "Перейти в режим конфигурирования";
        private const string CSTR_CONFIG_SET_SLAVE = "Настройка слейва";
        private const string CSTR_CONFIG_CHANGE_RESERVE_MODE = "Изменить режим резервирования";

        /// <summary>
        /// Начиная с версии 5.00
        /// активация - маскировка
        /// </summary>
        private const string CSTR_ACTIV_ACTIVATE = "Активировать";
        /// <summary>
        /// Command texts never equal the event texts that report results. For example,
        /// "Активировать" and "Выход активирован" differ, and so do "Маскировать" and "Маска
        /// установлена".
        /// </summary>
        private const string CSTR_ACTIV_DEACTIVATE = "Деактивировать";

        private const string CSTR_MASK_MASK = "Маскировать";
        private const string CSTR_MASK_UNMASK = "Размаскировать";

        /// <summary>
        /// Начиная с версии 5.00 
        /// сбросы 
        /// </summary>
        private const string CSTR_RESET_FIRE = "Сброс пожаров";
        /// <summary>
        /// CSTR_RESET_FIRE is a prefix of NSTR_EVENT_FIRE_RESET ("Сброс пожаров произведен"), so
        /// prefix matching would mix the command with its completion event.
        /// </summary>
        private const string CSTR_RESET_FAULT = "Сброс неисправностей";
        private const string CSTR_RESET_TALARM = "Сброс технологической тревоги";
        private const string CSTR_RESET_FULL = "Сброс системы";
        private const string CSTR_RESET_ALARM = "Сброс тревог";
        private const string CSTR_RESET_SABOTAGE = "Сброс саботажей";
        private const string CSTR_RESET_PANEL_LOCK = "Сброс блокировки локального пульта";

        /// <summary>
        /// Начиная с версии 5.00
        /// калибровки
        /// </summary>
        private const string CSTR_CALIB_CALIBRATE = "Калибровать";

        /// <summary>
        /// Начиная с версии 5.00
        /// часы
        /// </summary>
        private const string CSTR_CLOCK_SET_CURRENT = "Установить время и дату";
        private const string CSTR_CLOCK_GET_CURRENT = "Прочитать время и дату";

        /// <summary>
        /// Начиная с версии 5.00
        /// состояния
        /// </summary>
        private const string CSTR_STATE_READ_ADDRESS = "Чтение состояния адреса";
        private const string CSTR_STATE_READ_ZONE = "Чтение состояния зоны";
        private const string CSTR_STATE_READ_GROUP = "Чтение состояния группы";
        /// <summary>
        /// CSTR_STATE_INFORMATION is one generic word, unlike the other state commands, which name
        /// what they read.
        /// </summary>
        private const string CSTR_STATE_INFORMATION = "Информация";
        private const string CSTR_STATE_GET_LOG_PAGE = "Чтение страницы журнала";
        private const string CSTR_STATE_GET_LOG_CURRENT_POS = "Чтение текущей позиции в журнале";

        /// <summary>
        /// Начиная с версии 5.00
        /// управление автоматическим пуском
        /// </summary>
        private const string CSTR_AUTO_ON = "Включить автоматический пуск";
        /// <summary>
        /// Auto-start has two separate pairs, on/off and block/unblock. The event texts
        /// NSTR_EVENT_AUTOSTART_OFF/ON and NSTR_EVENT_AUTOSTART_BLOCKED/UNBLOCKED report them in
        /// different wording.
        /// </summary>
        private const string CSTR_AUTO_OFF = "Выключить автоматический пуск";
        private const string CSTR_AUTO_BLOCK = "Блокировать автоматический пуск";
        private const string CSTR_AUTO_UNBLOCK = "Разблокировать автоматический пуск";
        /// <summary>
        /// This sound command shares the auto-start group and its summary comment, but that summary
        /// documents only CSTR_AUTO_ON.
        /// </summary>
        private const string CSTR_SOUND_OFF = "Выключить звук";

        /// <summary>
        /// Начиная с версии 5.00
        /// постановка - снятие с охраны
        /// </summary>
        private const string CSTR_ALARMGROUP_SET_PROTECTION = "Поставить на охрану";
        /// <summary>
        /// These guarding commands are imperative and differ from NSTR_EVENT_PROTECTION_SET and
        /// NSTR_EVENT_PROTECTION_RESET, which report the outcome.
        /// </summary>
        private const string CSTR_ALARMGROUP_RESET_PROTECTION = "Снять с охраны";

        /// <summary>
        /// Начиная с версии 5.00
        /// административные команды
        /// </summary>
        private const string CSTR_USER_LOGIN = "Вход пользователя";
        private const string CSTR_USER_LOGOUT = "Выход пользователя";

        /// <summary>
        /// Константа, работающая при отсутствии версии прошивки
        /// </summary>
        private const string CSTR_UNKNOWN_COMMAND = "Неизвестная команда";
        /// <summary>
        /// The summary above documents only CSTR_UNKNOWN_COMMAND. CSTR_PR_DEFAULT is the
        /// version-condition text for the case where firmware version does not matter, alongside
        /// the CSTR_PR_ texts.
        /// </summary>
        private const string CSTR_PR_DEFAULT = "Версия прошивки не имеет значения";
        #endregion Константы строк для событий
        /* для АЦБ Зевс */
        #region Режимы
        /// режимы Зевса
        public const string RTMODE_UNKNOWN = "Режим не задан";
        /// <summary>
        /// RTMODE_UNKNOWN is a full phrase, while the other mode values are two-letter codes.
        /// </summary>
        public const string RTMODE_FIRE_ALARM = "ПС";
        public const string RTMODE_FIRE_EXT = "ПТ";
        public const string RTMODE_PUMP_STATION = "НС";
        public const string RTMODE_ZEUS = "ОС";
        /// <summary>
        /// Each two-letter code is distinct, so a code maps back to exactly one mode constant.
        /// </summary>
        public const string RTMODE_FIRE_TC = "TC";
        #endregion Режимы
    }
}
