/*
 * Static helpers that turn the program's enum codes and device records into Russian captions,
 * report titles, default file names, DataTable filter expressions and ZBUS command codes, and that
 * classify device types and query task state. Device addresses are packed bytes, with each level
 * below a parent one byte further left, so parent and child tests, adapter prefixes and
 * file-relative addresses are all computed with shifts, masks, division and modulo by 0x100. Most
 * methods are pure switches that return an empty string, 0, -1, null or false when no case
 * matches. A few reach outside their arguments: the PelreVikMain log, application Settings, a
 * TreeView, a SaveFileDialog or the clock.
 */
using System;
using System.Collections.Generic;
using ZBUS;
using CynoVio;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace PelreVik
{
    
    /// <summary>
    /// Only static methods and no fields, so nothing carries over between calls; each result
    /// depends on the arguments plus the few outside objects that some bodies read.
    /// </summary>
    class GetString
    {

        /// <summary>
        /// Выдает строку для SQL запроса 
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetStringByQueryDataSetString(QueryDataSetString code)
        {
            // Passes a null device row and parent 0, so this overload only suits codes that need
            // neither: PlRezFroOffset would read dev_row.address and throw NullReferenceException,
            // and AdressOneTYpeChildrn yields the range for parent 0, that is 0 < address < 256.
            return GetStringByQueryDataSetString(code, null,0);
        }
        /// <summary>
        /// Выдает строку для SQL запроса по коду запроса
        /// </summary>
        /// <param name="code">код запроса</param>
        /// <param name="dev_row">родительскоме устройствое</param>
        /// <returns>строка запроса</returns>
        public static string GetStringByQueryDataSetString(QueryDataSetString code, CfgDataSet.devicesRow dev_row, UInt64 parentAdr)
        {
            // Codes without a case return this empty string unchanged.
            string str = "";
            // Used only by the children range, where it holds whichever parent address is chosen
            // below.
            UInt64 padrt;
            switch (code)
            {
                // Filter in DataColumn expression syntax: one-byte addresses 1 to 255, level_id
                // equal to the literal PH_PANEL_MATE, and type equal to either panel type string
                // from ZBUSBase. The type strings go between single quotes unescaped, so they must
                // not contain a quote themselves.
                case QueryDataSetString.PlAllTypeUndoAdapter: str = string.Format("(address < 256) AND (address > 0) AND  ((level_id = '{0}')) AND ((type = '{1}' OR type = '{2}'))",
                                                           "PH_PANEL_MATE",
                            ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL), 
                            ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_E_PANEL));
                    break;

                // The same two panel types without the level test and without the lower bound, so
                // address 0 also matches: any address below 256.
                case QueryDataSetString.PlAllType: str = string.Format("(address < 256) AND (type = '{0}' OR type = '{1}' )",
                             ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL),
                             ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_E_PANEL));
                    break;
                /// для одного  типа "РП" , но в автоматики которого имеется устройство имеющее  одно выходное значение в розетке
                //("выбрать все устройстива типа "ПО" в автоматике которых имеется устройство имеющее одно выходное значение в розетке-extra");
                case QueryDataSetString.PlRezFroOffset: str = string.Format("(address = {0}) AND (type = '{1}' OR type = '{2}')",  0x1E + dev_row.address, ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL), ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_E_PANEL), "PH_PANEL_MATE");
                    break;
                ///для одного типа " проецированый на один байт"
                //("выбрать все устройстива (и адаптеры) адреса которых входят в диапазон 255-0");
                case QueryDataSetString.AdressOneTYpeSmall:
                    // Every one-byte address except 0, i.e. 1 to 255, whatever the type.
                    str = string.Format("(address < 256) AND (address > 0)");
                    break;
                ///для одного типа "ПО", и одного типа "СУ" 
                //"выбрать все устройстива (и адаптеры) адреса которых входят в диапазон adres(раньше был 0x56)-first*256");
                case QueryDataSetString.AdressOneTYpeChildrn:
                     // A supplied row takes precedence; parentAdr is used only when dev_row is
                     // null.
                     padrt = dev_row != null ? dev_row.address : parentAdr;
                    // Shifting left by 8 moves the parent up one byte level, so the open interval
                    // holds exactly the one-byte children of the parent: parent 0x12 gives address
                    // > 4608 AND address < 4864, i.e. 0x1201 to 0x12FF. Both bounds are strict, so
                    // 0x1200 itself is excluded, and deeper descendants such as 0x120101 lie above
                    // the upper bound.
                    str = "((address > " + Convert.ToString(padrt << 8) + ") AND (address < " + Convert.ToString((padrt + 1) << 8) + "))";
                    break;

            }
            return str;
        }

        /// <summary>
        /// Выдает строку для SQL запроса при действии на устройство передаем одно поле
        /// </summary>
        /// <param name="code">код запроса</param>
        /// <param name="parentadr">адрес родительского устройства</param>
        /// <returns>строка запроса</returns>
        public static string GetStringByQueryDataSetString(QueryDataSetString code, UInt64 parentadr)
        {
            // Starts empty; every code reaches an assignment, through the children case or the
            // delegated overload.
            string str = "";
            switch (code)
            {
                ///для одного типа " не проецированый на один байт"
                //("выбрать все устройстива (и адаптеры) адреса которых входят в диапазон parent*0x100-(parent+1)*0x100  ; parent - первые 5 сожержит адрес родительского устройства ");
                case QueryDataSetString.AdressOneTYpeChildrn:
                    // Same interval as the three-argument overload, taken straight from parentadr:
                    // parentadr 0x12 gives 0x1200 < address < 0x1300, and parentadr 0 gives 0 <
                    // address < 256.
                    str = "((address > " + Convert.ToString(parentadr << 8) + ") AND (address < " + Convert.ToString((parentadr + 1) << 8) + "))";
                    break;
                // Every other code is delegated with no device row and parent 0, so PlRezFroOffset
                // cannot be asked for through this overload without a NullReferenceException.
                default: str = GetStringByQueryDataSetString(code, null,0);
                      break;
            }
            return str;
        }
      

        /// <summary>
        /// Выдает название действия, которе пользователь хочет выполнить с устройством
        /// </summary>
        /// <param name="code">Код действия</param>
        /// <returns>Названия действия</returns>
        public static string GetStringBySELECTED_ACTION(SELECTED_ACTION code)
        {
            // Maps each action code to the caption shown to the user; a code without a case
            // returns the empty string.
            string str = "";
            switch (code)
            {
                case SELECTED_ACTION.NOT_SELECTED:
                    str = "Нет действия";
                    break;

                ///<summary> КОманда на чтение  конфигурации программы устройства(конфигурация)  , в том числе напрямую от выставленного адреса</summary>
                case SELECTED_ACTION.READ_CONFIG_ALL:
                    // Full configuration read, also used when reading directly from an entered
                    // address.
                    str = "Читать полностью";
                    break;
                // The checked-object and selected-object reads share one caption, so the text
                // alone does not tell the two selection modes apart.
                case SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT:
                case SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT:  str = "Читать выбранные устройства";
                    break;
                /// <summary>
                /// Чтение принятых и сормированных системой сообщений о событиях возникающих в автоматике пожаротушения.
                /// </summary>
                case SELECTED_ACTION.READ_JURNAL:
                    // Caption for the general event journal; READ_JURNAL_A_ALL below reads the
                    // automation journal as a whole, while READ_JURNAL_A reads only its current
                    // events.
                    str = "Читать общий журнал событий";
                    break;
                case SELECTED_ACTION.READ_JURNAL_A_ALL:
                    str = "Читать  журнал автоматики";
                    break;
                /// <summary>
                /// Чтение версии программного обеспечения и параметров настройки ПС при необходимости.
                /// </summary>
                case SELECTED_ACTION.READ_VERSION:
                    // Caption for the firmware version read; GetZBUSCommandFromTask turns this
                    // action into CMD_CFG_GET_SN.
                    str = "Прочитать версию выбранного прибора";
                    break;
                /// <summary>
                /// Чтение принятых и сормированных системой сообщений о неисправностях ПС.
                /// </summary>
                case SELECTED_ACTION.READ_JURNAL_FAULT:
                    str = "Читать журнал текущих неисправностей";
                    break;
                /// <summary>
                /// Чтение принятых и сормированных системой сообщений о пожарах.
                /// </summary>
                case SELECTED_ACTION.READ_JURNAL_FIRE:
                    str = "Читать журнал текущих пожаров";
                    break;
                /// <summary>
                /// Чтение маскирующих событий в ЦУ, любых действий оператора (или обслуживающей системы) по вводу ПС в режим проведения регламентных работ
                /// </summary>
                case SELECTED_ACTION.READ_JURNAL_MASK:
                    str = "Читать журнал текущих отключений";
                    break;
                /// <summary>
                /// Устройства «СУ» и «ПО» регистрируют в журнале автоматики все события, вызванные подачей внешних управляющих сигналов
                /// </summary>
                case SELECTED_ACTION.READ_JURNAL_A:
                    str = "Читать журнал текущих событий автоматики";
                    break;
                /// <summary>
                /// Запуск цикла постоянного опрос устройств на предмет изменения состояния
                /// </summary>
                case SELECTED_ACTION.START_ZBUSSERVER:
                    // Polling start and address change have captions here but no ZBUS command in
                    // GetZBUSCommandFromTask, which returns CMD_UNKNOWN for them.
                    str = "Начать опрос";
                    break;
                /// <summary>
                /// Смене адреса на который будут посылаться запросы на другие устройства
                /// </summary>
                case SELECTED_ACTION.CHANGE_LISTENERADRES:
                    str = "Подключиться к адресу";
                    break;
                /// <summary>
                /// Запись с верификацией для данных устройств данной конфигурации. 
                /// </summary>
                case SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI: str = "Запись с проверкой";
                    // Writes with verification and without it get separate captions; the write
                    // result texts further down distinguish the two outcomes the same way.
                    break;
                /// <summary>
                /// Запись без верификации для данных устройств данной конфигурации.
                /// </summary>
                case SELECTED_ACTION.WRITE_CONFIG: str = "Запись без проверки";
                    break;
                /// <summary>
                /// чтение  состояния у оборудования  автоматики
                /// </summary>
                case SELECTED_ACTION.READ_STATE: str = "Читать состояние";
                    break;
                /// <summary>
                /// Читать состояния оборудования  автоматики 
                /// 
                /// посылаем запрос3 A1 / A0 
                /// </summary>
                case SELECTED_ACTION.READ_STATE_A1A0: str = "Читать состояние подустройства";
                    // The subdevice variants of state, activate, deactivate, mask and unmask are
                    // the commands that isForChildrnTask recognises.
                    break;
                /// <summary>
                /// активировать оборудование автоматики 
                /// 
                /// посылаем запрос A1
                /// </summary>
                case SELECTED_ACTION.ACTIVATE_CHILDRN: str = "Активировать подустройство";
                    break;
                /// <summary>
                /// деактивировать оборудование автоматики 
                /// 
                /// посылаем запрос A0
                /// </summary>
                case SELECTED_ACTION.DEACTIVATE_CHILDRN: str = "Деактивировать подустройство";
                    break;
                /// <summary>
                /// Отключить оборудование автоматики
                /// 
                /// посылаем запрос M1 
                /// </summary>
                case SELECTED_ACTION.MASKED: str = "Отключить устройство";
                    break;
                /// <summary>
                /// Отключить оборудовании автоматики для его устройства-родителя
                /// 
                /// посылаем запрос M1 
                /// </summary>
                case SELECTED_ACTION.MASKED_CHILDRN: str = "Отключить подустройство";
                    break;
                /// <summary>
                /// Включить оборудованиgж автоматики
                /// 
                /// посылаем запрос M0
                /// </summary>
                case SELECTED_ACTION.UNMASKED: str = "Подключить устройство";
                    break;

                /// <summary>
                /// Включить оборудованиgж автоматики для его устройства-родителя
                /// 
                /// посылаем запрос M0
                /// </summary>
                case SELECTED_ACTION.UNMASKED_CHILDRN: str = "Подключить подустройство";
                    break;
                /// <summary>
                /// Сбросить результаты подсчета срабатывании оборудовании для адреса-устройства
                /// 
                /// посылаем запрос SR
                /// </summary>
                case SELECTED_ACTION.RESET: str = "Сброс системы";
                    // Reset maps to CMD_RST_RESET in GetZBUSCommandFromTask.
                    break;


            }
            return str;
        }

        /// <summary>
        /// Caption for a report choice, naming the journal rather than the read action; History and
        /// WRITE_TreeDevice have no case here and give an empty string.
        /// </summary>
        public static string GetStringBySELECTED_REPORT(SELECTED_REPORT code)
        {
            // Stays empty for codes without a case.
            string str = "";
            switch (code)
            {
                case SELECTED_REPORT.NOT_SELECTED:
                    str = "Нет действия";
                    break;
                /// <summary>
                /// Чтение принятых и сормированных системой сообщений о событиях возникающих в автоматике пожаротушения.
                /// </summary>
                case SELECTED_REPORT.READ_JURNAL:
                    str = "Общий журнал событий";
                    break;
                case SELECTED_REPORT.READ_JURNAL_A_ALL:
                    str = "Журнал автоматики";
                    break;
                case SELECTED_REPORT.READ_TrereDevice:
                    str = "Устройства";
                    break;
                /// <summary>
                /// Чтение принятых и сормированных системой сообщений о неисправностях ПС.
                /// </summary>
                case SELECTED_REPORT.READ_JURNAL_FAULT:
                    str = "Журнал текущих неисправностей";
                    break;
                /// <summary>
                /// Чтение принятых и сормированных системой сообщений о пожарах.
                /// </summary>
                case SELECTED_REPORT.READ_JURNAL_FIRE:
                    str = "Журнал текущих пожаров";
                    break;
                /// <summary>
                /// Чтение маскирующих событий в ЦУ, любых действий оператора (или обслуживающей системы) по вводу ПС в режим проведения регламентных работ
                /// </summary>
                case SELECTED_REPORT.READ_JURNAL_MASK:
                    str = "Журнал текущих отключений";
                    break;
                /// <summary>
                /// Устройства «СУ» и «ПО» регистрируют в журнале автоматики все события, вызванные подачей внешних управляющих сигналов
                /// </summary>
                case SELECTED_REPORT.READ_JURNAL_A:
                    str = "Журнал текущих событий автоматики";
                    break;

            }
            return str;
        }

        /// <summary>
        /// Status text for a device state; only OFFLINE, MASKED and FAULED have text and any other
        /// state gives an empty string. The captions carry a leading or trailing space, which shows
        /// when callers concatenate them.
        /// </summary>
        public static string GetStringByStateDev(StateDev code)
        {
            string str = "";
            switch (code)
            {
                case StateDev.OFFLINE:
                    str = "Потеря связи ";
                    break;
                case StateDev.MASKED:
                    str = " Устройство отключено";
                    break;
                case StateDev.FAULED:
                    str = " Неисправность";
                    break;

            }
            return str;
        }

        /// <summary>
        /// Describes a read or write result. The write variant below differs for write states: here
        /// WRITED maps to the text saying no write was done, and Type_Error, Type_Masked and
        /// NOT_WRITED have no case and return an empty string.
        /// </summary>
        public static string GetStringByStateProg(StateProg code)
        {
            string str = "";
            switch (code)
            {
                case StateProg.NOT_EXIST:
                    // A device listed in the configuration file but absent from the child list
                    // reported by its parent.
                    str = "Полученное  из файла конфигурации устройство отсутствует в списке устройств родительскогоб полученном от устройства";
                    break;
                case StateProg.NEW_DEVICE_NOT_READER:
                    // The three NEW_DEVICE states share one second sentence, a child reported by
                    // the device with no description in the file, and differ in whether the read
                    // was skipped, done or failed.
                    str = "Чтение не производилось. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.";
                    break;
                case StateProg.NEW_DEVICE_OK:
                    str = "Чтение произведено. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.";
                    break;
                case StateProg.NEW_DEVICE_READER_ERROR:
                    str = "Чтение не произведено из-за неполадок с устойствами. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.";
                    break;
                case StateProg.NOT_READED:
                    str = "Чтение не производилось.";
                    break;
                case StateProg.READED_ERROR:
                    str = "Чтение не произведено из-за неполадок с устойствами.";
                    break;
                case StateProg.READED_NOT_EQUAL:
                    // Read succeeded, but property values from the file differ from those read
                    // from the device.
                    str = "Чтение произведено. Значения свойств полученные из файла не совпали с полученными от устройства";
                    break;
                case StateProg.READED_OK:
                    str = "Чтение произведено успешно.";
                    break;
                case StateProg.WRITED:
                    str = "Запись не производилась.";
                    break;
                case StateProg.WRITED_ERROR:
                    str = "Запись не произведена из-за возникших ошибок";
                    break;
                case StateProg.WRITED_VERIFI_NO:
                    // Here WRITED_VERIFI_NO covers both a failed and a skipped verification; the
                    // write variant says only that verification failed.
                    str = "Запись произведен успешно. Верификация не прошла или не производилась.";
                    break;
                case StateProg.WRITED_VERIFI_YES:
                    str = "Запись произведен успешно. Верификация произведена.";
                    break;

            }
            return str;
        }
        /// <summary>
        /// Узнаем назваение результата для записи без проверки
        /// </summary>
        /// <param name="code">код результата</param>
        /// <returns> результат строкой</returns>
        public static string GetStringByStateWriteProg(StateProg code)
        {
            // Shares the read texts with GetStringByStateProg; on the write side it adds the
            // type-mismatch and masked refusals, NOT_WRITED as the no-write case, and WRITED as
            // written without verification.
            string str = "";
            switch (code)
            {
                case StateProg.NOT_EXIST:
                    str = "Полученное  из файла конфигурации устройство отсутствует в списке устройств родительскогоб полученном от устройства";
                    break;
                case StateProg.NEW_DEVICE_NOT_READER:
                    str = "Чтение не производилось. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.";
                    break;
                case StateProg.NEW_DEVICE_OK:
                    str = "Чтение произведено. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.";
                    break;
                case StateProg.NEW_DEVICE_READER_ERROR:
                    str = "Чтение не произведено из-за неполадок с устойствами. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.";
                    break;
                case StateProg.NOT_READED:
                    str = "Чтение не производилось.";
                    break;
                case StateProg.READED_ERROR:
                    str = "Чтение не произведено из-за неполадок с устойствами.";
                    break;
                case StateProg.READED_NOT_EQUAL:
                    str = "Чтение произведено. Значения свойств полученные из файла не совпали с полученными от устройства";
                    break;
                case StateProg.READED_OK:
                    str = "Чтение произведено успешно.";
                    break;
                case StateProg.Type_Error:
                    // Refused because the type in the file does not match the device.
                    str = "Запись не производилась. Несоответствие типов";
                    break;
                case StateProg.Type_Masked:
                    // Refused because the device is masked.
                    str = "Запись не производилась. Устройство отключено";
                    break;
                /// без  верификации
                case StateProg.WRITED:
                    // Write done without verification; this text differs from the WRITED text of
                    // GetStringByStateProg.
                    str = "Запись произведена успешно. Верификация не производилась.";
                    break;
                case StateProg.NOT_WRITED:
                    str = "Запись не производилась.";
                    break;
                case StateProg.WRITED_ERROR:
                    str = "Запись не произведена из-за возникших ошибок";
                    break;
                /// с  верификацией
                case StateProg.WRITED_VERIFI_NO:
                    // Write done but verification failed.
                    str = "Запись произведен . Верификация не прошла .";
                    break;
                /// с  верификацией
                case StateProg.WRITED_VERIFI_YES:
                    str = "Запись произведена успешно. Верификация произведена.";
                    break;

            }
            return str;
        }
        /// <summary>
        /// выдает текст для кнопки подключится
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static string GetTextFlagByCode(FlagSetText flag)
        {
            // Returns connect, disconnect, abort or execute as button text; an unknown flag gives
            // an empty string.
            string str = "";
            switch (flag)
            {
                case FlagSetText.AdresListenDo: str = "Подключиться"; break;
                case FlagSetText.AdresListenUnDo: str = "Отключиться"; break;
                case FlagSetText.CancelCommand: str = "Прервать"; break;
                case FlagSetText.DoCommand: str = "Выполнить"; break;
            }
            return str;
        }
        /// <summary>
        /// Назначить имя файла генерируемому отчету по умолчанию
        /// </summary>
        /// <param name="code">Код действия</param>
        /// <returns>имя файла</returns>
        public static string GetDefaultSmalNameFileForReport(SELECTED_REPORT code)
        {
            // Default report file names: History gives a .txt name, every journal, device-tree and
            // write report an .htm name, and NOT_SELECTED or any code without a case an empty
            // string.
            string str = "";
            switch (code)
            {
                case SELECTED_REPORT.NOT_SELECTED:
                    str = "";
                    break;
                case SELECTED_REPORT.History:
                    // History is the only plain-text report, matching the .txt filter that
                    // GetTargetFileNameFromReport uses for it.
                    str = "history.txt";
                    break;
                case SELECTED_REPORT.READ_JURNAL:
                    str = "jur_all_p.htm";
                    break;
                case SELECTED_REPORT.READ_JURNAL_A_ALL:
                    str = "jur_all_a_c.htm";
                    break;
                case SELECTED_REPORT.READ_JURNAL_A:
                    str = "jur_a_c.htm";
                    break;
                case SELECTED_REPORT.READ_JURNAL_FAULT:
                    str = "jur_fault_c.htm";
                    break;
                case SELECTED_REPORT.READ_JURNAL_FIRE:
                    str = "jur_fire_c.htm";
                    break;
                case SELECTED_REPORT.READ_JURNAL_MASK: str = "jur_mask_c.htm";
                    break;
                case SELECTED_REPORT.READ_TrereDevice: str = "jur_tree_c.htm";
                    break;
                // The write-result report is the only one whose name does not start with jur_.
                case SELECTED_REPORT.WRITE_TreeDevice: str = "write_report.htm";
                    break;
            }
            return str;
        }

        public static string GetTitleForReport(SELECTED_REPORT code)
        {
            // Plain title for a report; GetTitle1ForReport returns nearly the same titles with an
            // HTML line break and a system name line appended.
            string str = "";
            switch (code)
            {
                case SELECTED_REPORT.NOT_SELECTED:
                    str = "";
                    break;
                case SELECTED_REPORT.History:
                    str = " Сеанс работы с устройствами ";
                    break;
                case SELECTED_REPORT.READ_JURNAL:
                    str = " Общий журнал событий  ";
                    break;
                case SELECTED_REPORT.READ_JURNAL_A_ALL:
                    str = " Журнал изменений состояния автоматики  ";
                    break;
                case SELECTED_REPORT.READ_JURNAL_A:
                    // The READ_JURNAL_A title speaks of active automation disconnections and start
                    // blocks, though the caption and file name only say automation journal.
                    str = " Журнал активных отключениц автоматики/ блокировок пуска";
                    break;
                case SELECTED_REPORT.READ_JURNAL_FAULT:
                    str = "Журнал неисправностей";
                    break;
                case SELECTED_REPORT.READ_JURNAL_FIRE:
                    str = " Журнал активных пожаров";
                    break;
                case SELECTED_REPORT.READ_JURNAL_MASK: str = " Журнал активных отключений устройств (масок)";
                    break;
                case SELECTED_REPORT.READ_TrereDevice: str = "Список устройств";
                    break;
                case SELECTED_REPORT.WRITE_TreeDevice: str = "Результат записи конфигурации";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Byte overload: only code 1 has a title; 0 and every other value give an empty string.
        /// </summary>
        public static string GetTitleForReport(byte code)
        {
            string str = "";
            switch (code)
            {
                case 0:
                    str = "";
                    break;
                case 1:
                    str = " Изменения при загрузку КШ-Ю ";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Heading for HTML reports: each title is followed by &lt;br /&gt; and a fixed system name
        /// line, so the result is markup to insert as is, not text to escape.
        /// </summary>
        public static string GetTitle1ForReport(SELECTED_REPORT code)
        {
            string str = "";
            switch (code)
            {
                case SELECTED_REPORT.NOT_SELECTED:
                    str = "";
                    break;
                case SELECTED_REPORT.History:
                    str = " Сеанс работы с устройствами <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.READ_JURNAL:
                    str = " Общий журнал событий  <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.READ_JURNAL_A_ALL:
                    str = " Журнал  изменений состояния автоматики  <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.READ_JURNAL_A:
                    str = " Журнал активных отключениц автоматики/ блокировок пуска <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.READ_JURNAL_FAULT:
                    str = "Журнал неисправностей <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.READ_JURNAL_FIRE:
                    str = " Журнал активных пожаров <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.READ_JURNAL_MASK: str = " Журнал активных отключений устройств (масок) <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.READ_TrereDevice: str = "Список устройств <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»";
                    break;
                case SELECTED_REPORT.WRITE_TreeDevice:
                    // Only the write report is stamped with the moment the heading is built, using
                    // the current culture's long date and time patterns, so the text depends on
                    // locale and call time.
                    string s = string.Format(" [ {0} {1} ] ", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString());
                    str = string.Format("{0} Результат записи конфигурации  <br /> СИСТЕМА ПОЖАРОТУШЕНИЯ  «ПОСЕЙДОН-Н»",s);
                    break;
            }
            return str;
        }
        /// <summary>
        /// Получаем результат записи
        /// </summary>
        /// <param name="res">0 - все хорошо, иначе были ошибки</param>
        /// <returns>строка резултат + запрос пользователя</returns>
        public static string GetResultWriteString(int res)
        { 
            // The result sentence is followed by a question asking whether to build a report; res
            // 0 is success and any other value, negative included, picks the error sentence.
            string s= " Сформировать отчет ? ";
            string sRez = "";
            switch (res)
            {
                case 0: sRez = "Запись произведена успешно"; break;
                default: sRez = " Возникли ошибки во время записи "; break;
            }
            return sRez + s;
        }

        /// <summary>
        /// Reinterprets a received byte as a notice code.
        /// </summary>
        public static ZBUS_NOTICES getMessageByCode(Byte code)
        {
            ZBUS_NOTICES nn;
            try
            {
                // An enum cast keeps a byte with no named member as its raw numeric value.
                nn = (ZBUS_NOTICES)code;
            }
            catch (Exception) { nn = ZBUS_NOTICES.UNKNOWN; }
            return nn;
        }

       
     
        /// <summary>
        /// Возвращаем из задания тип команды которую мы должны отправить устройству
        /// </summary>
        /// <param name="task">запрос пользователя</param>
        /// <returns>команда по zbus для устойства</returns>
        public static ZBUS_COMMANDS GetZBUSCommandFromTask(SELECTED_ACTION task)
        {
            // Actions without a device command, such as configuration and journal reads, writes,
            // polling and address changes, leave CMD_UNKNOWN in place.
            ZBUS_COMMANDS cmd = ZBUS_COMMANDS.CMD_UNKNOWN;
            switch (task)
            {

                case SELECTED_ACTION.READ_VERSION:
                    cmd = ZBUS_COMMANDS.CMD_CFG_GET_SN;
                    break;

                // The plain and the subdevice state read map to the same CMD_STATE_READ.
                case SELECTED_ACTION.READ_STATE:
                case SELECTED_ACTION.READ_STATE_A1A0:
                    cmd = ZBUS_COMMANDS.CMD_STATE_READ;
                    break;

                case SELECTED_ACTION.ACTIVATE_CHILDRN:
                    cmd = ZBUS_COMMANDS.CMD_ACT_ACTIVATE;
                    break;

                case SELECTED_ACTION.DEACTIVATE_CHILDRN:
                    cmd = ZBUS_COMMANDS.CMD_ACT_DEACTIVATE;
                    break;

                // Masking a device and masking a subdevice share CMD_MASK_MASK; unmasking below
                // pairs the same way with CMD_MASK_UNMASK.
                case SELECTED_ACTION.MASKED:
                case SELECTED_ACTION.MASKED_CHILDRN:
                    cmd = ZBUS_COMMANDS.CMD_MASK_MASK;
                    break;

                case SELECTED_ACTION.UNMASKED:
                case SELECTED_ACTION.UNMASKED_CHILDRN:
                    cmd = ZBUS_COMMANDS.CMD_MASK_UNMASK;
                    break;

                case SELECTED_ACTION.RESET:
                    cmd = ZBUS_COMMANDS.CMD_RST_RESET;
                    break;

            }
            return cmd;
        }


        /// <summary>
        /// Пересчитываем адрес по адаптеру
        /// </summary>
        /// <param name="AdapterAddress">адаптер адрес</param>
        /// <param name="address">адрес</param>
        /// <param name="isadapter">это адаптер то возвращаем как есть</param>
        /// <param name="down">true- выравниваем влево false- выровнние вправо</param>
        /// <returns>новый адрес</returns>
        public static ulong CorrAddresIfAdapterExist(ulong AdapterAddress, ulong address,bool isadapter, bool down)
        {
            // Copy of the input, used only in the log line that shows the address before and
            // after.
            ulong old = address;
            // An adapter's own address is returned unchanged, though the log line is still
            // written.
            if (isadapter)
            {
                
            }
            else 
            { if (down)
            {
                // down places the adapter just above the highest byte in use: adapter 3 with 0x25
                // gives 0x325, with 0x1234 gives 0x31234. The bounds are strict, so 0 and exact
                // powers of 0x100 (0x100, 0x10000, ...) fit no range and reach the final branch.
                if (address > 0 && address < 0x100)
                {
                    address |= AdapterAddress << (8 * 1);
                }
                else if (address > 0x100 && address < 0x10000)
                {
                    address |= AdapterAddress << (8 * 2);
                }
                else if (address > 0x10000 && address < 0x1000000)
                {
                    address |= AdapterAddress << (8 * 3);
                }
                else if (address >0x1000000 && address < 0x100000000)
                {
                    address |= AdapterAddress << (8 * 4);
                }
                else
                {
                    // Reached by 0, by exact powers of 0x100 and by addresses of five or more
                    // bytes; the shift stays at 40 bits, so for addresses wider than five bytes
                    // the adapter bits are ORed into bits the address already uses.
                    address |= AdapterAddress << (8 * 5);
                }
            }
            else
            {
                // up drops the top byte by masking to the bytes below it: 0x325 becomes 0x25 and
                // 0x31234 becomes 0x1234. A one-byte address has nothing below its top byte and
                // becomes 0.
                if (address > 0 && address < 0x100)
                {
                    address = 0x0;
                }
                else if (address > 0x100 && address < 0x10000)
                {
                    address &= 0xFF;
                }
                else if (address > 0x10000 && address < 0x1000000)
                {
                    address &= 0xFFFF;
                }
                else if (address > 0x1000000 && address < 0x100000000)
                {
                    address &= 0xFFFFFF;
                }
                else if (address > 0x100000000 && address < 0x10000000000)
                {
                    address &= 0xFFFFFFFF;
                }
                else
                {
                    // 0, exact powers of 0x100 and wider addresses land here and keep their low
                    // five bytes; 0x100 stays 0x100 and 0 stays 0.
                    address &= 0xFFFFFFFFFF;
                }
            } }
            // Logged on every call, including the adapter case where both values match.
            PelreVikMain.AddUserLogEntry(string.Format(" Пересчет адреса был {0} стал {1}",ZBUSBase.GetAddressString( old), ZBUSBase.GetAddressString(address)));

            return address;
        }
        /// <summary>
        /// Пересчитываем оффсет для преобразования в главный адрес на конфигруационно файле
        /// Для адаптеров это СУИ и ППКОП. ведущим устроством является СУ
        /// </summary>
        /// <param name="homeAddressOld"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static ulong CorrAddresIfNotMainInFile(ulong homeAddressOld, ulong address, bool down)
        {
            ulong old = address;
            // After the loops, Off is 0x100 to the power of the byte count of homeAddressOld, and
            // Off2 the same for address; for a value of 0 a loop does not run and the power stays
            // 1.
            ulong Off = 1;
            ulong Off2 = 1;
            ulong rezOff = 0;
            // Home 0x0305 runs the loop through 1, 0x100 and 0x10000, then stops because 0x305 /
            // 0x10000 is 0, so Off is 0x10000.
            while (homeAddressOld / Off != 0)
            {
                Off *= 0x100;
            }
            while (address / Off2 != 0)
            {
                Off2 *= 0x100;
            }
            // The home address without its low byte, which the up direction puts back in front:
            // 0x0305 gives 3.
            rezOff = homeAddressOld / 0x100;
            if (down)
            {
                // down keeps the low (bytes of address + 1 - bytes of home) bytes. Home 0x0305 and
                // address 0x030512 give Off 0x10000, Off2 0x1000000, modulus 0x10000 and result
                // 0x0512. When the home address has two or more bytes more than address, the
                // modulus is 0 and % throws DivideByZeroException.
                address = address % ((Off2 * 0x100) / Off);
            }
            else
            {
                // up puts rezOff above every byte of address: home 0x0305 with address 0x12 gives
                // Off2 0x100 and 0x12 + 3 * 0x100 = 0x312.
                address = address + rezOff * Off2;
            }

            return address;
        }

      
        /// <summary>
        /// Определили является ли устройство ведомым для Удв
        /// </summary>
        /// <param name="parentAdr">возможный родительский адрес</param>
        /// <param name="adr">возможный ведомый адрес</param>
        /// <returns>true внутри, false это просто список</returns>
        public static Boolean isChildrn(ulong parentAdr, ulong adr)
        {
            // Strips one low byte per pass and compares the rest with parentAdr, so any descendant
            // counts, not only direct children: with parent 0x12, both 0x1234 and 0x123456 give
            // true. adr 0 gives false at once, an adr equal to a nonzero parent gives false, and
            // with parentAdr 0 every nonzero adr gives true, since the stripping ends at 0.
            bool rez = false;
            while (adr != 0)
            {
                if (adr / 256 == parentAdr)
                {
                    rez = true;
                    break;
                }
                adr = adr / 256;
            }
            return rez;
        }

        /// <summary>
        /// Определили является ли устройство панелью ПО
        /// </summary>
        /// <param name="sn"></param>
        /// <returns>true панель</returns>
        public static Boolean isPoType(DEVICES sn)
        {
            // True for the two panel types, the same pair that the panel query filters select by
            // type string.
            bool rez = false;

            if (sn == DEVICES.PHE_C_PANEL || sn == DEVICES.PHE_E_PANEL)
                rez = true;

            return rez;
        }
        public static Boolean isCuType(DEVICES sn)
        {
            // True for the two router types; WaitReadAfterSave gives them the same wait as panels
            // and adapters.
            bool rez = false;

            if (sn == DEVICES.PH_E_ROUTER || sn == DEVICES.PH_ROUTER)
                rez = true;

            return rez;
        }
        /// <summary>
        /// Определили ввод вывода автоматики
        /// </summary>
        /// <param name="sn"></param>
        /// <returns>True ввод вывода автоматики</returns>
        public static Boolean isAmType(DEVICES sn)
        {
            // True for the relay output, voltage output, input and INPUT_CD types; isHasZone lists
            // the same four one by one.
            bool rez = false;

            if (sn == DEVICES.PH_OUTPUT_RELAY ||
                sn == DEVICES.PH_OUTPUT_VOLTAGE ||
                sn == DEVICES.PH_INPUT ||
                sn == DEVICES.PH_INPUT_CD)
                rez = true;

            return rez;
        }
        /// <summary>
        /// Ввод вывод пожаротушения
        /// </summary>
        /// <param name="sn"> код устройсвта</param>
        /// <returns></returns>
        public static Boolean isMaptType(DEVICES sn)
        {
            // True for the FOAM, GAS, WATER and STORY types; isHasZone takes all four in through
            // this method.
            bool rez = false;

            if (sn == DEVICES.FEM_FOAM ||
                sn == DEVICES.FEM_GAS ||
                sn == DEVICES.FEM_WATER ||
                sn == DEVICES.FEM_STORY)

                rez = true;

            return rez;
        }
        /// <summary>
        /// Модули управления насосами
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public static Boolean isBunsType(DEVICES sn)
        {
            // True for both pump station types; WaitReadAfterSave tests the same two directly.
            bool rez = false;

            if (sn == DEVICES.PUMP_STATION_3 ||  sn == DEVICES.PUMP_STATION_6)
                rez = true;
            return rez;
        }
        /// <summary>
        /// Это адаптерацм или ФИО? 
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static Boolean isAdapterType(DEVICES t)
        {
            // MODBUS_ADAPTER_RO, _RW and _RTU all count; the address and node-name helpers use
            // this test to decide on adapter prefixes.
            bool rez = false;

            if (t == DEVICES.MODBUS_ADAPTER_RO ||
                t == DEVICES.MODBUS_ADAPTER_RW || t == DEVICES.MODBUS_ADAPTER_RTU)
                rez = true;
            return rez;
        }


        /// <summary>
        /// Завершено ли чтение устройства с указанным результатом
        /// </summary>
        /// <param name="stP"></param>
        /// <param name="sussess"></param>
        /// <returns></returns>
        public static Boolean isReady(StateProg stP, Boolean sussess = true)
        {
            // Separate ifs each match one state, so exactly two states give true per flag: with
            // sussess true NEW_DEVICE_OK or READED_OK, with false NEW_DEVICE_READER_ERROR or
            // READED_ERROR. READED_NOT_EQUAL and the unread states give false either way, so they
            // count as neither finished nor failed here.
            bool rez = false;

            if (sussess && stP == StateProg.NEW_DEVICE_OK) rez = true;
            if (sussess && stP == StateProg.READED_OK) rez = true;
            if (!sussess && stP == StateProg.NEW_DEVICE_READER_ERROR) rez = true;
            if (!sussess && stP == StateProg.READED_ERROR) rez = true;
            return rez;
        }

        /// <summary>
        /// имеет ли тип для которого параметр зона
        /// </summary>
        /// <param name="dev"></param>
        /// <returns></returns>
        public static Boolean isHasZone(BaseDevice dev)
        {

            // Reads dev.DevType, so dev must not be null. Besides the isMaptType group it accepts
            // both _LC types, the four isAmType types, both pump stations, both panels and the RW
            // and RTU adapters; routers and MODBUS_ADAPTER_RO give false.
            bool rez = false;
            if (isMaptType(dev.DevType) ||
                dev.DevType == DEVICES.HOCHIKI_LC ||
                dev.DevType == DEVICES.UNITEST_LC ||
                dev.DevType == DEVICES.PH_OUTPUT_VOLTAGE ||
                dev.DevType == DEVICES.PH_OUTPUT_RELAY ||
                dev.DevType == DEVICES.PH_INPUT ||
                dev.DevType == DEVICES.PH_INPUT_CD ||
                dev.DevType == DEVICES.PUMP_STATION_6 ||
                dev.DevType == DEVICES.PUMP_STATION_3 ||
                dev.DevType == DEVICES.PHE_C_PANEL ||
                dev.DevType == DEVICES.PHE_E_PANEL ||
                dev.DevType == DEVICES.MODBUS_ADAPTER_RW ||
                dev.DevType == DEVICES.MODBUS_ADAPTER_RTU)
                
                rez = true;

            return rez;
        }

        /// <summary>
        /// Определяем тип пожарного сообщения
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Boolean isFireNotices(NOTICES code)
        {
            bool rez = false;
            // NO_NOTICES counts together with the three fire levels, so the result is true both
            // for no notice and for any fire level; every other notice gives false.
            if (code == NOTICES.NO_NOTICES || code == NOTICES.FIRE_1 || code == NOTICES.FIRE_2 || code == NOTICES.FIRE_3) rez = true;
            return rez;
        }

        /// <summary>
        /// Данное порождения фио и смму имеет такой тип выхода (выход типа 1)
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        public static Boolean ishasOutTyp(byte typ, byte k)
        {
            // True only when k is 1 and typ is 34, 35 or 88; any other k for those types, and any
            // other typ, gives false.
            bool rez = false;
             switch(typ)
             {
                 case 34:
                 case 35:
                     if (k == 1) rez = true;
                     break;
                 case 88: 
                     if (k == 1) rez = true;
                     break;
             }

            return rez;
        }
        /// <summary>
        /// Определяем подделжит ли данные задание на запрос журнала
        /// </summary>
        /// <param name="task">анализироемое задание</param>
        /// <returns> журнал устройства для задания чтения журнала, иначе null</returns>
        public static ActiveStateJur isJurnalReadTask(BaseAction task)
        {
            // Only the device at index 0 of the task's list is consulted; each journal read
            // command selects the matching journal object of that device. Other commands or a null
            // device return null, so the result serves both as the test and as the journal.
            ActiveStateJur rez = null;
            BaseDevice dev = null;
            switch (task.Command)
            {
                case SELECTED_ACTION.READ_JURNAL_FAULT:
                    dev=task.GetRefDevFromList(0);
                    if(dev!=null)
                        rez= dev.MJur;
                     break;
                case SELECTED_ACTION.READ_JURNAL_MASK:
                     dev=task.GetRefDevFromList(0);
                    if(dev!=null)
                        rez= dev.MaskJurr;
                     break;
                case SELECTED_ACTION.READ_JURNAL_FIRE:
                     dev=task.GetRefDevFromList(0);
                    if(dev!=null)
                        rez= dev.FJur;
                     break;
                case SELECTED_ACTION.READ_JURNAL_A:
                     dev=task.GetRefDevFromList(0);
                    if(dev!=null)
                        rez= dev.AbJur;
                     break;
                case SELECTED_ACTION.READ_JURNAL:
                      dev=task.GetRefDevFromList(0);
                    if(dev!=null)
                        rez= dev.CommonJur;
                    break;
                // The automation journal read as a whole uses AutomaticJur, distinct from AbJur,
                // which READ_JURNAL_A uses.
                case SELECTED_ACTION.READ_JURNAL_A_ALL:
                    dev = task.GetRefDevFromList(0);
                    if (dev != null)
                        rez = dev.AutomaticJur;
                    break;
            }
    


            return rez;
        }

        public static Boolean isForChildrnTask(BaseAction task)
        {
            // True only for the five subdevice commands, and only when the task's list holds a
            // non-null device at index 0; other commands return false without touching the list.
            BaseDevice dev = null;
            switch (task.Command)
            {
                case SELECTED_ACTION.UNMASKED_CHILDRN:  dev  = task.GetRefDevFromList(0);
                    
                    break;
                case SELECTED_ACTION.MASKED_CHILDRN: dev = task.GetRefDevFromList(0);
                    
                    break;
                case SELECTED_ACTION.ACTIVATE_CHILDRN: dev  = task.GetRefDevFromList(0); 
                   
                    break;
                case SELECTED_ACTION.READ_STATE_A1A0:  dev  = task.GetRefDevFromList(0);
                  
                    break;
                case SELECTED_ACTION.DEACTIVATE_CHILDRN: dev  = task.GetRefDevFromList(0);
                    
                    break;
            }



            return dev != null;
        }
        /// <summary>
        /// Выходы данного исполнительного устройства
        /// </summary>
        /// <param name="obj">ихполнительное устройство</param>
        /// <returns>0,1,2,3</returns>
        public static byte GetKolOut(HOCHIKIDEVICES obj)
        {
            // Output count per module type; unlisted types give 0. CHQ_B and CHQ_R are the only
            // types with 2 outputs.
            byte ret = 0;
            switch (obj)
            {
                case HOCHIKIDEVICES.ALG_E:
                    ret = 0;
                    break;
                case HOCHIKIDEVICES.CHQ_AB:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_B:
                    ret = 2;
                    break;
                case HOCHIKIDEVICES.CHQ_BS_WS:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                    ret = 0;
                    break;
                case HOCHIKIDEVICES.CHQ_MZ:
                    ret = 0;
                    break;
                case HOCHIKIDEVICES.CHQ_R:
                    ret = 2;
                    break;
                case HOCHIKIDEVICES.CHQ_S:
                    ret = 0;
                    break;
                case HOCHIKIDEVICES.CHQ_SIO:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_Z_IS:
                    ret = 0;
                    break;
                default :
                    ret =0;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Входы данного исполнительного устройства
        /// </summary>
        /// <param name="obj">ихполнительное устройство</param>
        /// <returns>0,1,2,3</returns>
        public static byte GetKolIn(HOCHIKIDEVICES obj)
        {
            // Input count per module type: CHQ_S and CHQ_Z_IS give 2, CHQ_AB and CHQ_BS_WS 0, the
            // other listed types 1 and unlisted types 0. Read together with GetKolOut, CHQ_B has 2
            // outputs and 1 input.
            byte ret = 0;
            switch (obj)
            {
                case HOCHIKIDEVICES.ALG_E:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.ACA_E:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.ACB_E_ATG_E:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.AIE_E:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_AB:
                    ret = 0;
                    break;
                case HOCHIKIDEVICES.CHQ_B:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_BS_WS:
                    ret = 0;
                    break;
                case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_MZ:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_R:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_S:
                    ret = 2;
                    break;
                case HOCHIKIDEVICES.CHQ_SIO:
                    ret = 1;
                    break;
                case HOCHIKIDEVICES.CHQ_Z_IS:
                    ret = 2;
                    break;
                default:
                    ret = 0;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Выходы данного исполнительного устройства
        /// </summary>
        /// <param name="obj">ихполнительное устройство</param>
        /// <returns>0,1,2,3</returns>
        public static byte GetKolOut(UNITESTDEVICES obj)
        {
            // A16_Tk_3 is the only type with 3 outputs and Makc_U the only one with 2; every other
            // listed type has 1 and unlisted types 0.
            byte ret = 0;
            switch (obj)
            {
                case UNITESTDEVICES.A16_Ipr:
                    ret = 1;
                    break;
                case UNITESTDEVICES.A16_Tk:
                    ret = 1;
                    break;
                case UNITESTDEVICES.A16_Tk_3:
                    ret = 3;
                    break;
                case UNITESTDEVICES.A16_Uop:
                    ret = 1;
                    break;
                case UNITESTDEVICES.A16_UOP_B:
                    ret = 1;
                    break;
                case UNITESTDEVICES.Ip101:
                    ret = 1;
                    break;
                case UNITESTDEVICES.Ip212:
                    ret = 1;
                    break;
                case UNITESTDEVICES.Ip435: 
                    ret = 1;
                    break;
                case UNITESTDEVICES.Makc_U:
                    ret = 2;
                    break;
                default:
                    ret = 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Получаем зоны номера которых не привязаны к родительскоиу или к зонам других авттоматив
        /// </summary>
        /// <param name="sdata">база ренонов</param>
        /// <param name="fadr">адрес родительского ФИО</param>
        /// <param name="isfree">true - желаемые зоны пустые false - занятые</param>
        /// <returns></returns>
        public static Object[] ZoneOtherDevice(CfgDataSet sdata,UInt64 fadr, Boolean isfree)
        {
            Object[] zones;
            int indz = 0;
            // Sized for every zone row plus the leading 0, so slots after the last filled index
            // stay null; callers must stop at or skip the first null entry.
            zones = new Object[sdata.zones_f.Rows.Count +1];
            // Index 0 holds (ushort)0 in both modes, while later entries are whatever type
            // row.number has.
            zones[indz++] = (ushort)0;
            //Проверям зоны
            DataRow[] drows = sdata.zones_f.Select("", "number ASC");     
            //===================================================
            foreach (CfgDataSet.zones_fRow row in  drows)
            {
                // A zone is taken if any ph_buns row other than the one at fadr uses it, so the
                // row at fadr never blocks its own zone. Zone number and fadr go into the filter
                // as unquoted numbers.
                CfgDataSet.ph_bunsRow[] buns  =(CfgDataSet.ph_bunsRow[]) 
                    sdata.ph_buns.Select("(zone = " + row.number + ") AND (address <> " + fadr + ")");
                if (buns.Length > 0)
                {
                    // A taken zone is skipped when collecting free zones and recorded when
                    // collecting taken ones; continue spares the remaining table checks.
                    if (isfree) continue;
                    zones[indz++] = row.number;
                    continue;
                }
                //=========================================
                CfgDataSet.ph_maptRow[] maps =(CfgDataSet.ph_maptRow[]) 
                    sdata.ph_mapt.Select("(zone = " + row.number + ")");
                if (maps.Length > 0)
                {
                    if (isfree) continue;
                    zones[indz++] = row.number;
                    continue;
                }
                //======================================
                CfgDataSet.ph_amin_ioRow[] ph_inputss =(CfgDataSet.ph_amin_ioRow[])
                    sdata.ph_amin_io.Select("(zone = " + row.number + ") ");
                if (ph_inputss.Length > 0)
                {
                    if (isfree) continue;
                    zones[indz++] = row.number;
                    continue;
                }
                //===========================================================
               
                CfgDataSet.hochiki_ioRow[] hoch =(CfgDataSet.hochiki_ioRow[])
                    sdata.hochiki_io.Select("(zone = " + row.number + ")  AND (isinput = true )");
                if (hoch.Length > 0)
                {
                    if (isfree) continue;
                    zones[indz++] = row.number;
                    continue;
                }
                //==============================================
                CfgDataSet.unitest_ioRow[] uni =(CfgDataSet.unitest_ioRow[])
                    sdata.unitest_io.Select("(zone = " + row.number + ")  AND (isinput = true )");
                if (uni.Length > 0)
                {
                    if (isfree) continue;
                    zones[indz++] = row.number;
                    continue;
                }
                // Reached only when no table uses the zone. Example: zones 1, 2 and 3 with only 2
                // in use give [0, 1, 3, null] when isfree is true and [0, 2, null, null] when
                // false.
                if (isfree) zones[indz++] = row.number;
            }
            // Logs the taken list together with fadr.
            if (!isfree && zones.Length >0)

                PelreVikMain.AddUserLogEntry(string.Format("ZoneOtherDevice Проверяли зону контроля Бунс с адресом {0}. На данный момент заняты зоны {1} ", fadr, StaticFunction.getDataTextObj(zones)));
            return zones;
        }  
 
        /// <summary>
        /// Ожидание чтения после сохранения
        /// </summary>
        /// <param name="devType"> тип устройства</param>
        /// <returns> время vаждания</returns>
        public static int WaitReadAfterSave(DEVICES devType)
        {
            // Routers, panels and adapters get 100, both pump stations 200, every other type 0.
            int flag = 0;
            if (isCuType(devType) || isPoType(devType) || isAdapterType(devType)) flag = 100;
            // Runs after the first test, so a type passing both would get 200.
            if (devType == DEVICES.PUMP_STATION_6 || devType == DEVICES.PUMP_STATION_3) flag = 200;
            return flag;
        }
        /// <summary>
        /// Декодируем пороговое значение датчика согласно его типа
        /// </summary>
        /// <remarks>
        /// Формула 1 взято из документа  ПФ-К.РП.Пб.пС.09.09.12 РП
        /// используется для ОХ-ALG.E-A.RU.01.06.20.000; 
        /// ОХ-ACA.E-A.RU.01.06.19.000; OX-IS.z.E-A.RU.01.06.18.000; OX-R.E-A.RU.01.06.17.000
        /// </remarks>
        /// <remarks>
        /// Формула 2 взято из документа  ПФ-К.РП.Пб.пС.09.09.12 РП
        /// используется для ОХ-ACB.E/ATG.E-A.RU.01.06.23.000;
        /// ОХ-ACB.E.7-A.RU.00.06.23.010;
        /// </remarks>
        /// <remarks>
        /// Формула 3 взято из документа  ПФ-К.РП.Пб.пС.09.09.12 РП
        /// используется для ОХ-AIE.E-A.RU.01.06.22.000
        /// </remarks>
        /// <param name="type">тип устройства</param>
        /// <param name="value">пороговое значение</param>
        /// <returns></returns>
        public static double DecodeSensorThreshold(HOCHIKIDEVICES type, byte value)
        {
            // Each case turns the raw byte into a value by one formula; the types share formulas
            // as grouped in the remarks.
            switch (type)
            {
                ///Формула 1
                case HOCHIKIDEVICES.ALG_E:
                case HOCHIKIDEVICES.ACA_E:
                    // Maps 0..255 linearly onto 0..5.1: 255 gives 5.1 and 50 gives 1.0.
                    return value * 5.1 / 255d;
                ///Формула 2
                case HOCHIKIDEVICES.ACB_E_ATG_E:
                    // value / 2 is integer division done before the conversion to double, so odd
                    // values lose the half: 100 and 101 both give 30, 0 gives -20 and 255 gives
                    // 107.
                    return (value / 2) - 20;
                ///Формула 3
                case HOCHIKIDEVICES.AIE_E:
                    // Maps 0..255 onto 0..2.55: 100 gives 1.0 and 255 gives 2.55.
                    return (value * 2.55 / 255d);
            }
            // Types without a formula decode as 0, the same as a real zero result.
            return 0;
        }
        /// <summary>
        /// Декодируем градиент датчика  согласно его типа
        /// </summary>
        /// <param name="type"> код устройства</param>
        /// <param name="value"> значение</param>
        /// <returns>vо градусах цельсия для температуры и от 0 до 100%  для дыма или  нужное устройсвтуп либо 0</returns>
        public static double DecodeSensorGradient(HOCHIKIDEVICES type, byte value)
        {
            switch (type)
            {
                case HOCHIKIDEVICES.ACB_E_ATG_E:
                    // Only the ACB_E_ATG_E type has a gradient, halved with integer division so
                    // 101 gives 50; every other type returns 0.
                    return (value / 2);
            }
            return 0;
        }
        /// <summary>
        /// Определяем устройство из уже считанного конфигурационного файла по адресу и типу устройства
        /// </summary>
        /// <param name="target">файл конфигурации</param>
        /// <param name="device_address">адрес устройства</param>
        /// <param name="typDev">тип устройства</param>
        /// <returns> найденнное устройство иди пик тоже самое</returns>
        public static CfgDataSet.devicesRow FindDeviceForModbusConfig(CfgDataSet target, UInt64 device_address, byte typDev)
        {
           CfgDataSet.devicesRow devOne =null;
           
            // Primary-key lookup on the typed devices table; null when no row has that address.
            devOne = target.devices.FindByaddress(device_address);
            // A type mismatch is only reported through AddMessage, with the address in hex and a
            // _DRV_WARNING_ prefix; the row is still returned, so callers get the device at that
            // address whatever its type.
            if (devOne != null && (byte)ZBUSBase.GetCodeByTypeStringP(devOne.type) != typDev)
            {
                PelreVikMain.AddMessage(string.Format("{0} FindDeviceForModbusConfig-> для {1:x} не совпал тип c {2} у устройства  {3} {4}", "_DRV_WARNING_ ", device_address,typDev , devOne.type, ZBUSBase.GetCodeByTypeStringP(devOne.type)));
            }
            return devOne;

        }
        /// <summary>
        /// Определяем  тип зоны у обрабатываемого модулч
        /// </summary>
        /// <param name="target">конфигурация</param>
        /// <param name="devOne">устройство</param>
        /// <param name="zone_number"> зона</param>
        /// <returns>Тип зоны</returns>
        public static short FindTypZone(CfgDataSet target, CfgDataSet.devicesRow devOne, short zone_number)
        {
            Zone_Type_in_ModBus infZone = Zone_Type_in_ModBus.Zone_Not;
            return (short)infZone;
        }

     
        /// <summary>
        /// Найти устройство в лист листов
        /// </summary>
        /// <param name="address"></param>
        /// <param name="lst"></param>
        /// <returns></returns>
        public static BaseDevice FindInList(UInt64 address,  List<BaseDevice> lst)
        {
            BaseDevice dev = null;
            // Linear scan on FullAdress; the first match wins and null means no match. lst must
            // not be null.
            for (int i = 0; i < lst.Count; i++)
                if (address == lst[i].FullAdress)
            {
                dev = lst[i];
                break;
            }
            return dev;
        }

       /// <summary>
       /// Добавляем элемент в начало очереди
       /// </summary>
       /// <param name="Qtarget"></param>
       /// <param name="addRecord"></param>
        public static void AddInBeginQueue(ref System.Collections.Generic.Queue<CommandSend> Qtarget, CommandSend addRecord)
        {
            CommandSend element;
            // A new queue is built with addRecord first and the old items after it in their order,
            // so addRecord is the next to be dequeued.
            System.Collections.Generic.Queue<CommandSend> bufQueue = new System.Collections.Generic.Queue<CommandSend>();
            int save = Qtarget.Count;
            bufQueue.Enqueue(addRecord);
            for (int i = 0; i < save; i++)
            {
                element = Qtarget.Peek();
                bufQueue.Enqueue(Qtarget.Dequeue());
            }
            // Replaces the caller's variable through ref; the old queue object is left empty after
            // the drain, so any other reference to it sees no items.
            Qtarget = bufQueue;
        }
        /// <summary>
        /// Сравниваем основна19 конфигурация
        /// </summary>
        /// <param name="lstOsn"></param>
        /// <param name="lstRez"></param>
        /// <returns></returns>
        public static Boolean CompareBaseDeviceLst(List<ChildrnDeviceFind> lstOsn, List<ChildrnDeviceFind> lstRez)
        {
            // True when every entry of lstOsn has a match in lstRez with the same low address byte
            // and DevType. Extra lstRez entries are ignored and an empty lstOsn gives true. Only
            // the low byte counts, so 0x1205 matches 0x3405 of the same type.
            bool rez = true;
            bool exi = false;
            for (int i = 0; i < lstOsn.Count; i++)
            {
                exi = false;
                for (int j = 0; j < lstRez.Count; j++)
                {
                    if (lstOsn[i].Adress % 0x100 == lstRez[j].Adress % 0x100 && lstOsn[i].DevType == lstRez[j].DevType)
                    {
                        exi = true;
                        break;
                    }
                }
                if (!exi)
                {
                    rez = false;
                    // One unmatched entry settles the result, so the scan stops there.
                    break;
                }
            }
            return rez;
        }

        /// <summary>
        /// Выводим тест сообшения для процесса выполнения команды
        /// </summary>
        /// <param name="flag">признак того что проиходит с ходом выполнения</param>
        /// <param name="task"> команда</param>
        /// <returns>сообщения для вывода в StatusForm</returns>
        public static String GetTextForProgressLabel(int flag, BaseAction task)
        {
            // flag picks the progress stage and task supplies the command and device; flags
            // without a case return an empty string.
            string txt = "";
            try
            {
                switch (flag)
                {
                    case 1://"Идентификация устройства по адресу  {0} "
                        // Only stage 1 tolerates a null task or a null DevCurrent; later stages
                        // dereference them directly, and a resulting exception is logged through
                        // AddException below.
                        if (task != null)
                        {
                            if (task.DevCurrent != null)
                                txt = string.Format("Идентификация устройства по адресу   {0} ", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                            else
                            {
                                // With no current device, a real command says that no devices were
                                // requested, while CHANGE_LISTENERADRES and NOT_SELECTED say that
                                // no operation was requested.
                                if (task.Command != SELECTED_ACTION.CHANGE_LISTENERADRES && task.Command != SELECTED_ACTION.NOT_SELECTED)
                                    txt = "Нет запрошенных устройств";
                                else txt = string.Format("Нет запрошенных операций");
                            }
                        }
                        else txt = string.Format("Нет запрошенных операций");
                        break;
                    case 2://"Запрос параметров для выбанного устройства по адресу   {0}"
                        // The ifs are not chained, but each tests a different command, so at most
                        // one text is produced. Some texts read the device through
                        // GetRefDevFromList(CurrentDeviceInList) and others through DevCurrent, so
                        // the listed commands need whichever one they use to be set.
                        if (task.Command == SELECTED_ACTION.READ_VERSION)
                            txt = string.Format("Запрос версии прошивки по адресу   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FAULT)
                            txt = string.Format("Запрос числа записей в журнале неисправности для адреса  {0}", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FIRE)
                            txt = string.Format("Запрос числа записей в журнале пожаров для адреса  {0}", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_MASK)
                            txt = string.Format("Запрос числа записей в журнале отключений для адреса  {0}", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A)
                            txt = string.Format("Запрос числа записей в журнале автоматики для адреса  {0}", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_JURNAL || task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL)
                            txt = string.Format("Запрос текущей позиции в   журнале  для адреса {0}", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_CONFIG_ALL
                         || task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT
                         || task.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT ||
                         task.Command == SELECTED_ACTION.WRITE_CONFIG
                         || task.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                            txt = string.Format("Запрос типа устройства для адреса {0}", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        if (task.Command == SELECTED_ACTION.ACTIVATE_CHILDRN)
                            txt = string.Format("Запрос активации адреса   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.DEACTIVATE_CHILDRN)
                            txt = string.Format("Запрос деактивации адреса   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_STATE || task.Command == SELECTED_ACTION.READ_STATE_A1A0)
                            txt = string.Format("Запрос состояния по адресу   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.MASKED || task.Command == SELECTED_ACTION.MASKED_CHILDRN)
                            txt = string.Format("Запрос установки маски по адресу   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.UNMASKED || task.Command == SELECTED_ACTION.UNMASKED_CHILDRN)
                            txt = string.Format("Запрос снятия маски по адресу   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.RESET)
                            txt = string.Format("Запрос общего сброса для адреса {0}", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        break;
                    // Stage 3 reports what came back, reading the device at CurrentDeviceInList:
                    // the KolPage of the matching journal, with CommonJur.KolPage shared by both
                    // general journal commands. Configuration reads and writes read DevCurrent
                    // instead.
                    case 3://"Получ параметров для выбанного устройства по адресу   {0}"
                        //*************************
                        if (task.Command == SELECTED_ACTION.READ_VERSION)
                            txt = string.Format("Получена версии прошивки от адреса   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FAULT)
                            txt = string.Format("Получена число записей в журнале неисправности {1} от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FIRE)
                            txt = string.Format("Получена число записей в журнале пожаров {1} от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).FJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A)
                            txt = string.Format("Получена число записей в журнале автоматики {1} от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).AbJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_MASK)
                            txt = string.Format("Получена число записей в журнале отключений {1} от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MaskJurr.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL || task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL)
                            txt = string.Format("Получена текущая позиция в  журнале  {1} от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.KolPage);

                        if (task.Command == SELECTED_ACTION.READ_CONFIG_ALL || task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT ||
                            task.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)
                            txt = string.Format("Подготовка к чтению страниц конфигурации для {0} проведена", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        if (task.Command == SELECTED_ACTION.WRITE_CONFIG || task.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                            txt = string.Format("Подготовка к записи страниц конфигурации для {0} проведена", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        break;
                    // Waiting texts exist only for journal reads: both general journal commands
                    // show CommonJur.MAX_SIZE_JUR, the others the KolPage of their own journal.
                    case 4://"Ожидания параметров для выбанного устройства по адресу   {0}"
                        if (task.Command == SELECTED_ACTION.READ_JURNAL)
                            txt = string.Format("Ожидания окончания чтения общего журнала (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL)
                            txt = string.Format("Ожидания окончания чтения  журнала изменения состояния автоматики (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);

                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FAULT)
                            txt = string.Format("Ожидания окончания чтения журнала неисправности (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FIRE)
                            txt = string.Format("Ожидания окончания чтения журнала пожаров (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).FJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_MASK)
                            txt = string.Format("Ожидания окончания чтения журнала отключений (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MaskJurr.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A)
                            txt = string.Format("Ожидания окончания чтения журнала автоматикии (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).AbJur.KolPage);
                        break;
                    // Success texts likewise cover only journal reads; any other command returns
                    // an empty string at this stage.
                    case 5://"Результат для выбанного устройства по адресу   {0}"
                        if (task.Command == SELECTED_ACTION.READ_JURNAL)
                            txt = string.Format("Чтения общего журнала завершено успешно(всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);

                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL)
                            txt = string.Format("Чтения  журнала изменений состояний автоматики завершено успешно(всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);

                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FAULT)
                            txt = string.Format("Чтения журнала неисправности завершено успешно (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A)
                            txt = string.Format("Чтения журнала автоматики завершено успешно (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).AbJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FIRE)
                            txt = string.Format("Чтения журнала пожаров завершено успешно (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).FJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_MASK)
                            txt = string.Format("Чтения журнала отключений завершено успешно (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MaskJurr.KolPage);
                        break;
                    // Error texts add configuration reads, read through CurrentDeviceInList, and
                    // writes, read through DevCurrent.
                    case 6://"Результат c  ошибкой для выбанного устройства по адресу   {0}"
                        if (task.Command == SELECTED_ACTION.READ_JURNAL)
                            txt = string.Format("Чтения общего журнала завершено из-за возникшей ошибки(всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL)
                            txt = string.Format("Чтения  журнала  изменения состояния автоматики завершено из-за возникшей ошибки(всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FAULT)
                            txt = string.Format("Чтения журнала неисправности завершено из-за возникшей ошибки (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MJur.KolPage);

                        if (task.Command == SELECTED_ACTION.READ_JURNAL_MASK)
                            txt = string.Format("Чтения журнала отключений завершено из-за возникшей ошибки (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MaskJurr.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FIRE)
                            txt = string.Format("Чтения журнала пожаров завершено из-за возникшей ошибки (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).FJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A)
                            txt = string.Format("Чтения журнала автоматики завершено из-за возникшей ошибки (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).AbJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_CONFIG_ALL || task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT
                            || task.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)
                            txt = string.Format("Чтения конфигурации завершено из-за возникшей ошибки  от адреса   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.WRITE_CONFIG || task.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                            txt = string.Format("Запись конфмгурации завершена из-за возникшей ошибки   от адреса   {0} ", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        break;
                    // Operator-abort texts cover the same commands as stage 6 and give the
                    // operator as the reason.
                    case 7://"Результат по требованию оператора для выбанного устройства по адресу   {0}"
                        if (task.Command == SELECTED_ACTION.READ_JURNAL)
                            txt = string.Format("Чтения общего журнала завершено по требованию оператора(всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL)
                            txt = string.Format("Чтения  журнала  изменения состояния автоматики  завершено по требованию оператора(всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).CommonJur.MAX_SIZE_JUR);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FAULT)
                            txt = string.Format("Чтения журнала неисправности завершено по требованию оператора (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_A)
                            txt = string.Format("Чтения журнала автоматики завершено по требованию оператора (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).AbJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_FIRE)
                            txt = string.Format("Чтения журнала пожаров завершено по требованию оператора (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).FJur.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_JURNAL_MASK)
                            txt = string.Format("Чтения журнала отключений завершено по требованию оператора (всего страниц {1})  от адреса   {0}",
                                ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress),
                                task.GetRefDevFromList(task.CurrentDeviceInList).MaskJurr.KolPage);
                        if (task.Command == SELECTED_ACTION.READ_CONFIG_ALL || task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT
                            || task.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)
                            txt = string.Format("Чтения конфигурации завершено по требованию оператора от адреса   {0}", ZBUSBase.GetAddressString(task.GetRefDevFromList(task.CurrentDeviceInList).FullAdress));
                        if (task.Command == SELECTED_ACTION.WRITE_CONFIG ||
                            task.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                            txt = string.Format("Запись конфмгурации завершена по требованию оператора  от адреса   {0} ", ZBUSBase.GetAddressString(task.DevCurrent.FullAdress));
                        break;
                }
            }
            catch (Exception ex)
            { PelreVikMain.AddException(ex); }
            // Empty when no branch matched or when an exception was caught before an assignment.
            return txt;
        }

        /// <summary>
        /// Формируем текст с адресом в KSHU формате и его описание
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <param name="fullAddress"></param>
        /// <param name="dType"></param>
        /// <param name="dop_str"></param>
        public static String FormingTextForAdresAndDescription(UInt64 AdapterAddress, UInt64 fullAddress, DEVICES dType, String dop_str)
        {
            // Starts with the formatted full address alone.
            string txtAdress = ZBUSBase. GetAddressString( fullAddress);
            // The adapter prefix is added when an adapter address exists and the device is not
            // that adapter itself: adapter 3 with a child at 0x325 gives 3:<formatted 0x325>,
            // while the adapter at its own address gets none. A non-adapter type gets the prefix
            // even when both addresses are equal.
            if (AdapterAddress > 0 && (AdapterAddress != fullAddress || !GetString.isAdapterType(dType)))
            {
                txtAdress = AdapterAddress.ToString() + ":" + ZBUSBase.GetAddressString(fullAddress);
            }
            // dop_str is appended after an arrow exactly as given.
            txtAdress += string.Format(" -> {0}", dop_str);
            return txtAdress;
        }

        /// <summary>
        /// Формируем отображаемое имя для ветви дерева
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <param name="fullAddress"></param>
        /// <param name="dType"></param>
        public static String FormingNameForNode(UInt64 AdapterAddress, UInt64 fullAddress, DEVICES dType)
        {
            // Same prefix rule as FormingTextForAdresAndDescription, without the description, so
            // tree names and text lines show addresses the same way.
            string txtAdress = ZBUSBase.GetAddressString(fullAddress);
            if (AdapterAddress > 0 && (AdapterAddress != fullAddress || !GetString.isAdapterType(dType)))
            {
                txtAdress = AdapterAddress.ToString() + ":" + ZBUSBase.GetAddressString(fullAddress);
            }
            return txtAdress;
        }
        /// <summary>
        /// Формируем имя для ветви при записи устройств
        /// </summary>
        /// <param name="homeType"></param>
        /// <param name="selectForHomeDeviceAdress"></param>
        /// <param name="Address"></param>
        /// <param name="dType"></param>
        /// <param name="sp"></param>
        /// <returns></returns>
        public static String FormingNameForWriteNode(DEVICES homeType, UInt64 selectForHomeDeviceAdress, UInt64 Address, DEVICES dType, StringBuilder sp)
        {
            string txtAdress = "";
            // Low byte of the home device address, used as the prefix when the home device is an
            // adapter.
            UInt64 forFile = (selectForHomeDeviceAdress % 0x100);
            // Under an adapter home, every other device is shown as low byte, colon, full Address:
            // home 0x0207 with Address 0x0215 gives 7: followed by 0x0215 formatted. Unlike
            // FormingTextForWriteNode, the home address itself takes the else branch whatever
            // dType is.
            if (GetString.isAdapterType(homeType) && selectForHomeDeviceAdress != Address)
            {
                txtAdress = forFile.ToString() + ":";
                forFile = Address;
            }
            else
            {
                // Otherwise the address is made relative to the home device by
                // CorrAddresIfNotMainInFile in the down direction.
                forFile = GetString.CorrAddresIfNotMainInFile(selectForHomeDeviceAdress, Address, true);
            }
            txtAdress += ZBUSBase.GetAddressString(forFile);
             // The type is appended as its numeric code.
             txtAdress += string.Format(":{0}", (byte)dType);
             // sp, when given, receives the raw address in hex and the built name in parentheses;
             // the method returns the same name either way.
             if (sp != null) sp.AppendFormat(" {0:x} ({1})", Address, txtAdress);
             return txtAdress;
        }
        /// <summary>
        /// Формируем имя для ветви при записи устройств
        /// </summary>
        /// <param name="homeType"></param>
        /// <param name="selectForHomeDeviceAdress"></param>
        /// <param name="Address"></param>
        /// <param name="dType"></param>
        /// <param name="sp"></param>
        /// <returns></returns>
        public static String FormingTextForWriteNode(DEVICES homeType, UInt64 selectForHomeDeviceAdress, UInt64 Address, DEVICES dType, StringBuilder sp)
        {
            string txtAdress = "";
            UInt64 forFile = (selectForHomeDeviceAdress % 0x100);
            // Also prefixes the home address itself when dType is not an adapter type.
            if (GetString.isAdapterType(homeType) && (selectForHomeDeviceAdress != Address || !GetString.isAdapterType(dType)))
            {
                txtAdress = forFile.ToString() + ":";
                forFile = Address;
            }
            else
            {
                forFile = GetString.CorrAddresIfNotMainInFile(selectForHomeDeviceAdress, Address, true);
            }
            txtAdress += ZBUSBase.GetAddressString(forFile);
            // The type is appended as its ZBUSBase type string, not as a number as in
            // FormingNameForWriteNode.
            txtAdress += string.Format(":{0}", ZBUSBase.GetTypeStringByCodeP(dType));
            // sp gets only the text in parentheses, without the hex address.
            if (sp != null) sp.AppendFormat(" ({0})", txtAdress);
            return txtAdress;
        }
        /// <summary>
        /// Выбираем номер индикации по состоянию прочитанному  из устройства
        /// </summary>
        /// <param name="stP"></param>
        /// <returns></returns>
        public static int SelectImageIndexForStateProg(StateProg stP)
        {
            // Read states map to indices 0 to 4 and 6 to 8, so 5 is never returned here; write
            // states and every other value give -1.
            int selectInd = -1;
            switch (stP)
            {
                //чтение
                case StateProg.NOT_READED: selectInd = 0; break;//  = 0,Чтение не производилось.
                case StateProg.READED_ERROR: selectInd = 1; break; // = 1,Чтение не произведено из-за неполадок с устойствами.
                case StateProg.READED_NOT_EQUAL: selectInd = 2; break; //   = 2,Чтение произведено. Значения полученные из файла не совпали с полученными от устройства
                case StateProg.READED_OK: selectInd = 3; break; //   = 3,Чтение произведено успешно.
                case StateProg.NOT_EXIST: selectInd = 4; break; //  = 4, Полученное  из файла конфигурации устройство отсутствует в списке устройств родительскогоб полученном от устройства
                case StateProg.NEW_DEVICE_NOT_READER: selectInd = 6; break;//   = 6, Чтение не производилось. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.      
                case StateProg.NEW_DEVICE_READER_ERROR: selectInd = 7; break;//  = 7,           Чтение не произведено из-за неполадок с устойствами.  В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.
                case StateProg.NEW_DEVICE_OK: selectInd = 8; break; // = 8,            Чтение произведено. В списке дочерних устройств полученных от устройства есть  тот, описание которого отсутствует в файле конфигурации.
   
            }
                    return selectInd;
        }
        /// <summary>
        /// Выбираем номер индикации по состоянию записанному в устройство
        /// (для проверки после зааписи показывает какую ветвь выделить)
        /// </summary>
        /// <param name="stP"></param>
        /// <returns></returns>
        public static int SelectImageIndexForStateWriteProg(StateProg stP)
        {
            // Write states map to 0 to 5: not written 0, error 1, type or mask refusal 2, written
            // unverified 3, verification failed 4, verified 5. Read states give -1, so each method
            // covers only its own set of states.
            int selectInd = -1;
            switch (stP)
            {
                //запись
                case StateProg.NOT_WRITED: selectInd = 0; break; //= 0,       Запись не производилась.  не выделяем по умолчанию это
                case StateProg.WRITED_ERROR: selectInd = 1; break; //   = 1,       Запись не произведена из-за возникших ошибок

                case StateProg.WRITED_VERIFI_NO: selectInd = 4; break; // = 3,     Запись произведена , но вериыфикация не прошла успешно.
                case StateProg.WRITED_VERIFI_YES: selectInd = 5; break; // = 4,          Запись произведена успешно. Верификация произведена.
                //полностью без верификации True) 
                case StateProg.WRITED: selectInd = 3; break; //  = 5,           Запись произведена успешно. Верификация не прозводилась.
                //  в файле тип не совпадет с прочитанным   = 6,       Запись не производилась. Тип не совпадает с прочитанным
                //  в файле маска  не совпадет с прочитанным  = 7,          Запись не производилась. Маска не совпадает с прочитанным
                case StateProg.Type_Error:
                case StateProg.Type_Masked: selectInd = 2; break; //Запись не производилась.    выделяем  записанное с ошибкой 
            }

            return selectInd;
        }

        /// <summary>
        /// Проверяем является ли данное устройство  на дереве отключенным или задеактивированным
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <param name="address"></param>
        /// <param name="NTree"></param>
        /// <returns></returns>
        public static Boolean isDeviceStrickOut(Byte AdapterAddress, UInt64 address, TreeView NTree)
        {
            // The node key is built by string concatenation, so adapter 3 with address 5 gives
            // "35" and must match how the tree nodes were keyed.
            bool rez = false;
            string newAdress = "";
            if (AdapterAddress == 0) newAdress = address.ToString();
            else newAdress = AdapterAddress.ToString() + address.ToString();
            // Find with searchAllChildren true searches the whole tree; only the first match is
            // checked.
            TreeNode[] nodeone = NTree.Nodes.Find(newAdress, true);
            TreeNode node = null;
            if (nodeone != null && nodeone.Length > 0) node = nodeone[0];
            // A node counts as struck out only when its own NodeFont exists and has Strikeout set,
            // so a node using the tree's font is not struck. A missing node counts as struck out
            // too, so devices absent from the tree are reported as disabled.
            if (node != null)
            {
                if (node.NodeFont != null && node.NodeFont.Strikeout) rez = true;
            }
            else rez = true;
            return rez;
        }


        /// <summary>
        /// Проверяем является ли данное устройство  на дереве отключенным или задеактивированным
        /// </summary>
        /// <param name="ParentAddress"></param>
        /// <param name="address"></param>
        /// <param name="strickedAll"></param>
        /// <returns></returns>
        public static Boolean isDeviceStrickOut(UInt64 ParentAddress,
                                                UInt64 address, SortedList< UInt64, List<Byte>> strickedAll)
        {
            // strickedAll maps a parent address to the low bytes of its struck-out children; a
            // null map, an unknown parent or a null list give false.
            bool rez = false;
            List<Byte> lst = null;
            if (strickedAll != null && strickedAll.ContainsKey(ParentAddress))
            {
                strickedAll.TryGetValue(ParentAddress, out lst);
                // Only the low byte of address is compared: parent 0x12 with list {5} gives true
                // for 0x1205 and for any other address ending in 0x05.
                byte tAdr = (Byte)(address %0x100);
                if (lst != null)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        // The loop runs on after a match; later entries cannot reset the result.
                        if (tAdr == lst[i]) rez = true;
                    }
                
                }

            }
            return rez;
        }


        /// <summary>
        /// Формирует имя для вывода параметров и шаблонах
        /// </summary>
        /// <param name="num_sh"></param>
        /// <returns> string</returns>
        public static String NameOpisShForMapt(int num_sh)
        {

            string rez = "";
            // 1 to 4 give ОП1 to ОП4, 5 to 12 give ШС1 to ШС8 (suffix num_sh - 4), 13 and 14 give
            // ПТ1 and ПТ2 (num_sh - 12), and any other value an empty string. Example: 9 gives
            // ШС5.
            switch (num_sh)
            {
                case 1:  rez = "ОП1"; break;
                case 2:  rez = "ОП2"; break;
                case 3:  rez = "ОП3"; break;
                case 4: rez = "ОП4"; break;
                case 5: rez = "ШС1"; break;
                case 6: rez = "ШС2"; break;
                case 7: rez = "ШС3"; break;
                case 8: rez = "ШС4"; break;
                case 9: rez = "ШС5"; break;
                case 10: rez = "ШС6"; break;
                case 11: rez = "ШС7"; break;
                case 12: rez = "ШС8"; break;
                case 13: rez = "ПТ1"; break;
                case 14: rez = "ПТ2"; break;
            }
            return rez;
        }
        #region DOP_FUNCTION
        /// <summary>
        /// Проверяем путь к файлу История работы с устройствами и возвращает имя файла из настроек или по умолчанию
        /// </summary>
        /// <returns></returns>
        public static Boolean NameFile(String name, ref String flnm)
        {
            // Directory from the ReportPathTextBox setting, given a trailing backslash when it
            // lacks one; an empty setting leaves the directory empty.
            string pathDefault = "";
            string pathSetup = PelreVik.Properties.Settings.Default.ReportPathTextBox;
            string beginname = PelreVik.Properties.Settings.Default.BeginNameReport;
            if (pathSetup.Length > 0 && (pathSetup[pathSetup.Length - 1] == '\\'))
                pathDefault = pathSetup;
            else if (pathSetup.Length > 0) pathDefault = pathSetup + "\\";
            // A nonempty BeginNameReport setting is put in front of the file name.
            if (beginname.Length > 0) name = beginname + name;
            // The incoming flnm stays between the directory and the name, so callers pass an empty
            // string to get directory, prefix and name; with folder rep, prefix A_ and name x.htm
            // the result is rep\A_x.htm.
            flnm = pathDefault + flnm;

            flnm = flnm + name;
            PelreVikMain.AddUserLogEntry(string.Format("ReadWriteForm: путь  по умолчаuию {0} имя файла отчета  {1}", pathDefault, flnm));
            bool ret = true;
            // Concatenation never gives null, so this is false only when directory, incoming flnm,
            // prefix and name are all empty.
            if (flnm == null || flnm.Length == 0) ret = false;
            return ret;
        }
        /// <summary>
        /// Возвращаем желаемое имя файла для отчета
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetTargetFileNameFromReport(SELECTED_REPORT code)
        {

            // A modal save dialog, so the call blocks until the user answers and must run on an
            // STA thread, as Windows Forms dialogs require.
            SaveFileDialog fd = new SaveFileDialog();
            fd.AddExtension = true;
            fd.CheckFileExists = false;
            fd.CheckPathExists = true;
            // History reports are plain text and every other report HTML, matching
            // GetDefaultSmalNameFileForReport.
            if (code != SELECTED_REPORT.History)
            {
                fd.DefaultExt = "html";
                fd.Filter = "Файлы отчетов (*.html)|*.html|Все файлы (*.*)|*.*";
            }
            else
            {
                fd.DefaultExt = "txt";
                fd.Filter = "Файлы отчетов (*.txt)|*.txt|Все файлы (*.*)|*.*";
            }
             // Opens in the configured report folder.
             fd.InitialDirectory = PelreVik.Properties.Settings.Default.ReportPathTextBox; ;
             fd.Title = "Открыть";
             fd.ValidateNames = true;
             if (fd.ShowDialog() == DialogResult.OK)
             {
                 // With AutoSaveSelectedPath on, the chosen folder replaces ReportPathTextBox, so
                 // later dialogs and NameFile use it; this method only changes the in-memory
                 // setting.
                 if (PelreVik.Properties.Settings.Default.AutoSaveSelectedPath)
                 {
                     string d = System.IO.Path.GetDirectoryName(fd.FileName);
                     PelreVik.Properties.Settings.Default.ReportPathTextBox = d;

                 }
                 
                 return fd.FileName;
             }
             else
             {
                 // Cancel returns null, so callers must check before using the name.
                 return null;
             }
        }
        #endregion

    }//========================================================================== Class


}
