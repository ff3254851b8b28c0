/*
 * Decodes one 18-byte journal record into typed fields. The constructor keeps a copy of the first
 * 18 bytes and the record number from bytes 0 and 1, then FormRowFromData walks a cursor from byte
 * 2 to fill the event, device, zone, address and information bytes, and builds a timestamp from
 * the last six bytes. Input that is null or shorter than 18 bytes is not decoded and keeps the
 * defaults set by Init. A bad date is never thrown to the caller: it is logged, clamped into valid
 * ranges and, as a last resort, set to January 1 of the encoded year.
 */
using System;

namespace PelreVik
{
    public class ActiveStateJurRow
    {
        private int n_str; 
        public int N_str
        {
            get
            {
                return n_str;
            }
            set
            {
                n_str = value;
            }
        }

        private byte event_kod;
        public byte Event_kod
        {
            get
            {
                return event_kod;
            }
        }

        private ZBUS.DEVICES typ_dev;
        public ZBUS.DEVICES Typ_dev
        {
            get
            {
                return typ_dev;
            }
        }

        private byte type_dop;
        public byte Type_dop
        {
            get
            {
                return type_dop;
            }
        }

        private int zone;
        public int Zone 
        {
            get
            {
                return zone;
            }
        }

        private byte a2;
        public byte A2
        {
            get
            {
                return a2;
            }
        }

        private byte a1;
        public byte A1
        {
            get
            {
                return a1;
            }
            set
            {
                a1 = value;
            }
        }

        private byte a0;
        public byte A0
        {
            get
            {
                return a0;
            }
            set
            {
                a0 = value;
            }
        }

        private byte cU;
        public byte CU
        {
            get
            {
                return cU;
            }
        }

        private byte kod_dop;
        public byte Kod_dop
        {
            get
            {
                return kod_dop;
            }
        }

        private DateTime dt;
        public DateTime DT
        {
            get
            {
                return dt;
            }
        }

        private byte[] dt_byte;
        /// <summary>
        /// Returns the stored array itself, not a copy, as Row does, so a caller writing into it
        /// changes this record's bytes.
        /// </summary>
        public byte[] DT_byte
        {
            get
            {
                return dt_byte;
            }
        }

        private byte[] row;
        public byte[] Row
        {
            get
            {
                return row;
            }
        }


        public ActiveStateJurRow(byte[] init_str_byte)
        {
            // Input shorter than 18 bytes gets the empty record from Init instead of failing, and
            // bytes past the 18th are ignored.
            if (init_str_byte == null || init_str_byte.Length < 18)
                Init();
            else
            {
                row = new byte[18];
                Array.Copy(init_str_byte, row, 18);
                // Bytes 0 and 1 give the record number as an unsigned 16-bit value, so it ranges
                // from 0 to 65535.
                n_str = BitConverter.ToUInt16(init_str_byte, 0);

                FormRowFromData(init_str_byte);
            }
        }

        /// <summary>
        /// Needs at least 18 bytes, since it reads fixed offsets up to 17 without checking the
        /// length itself. It refreshes the decoded fields but not Row or N_str, and returns true
        /// only when the timestamp decoded as given, or false when the fallback was used.
        /// </summary>
        public bool FormRowFromData(byte[] init_str_byte)
        {
            System.Exception err;
            // Layout from the cursor: event at 2, device at 3, event type at 4, zone at 5 and 6,
            // A2 at 7, A1 at 8, A0 at 9, CU at 10, extra info at 11, and the date from 12 to 17.
            byte poz = 2;

            // Событие	    1	1	код события
            event_kod = init_str_byte[poz++];

            // тип устр.	    1			
            try
            {
                typ_dev = (ZBUS.DEVICES)init_str_byte[poz];
            }
            catch (Exception e)
            {
                err = e;

                typ_dev = ZBUS.DEVICES.UNKNOWN;

                PelreVikMain.AddUserLogEntry(string.Format("{0} ActiveStateJurRow-> {1} тип неизвестен {2}", "_DRV_WARNING_ ", init_str_byte[poz], err.Message));
            }
            poz++;

            // тип событ.	    1			 код доп. расшифровка
            type_dop = init_str_byte[poz++];

            // зона	        2			
            zone = BitConverter.ToUInt16(init_str_byte, poz);
            poz += 2;

            // А2 	        1			
            this.a2 = init_str_byte[poz++];
            // А1 	        1			
            this.a1 = init_str_byte[poz++];
            // А0 	        1			
            this.a0 = init_str_byte[poz++];

            // ЦУ	        1			
            this.cU = init_str_byte[poz++];

            // коп. информ. 1			
            kod_dop = init_str_byte[poz++];

            int month = 1;
            int date = 1;
            int hour = 1;
            int minute = 1;
            int sec = 1;
            bool res = false;
            // The six raw date bytes are kept even when they form no valid date.
            dt_byte = new byte[6];
            Array.Copy(init_str_byte, poz, dt_byte, 0, 6);
            try
            {
                // Date bytes run hour, minute, second, day, month, year. The year byte is passed
                // with the 2000 offset, so 22 gives year 2022.
                dt = new DateTime(2000 + init_str_byte[poz + 5], init_str_byte[poz + 4], init_str_byte[poz + 3], init_str_byte[poz + 0], init_str_byte[poz + 1], init_str_byte[poz + 2]);
                res = true;
            }
            catch (Exception e)
            {
                err = e;

                PelreVikMain.AddUserLogEntry(string.Format("{0} ActiveStateJurRow-> {1} {1}/{2}/{3} {4}/{5}/{6} проблема с датой {7}",
                   "_DRV_WARNING_ ", 2000 + init_str_byte[poz + 5],
                   init_str_byte[poz + 4], init_str_byte[poz + 3],
                   init_str_byte[poz + 0], init_str_byte[poz + 1], init_str_byte[poz + 2], err.Message));
                // A month or day out of range falls back to 1, and an hour, minute or second out
                // of range falls back to 0; for example day 40, month 13 and hour 25 become day 1,
                // month 1 and hour 0.
                month = (init_str_byte[poz + 4] > 0 && init_str_byte[poz + 4] <= 12) ? init_str_byte[poz + 4] : 1;
                date = (init_str_byte[poz + 3] > 0 && init_str_byte[poz + 3] <= 31) ? init_str_byte[poz + 3] : 1;
                // Fallback hour and second are taken from the same date bytes as the first
                // attempt.
                hour = (init_str_byte[poz + 0] <= 23) ? init_str_byte[poz + 0] : 0;
                minute = (init_str_byte[poz + 1] < 60) ? init_str_byte[poz + 1] : 0;
                sec = (init_str_byte[poz + 2] < 60) ? init_str_byte[poz + 2] : 0;

                // Day 31 in a 30-day month becomes 1, and day 29 or 30 in February becomes 28 even
                // in leap years, so day 31 of month 4 gives April 1 and day 30 of month 2 gives
                // February 28.
                if (date == 31 && (month == 2 || month == 4 || month == 6 || month == 9 || month ==11))
                    date = 1;
                if (month == 2 && (date == 30 || date == 29))
                    date = 28;

                if (!res)
                {
                    try
                    {
                        dt = new DateTime(2000 + init_str_byte[poz + 5], month, date,hour,minute, sec);

                    }
                    catch (Exception e2)
                    {
                        err = e2;
                        PelreVikMain.AddUserLogEntry(string.Format("{0} ActiveStateJurRow-> {1} {1}/{2}/{3} {4}/{5}/{6} проблема с датой {7}",
                          "_DRV_WARNING_ ", 2000 + init_str_byte[poz + 5],
                          month, date, hour, minute, sec, err.Message));
                        // Midnight on January 1 of the encoded year is always a valid date,
                        // because the year byte can only give 2000 to 2255.
                        dt = new DateTime(2000 + init_str_byte[poz + 5], 1,1,0,0, 0);
                    }

                }

            }

            return res;
        }

        public ActiveStateJurRow()
        {
            Init();
        }

        /// <summary>
        /// Zeroes every field, sets the device to UNKNOWN and the date to 1900-01-01, and allocates
        /// zero-filled 6-byte and 18-byte buffers, so DT_byte and Row are non-null after either
        /// constructor.
        /// </summary>
        private void Init()
        {
            n_str = 0;
            event_kod = 0; // код события
            typ_dev = ZBUS.DEVICES.UNKNOWN; // тип устр.
            type_dop = 0;// тип событ. код доп. расшифровка	    1			

            zone = 0; // зона			
            // А 	        3			
            a2 = 0;//A2
            a1 = 0;//A1
            a0 = 0;//A0


            cU = 0; //	ЦУ			
            kod_dop = 0; // коп. информ. код дополнительной информации	

            dt = new DateTime(1900, 1, 1);
            dt_byte = new byte[6];

            row = new byte[18];
        }



    }

    


}
