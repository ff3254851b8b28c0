/*
 * Builds byte-to-byte lookup tables that translate notice and command codes from ModBus numbering
 * to Z-Bus numbering, in a base set and a ПУ set, and converts device addresses between a ulong
 * and dotted text. Each table builder fills the caller's ModBus→Z-Bus list with built-in defaults
 * only when that list is empty, so a list filled elsewhere is kept as given. The notice builders
 * then walk that list in key order and return a new Z-Bus→ModBus list with keys and values
 * swapped. The command builders only fill the caller's list. GetKodeNoticeStringByCode supplies
 * the text that labels codes during building.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Media;
using PelreVik;

namespace ZBUS
{
    public static partial class ZBUSBase
    {
        ///<summary>Инициализация таблицы замен (ключ - modbus код, значение - замена по z-bus )
        ///</summary>
        public static SortedList<byte, byte> InitConvertTable(SortedList<byte, byte> lstConvertAZ)
        {
            // The reverse table is made new on every call and returned. The caller's list is the
            // one that gets filled.
            SortedList<byte, byte> lstConvertZA = new SortedList<byte, byte>();
            StringBuilder sb = new StringBuilder("Преобразование ModBus ->ZBus :");
            // Defaults are generated only for an empty list. A non-empty list is used as is and
            // only reversed, so calling this twice with the same list adds no repeated keys, which
            // would make SortedList.Add throw. The counter is an int because a byte counter could
            // never pass 255 and a loop up to 255 would not end.
            if (lstConvertAZ.Count == 0)
                for (int i = 1; i <= 255; i++)
                {
                    // 255 is the no-mapping marker. Any code still at 255 after the rules below is
                    // not added.
                    byte convCode = 255;
                    // Each range is shifted by a fixed offset. For example, 0x15 (21) gives 21 -
                    // 16 + 1 = 6, 0x72 gives 0x72 - 0x71 + 67 = 68, 0xD0 gives 193, and 0xF7 gives
                    // 0xF7 - 0xF5 + 230 = 232. Codes 1 to 3 become 241 to 243. Only codes outside
                    // every range reach the switch.
                    if (i < 4)
                        convCode = (byte)(240 + i);
                    else if (i >= 0x10 && i <= 0x2F)
                        convCode = (byte)(i - 0x10 + 1);
                    else if (i >= 0x71 && i <= 0x75)
                        convCode = (byte)(i - 0x71 + 67);
                    else if (i >= 0xCF && i <= 0xE9)
                        convCode = (byte)(i - 0xCF + 192);
                    else if ((i >= 0xF5 && i <= 0xFC))
                        convCode = (byte)(i - 0xF5 + 230);
                    else
                        switch (i)
                        {
                            // Single codes with no range of their own. Every code not listed here
                            // or in a range, such as 4 to 6 or 0x30 to 0x32, keeps 255 and is
                            // dropped.
                            case 7://автоматика
                                convCode = 247;
                                break;
                            case 51://сухой выход 1
                                convCode = 36;
                                break;
                            case 52://сухой выход 2
                                convCode = 37;
                                break;
                            case 78://выход 1
                                convCode = 63;
                                break;
                            // 96 is set to the 255 marker, so it is left out like an unlisted
                            // code.
                            case 96:
                                convCode = 255;
                                break;
                            case 0x5F:// ПЕРВЫЙ УРОВЕНЬ ДОСТУПА
                                convCode = 177;
                                break;
                            case 0x61://ВТОРОЙ УРОВЕНЬ ДОСТУПА
                                convCode = 179;
                                break;
                            case 121:
                                convCode = 75;
                                break;
                            case 122:
                                convCode = 76;
                                break;
                            case 238:
                                convCode = 223;
                                break;
                            case 239:
                                convCode = 224;
                                break;
                        }

                    // Only real mappings are recorded. Under these defaults no two ModBus codes
                    // get the same Z-Bus code, and the reverse step below relies on that.
                    if (convCode != 255)
                    {
                        sb.AppendFormat("[{0} (0x{1}) {2}  {3} (0x{4})]", i, i, GetKodeNoticeStringByCode((NOTICES)convCode), convCode, convCode);
                        // The key is the ModBus code and the value is the Z-Bus code. The caller's
                        // list is changed in place and keeps these entries after the call.
                        lstConvertAZ.Add((byte)i, convCode);
                    }
                }
            byte[] arrCodeAZ = null;
            StringBuilder sb2 = new StringBuilder("Преобразование ZBus -> ModBus :");
            arrCodeAZ = new byte[lstConvertAZ.Count];
            // The keys are copied, in the ascending order SortedList keeps them, so the loop can
            // index them and look up each value through the indexer.
            lstConvertAZ.Keys.CopyTo(arrCodeAZ, 0);

            for (int i = 0; i < arrCodeAZ.Length; i++)
            {
                sb2.AppendFormat("[{0} (0x{1}) {2}  {3} (0x{4})]", lstConvertAZ[arrCodeAZ[i]], lstConvertAZ[arrCodeAZ[i]], GetKodeNoticeStringByCode((NOTICES)arrCodeAZ[i]), arrCodeAZ[i], arrCodeAZ[i]);
                // Swaps key and value. SortedList.Add throws ArgumentException on a repeated key,
                // so a list passed in with two ModBus codes mapped to one Z-Bus code makes this
                // call throw, and no table is returned. The ПУ builder catches this case instead.
                lstConvertZA.Add(lstConvertAZ[arrCodeAZ[i]], arrCodeAZ[i]);
            }

            // With the defaults, the entry 0x72→68 appears here as 68→0x72, so a Z-Bus code can be
            // turned back into its ModBus code.
            return lstConvertZA;
        }

        ///<summary>Инициализация таблицы замен (ключ - modbus код, значение - замена по z-bus ) для Команд
        ///</summary>
        public static void InitConvertCommandTable(SortedList<byte, byte> lstConvertAZ)
        {
            SortedList<byte, byte> lstConvertZA = new SortedList<byte, byte>();
            StringBuilder sb = new StringBuilder("Преобразование ModBus ->ZBus (команды) :");
            // As in the notice builder, defaults are added only when the list is empty. No reverse
            // table is built or returned, so the only result is the caller's filled list.
            if (lstConvertAZ.Count == 0)
                for (int i = 1; i <= 17; i++)
                {
                    // Every code from 1 to 17 has a case, so each one is added unless its value is
                    // 255.
                    byte convCode = 255;
                    switch (i)
                    {
                        case 1:
                            convCode = 195;
                            break;
                        case 2:
                            convCode = 131;
                            break;
                        case 3:
                            convCode = 196;
                            break;
                        case 4:
                            convCode = 132;
                            break;
                        case 5:
                            convCode = 6;
                            break;
                        case 6:
                            convCode = 138;
                            break;
                        case 7:
                            convCode = 134;
                            break;
                        case 8:
                            convCode = 133;
                            break;
                        case 9:
                            convCode = 208;
                            break;
                        case 10:
                            convCode = 7;
                            break;
                        case 11:
                            convCode = 145;
                            break;
                        case 12:
                            convCode = 17;
                            break;
                        case 13:
                            convCode = 4;
                            break;
                        case 14:
                            convCode = 5;
                            break;
                        case 15:
                            // The value comes from the member MaxBunsInputForAdapter, not a
                            // literal, so changing that member changes this mapping. If it equals
                            // 255, code 15 is dropped by the check below.
                            convCode = MaxBunsInputForAdapter;
                            break;
                        // Several ModBus commands share one Z-Bus command: 10, 16 and 17 all
                        // become 7. This works only because this table is never reversed.
                        case 16:
                            convCode = 7;
                            break;
                        case 17:
                            convCode = 7;
                            break;
                    }
                    // This skips the 255 marker, leaving 17 entries, or 16 if case 15 yields 255.
                    if (convCode != 255)
                    {
                        sb.AppendFormat("[{0} (0x{1}) {2}  {3} (0x{4})]", i, i, GetCommandStringByCode((COMMANDS)convCode), convCode, convCode);
                        // Entries go into the caller's list, keyed by the ModBus command.
                        lstConvertAZ.Add((byte)i, convCode);
                    }
                }
        }



        //ПУ
        #region ПУ
        ///<summary>Инициализация таблицы замен ПУ (ключ - modbus код, значение - замена по z-bus )
        ///</summary>
        public static SortedList<byte, byte> InitConvertTablePU(SortedList<byte, byte> lstConvertAZ)
        {
            // Same flow as InitConvertTable: fill the caller's list only when it is empty, then
            // return a swapped copy. The ranges differ, and the reverse step tolerates repeated
            // values.
            SortedList<byte, byte> lstConvertZA = new SortedList<byte, byte>();
            StringBuilder sb = new StringBuilder("Преобразование ModBus ->ZBus :");
            if (lstConvertAZ.Count == 0)
                for (int i = 1; i <= 255; i++)
                {
                    // 255 again marks a code with no Z-Bus counterpart.
                    byte convCode = 255;
                    // Codes 1 to 3 and 7 share one offset: 1 → 241, 3 → 243, 7 → 247. The next
                    // group also shares one offset, so 0x10 → 1, 0x14 → 5, 0x34 → 0x25 (37) and
                    // 0x4E → 0x3F (63). 0x12 and 0x13 match no rule and are dropped.
                    if (i >= 1 && i <= 3 || i == 7)
                        convCode = (byte)(i - 1 + 241);
                    else if (i >= 0x10 && i <= 0x11 || i >= 0x14 && i <= 0x2F || i == 0x34 || i == 0x4e)
                        convCode = (byte)(i - 0x10 + 1);
                    else
                        switch (i)
                        {
                            // The listed codes all use the offset of 0x4F, so their gaps carry
                            // over: 0x4F → 161, 0x51 → 163, 0x53 → 165, 0x56 → 168, 0x57 → 169.
                            case 0x4f:
                            case 0x51:
                            case 0x53:
                            case 0x56:
                            case 0x57:
                                convCode = (byte)(i - 0x4f + 161);
                                break;
                            // The offset is taken from 0x5F although 0x5F itself is not listed:
                            // 0x61 → 179, 0x6B → 189, 0x6C → 190.
                            case 0x61:
                            case 0x6b:
                            case 0x6c:
                                convCode = (byte)(i - 0x5f + 177);
                                break;
                            case 0x71:
                            case 0x72:
                            case 0x73:
                            case 0x74:
                            case 0x75:
                            case 0x77:
                            case 0x78:
                            case 0x79:
                            case 0x7a:
                            case 0x7b:
                            case 0x7c:
                            case 0x7d:
                            case 0x7e:
                            case 0x7f:
                            case 0x80:
                                // 0x71 to 0x75 become 67 to 71, and 0x77 to 0x80 become 73 to 82
                                // (0x80 - 0x6E + 0x40 = 18 + 64). 0x76 is not listed and is
                                // dropped.
                                convCode = (byte)(i - 0x6e + 0x40);
                                break;
                            case 0xbe:
                            case 0xbf:
                            case 0xc0:
                            case 0xc1:
                            case 0xc2:
                                // 0xBE to 0xC2 become 144 to 148.
                                convCode = (byte)(i - 0xbe + 144);
                                break;
                            case 0xcf:
                            case 0xd0:
                            case 0xd1:
                            case 0xd2:
                            case 0xd3:
                            case 0xd4:
                            case 0xd5:
                            case 0xd6:
                            case 0xd7:
                            case 0xd8:
                            case 0xd9:
                            case 0xda:
                            case 0xdb:
                            case 0xdc:
                            case 0xdd:
                            case 0xde:
                            case 0xdf:
                            case 0xe0:
                            case 0xe1:
                            case 0xe2:
                            case 0xe3:
                            case 0xe4:
                            case 0xe5:
                            case 0xe6:
                            case 0xe7:
                            case 0xe8:
                            case 0xe9:
                            case 0xea:
                            case 0xeb:
                            case 0xee:
                            case 0xef:
                            
                            case 0xf6:
                            case 0xf7:
                            case 0xf8:
                            case 0xf9:
                            case 0xfa:
                            case 0xfb:
                            case 0xfc:
                                // One offset covers the whole block: 0xCF → 192, 0xEB → 220, 0xEE
                                // → 223, 0xEF → 224, 0xF6 → 231, 0xFC → 237. 0xEC, 0xED and 0xF0
                                // to 0xF5 are not listed and are dropped.
                                convCode = (byte)(i - 0xcf + 192);
                                break;
                        }

                    // Only mapped codes are kept. With these defaults the Z-Bus values do not
                    // repeat, but the reverse step still guards against repeats in a list filled
                    // elsewhere.
                    if (convCode != 255)
                    {
                        // Unlike the base builder, this listing prints the codes in hex and ends
                        // each entry with a newline.
                        sb.AppendFormat("[{0} (0x{1:x}) {2}  {3} (0x{4:x})] \n", i, i, GetKodeNoticeStringByCode((NOTICES)convCode), convCode, convCode);
                        // The key is the ModBus code and the value is the Z-Bus code, added to the
                        // caller's list.
                        lstConvertAZ.Add((byte)i, convCode);
                    }
                }
            byte[] arrCodeAZ = null;
            StringBuilder sb2 = new StringBuilder("Преобразование ZBus -> ModBus :");
            arrCodeAZ = new byte[lstConvertAZ.Count];
            // The keys are copied in ascending order, so the swapped entries are added lowest
            // ModBus code first.
            lstConvertAZ.Keys.CopyTo(arrCodeAZ, 0);

            for (int i = 0; i < arrCodeAZ.Length; i++)
            {
                sb2.AppendFormat("[{0} (0x{1:x}) {2}  {3} (0x{4:x})] \n", lstConvertAZ[arrCodeAZ[i]], lstConvertAZ[arrCodeAZ[i]], GetKodeNoticeStringByCode((NOTICES)lstConvertAZ[arrCodeAZ[i]]), arrCodeAZ[i], arrCodeAZ[i]);
                // A repeated Z-Bus value makes SortedList.Add throw ArgumentException. Catching it
                // per entry keeps the first, lowest ModBus code for that value, logs the rest and
                // carries on, so one bad entry does not stop the whole table.
                try
                {
                    lstConvertZA.Add(lstConvertAZ[arrCodeAZ[i]], arrCodeAZ[i]);
                }
                catch (Exception ex)
                {
                    // The log line names the ModBus key whose Z-Bus value was already taken,
                    // followed by the full exception text.
                    PelreVikMain.AddUserLogEntry(string.Format("key {0} {1}", arrCodeAZ[i], ex.ToString()));
                }
            }

            // The table is returned even if some entries were skipped. Such Z-Bus codes map back
            // only to the lowest ModBus code that had them.
            return lstConvertZA;
        }

        ///<summary>Инициализация таблицы замен ПУ (ключ - modbus код, значение - замена по z-bus ) для Команд
        ///</summary>
        public static void InitConvertCommandTablePU(SortedList<byte, byte> lstConvertAZ)
        {
            SortedList<byte, byte> lstConvertZA = new SortedList<byte, byte>();
            StringBuilder sb = new StringBuilder("Преобразование ModBus ->ZBus (команды) :");
            // The list is filled only when empty, and no reverse table is built, as in
            // InitConvertCommandTable.
            if (lstConvertAZ.Count == 0)
                for (int i = 1; i <= 17; i++)
                {
                    byte convCode = 255;
                    // The loop runs to 17 but only 1 to 15 have cases, so 16 and 17 keep 255 and
                    // are dropped, giving 15 entries. Codes 7 to 10 and 15 differ from the base
                    // command table: 7 → 133, 8 → 134, 9 → 135, 10 → 208, 15 → 9.
                    switch (i)
                    {
                        case 1:
                            convCode = 195;
                            break;
                        case 2:
                            convCode = 131;
                            break;
                        case 3:
                            convCode = 196;
                            break;
                        case 4:
                            convCode = 132;
                            break;
                        case 5:
                            convCode = 6;
                            break;
                        case 6:
                            convCode = 138;
                            break;
                        case 7:
                            convCode = 133;
                            break;
                        case 8:
                            convCode = 134;
                            break;
                        case 9:
                            convCode = 135;
                            break;
                        case 10:
                            convCode = 208;
                            break;
                        case 11:
                            convCode = 145;
                            break;
                        case 12:
                            convCode = 17;
                            break;
                        case 13:
                            convCode = 4;
                            break;
                        case 14:
                            convCode = 5;
                            break;
                        case 15:
                            convCode = 9;
                            break;
                    }
                    if (convCode != 255)
                    {
                        sb.AppendFormat("[{0} (0x{1}) {2}  {3} (0x{4})]", i, i, GetCommandStringByCode((COMMANDS)convCode), convCode, convCode);
                        // Entries go into the caller's list, keyed by the ModBus command.
                        lstConvertAZ.Add((byte)i, convCode);
                    }
                }
        }
        #endregion ПУ

        /// <summary>
        /// Formats an address as exactly four dotted parts: the meaningful bytes first, most
        /// significant leading, padded with zeros on the right. Only bytes 0 to 3 are read, so
        /// higher bytes never appear.
        /// </summary>
        public static string GetAddressString4(ulong address)
        {
            string s = null;
            // BitConverter uses the machine's byte order. The traces here assume a little-endian
            // machine, where b[0] is the lowest byte.
            byte[] b = BitConverter.GetBytes(address);
            if (b[1] == 0)
                s = string.Format("{0}.{1}.{2}.{3}", b[0], 0, 0, 0);
            else if (b[2] == 0)
                s = string.Format("{0}.{1}.{2}.{3}", b[1], b[0], 0, 0);
            else if (b[3] == 0)
                s = string.Format("{0}.{1}.{2}.{3}", b[2], b[1], b[0], 0);
            else
                s = string.Format("{0}.{1}.{2}.{3}", b[3], b[2], b[1], b[0]);
            return s;
        }

        /// <summary>
        /// Formats an address with as many dotted parts as it has significant bytes, most
        /// significant first, keeping zero bytes inside the number. GetAddressValue reads this form
        /// back.
        /// </summary>
        public static string GetAddressString(ulong address)
        {
            string s = null;
            // Eight bytes, lowest first on a little-endian machine.
            byte[] b = BitConverter.GetBytes(address);
            int i;
            // Scans down from the top byte to find the highest non-zero one. i ends at -1 only
            // when the address is 0.
            for (i = b.Length - 1; i >= 0; i--)
                if (b[i] != 0) break;
            if (i > -1)
            {
                // Writes the bytes from the highest non-zero one down to b[0], each followed by a
                // dot, so 0x010002 gives 1.0.2. before trimming. s starts null, and C# string
                // concatenation treats null as empty, so the first part has nothing in front of
                // it.
                for (; i >= 0; i--)
                    s += b[i] + ".";
                // Removes the trailing dot. Every part is made of digits, so only that final dot
                // is removed.
                return s.TrimEnd(".".ToCharArray());
            }
            // A zero address returns "0" rather than an empty or null string.
            return "0";
        }

        public static ulong GetAddressValue(string adrstring)
        {
            // A null string throws NullReferenceException here. An empty part, as in "1..2" or an
            // empty string, makes ulong.Parse throw FormatException.
            string[] subadr = adrstring.Split(".".ToCharArray());
            ulong ret = 0;
            for (int i = 0; i < subadr.Length; i++)
            {
                // Parts are added without a range check, so a part above 255 spills into the next
                // byte: 1.300 gives 256 + 300 = 556. Non-numeric parts throw, and so do negative
                // ones such as -1.
                ret += ulong.Parse(subadr[i]);
                // Shifts after every part except the last, so 1.2 gives (1 << 8) + 2 = 258. With
                // more than eight parts, the top bits are shifted out and lost.
                if (i < subadr.Length - 1)
                    ret = ret << 8;
            }
            return ret;
        }

        /// <summary>
        /// Maps a notice code to its display text, mostly from NSTR_ string members and in a few
        /// cases from inline literal text. The table builders pass bytes cast to NOTICES, and any
        /// value without a case, including one that names no enum member, falls through to
        /// NSTR_EVENT_DEFAULT.
        /// </summary>
        public static string GetKodeNoticeStringByCode(NOTICES notice)
        {
            // Each branch returns the empty string plus the text, which equals the text. If a text
            // member were null, the result would be an empty string rather than null.
            string s = "";
            switch (notice)
            {
                case NOTICES.FIRE_RESET_DO: return s + NSTR_FIRE_RESET_DO;
                case NOTICES.FAULT_INNER: return s + NSTR_FAULT_INNER;
                case NOTICES.FAULT_USER: return s + NSTR_FAULT_USER1;
                case NOTICES.FAULT_NOT_ACTIVE: return s + NSTR_FAULT_NOT_ACTIVE;
                case NOTICES.FAULT_NOT_INACTIVE: return s + NSTR_FAULT_NOT_INACTIVE;
                case NOTICES.FAULT_SHORT_CIRCUIT: return s + NSTR_FAULT_SHORT_CIRCUIT;
                case NOTICES.FAULT_OPEN_CIRCUIT: return s + NSTR_FAULT_OPEN_CIRCUIT;
                case NOTICES.FAULT_SHORT_OR_OPEN_CIRCUIT: return s + NSTR_FAULT_SHORT_OR_OPEN_CIRCUIT;
                case NOTICES.FAULT_MAINS_POWER: return s + NSTR_FAULT_MAINS_POWER1;
                case NOTICES.FAULT_EXTENDED_POWER: return s + NSTR_FAULT_EXTENDED_POWER1;
                case NOTICES.FAULT_CALIBRATION_OR_OPERATION: return s + NSTR_FAULT_CALIBRATION_OR_OPERATION1;
                case NOTICES.FAULT_RESERVE_POWER: return s + NSTR_FAULT_RESERVE_POWER1;

                case NOTICES.FAULT_UNAUTHORIZED_ACCESS: return s + NSTR_FAULT_UNAUTHORIZED_ACCESS;
                case NOTICES.FAULT_BAD_CONNECTION_LINE: return s + NSTR_FAULT_BAD_CONNECTION_LINE;
                case NOTICES.FAULT_DRIVE_CONTROL_BOX: return s + NSTR_FAULT_DRIVE_CONTROL_BOX;
                case NOTICES.FAULT_BAD_TYPE: return s + NSTR_FAULT_BAD_TYPE;
                case NOTICES.FAULT_DOUBLE_ADDRESS: return s + NSTR_FAULT_DOUBLE_ADDRESS;

                // This and a few other notices use inline text instead of an NSTR_ member, so
                // their wording is changed here rather than where the other strings are defined.
                case NOTICES.FAULT_UNKNOWN_DEVICE: return s + "Неизвестное устройство";
                case NOTICES.FAULT_CONNECTION_LOST: return s + NSTR_FAULT_CONNECTION_LOST;
                case NOTICES.FAULT_BAD_CONFIG: return s + NSTR_FAULT_BAD_CONFIG1;
                case NOTICES.FAULT_OPENING: return s + NSTR_FAULT_OPENING;
                case NOTICES.FAULT_DRIVE_CIRCUITS: return s + NSTR_FAULT_DRIVE_CIRCUITS;
                case NOTICES.FAULT_VALVE_BLOCKED: return s + NSTR_FAULT_VALVE_BLOCKED;
                case NOTICES.FAULT_WATER_LEAKING: return s + NSTR_FAULT_WATER_LEAKING;
                case NOTICES.FAULT_NOT_ENOUGH_EXTINGUISHER: return s + NSTR_FAULT_NOT_ENOUGH_EXTINGUISHER;
                case NOTICES.FAULT_DRIVE_FAIL: return s + NSTR_FAULT_DRIVE_FAIL;
                case NOTICES.FAULT_DRIVE_BLOCKED: return s + NSTR_FAULT_DRIVE_BLOCKED;
                case NOTICES.FAULT_EXTINGUISHER_OVERFLOW: return s + NSTR_FAULT_EXTINGUISHER_OVERFLOW1;
                case NOTICES.FAULT_MAIN_POWER_SOURCE_FAIL: return s + NSTR_FAULT_MAIN_POWER_SOURCE_FAIL;
                case NOTICES.FAULT_RESERVE_POWER_SOURCE_FAIL: return s + NSTR_FAULT_RESERVE_POWER_SOURCE_FAIL;
                case NOTICES.FAULT_PUMP_STATION: return s + NSTR_FAULT_PUMP_STATION;
                case NOTICES.FAULT_WATER_LEVEL_ALARM: return s + NSTR_FAULT_WATER_LEVEL_ALARM;
                case NOTICES.FAULT_AIR_PRESSURE_ALARM: return s + NSTR_FAULT_AIR_PRESSURE_ALARM;
                case NOTICES.FAULT_D_CONTROL_NOT_GO: return s + NSTR_FAULT_D_CONTROL_NOT_GO;
                case NOTICES.FAULT_POWER_FAIL: return s + NSTR_FAULT_POWER_FAIL;
                case NOTICES.FAULT_WATER_GO: return s + NSTR_FAULT_WATER_GO;
                case NOTICES.FAULT_COMMON: return s + NSTR_FAULT_COMMON;
                case NOTICES.FAULT_TEMPERATURE: return s + NSTR_FAULT_TEMPERATURE;
                case NOTICES.FAULT_WEIGHT_ALARM_LEVEL: return s + NSTR_FAULT_WEIGHT_ALARM_LEVEL;
                case NOTICES.FAULT_FOAM_ALARM_LEVEL: return s + NSTR_FAULT_FOAM_ALARM_LEVEL;

                case NOTICES.STATE_MEASURED_DATA: return s + NSTR_STATE_MEASURED_DATA;
                case NOTICES.FAULT_MAINTENANCE_REQUIRED: return s + NSTR_FAULT_MAINTENANCE_REQUIRED;
                case NOTICES.EVENT_CONFIG_ERASED: return s + NSTR_EVENT_CONFIG_ERASED;
                case NOTICES.EVENT_RESERVE_MODE_CHANGED: return s + NSTR_EVENT_RESERVE_MODE_CHANGED1;
                case NOTICES.EVENT_ZEUS_ZONE_CHANGED: return s + NSTR_EVENT_ZEUS_ZONE_CHANGED;
                case NOTICES.EVENT_NOT_ENOUGH_EXTINGUISHER: return s + NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER1;
                case NOTICES.EVENT_UNAUTHORIZED_ACCESS: return s + NSTR_EVENT_UNAUTHORIZED_ACCESS1;
                case NOTICES.EVENT_CORRECT_WATER_LEVEL: return s + NSTR_EVENT_CORRECT_WATER_LEVEL;
                case NOTICES.EVENT_FIRE_OFF_SUBSTANCE: return s + NSTR_EVENT_FIRE_OFF_SUBSTANCE1;
                case NOTICES.EVENT_CLOSED_DOOR: return s + NSTR_EVENT_CLOSED_DOOR;
                case NOTICES.EVENT_D_CONTROL_GO: return s + NSTR_EVENT_D_CONTROL_GO;
                case NOTICES.EVENT_PUSK_STOP: return s + NSTR_EVENT_PUSK_STOP;
                case NOTICES.EVENT_POWER_RESTORE: return s + NSTR_EVENT_POWER_RESTORE;
                case NOTICES.EVENT_VALVE_CLOSED: return s + NSTR_EVENT_VALVE_CLOSED;
                case NOTICES.EVENT_PUSK_COMMAND_CANCEL: return s + NSTR_EVENT_PUSK_COMMAND_CANCEL;
                case NOTICES.EVENT_EQUIPMENT_CONFIRM_WAIT: return s + NSTR_EVENT_EQUIPMENT_CONFIRM_WAIT;

                case NOTICES.FIRE_1: return s + NSTR_FIRE_1;
                case NOTICES.FIRE_2: return s + NSTR_FIRE_2;
                case NOTICES.FIRE_3: return s + NSTR_FIRE_3;
                case NOTICES.ALARM: return s + "Тревога";
                case NOTICES.ALARM_SILENT: return s + NSTR_ALARM_SILENT;
                case NOTICES.ALARM_AGGRESSION: return s + NSTR_ALARM_AGGRESSION;

                case NOTICES.PUMP_STATION_START: return s + NSTR_PUMP_STATION_START;
                case NOTICES.ERROR_BAD_COMMAND: return s + NSTR_ERROR_BAD_COMMAND;
                case NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW: return s + NSTR_ERROR_COMMAND_BUFFER_OVERFLOW;
                case NOTICES.ERROR_BAD_MODE: return s + NSTR_ERROR_BAD_MODE;
                case NOTICES.ERROR_LOGIN: return s + NSTR_ERROR_LOGIN;
                case NOTICES.ERROR_BAD_ADDRESS: return s + NSTR_ERROR_BAD_ADDRESS;
                case NOTICES.ERROR_UNCONFIGURABLE_ADDRESS: return s + NSTR_ERROR_UNCONFIGURABLE_ADDRESS;
                case NOTICES.ERROR_UNDER_PRIVILIGIES: return s + NSTR_ERROR_PRIVILIGIES;
                case NOTICES.ERROR_MODE_ALREADY_SET: return s + NSTR_ERROR_MODE_ALREADY_SET;
                case NOTICES.ERROR_PAROL_SET: return s + NSTR_ERROR_PAROL_SET;
                case NOTICES.STATE_ADDRESS: return s + NSTR_STATE_ADDRESS;
                case NOTICES.STATE_CONFIG_PAGE: return s + NSTR_STATE_CONFIG_PAGE;
                case NOTICES.STATE_DATETIME: return s + NSTR_STATE_DATETIME;
                case NOTICES.STATE_LOG_PAGE: return s + NSTR_STATE_LOG_PAGE;
                case NOTICES.STATE_ZONE: return s + NSTR_STATE_ZONE;
                case NOTICES.STATE_GROUP: return s + NSTR_STATE_GROUP;
                case NOTICES.STATE_LOG: return s + NSTR_STATE_LOG;
                case NOTICES.STATE_USER_PAGE: return s + NSTR_STATE_USER_PAGE;
                case NOTICES.STATE_QUERY: return s + NSTR_STATE_QUERY;
                case NOTICES.GET_REJIM_CHANGE: return s + NSTR_GET_REJIM_CHANGE;
                case NOTICES.STATE_TYPE: return s + NSTR_STATE_TYPE;
                case NOTICES.STATE_SERIAL_NUMBER: return s + NSTR_STATE_SERIAL_NUMBER1;
                case NOTICES.EVENT_RESET: return s + NSTR_EVENT_RESET1;
                case NOTICES.EVENT_MASK_SET: return s + NSTR_EVENT_MASK_SET1;
                case NOTICES.EVENT_OUTPUT_ACTIVE: return s + NSTR_EVENT_OUTPUT_ACTIVE;
                case NOTICES.EVENT_OUTPUT_INACTIVE: return s + NSTR_EVENT_OUTPUT_INACTIVE;
                case NOTICES.EVENT_INPUT_ACTIVE: return s + NSTR_EVENT_INPUT_ACTIVE;
                case NOTICES.EVENT_INPUT_INACTIVE: return s + NSTR_EVENT_INPUT_INACTIVE;
                case NOTICES.EVENT_MASK_CLEAR: return s + NSTR_EVENT_MASK_CLEAR1;
                case NOTICES.EVENT_FIRE_RESET_RESULT: return s + NSTR_EVENT_FIRE_RESET_RESULT;
                case NOTICES.EVENT_PRIMARY_START_CONFIRM: return s + NSTR_EVENT_PRIMARY_START_CONFIRM;
                case NOTICES.EVENT_START_COUNTDOWN: return s + NSTR_EVENT_START_COUNTDOWN1;
                case NOTICES.EVENT_EQUIPMENT_CONFIRM: return s + NSTR_EVENT_EQUIPMENT_CONFIRM1;
                case NOTICES.EVENT_EQUIPMENT_CONFIRM_TIMEOUT: return s + NSTR_EVENT_EQUIPMENT_CONFIRM_TIMEOUT1;
                case NOTICES.EVENT_CONFIG_MODE_SET: return s + NSTR_EVENT_CONFIG_MODE_SET1;
                case NOTICES.EVENT_DATETIME_CHANGED: return s + NSTR_EVENT_DATETIME_CHANGED1;
                case NOTICES.EVENT_INITIALIZATION_DONE: return s + NSTR_EVENT_INITIALIZATION_DONE;

                case NOTICES.EVENT_AUTOSUMMER_CHANGED: return s + NSTR_EVENT_AUTOSUMMER_CHANGED1;
                case NOTICES.EVENT_AUTOSTART_OFF: return s + NSTR_EVENT_AUTOSTART_OFF1;
                case NOTICES.EVENT_AUTOSTART_ON: return s + NSTR_EVENT_AUTOSTART_ON1;
                case NOTICES.EVENT_AUTOSTART_BLOCKED: return s + NSTR_EVENT_AUTOSTART_BLOCKED1;
                case NOTICES.EVENT_AUTOSTART_UNBLOCKED: return s + NSTR_EVENT_AUTOSTART_UNBLOCKED1;

                case NOTICES.EVENT_EXTINGUISH_DONE: return s + NSTR_EVENT_EXTINGUISH_DONE;
                case NOTICES.EVENT_EXTINGUISH_FAIL: return s + NSTR_EVENT_EXTINGUISH_FAIL;
                case NOTICES.EVENT_START_COMMAND: return s + NSTR_EVENT_START_COMMAND;
                case NOTICES.EVENT_VALVE_NOT_CLOSED: return s + NSTR_EVENT_VALVE_NOT_CLOSED;
                case NOTICES.EVENT_VALVE_OPENED: return s + NSTR_EVENT_VALVE_OPENED;
                case NOTICES.EVENT_MAINS_POWER_RESTORE: return s + NSTR_EVENT_MAINS_POWER_RESTORE1;
                case NOTICES.EVENT_RESERVE_POWER_RESTORE: return s + NSTR_EVENT_RESERVE_POWER_RESTORE1;

                case NOTICES.EVENT_FIRST_LEVEL_PASSWORD_CHANGED: return s + NSTR_EVENT_FIRST_LEVEL_PASSWORD_CHANGED1;
                case NOTICES.EVENT_SECOND_LEVEL_PASSWORD_CHANGED: return s + NSTR_EVENT_SECOND_LEVEL_PASSWORD_CHANGED1;

                case NOTICES.EVENT_PROTECTION_SET: return s + "Поставлено на охрану";
                case NOTICES.EVENT_PROTECTION_RESET: return s + "Снято с охраны";
                case NOTICES.EVENT_FIRE_RESET: return s + NSTR_EVENT_FIRE_RESET;
                case NOTICES.EVENT_FAULT_RESET: return s + NSTR_EVENT_FAULT_RESET;
                case NOTICES.EVENT_SABOTAGE: return s + "Саботаж";
                case NOTICES.EVENT_PANEL_LOCKED: return s + NSTR_EVENT_PANEL_LOCKED;
                case NOTICES.EVENT_ALARM_RESET_RESULT: return s + NSTR_EVENT_ALARM_RESET_RESULT;
                case NOTICES.EVENT_SABOTAGE_RESET_RESULT: return s + NSTR_EVENT_SABOTAGE_RESET_RESULT;
                case NOTICES.EVENT_PANEL_LOCK_RESET_RESULT: return s + NSTR_EVENT_PANEL_LOCK_RESET_RESULT;
                case NOTICES.EVENT_FAULT_RESET_RESULT: return s + NSTR_EVENT_FAULT_RESET_RESULT;
                case NOTICES.EVENT_CONNECTION_RESTORE: return s + NSTR_EVENT_CONNECTION_RESTORE;
                case NOTICES.EVENT_TEST_STARTED: return s + NSTR_EVENT_TEST_STARTED;


                case NOTICES.EVENT_PUMP_STATION_FAIL: return s + NSTR_EVENT_PUMP_STATION_FAIL1;
                case NOTICES.EVENT_PUMP_STATION_STOP: return s + NSTR_EVENT_PUMP_STATION_STOP1;
                case NOTICES.EVENT_DRENAGE_LEVEL_FAIL: return s + NSTR_EVENT_DRENAGE_LEVEL_FAIL;
                case NOTICES.EVENT_DRIVE_STARTED: return s + NSTR_EVENT_DRIVE_STARTED;
                case NOTICES.EVENT_DRIVE_STOPPED: return s + NSTR_EVENT_DRIVE_STOPPED;
                case NOTICES.EVENT_CONTROL_POINT_PASS: return s + NSTR_EVENT_CONTROL_POINT_PASS;
                case NOTICES.EVENT_USER_LOGIN: return s + NSTR_EVENT_USER_LOGIN;
                case NOTICES.EVENT_USER_LOGOUT: return s + NSTR_EVENT_USER_LOGOUT;
                case NOTICES.EVENT_RESET_TO_END: return s + NSTR_EVENT_RESET_TO_END;
                case NOTICES.EVENT_TO_CLOSED: return s + NSTR_EVENT_TO_CLOSED;
                case NOTICES.EVENT_TO_OPENED: return s + NSTR_EVENT_TO_OPENED;
                case NOTICES.EVENT_TO_NOT_CLOSED: return s + NSTR_EVENT_TO_NOT_CLOSED;
                case NOTICES.EVENT_POROG1: return s + NSTR_EVENT_POROG1;
                case NOTICES.EVENT_POROG1_DEACTIVATE: return s + NSTR_EVENT_POROG1_DEACTIVATE;
                case NOTICES.EVENT_POROG2: return s + NSTR_EVENT_POROG2;
                case NOTICES.EVENT_GA_OTKAZ: return s + NSTR_EVENT_GA_OTKAZ;
                case NOTICES.EVENT_GA_STOP: return s + NSTR_EVENT_GA_STOP;

                case NOTICES.STATE_TO_ON: return s + NSTR_STATE_TO_ON;
                case NOTICES.STATE_TO_OFF: return s + NSTR_STATE_TO_OFF;

                case NOTICES.NO_NOTICES: return s + NSTR_NO_NOTICES;
                case NOTICES.FAULT_GAZ_IN_C: return s + NSTR_FAULT_GAZ_IN_C;

                case NOTICES.EVENT_LOCAL_R_CONTROL: return s + NSTR_EVENT_LOCAL_R_CONTROL;
                case NOTICES.EVENT_D_R_CONTROL: return s + NSTR_EVENT_D_R_CONTROL;
                case NOTICES.EVENT_LOCAL_R_CONTROL_DO: return s + NSTR_EVENT_LOCAL_R_CONTROL_DO;
                case NOTICES.EVENT_D_R_CONTROL_DO: return s + NSTR_EVENT_D_R_CONTROL_DO;
                case NOTICES.EVENT_CONTUD_OFF: return s + NSTR_EVENT_CONTUD_OFF;
                case NOTICES.EVENT_CONTUR_ON: return s + NSTR_EVENT_CONTUR_ON;
                case NOTICES.EVENT_PUSK_FL: return s + NSTR_EVENT_PUSK_FL;
                case NOTICES.EVENT_PUSK_R: return s + NSTR_EVENT_PUSK_R;

                // Reached for every code with no case, so any byte the table builders cast to
                // NOTICES still gets a label.
                default: return s + NSTR_EVENT_DEFAULT;

            }
        }
    }
}
