/*
 * Reads the local clock and packs it into six-byte arrays in two field orders. GetTime gives day,
 * month, two-digit year, hour, minute, second. GetTimeZBus gives hour, minute, second, day, month,
 * year. Both overloads of FormTimeFromZBusToB turn the second order into the first. One of them
 * also range-checks every field and reports through an out flag. GetTimeFormatted turns the
 * GetTime bytes into text. Every reader goes through GetLocalTime, which calls Kernel32 and uses
 * DateTime.Now when the library or its entry point cannot be found.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace PelreVik
{
    public class DBSystemTime
    {
        /// <summary>
        /// Eight UInt16 fields in sequential layout, in the same order as the Win32 SYSTEMTIME
        /// structure that GetLocalTime fills by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MySystemTime
        {
            public UInt16 Year;
            public UInt16 Month;
            public UInt16 DayOfWeek;
            public UInt16 Day;
            public UInt16 Hour;
            public UInt16 Minute;
            public UInt16 Second;
            public UInt16 MilliSecond;
        }

        [DllImport("Kernel32.dll", EntryPoint = "GetLocalTime", SetLastError = false)]
        private static extern void GetLocalTimeKernel32([In, Out] ref MySystemTime st);

        /// <summary>
        /// Местное время из Kernel32.dll; где его нет (Mono), из DateTime.Now
        /// </summary>
        private static void GetLocalTime(ref MySystemTime st)
        {
            // Only a missing DLL or entry point falls back to DateTime.Now, with every field
            // copied including DayOfWeek. Any other exception from the native call propagates to
            // the caller.
            try
            {
                GetLocalTimeKernel32(ref st);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                DateTime now = DateTime.Now;
                st.Year = (UInt16)now.Year; st.Month = (UInt16)now.Month; st.DayOfWeek = (UInt16)now.DayOfWeek; st.Day = (UInt16)now.Day;
                st.Hour = (UInt16)now.Hour; st.Minute = (UInt16)now.Minute; st.Second = (UInt16)now.Second; st.MilliSecond = (UInt16)now.Millisecond;
            }
        }

         public static byte[] GetTime()
        {
            MySystemTime st = new MySystemTime();
            GetLocalTime(ref st);

            // The year keeps only its last two digits, the same as Year % 100, so it fits in a
            // byte. The array order is day, month, year, hour, minute, second.
            return new byte[] { (byte)st.Day, (byte)st.Month, (byte)(st.Year - Math.Floor(st.Year/100.0)*100), (byte)st.Hour, (byte)st.Minute, (byte)st.Second };
        }

         public static byte[] GetTimeZBus()
         {
             MySystemTime st = new MySystemTime();
             GetLocalTime(ref st);

             // Filled out of index order so that time of day takes slots 0 to 2 and the date takes
             // slots 3 to 5.
             byte[] ret = {0,0,0,0,0,0};

             ret[3] = (byte)st.Day;
             ret[4] = (byte)st.Month;
             ret[5] = (byte)(st.Year - Math.Floor(st.Year / 100.0) * 100);
             ret[0] = (byte)st.Hour;
             ret[1] = (byte)st.Minute;
             ret[2] = (byte)st.Second;

             return ret;
         }

        /// <summary>
        /// Reads hour, minute, second, day, month and year from slots 0 to 5 and checks them in the
        /// order hour, minute, second, month, year, day. After the first failure every later check
        /// also sets error, and the slots not yet copied stay 0. The accepted ranges are inclusive:
        /// hour 0 to 24, minute and second 0 to 60, month 0 to 12, year 0 to 99. MST must hold at
        /// least six bytes.
        /// </summary>
        public static byte[] FormTimeFromZBusToB(byte[] MST, out bool error)
         {

             error = false;
             bool isStepYear = false;
             byte[] RetVal = { 0, 0, 0, 0, 0, 0 };

             if (MST[0] >= 0 && MST[0] <= 24)
             {
                 RetVal[3] = MST[0];
             }
             else
             { error = true; }

             if (!error && MST[1] >= 0 && MST[1] <= 60)
             {
                 RetVal[4] = MST[1];
             }
             else
             { error = true; }

             if (!error && MST[2] >= 0 && MST[2] <= 60)
             {
                 RetVal[5] = MST[2];
             }
             else
             { error = true; }

             if (!error && MST[4] >= 0 && MST[4] <= 12)
             {
                 RetVal[1] = MST[4];
             }
             else
             { error = true; }

             if (!error && MST[5] >= 0 && MST[5] <= 99)
             {
                 RetVal[2] = MST[5];
                 // The leap test runs on the two-digit year, so within 0 to 99 every multiple of 4
                 // counts as leap, including 0. For example, year 24 lets February reach 29.
                 if (MST[5] % 4 == 0 && !(MST[5] % 100 == 0) || (MST[5] % 400 == 0))
                 {
                     isStepYear = true;
                 }
             }
             else
             { error = true; }


             // The day limit depends on the month already read from MST[4]. Months 0, 1, 3, 5, 7,
             // 8, 10 and 12 allow 31, months 4, 6, 9 and 11 allow 30, and February allows 28, or
             // 29 in a leap year. For example, day 30 with month 2 sets error and leaves RetVal[0]
             // at 0.
             if (!error && MST[3] >= 0 && ((MST[3] <= 31
                     && (MST[4] == 0 ||
                            MST[4] == 1 ||
                            MST[4] == 3 ||
                            MST[4] == 5 ||
                            MST[4] == 7 ||
                            MST[4] == 8 ||
                            MST[4] == 10 ||
                            MST[4] == 12
                        )
                    )
                    ||
                 (MST[3] <= 30
                     && (
                            MST[4] == 4 ||
                            MST[4] == 6 ||
                            MST[4] == 9 ||
                            MST[4] == 11
                         )
                     )

                     ||
                     (MST[3] <= 28 && MST[4] == 2 && !isStepYear)
                     ||
                     ((MST[3] <= 29 && MST[4] == 2) && isStepYear)
                     ))
             {
                 RetVal[0] = MST[3];
             }
             else { error = true; }

             return RetVal;

         }

         /// <summary>
         /// Performs the same reordering with no range checks, copying the bytes through unchanged.
         /// MST must still hold at least six bytes.
         /// </summary>
         public static byte[] FormTimeFromZBusToB(byte[] MST)
         {
             byte[] RetVal = { 0, 0, 0, 0, 0, 0 };

             RetVal[3] = MST[0];
             RetVal[4] = MST[1];
             RetVal[5] = MST[2];
             RetVal[1] = MST[4];
             RetVal[1] = MST[4];
             RetVal[2] = MST[5];
             RetVal[0] = MST[3];



             return RetVal;

         }
        /// <summary>
        /// возвращает время в виде строки:
        /// [dd].[MM].[yy] [hh]:[mm]:[ss]
        /// </summary>
        public static string GetTimeFormatted()
        {
            // The separators follow the first five values: a dot after day and month, a space
            // after the year, and a colon after hour and minute. Every value is zero-padded to two
            // digits.
            char[] separators = { '.', '.', ' ', ':', ':' };
            StringBuilder sb = new StringBuilder();
            byte[] tmm = GetTime();
            for (int i = 0; i < tmm.Length; i++)
	            if(i<5)
        			sb.AppendFormat( "{0:00}{1}",tmm[i], separators[i] ); 
                else
                    sb.AppendFormat( "{0:00 }",tmm[i] ); 
            return sb.ToString();
        }
    }
}
