namespace PelreVik
{
	/// <summary>
	/// The class is abstract and holds only constants and static tables, so it is used through the
	/// type name and never instantiated. The static arrays are single shared instances, so a change
	/// to an element is seen by every user.
	/// </summary>
	public abstract class PHConst
	{
		/// <summary>
		/// Максимальное кол-во портов адреса
		/// </summary>
		public const byte MAX_PATH_ADRES = 6;

		/// <summary>
		/// Максимальное кол-во ошибок при чтении, или записи в устройство
		/// </summary>
		public const byte MAX_COUNT_ERROR = 10;

		/// <summary>
		/// Максимальное число символов Идентификатора устройства
		/// </summary>
		public const byte MAX_IDENT_LEN = 20;

		/// <summary>
		/// Максимальное число символов имени канала СО
		/// </summary>
		public const byte MAX_IO_KSCH_LEN = 20;

		/// <summary>
		/// Максимальное число импульсов при поиске устройства
		/// </summary>
		public const byte MAX_SEQUENCE_CU = 4;

		/// <summary>
		/// Максимальный номер com порта 
		/// </summary>
		public const ushort MAX_COMP_PORT = 99;

		/// <summary>
		/// Максимальное значение старшей части сетевого адреса для Сервера Базы (START)
		/// </summary>
		public const ushort MAX_ZbusServerBaseFirst_H_ADR = 127;

		/// <summary>
		/// Максимальное значение по числу устройств ввода-вывода для Сервера Базы (START)
		/// </summary>
		public const ushort MAX_ZbusServerBaseFirst_IO_DEVICE = 3;

		/// <summary>
		/// Максимальное значение младшей части сетевого адреса для Сервера Базы (START)
		/// </summary>
		public const ushort MAX_ZbusServerBaseFirst_ADR = 255;

		/// <summary>
		/// Максимальное кол-во входов КБ
		/// </summary>
		public const ushort MAX_IO_KBB = 11;

		/// <summary>
		/// Максимальное кол-во доп BT
		/// </summary>
		public const ushort MAX_DOP_BT = 7;

		/// <summary>
		/// Максимальное кол-во номеров зон, которые может захватить любое устройство
		/// </summary>
		public const ushort MAX_ZONE_ACTIVATE = 255;

		/// <summary>
		/// Максимальное кол-во параметров сообщения
		/// </summary>
		public const byte MAX_ZBUSS_PARAM_MESSAGE = 32;

		/// <summary>
		/// Максимальная длина параметра сообщения - Идентификатор
		/// </summary>
		public const byte MAX_ZBUSS_PARAM_MESSAGE_IDENT = 20;

		/// <summary>
		/// Максимальная длина адреса
		/// </summary>
		public const byte MAX_ADRESS_LENGHT = 8;

		/// <summary>
		/// Размер одного спец параметра устройства(напр. логики доп составляющих)
		/// </summary>
		public const byte LEN_JUR_PARAM = 18;

		/// <summary>
		/// Точность представления реального времени задержки для приема/передачи (0,002) !!!ISystemTimer
		/// </summary>
		public const byte TIME_X = 5;

		/// <summary>
		/// Граница точности представления числа в одинарной точности (Single)
		/// </summary>
		public const byte GRENZ = 20;

		/// <summary>
		/// Размер временной страницы
		/// </summary>
		public const byte KOL_TEMP_PAGE = 1;

        /// <summary>
        /// Константы
        /// </summary>
        public const byte EMPTY_CHAR=0;
        /// <summary>
        /// 0xFF is the byte value with every bit set, the opposite of EMPTY_CHAR.
        /// </summary>
        public const byte EMPTY_CHAR_FULL = 0xFF;
        public const byte CONST_MASK = 0xB3;

        /// <summary>
        /// Пути к файлу протокола
        /// </summary>
        public const string LOG_ZBUS_CONST = "LogZbus";

        /// <summary>
        /// Константы
        /// </summary>
        public const int WAIT_RECEIVE_TCP_MESSAGE_SEND_INTERVAL = 120000;

        /// <summary>
        /// Интервал временной задержки для ожидания ответного сообщения
        /// </summary>
        public const int WAIT_RECEIVE_MESSAGE_SEND_INTERVAL = 30000;
        /// <summary>
        /// Base reply wait is 30000; this and the 40 variant wait twice as long. The CE variant at
        /// 480000 waits sixteen times as long, and the BC variant at 5000 is one sixth of the base.
        /// </summary>
        public const int WAIT_RECEIVE_MESSAGE_SEND_INTERVAL_D = 60000;
        public const int WAIT_RECEIVE_INTERVAL_C0 = 30000;
        public const int WAIT_RECEIVE_MESSAGE_SEND_INTERVAL_40 = 60000;
        /// <summary>
        /// At 480000 this is the longest wait in the class, four times the TCP wait of 120000.
        /// </summary>
        public const int WAIT_RECEIVE_MESSAGE_SEND_INTERVAL_CE = 480000;
        public const int WAIT_RECEIVE_MESSAGE_SEND_B1_INTERVAL = 90000;
        public const int WAIT_RECEIVE_MESSAGE_SEND_BC_INTERVAL = 5000;
        /// <summary>
        /// This wait has the same value as the D and 40 variants.
        /// </summary>
        public const int WAIT_RECEIVE_MESSAGE_SEND_BLOK_INTERVAL = 60000;
        
        /// <summary>
        /// Константы
        /// </summary>
        public const byte QUERY_COM_QUALITY = 20;
        /// <summary>
        /// With a value of 1, a single repeat is allowed.
        /// </summary>
        public const byte MAX_REPEAT_READ_SIZE = 1;

        /// <summary>
        /// Максимальное число строк, которое может отобразить Combo 
        /// </summary>
        public const int MAX_STRING_IN_LIST = 10000;

        #region Константы для ИПКЗ ЭШМ
        /// <summary>
		/// Число задействованных устройств
		/// </summary>
		public const byte MAX_JUR=2;
		#endregion

		#region Константы для Модуля Аналоговых входов - AM 
        /// <summary>
        /// Число байт под выходы (min)
        /// </summary>
        public const byte AM_KOL_BYTE_M = 3;

        /// <summary>
        /// For the AM module, the minimum output byte count is AM_KOL_BYTE_M, which is 3, and the
        /// input/output count is 1.
        /// </summary>
        public const byte AM_IO_KOL_BYTE_M = 1;

		/// <summary>
		/// Максимальное число AV
		/// </summary>
		public const byte AM_MAX_IO = 8;
		
		/// <summary>
		/// Максимальное число CD
		/// </summary>
		public const byte AM_CD_MAX_IO = 10;
		
		/// <summary>
		/// Число байт параметров сообщения
		/// </summary>
		public const byte AM_O_ZBUSS_PARAM_MESSAGE= 27;

		/// <summary>
		/// Число входных байт параметров сообщения
		/// </summary>
		public const byte AM_I_ZBUSS_PARAM_MESSAGE= 24;

		/// <summary>
		/// Число входных байт параметров сообщения
		/// </summary>
		public const byte AM_CD_ZBUSS_PARAM_MESSAGE = 28;

		#endregion

		#region Константы для Модуля таблиц - MAP8
		/// <summary>
		/// Число байт под выходы (min)
		/// </summary>
		public const byte MAPT_KOL_BYTE_M = 2;
		
		/// <summary>
		/// Число байт под выходы (min)
		/// </summary>
		public const byte MAPT_IO_KOL_BYTE_M = 1;
        
		/// <summary>
		/// Максимальное число доступных типов зон
		/// </summary>
		public const byte MAX_KOL_TYP_ZON = 2;

		/// <summary>
		/// Максимальное число IO КЗ ВВОД
		/// </summary>
		public const byte MAX_IO_MAPT = 14;

		/// <summary>
		/// Максимальное число IO КЗ ВЫВОД
		/// </summary>
		public const byte MAX_IO_MAPT_E = 7;

        /// <summary>
        /// Максимальное число блоков фотоприемников
        /// </summary>
        public const short BT_MAX_BLOK = 256;

        /// <summary>
        /// Число входных байт параметров сообщения
        /// </summary>
        public const byte BT_ZBUSS_PARAM_MESSAGE = 30;

        /// <summary>
        /// Число кол-ва строк параметров 7
        /// </summary>
        public const byte BT_KOL_STR_PARAM7 = 26;

        /// <summary>
        /// The parameter row counts step by 3 from PARAM0 to PARAM4 (4, 7, 10, 13, 16), then by 4
        /// to PARAM5 (20), then by 3 again to 23 and 26.
        /// </summary>
        public const byte BT_KOL_STR_PARAM6 = 23;

        /// <summary>
        /// This is the only step of 4 in the sequence of row counts.
        /// </summary>
        public const byte BT_KOL_STR_PARAM5 = 20;

        /// <summary>
        /// Число кол-ва строк параметров 4
        /// </summary>
        public const byte BT_KOL_STR_PARAM4 = 16;

        /// <summary>
        /// This value lies between PARAM2 (10) and PARAM4 (16), three rows from each.
        /// </summary>
        public const byte BT_KOL_STR_PARAM3 = 13;

        /// <summary>
        /// Число кол-ва строк параметров 2
        /// </summary>
        public const byte BT_KOL_STR_PARAM2 = 10;

        /// <summary>
        /// Three rows more than PARAM0.
        /// </summary>
        public const byte BT_KOL_STR_PARAM1 = 7;

        /// <summary>
        /// At 4 rows, this is the smallest parameter row count.
        /// </summary>
        public const byte BT_KOL_STR_PARAM0 = 4;

        #endregion
		
		#region Константы для Модуля БУНЦ - BUNC
		/// <summary>
		/// Колличество устройств I
		/// </summary>
		public const byte BUNC_MAX_I = 40; 

		/// <summary>
		/// Колличество устройств N
		/// </summary>
		public const byte BUNC_MAX_N = 6; 

		/// <summary>
		/// Колличество устройств N для H3
		/// </summary>
		public const byte BUNC_MAX_N_H3 = 3; 

		/// <summary>
		/// Колличество устройств O
		/// </summary>
		public const byte BUNC_MAX_O = 16; 
		#endregion

		#region Константы для Модуля К^3 - KSCH3

		/// <summary>
		/// Число байт под выходы (min)
		/// </summary>
		public const byte KSCH_KOL_BYTE_M=3;
 
		#endregion

		#region Константы для Модуля БУ - HOCH
        /// <summary>
        /// Число байт под выходы (min)
        /// </summary>
        public const byte HOCH_KOL_BYTE_M=1;
        /// <summary>
        /// Both the minimum output byte count and the input/output byte count for HOCH are 1.
        /// </summary>
        public const byte HOCH_IO_KOL_BYTE_M = 1;
		#endregion

		#region Константы для своего лога - MyLog
		///// <summary>
		///// Символы окружения для записи в лог
		///// </summary>
		public const string LOG_COM_SEND="\x20" + "_COM_S_" + "\x20";
		/// <summary>
		/// Each marker is wrapped in a space on both sides, so markers joined into one log line
		/// stay separated.
		/// </summary>
		public const string LOG_COM_ERROR="\x20" + "_Z_ERROR_" + "\x20";
		public const string LOG_COM_EMPTY="\x20" + "_Z_EMPTY_Q_" + "\x20";
		public const string LOG_COM_READ="\x20" + "_COM_R_" + "\x20";
		public const string LOG_TCP_WRITE="\x20" + "_ACS_W_" + "\x20";
		public const string LOG_TCP_READ="\x20" + "_ACS_R_" + "\x20";
		public const string LOG_DRV_EXCEPTION="\x20" + "_DRV_EXCEPTION_" + "\x20";
        /// <summary>
        /// This marker has a trailing space only, with no leading space.
        /// </summary>
        public const string LOG_DRV_WARNING = "_DRV_WARNING_" + "\x20";
		public const string LOG_DRV_INFORMATION="\x20" + "_DRV_INF_" + "\x20";
		public const string LOG_DRV_STATE_CHANGE="\x20" + "_DRV_C_S_" + "\x20";
		/// <summary>
		/// Internal driver notes are prefixed with a leading space and then the %% marker.
		/// </summary>
		public const string LOG_DRV_INTERNAL="\x20" + "%%";
		/// <summary>
		/// The note tags end in a colon so that the value written after them reads as a key:value
		/// pair; each has a leading space to separate it from the text before.
		/// </summary>
		public const string LOG_NOTE_ID="\x20" + "_ID:";
		public const string LOG_NOTE_IB="\x20" + "_IB:";
		public const string LOG_NOTE_E="\x20" + "_E:";
		public const string LOG_NOTE_K="\x20" + "_K:" ;
		public const string LOG_NOTE_I="\x20" + "_I:";
		public const string LOG_NOTE_S="\x20" + "_S:";
		public const string LOG_NOTE_R="\x20" + "_R:";
		public const string LOG_NOTE_ADR="\x20" + "_ADR:";
		public const string LOG_NOTE_F="\x20" + "_F:";
		public const string LOG_NOTE_ZK="\x20" + "_ZK:";
		public const string LOG_NOTE_ZA="\x20" + "_ZA:";
		public const string LOG_NOTE_NT="\x20" + "_NT:";
		public const string LOG_NOTE_NS="\x20" + "_NS:";
		public const string LOG_NOTE_COM="\x20" + "_COM:";
		public const string LOG_THREAD_NAME="\x20" + "_TN:";
		public const string LOG_THREAD_ID="\x20" + "_TI:";
		/// <summary>
		/// The begin, end, suspend and error tags carry a leading space only.
		/// </summary>
		public const string LOG_BEG="\x20" + "_BEG_";
		public const string LOG_END="\x20" + "_END_";
		public const string LOG_SUS="\x20" + "_SUS_";
		public const string LOG_ERR="\x20" + "_ERR_";

		/// <summary>
		/// LOG_NOTE_L is a prefix of LOG_NOTE_L_PARAM, so a search for "_L:" does not match the
		/// _L_PARAM: tag.
		/// </summary>
		public const string LOG_NOTE_L="\x20" + "_L:";
		public const string LOG_NOTE_L_PARAM="\x20" + "_L_PARAM:";

		#endregion ;

		#region Константы для Промышленного варианта БПИ

		/// <summary>
		/// There is one entry per input, so index 0 is input 1 and index 13 is input E (14). The
		/// length is 14, equal to MAX_IO_MAPT. This table differs from TYP_MAPT_P only at input 7,
		/// where it has SHC_1_3 instead of SHC3, and at input A, where it has SHC6_OTB instead of
		/// SHC6_CDU.
		/// </summary>
		public static ZBUS_MAPT_TYPE_SH[]  TYP_MAPT_G=  new ZBUS_MAPT_TYPE_SH[]
		{
			ZBUS_MAPT_TYPE_SH.OP1, //1
			ZBUS_MAPT_TYPE_SH.OP2, //2 
			ZBUS_MAPT_TYPE_SH.OP3, //3 
			ZBUS_MAPT_TYPE_SH.OP4, //4 
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //5
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //6
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //7
			ZBUS_MAPT_TYPE_SH.SHC4, //8
			ZBUS_MAPT_TYPE_SH.SHC5, //9
			ZBUS_MAPT_TYPE_SH.SHC6_OTB,//A
			ZBUS_MAPT_TYPE_SH.SHC7, //B
			ZBUS_MAPT_TYPE_SH.SHC8, //C
            ZBUS_MAPT_TYPE_SH.PT1,  //D
            ZBUS_MAPT_TYPE_SH.PT1   //E
      };

		/// <summary>
		/// The entries are the same as TYP_MAPT_A, element for element.
		/// </summary>
		public static ZBUS_MAPT_TYPE_SH[]  TYP_MAPT_P=  new ZBUS_MAPT_TYPE_SH[]
		{
			ZBUS_MAPT_TYPE_SH.OP1, //1
			ZBUS_MAPT_TYPE_SH.OP2, //2 
			ZBUS_MAPT_TYPE_SH.OP3, //3 
			ZBUS_MAPT_TYPE_SH.OP4, //4 
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //5
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //6
			ZBUS_MAPT_TYPE_SH.SHC3, //7
			ZBUS_MAPT_TYPE_SH.SHC4, //8
			ZBUS_MAPT_TYPE_SH.SHC5, //9
			ZBUS_MAPT_TYPE_SH.SHC6_CDU,//A
			ZBUS_MAPT_TYPE_SH.SHC7, //B
			ZBUS_MAPT_TYPE_SH.SHC8, //C
            ZBUS_MAPT_TYPE_SH.PT1,  //D
            ZBUS_MAPT_TYPE_SH.PT1   //E
		};

		/// <summary>
		/// The entries are the same as TYP_MAPT_P.
		/// </summary>
		public static ZBUS_MAPT_TYPE_SH[]  TYP_MAPT_A=  new ZBUS_MAPT_TYPE_SH[]
		{
			ZBUS_MAPT_TYPE_SH.OP1, //1
			ZBUS_MAPT_TYPE_SH.OP2, //2 
			ZBUS_MAPT_TYPE_SH.OP3, //3 
			ZBUS_MAPT_TYPE_SH.OP4, //4 
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //5
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //6
			ZBUS_MAPT_TYPE_SH.SHC3, //7
			ZBUS_MAPT_TYPE_SH.SHC4, //8
			ZBUS_MAPT_TYPE_SH.SHC5, //9
			ZBUS_MAPT_TYPE_SH.SHC6_CDU,//A
			ZBUS_MAPT_TYPE_SH.SHC7, //B
			ZBUS_MAPT_TYPE_SH.SHC8, //C
			ZBUS_MAPT_TYPE_SH.PT1,  //D
			ZBUS_MAPT_TYPE_SH.PT1   //E
		};

		/// <summary>
		/// Holds only seven real entries, the types found on inputs 1, 2, 5, 6, 9, 10 and 13; the
		/// trailing comments give the input number in hex. The other seven slots hold default
		/// values so the array still has 14 elements, matching MAX_IO_MAPT and the full tables
		/// above.
		/// </summary>
		public static ZBUS_MAPT_TYPE_SH[]  TYP_MAPT_E1=  new ZBUS_MAPT_TYPE_SH[]
		{
			ZBUS_MAPT_TYPE_SH.OP1,   //1
			ZBUS_MAPT_TYPE_SH.OP2,   //2 
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //5
			ZBUS_MAPT_TYPE_SH.SHC_1_3, //6
			ZBUS_MAPT_TYPE_SH.SHC5,  //9
			ZBUS_MAPT_TYPE_SH.SHC6_CDU,//A
			ZBUS_MAPT_TYPE_SH.PT1,   //D
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH)
		};
		/// <summary>
		/// Holds the types for inputs 3, 4, 7, 8, 11, 12 and 14, followed by seven default padding
		/// entries. Its last real entry is PT2, whereas every other table uses PT1 for input E.
		/// </summary>
		public static ZBUS_MAPT_TYPE_SH[]  TYP_MAPT_E2=  new ZBUS_MAPT_TYPE_SH[]
		{
			ZBUS_MAPT_TYPE_SH.OP3,  //3 
			ZBUS_MAPT_TYPE_SH.OP4,  //4 
			ZBUS_MAPT_TYPE_SH.SHC3, //7
			ZBUS_MAPT_TYPE_SH.SHC4, //8
			ZBUS_MAPT_TYPE_SH.SHC7, //B
			ZBUS_MAPT_TYPE_SH.SHC8, //C
			ZBUS_MAPT_TYPE_SH.PT2,  //E
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH),
			default(ZBUS_MAPT_TYPE_SH)
		};

		// соотв. номера входов на входной платформе БПИ-ВК1 
		public static byte[]  NUMBER_MAPT_E1 = new byte[]{1,2,5,6,9,10,13};
		/// <summary>
		/// Together with NUMBER_MAPT_E1, this array covers every input from 1 to 14 exactly once.
		/// Index i here pairs with TYP_MAPT_E2[i].
		/// </summary>
		public static byte[]  NUMBER_MAPT_E2 = new byte[]{3,4,7,8,11,12,14};

		#endregion

		#region  Константы для Блока непрерывного контроля - БУНЦ
		/// <summary>
		/// Every kit table has six entries, indexed 0 to 5, which equals BUNC_MAX_N. In this table
		/// every position is ONE, as it also is in TYP_KOMPLEKT_F and TYP_KOMPLEKT_10.
		/// </summary>
		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_NO = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.ONE,//0
			ZBUS_BUNC_TYPE_SH.ONE,//1
			ZBUS_BUNC_TYPE_SH.ONE,//2
			ZBUS_BUNC_TYPE_SH.ONE,//3
			ZBUS_BUNC_TYPE_SH.ONE,//4
			ZBUS_BUNC_TYPE_SH.ONE,//5
		};
				
		/// <summary>
		/// Positions 0 and 1 are OPH and RPH in every kit table except the all-ONE ones. The table
		/// name suffixes run 0 to F in hex and then continue with 10, 11, 20 and 21.
		/// </summary>
		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_0 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.KOMPRESSOR//5
		};

		/// <summary>
		/// This table differs from TYP_KOMPLEKT_0 only at position 4, where it has ZADVIJ instead
		/// of OPH.
		/// </summary>
		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_1 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//4
			ZBUS_BUNC_TYPE_SH.KOMPRESSOR//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_2 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.CH,//2
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//3
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//4
			ZBUS_BUNC_TYPE_SH.CH,//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_3 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.CH,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.CH,//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_4 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.CH,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.CH,//4
			ZBUS_BUNC_TYPE_SH.CH//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_5 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.OHD,//2
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//3
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//4
			ZBUS_BUNC_TYPE_SH.RHD,//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_6 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.OHD,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.RHD,//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_7 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//2
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//5

		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_8 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.OPH//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_9 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.OPH,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.OPH//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_A = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.OPH,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.OPH,//5

		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_B = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.OPH,//2
			ZBUS_BUNC_TYPE_SH.OPH,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.OPH//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_C = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.OPH//5
		};

		/// <summary>
		/// The contents match TYP_KOMPLEKT_0 entry for entry.
		/// </summary>
		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_D = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.KOMPRESSOR//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_E = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.KOMPRESSOR//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_F = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.ONE,//0
			ZBUS_BUNC_TYPE_SH.ONE,//1
			ZBUS_BUNC_TYPE_SH.ONE,//2
			ZBUS_BUNC_TYPE_SH.ONE,//3
			ZBUS_BUNC_TYPE_SH.ONE,//4
			ZBUS_BUNC_TYPE_SH.ONE,//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_10 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.ONE,//0
			ZBUS_BUNC_TYPE_SH.ONE,//1
			ZBUS_BUNC_TYPE_SH.ONE,//2
			ZBUS_BUNC_TYPE_SH.ONE,//3
			ZBUS_BUNC_TYPE_SH.ONE,//4
			ZBUS_BUNC_TYPE_SH.ONE,//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_11 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.DRENAJ,//3
			ZBUS_BUNC_TYPE_SH.OPH,//4
			ZBUS_BUNC_TYPE_SH.DRENAJ//5
		};


		/// <summary>
		/// Positions 3 to 5 are ONE, so only the first three positions carry a specific type. The
		/// same pattern holds in TYP_KOMPLEKT_21.
		/// </summary>
		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_20 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.JOKEI,//2
			ZBUS_BUNC_TYPE_SH.ONE,//3
			ZBUS_BUNC_TYPE_SH.ONE,//4
			ZBUS_BUNC_TYPE_SH.ONE//5
		};

		public static ZBUS_BUNC_TYPE_SH[]  TYP_KOMPLEKT_21 = new ZBUS_BUNC_TYPE_SH[]
		{
			ZBUS_BUNC_TYPE_SH.OPH,//0
			ZBUS_BUNC_TYPE_SH.RPH,//1
			ZBUS_BUNC_TYPE_SH.ZADVIJ,//2
			ZBUS_BUNC_TYPE_SH.ONE,//3
			ZBUS_BUNC_TYPE_SH.ONE,//4
			ZBUS_BUNC_TYPE_SH.ONE//5
		};

		/// <summary>
		/// There are six start addresses, one per position, matching the six entries in a kit
		/// table. The gaps between them are 4, 4, 6, 6 and 4, so the positions do not span equal
		/// address ranges.
		/// </summary>
		public static byte[]  NUM_FIRST_ADR_IN_PRIVOD = new byte[]{1,5,9,15,21,25};

		#endregion
	}
}
