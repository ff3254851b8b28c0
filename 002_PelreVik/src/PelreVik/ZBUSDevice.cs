/*
 * Maps a DEVICES code to the matching device window. CreateDevice builds the form, sets its
 * address (and firmware number where used), makes it an MDI child of the parent, and hands back
 * the form's DeviceData through an out parameter. SetChange is later called with that form and
 * type and dispatches to the form's SetChanges. Both methods switch over the same device codes
 * with the same casts, so a form must come back with the devtype it was created for. Failures are
 * logged through PelreVikMain.AddException instead of being thrown.
 */
using System;
using System.Windows.Forms;
using CynoVio;
using PelreVik.PRM24;
using PelreVik.Ver2_0;



using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Holds only static members, so callers use it without an instance.
    /// </summary>
    public sealed class ZBUSDevice
    {
        /// <summary>
        /// Функция для создания формы устройства по его типу
        /// </summary>
        public static Form CreateDevice(bool isRoot, DEVICES devtype, Form parent, ulong adr, UInt32 NumPR)
        {
            // Delegates to the full overload and throws away the data set it returns.
            CfgDataSet dat = null;          
            return CreateDevice(isRoot, devtype, parent, adr, NumPR, out dat);
        }
        /// <summary>
        /// Returns null, with datSetFRM null, when the type is unsupported, when the firmware
        /// number selects no branch, or when construction throws before frm is assigned.
        /// </summary>
        public static Form CreateDevice(bool isRoot, DEVICES devtype, Form parent, ulong adr, UInt32 NumPR, out CfgDataSet datSetFRM)//>=5
        {
            Form frm = null;
            // Logged before any form is built, so unsupported types also leave an entry.
            PelreVikMain.AddUserLogEntry(String.Format(" CreateDevice adr {0} {1}", adr, devtype));
            // Assigned first so the out value is defined on every path, including the default
            // return and the catch block.
            datSetFRM = null;
            try
            {
                switch (devtype)
                {
                    case DEVICES.MODBUS_ADAPTER_RTU://Конвертер Mudbus                   
                        // The RTU adapter ignores isRoot and always passes false as its third
                        // constructor argument.
                        frm = new ModBusAdapterRTUForm(adr, devtype, false);
                        ((ModBusAdapterRTUForm)frm).AdapterAddress = adr;
                        datSetFRM = ((ModBusAdapterForm)frm).DeviceData;
                        break;
                    case DEVICES.MODBUS_ADAPTER_RW://Конвертер Mudbus                   
                    case DEVICES.MODBUS_ADAPTER_RO://Конвертер Mudbus                   
                        // For these adapters and for the panels below, isRoot goes straight
                        // through as the constructor's flag.
                        if (isRoot)
                            frm = new ModBusAdapterForm(adr, devtype, true);
                        else
                            frm = new ModBusAdapterForm(adr, devtype, false);
                        ((ModBusAdapterForm)frm).AdapterAddress = adr;
                        datSetFRM = ((ModBusAdapterForm)frm).DeviceData;
                        break;
                    case DEVICES.PHE_C_PANEL:
                    case DEVICES.PHE_E_PANEL:
                        if (isRoot)
                            frm = new PHNetForm(adr, true);
                        else
                            frm = new PHNetForm(adr, false);


                        ((PHNetForm)frm).DeviceAddress = adr;
                        datSetFRM = ((PHNetForm)frm).DeviceData;
                        break;
                    case DEVICES.HOCHIKI_LC:
                        // The HOCHIKI form ignores isRoot and always gets true, false.
                        frm = new HOCHIKILCForm(adr, true, false);
                        ((HOCHIKILCForm)frm).DeviceAddress = adr;
                        datSetFRM = ((HOCHIKILCForm)frm).DeviceData;
                        break;

                    case DEVICES.PH_OUTPUT_VOLTAGE://Выходной контроллер состояний
                        // Only firmware numbers 5001 and 5003 build an output form, and both
                        // branches do the same thing. Any other value, for example 5002, leaves
                        // frm null. The MdiParent assignment below then throws inside the inner
                        // try, and null is returned.
                        switch (NumPR)
                        {
                            case 5001:
                                frm = new AMOutputForm(adr, true, devtype, true);
                                ((AMOutputForm)frm).DeviceAddress = adr;
                                ((AMOutputForm)frm).ModifiVer = NumPR;
                                // ModifiVer is set to the firmware number so the form knows which
                                // of the two accepted variants it serves.
                                datSetFRM = ((AMOutputForm)frm).DeviceData;
                                break;
                            case 5003:
                                frm = new AMOutputForm(adr, true, devtype, true);
                                ((AMOutputForm)frm).DeviceAddress = adr;
                                ((AMOutputForm)frm).ModifiVer = NumPR;
                                datSetFRM = ((AMOutputForm)frm).DeviceData;
                                break;

                
                        }
                        break;
                    case DEVICES.PH_OUTPUT_RELAY://Выходной контроллер состояний
                         // The relay variant uses the same AMOutputForm and firmware filter as the
                         // voltage variant. Only devtype tells them apart.
                         switch (NumPR)
                        {
                            case 5001:
                                frm = new AMOutputForm(adr, true, devtype, true);
                                ((AMOutputForm)frm).DeviceAddress = adr;
                                ((AMOutputForm)frm).ModifiVer = NumPR;
                                datSetFRM = ((AMOutputForm)frm).DeviceData;
                                break;
                            case 5003:
                                frm = new AMOutputForm(adr, true, devtype, true);
                                ((AMOutputForm)frm).DeviceAddress = adr;
                                ((AMOutputForm)frm).ModifiVer = NumPR;
                                datSetFRM = ((AMOutputForm)frm).DeviceData;
                                break;

                
                        }
                       
                        break;
                    case DEVICES.PH_INPUT://Сухие контакты
                        frm = new AMInputForm(adr, true, false);
                        ((AMInputForm)frm).DeviceAddress = adr;
                        datSetFRM = ((AMInputForm)frm).DeviceData;
                        break;
                    case DEVICES.PH_INPUT_CD://Сухие контакты
                        frm = new AMInputCDForm(adr, true, false);
                        ((AMInputCDForm)frm).DeviceAddress = adr;
                        datSetFRM = ((AMInputCDForm)frm).DeviceData;
                        break;

                    case DEVICES.REMOTE_TABLE://Матрица управления
                        frm = new RemoteTableFormN(adr, true);
                        datSetFRM = ((RemoteTableFormN)frm).DeviceData;
                        break;
                    case DEVICES.FEM_GAS://ПРК-24 ГАЗ
                    case DEVICES.FEM_WATER://ПРК-24ВОДА
                    case DEVICES.FEM_FOAM://ПРК-24 ПЕНА
                        // Firmware below 5000 is refused with a message and frm stays null. For
                        // example, 4999 returns null, while 5000 builds a FEMForm with NumPr 5000.
                        if (NumPR < 5000)
                            MessageBox.Show("Старый вариант прошивок не поддерживается", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                        {
                            frm = new FEMForm(adr, true, false, devtype);
                            ((FEMForm)frm).DeviceAddress = adr;
                            ((FEMForm)frm).NumPr = NumPR;
                            datSetFRM = ((FEMForm)frm).DeviceData;
                        }
                        break;

                    case DEVICES.FEM_STORY:// Узколиечный прибор
                        frm = new FEMStoryForm(adr, true, false);
                        ((FEMStoryForm)frm).DeviceAddress = adr;
                        datSetFRM = ((FEMStoryForm)frm).DeviceData;
                        break;

                    case DEVICES.PUMP_STATION_6://БУНС-6              
                    case DEVICES.PUMP_STATION_3://БУНС-3
                        frm = new BUNSForm(adr, true, false);
                        ((BUNSForm)frm).DeviceAddress = adr;
                        datSetFRM = ((BUNSForm)frm).DeviceData;
                        break;

                    case DEVICES.PH_ROUTER:
                    case DEVICES.PH_E_ROUTER:
                         // One router form serves both router codes, so it also receives
                         // DeviceType.
                         frm = new FireRouterForm(adr, true);
                         ((FireRouterForm)frm).DeviceAddress = adr;
                         ((FireRouterForm)frm).DeviceType = devtype;
                         datSetFRM = ((FireRouterForm)frm).DeviceData;
                         break;
                    default:
                        // Unsupported codes show their name from ZBUSBase.GetTypeStringByCodeP and
                        // return at once, skipping the parent wiring below.
                        MessageBox.Show(String.Format("Устройство \"{0}\" не поддерживается", ZBUSBase.GetTypeStringByCodeP(devtype)));                        
                        return null;
                }
                // This has its own try block so that a parenting failure still returns the already
                // built form, just without a parent window.
                try
                {
                    // The parent must be a MainForm that can host MDI children. Otherwise one of
                    // these two lines throws, and the catch only logs the address.
                    frm.MdiParent = parent;
                    // Subscribes the main window's MainForm_ChildFormClosing handler to this
                    // child's FormClosing event.
                    frm.FormClosing += new FormClosingEventHandler(((MainForm)parent).MainForm_ChildFormClosing);
                }
                catch (Exception exp)
                {
                    PelreVikMain.AddUserLogEntry( String.Format("Устройство не будет иметь родительского окна adr {0}",adr));    
                }

            }
            catch (Exception e)
            {
                // A failure during construction lands here. frm is returned as far as it got,
                // which is null if the constructor itself threw.
                PelreVikMain.AddException(e);
            }
            return frm;
        }
        /// <summary>
        /// Разрешает release кнопку в форме устройства если в результате опроса в конфигурировании были отмечены изменения
        /// </summary>
        public static void SetChange(Form frm, DEVICES devtype, UInt32 NumPR)
        {
            try
            {
                // Each case casts frm to the form class CreateDevice builds for the same code. A
                // mismatched form throws InvalidCastException, and a null form throws when
                // SetChanges is called. Both are caught and logged below.
                switch (devtype)
                {
                    case DEVICES.MODBUS_ADAPTER_RTU://Конвертер Mudbus
                    case DEVICES.MODBUS_ADAPTER_RW://Конвертер Mudbus                   
                    case DEVICES.MODBUS_ADAPTER_RO://Конвертер Mudbus                   
                        ((ModBusAdapterForm)frm).SetChanges();
                        break;
                    case DEVICES.PHE_C_PANEL:
                    case DEVICES.PHE_E_PANEL:
                        // A null frm for a panel makes a new PHNetForm at address 0 in the local
                        // parameter instead of calling SetChanges. A non-null frm gets SetChanges.
                        if (frm == null)
                            frm = new PHNetForm(0, true);
                        else
                            ((PHNetForm)frm).SetChanges();
                        break;
                    case DEVICES.HOCHIKI_LC:
                        ((HOCHIKILCForm)frm).SetChanges();
                        break;
                    case DEVICES.PH_OUTPUT_VOLTAGE://Выходной контроллер состояний
                    case DEVICES.PH_OUTPUT_RELAY:
                        ((AMOutputForm)frm).SetChanges();
                        break;
                    case DEVICES.PH_INPUT://Сухие контакты
                        ((AMInputForm)frm).SetChanges();
                        break;
                    case DEVICES.PH_INPUT_CD://Сухие контакты
                        ((AMInputCDForm)frm).SetChanges();
                        break;

                    case DEVICES.REMOTE_TABLE://Матрица управления
                        ((RemoteTableFormN)frm).SetChanges();
                        break;
                    case DEVICES.FEM_GAS://ПРК-24 ГАЗ
                    case DEVICES.FEM_WATER://ПРК-24ВОДА
                    case DEVICES.FEM_FOAM://ПРК-24 ПЕНА
                        // Unlike CreateDevice, the old-firmware message does not stop execution,
                        // so the cast and SetChanges still run. With 4999, the form CreateDevice
                        // returned is null, so the call throws and the exception is logged.
                        if (NumPR < 5000)
                            MessageBox.Show("Старый вариант прошивок не поддерживается", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ((FEMForm)frm).SetChanges();

                        break;

                    case DEVICES.FEM_STORY://Узколинеичный
                        ((FEMStoryForm)frm).SetChanges();
                        break;
                    case DEVICES.PUMP_STATION_6://БУНС - 6
                    case DEVICES.PUMP_STATION_3://БУНС - 3
                        ((BUNSForm)frm).SetChanges();
                        break;

                    case DEVICES.PH_ROUTER:
                    case DEVICES.PH_E_ROUTER:
                        ((FireRouterForm)frm).SetChanges();
                        break;
                    default:
                        // Unsupported codes only show a message. Nothing is thrown or logged.
                        MessageBox.Show(String.Format("Устройство \" {0} \" не поддерживается", ZBUSBase.GetTypeStringByCodeP(devtype)));
                        break;
                }
            }
            catch (Exception e)
            {
                // Any cast or SetChanges failure from the switch is logged here, and the method
                // returns normally.
                PelreVikMain.AddException(e);
            }
        }
    }
}
