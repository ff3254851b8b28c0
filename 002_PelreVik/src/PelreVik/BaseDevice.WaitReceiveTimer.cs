/*
 * Handles expiry of the device's reply-wait timer. It stops the timer and logs a warning that the
 * timer fired. Unless the last received code is the configuration-mode event, any wait state other
 * than UNKNOWN is logged and reset to UNKNOWN.
 */
using System;
using System.Text;
using System.Timers;


namespace PelreVik
{
    public partial class BaseDevice
    {
        // обработка таймера ожидания сообщения
        private void WaitReceivTimerElapsed(object source, ElapsedEventArgs e)
        {
            bool flagStart = false;
            try
            {
                // The timer is stopped first so the elapsed handler does not fire again while this
                // pass runs; it is restarted below only when flagStart is set.
                WaitReceivTimer.Stop();
                // Arguments are filled by position, so FullAdress lands in placeholder 4 and is
                // printed with the x (hexadecimal) format.
                PelreVikMain.AddUserLogEntry(String.Format("{0}  {1}{2}{3}{4:x}{5}WaitReceivTimerElapsed->_____таймер не был остановлен во-время", "_DRV_WARNING_ ", " _ID:", 0,
                                                           " _ADR:", FullAdress, " _F:"));
                flagStart = false;

                // While the last received code is the configuration-mode event, the wait state is
                // left as it is; every other code falls through to the reset.
                switch (kod_received)
                {
                    case ZBUS_NOTICES.EVT_CONFIG_MODE:
                        break;
                    default:
                        // A wait state of UNKNOWN is left alone, so nothing extra is logged when
                        // no wait was pending.
                        if (StatOwn != ZBUS_NOTICES_OWN.UNKNOWN)
                        {
                            PelreVikMain.AddUserLogEntry((String.Format("{0} Статус ожидания неизвестен StatOwn {1} kodR {2}", "_DRV_WARNING_ ", StatOwn, kod_received)));
                            StatOwn=ZBUS_NOTICES_OWN.UNKNOWN;
                        }
                        break;
                }
                if (flagStart)
                {
                    WaitReceivTimer.Start();
                    PelreVikMain.AddUserLogEntry(String.Format(" WaitReceivTimerElapsed->таймер перезапущен"));
                }
                else
                    PelreVikMain.AddUserLogEntry(String.Format(" WaitReceivTimerElapsed->таймер остановлен"));
            }
            catch (Exception anyEx)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendFormat("{0}{1}-> WaitReceivedTime Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                                anyEx.TargetSite, anyEx.Message, anyEx.Source,
                                anyEx.TargetSite.DeclaringType, anyEx.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
        }
    }
}
