/*
 * Loads controller configuration files into the CfgDataSet tables, reconciles a reloaded file with
 * rows already present, and writes an HTML report of what changed, with a set of stateless helpers
 * alongside. CanAddDeviceKchU checks the target address, asking the user through message boxes,
 * and returns an integer code to its caller. AddKchUInDataSet writes a new device as devices,
 * pu_lc, unitest_device and unitest_io rows. When the user chooses to keep and edit an existing
 * device, CanAddDeviceKchU calls ChangeKchUConfig, which runs
 * AddChangeDeleteInAuUnicodeDataItemList and then FormingLoadChangeKChUReport; that method calls
 * Common_WriteFileBeg before ChangeAu_WriteFile. The remaining helpers cover bits, byte-array
 * comparison, hex and decimal dumps, cp1251 text conversion, 64-bit address packing, pump-station
 * output tables and a two-way mapping between Param_cod values and display names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SpReports;

using  PelreVik;
using  PelreVik.Classes;


namespace ZBUS
{
    /// <summary>
    /// Holds no instance state. The only shared data are the NAME_ constants and the Param_cod
    /// enum, and these must stay paired one to one for GetParamStringByCode and
    /// GetParamCodeByString at the end of the class.
    /// </summary>
    public static class StaticFunction
    {
    /// <summary>
    /// Display names for the Param_cod values. Every constant is also a case label in
    /// GetParamCodeByString, so two constants with the same text would stop that switch from
    /// compiling.
    /// </summary>
    public const string  NAME_UNKNOWN =                "";
    public const string NAME_MODIFICATION =            "Модификация";
    public const string NAME_ALGORITM =                "Алгоритм";
    public const string NAME_DELAY =                   "Задержка, c";
    public const string  NAME_DURATION =               "Длительность, с";
    public const string NAME_MANUAL_CONTROL =          "Ручное управление";
    public const string NAME_GROUP_START =             "Диапазон групп";
    /// <summary>
    /// The caption paired with COD_GROUP_FINAL is a response-time text. Both lookups go through the
    /// constant, so the caption can be edited as long as it stays distinct from the others.
    /// </summary>
    public const string NAME_GROUP_FINAL =             "Время ожидания ответа ДК, с";
    public const string NAME_ZONE_START =              "Диапазон зон";
    public const string NAME_ZONE_FINAL =              "Количество проверок в сутки ДК";
    public const string NAME_TYPE_SH =                 "Тип шлейфа";
    public const string NAME_SCHEME =                  "Схема включения";
    public const string NAME_DOUBLE_VIOLATION =        "Двойного нарушения";
    public const string NAME_AUTO_RESET =              "Автоперевзятие";
    public const string NAME_NO_OFF =                  "Неотключаемый";
    public const string  NAME_ZONE =                   "Зона";
   public const string NAME_TEXT =                    "Текст";
   public const string NAME_TYPE_Z =                  "Тип зоны";
   public const string NAME_JOINT      =              "Независимая/Совместная";
    public const string  NAME_COMMON =                 "Общая зона";
    public const string NAME_PAR_BTP =                 "Количество ВТР";
    public const string NAME_PAR_TYPE =                "Тип";
    public const string NAME_PAR_BASE =                "ПРивязка";
    public const string NAME_EXIST =                   "Наличие";
    public const string  NAME_GROUP_ALL =              "Группы управления";
    public const string  NAME_SH_ALL=                  "Список шлейфов";
    public const string  NAME_DESCRIPTION =            "Описание";
    public const string NAME_SOUND_OFF=                "Отключение звука";

    /// <summary>
    /// Values are explicit and run contiguously from 0 to 27. GetParamStringByCode returns an empty
    /// string for any other integer cast to this enum.
    /// </summary>
    public enum Param_cod
    {
         COD_UNKNOWN=                0,
         COD_MODIFICATION =          1,
         COD_ALGORITM             =2,
         COD_DELAY                =3,
         COD_DURATION             =4,
         COD_MANUAL_CONTROL       =5,
         COD_GROUP_START          =6,
         COD_GROUP_FINAL          =7,
         COD_ZONE_START           =8,
         COD_ZONE_FINAL           =  9,
         COD_TYPE_SH              =10,
         COD_SCHEME               =11,
         COD_DOUBLE_VIOLATION     =12,
         COD_AUTO_RESET           =13,
         COD_NO_OFF               =14,
         COD_ZONE                 =15,
         COD_TEXT                 =16,
         COD_TYPE_Z                =17,
         COD_JOINT                =18,
         COD_COMMON               =19,
         COD_PAR_TYPE             =20,
         COD_PAR_BASE             =21,
         COD_PAR_BTP              =22,
         COD_EXIST                =23,
         COD_GROUP_ALL            =24,
         COD_SH_ALL               =25,
         COD_DESCRIPTION           =26,
        COD_SOUND_OFF           =27
    };




/// <summary>
/// Creates one device row at fadr with type UNITEST_LC, a matching pu_lc row that carries the file
/// CRC and has no reserve partner, and then one unitest_device row per entry of item.auLst, each
/// with its io rows. address is the key behind FindByaddress, so fadr must not already be in
/// devices or pu_lc; CanAddDeviceKchU exists to clear or reject such addresses first. Returns the
/// new devices row.
/// </summary>
public static PelreVik.CfgDataSet.devicesRow AddKchUInDataSet(PelreVik.CfgDataSet phdata, KchUDataItem item, DevicePanel target, UInt64 fadr)
{
    PelreVik.CfgDataSet.devicesRow row = null;
   
                    row = phdata.devices.NewdevicesRow();
                    row.address = fadr;
                    // NumPoints is never changed, so NumPR is always written as 0.
                    UInt32 NumPoints = 0;
                    row.level_id = "PH_PANEL_MASTER";
                    row.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.UNITEST_LC);
                    // Marks the panel slot numbered item.KAUAddress as UNITEST_LC. This only
                    // updates the panel; the dataset rows are added next.
                    target.SetDevice((int)item.KAUAddress, DEVICES.UNITEST_LC);
                   row.NumPR = NumPoints;
                    phdata.devices.AdddevicesRow(row);
                    // AcceptChanges commits the table, so the new row becomes Unchanged and a
                    // later RejectChanges will not drop it. The same pattern follows each Add in
                    // this file.
                    phdata.devices.AcceptChanges();
                    
                    PelreVik.CfgDataSet.pu_lcRow rw = phdata.pu_lc.Newpu_lcRow();
                    rw.address = fadr;
                    rw.CRC = item.CRC;
                    // A zero reservAddress means no partner. ChangeKchUConfig and
                    // DeleteRefReservDeviceKchU treat any nonzero value as a link to another pu_lc
                    // row.
                    rw.reservAddress =0;
                    rw.typAddressLine =1;
                    phdata.pu_lc.Addpu_lcRow(rw);
                    phdata.pu_lc.AcceptChanges();
                    

                    // With an empty auLst only the devices and pu_lc rows are created.
                    for (int i = 0; i < item.auLst.Count; i++)
                    {
                        AddUnitestDevice(phdata,item.auLst[i], fadr);
                    }

                    return row;
               
        }


        /// <summary>
        /// Adds one unitest_device row under the controller at fadr, keyed by the device address in
        /// the file, and then up to three unitest_io rows chosen by device type. param is written
        /// only for Ip101; other types keep the new row's default. Both AddKchUInDataSet and
        /// AddChangeDeleteInAuUnicodeDataItemList rely on this to create both the device row and
        /// its io rows.
        /// </summary>
        private static void AddUnitestDevice(PelreVik.CfgDataSet phdata, PelreVik.Classes.AUUnicodDataItem item, UInt64 fadr)
        {
                PelreVik.CfgDataSet.unitest_deviceRow rw = phdata.unitest_device.Newunitest_deviceRow();

                rw.lc_address = fadr;
                rw.hdev_adr = item.AU_Address;
                rw.type = ZBUSBase.UNITESTBase.GetTypeStringByCode(item.AU_Type);
                rw.CRC = item.AU_CRC;
                if (item.AU_Type == UNITESTDEVICES.Ip101) rw.param = item.AU_Data;
                rw.reserv = item.AU_Reserve;
                rw.sn_num = item.AU_ID;
                phdata.unitest_device.Addunitest_deviceRow(rw);
                // DataTable.AcceptChanges commits every pending change in unitest_device. When
                // this runs during a merge, it also commits the field edits and removals that
                // AddChangeDeleteInAuUnicodeDataItemList made earlier.
                phdata.unitest_device.AcceptChanges();

                bool uio_input = false;
                bool uio_output = false;
                // ui is the io position, 0 to 2, stored as io_number ui+1. Results by type:
                // A16_Uop and A16_UOP_B get an output at 1 only; A16_Tk, A16_Ipr, Ip101, Ip435 and
                // Ip212 get an input at 1 only; A16_Tk_3 gets inputs at 1, 2 and 3; Makc_U gets an
                // input at 1 and an output at 2; every other type gets no io rows.
                for (int ui = 0; ui < 3; ui++)
                {
                    switch (item.AU_Type)
                    {
                        case UNITESTDEVICES.A16_Uop:
                        case UNITESTDEVICES.A16_Tk:
                        case UNITESTDEVICES.A16_UOP_B:
                        case UNITESTDEVICES.A16_Ipr:
                        case UNITESTDEVICES.Ip101:
                        case UNITESTDEVICES.Ip435:
                        case UNITESTDEVICES.Ip212:
                            // For this group only the first position produces a row. The inner
                            // switch picks its direction, and positions 1 and 2 clear both flags
                            // so no row is added.
                            if (ui == 0)
                            {
                                switch (item.AU_Type)
                                {
                                    case UNITESTDEVICES.A16_Uop:
                                    case UNITESTDEVICES.A16_UOP_B:
                                        uio_input = false;
                                        uio_output = true;
                                        break;
                                    default:
                                        uio_input = true;
                                        uio_output = false;
                                        break;
                                }
                            }
                            else
                            {
                                uio_output = false;
                                uio_input = false;
                            }
                            break;
                        // Sets input on every pass, so this type gets three input rows numbered 1
                        // to 3.
                        case UNITESTDEVICES.A16_Tk_3:
                            uio_input = true;
                            uio_output = false;
                            break;
                        // Worked case: a Makc_U at address 5 gives two rows, io_number 1 as an
                        // input and io_number 2 as an output, both with hdev_adr 5.
                        case UNITESTDEVICES.Makc_U:
                            if (ui == 0)
                            {
                                uio_input = true;
                                uio_output = false;
                            }
                            else if (ui == 1)
                            {
                                uio_input = false;
                                uio_output = true;
                            }
                            else
                            {
                                uio_output = false;
                                uio_input = false;
                            }
                            break;
                        // Both flags are reset on every pass, so a value left from an earlier
                        // position cannot carry into the next one.
                        default:
                            uio_input = false;
                            uio_output = false;
                            break;
                    }

                    // The row comes from the default input or output factory, which supplies the
                    // other columns. Only the owning addresses and io_number are set here, and
                    // input takes precedence if both flags were ever true.
                    if (uio_input || uio_output )
                    {
                        PelreVik.CfgDataSet.unitest_ioRow row = null;
                        if (uio_input) row = ZBUSBase.UNITESTBase.CreateDefaultUInput(phdata);
                        else row = ZBUSBase.UNITESTBase.CreateDefaultUOutput(phdata);
                        row.hdev_adr = item.AU_Address;
                        row.io_number = (byte)(ui + 1);
                        row.lc_address = fadr;
                        phdata.unitest_io.Addunitest_ioRow(row);
                        phdata.unitest_io.AcceptChanges();
                    }
                }
            
        }

        /// <summary>
        /// Добавляет устройство в кконфигурацию, используя КШЮ.
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="phdata"></param>
        /// <param name="kItem"></param>
        /// <param name="fulladr"></param>
        /// <param name="devType"></param>
        /// <returns></returns>
    public static int CanAddDeviceKchU(Form frm,CfgDataSet phdata,KchUDataItem kItem,UInt64 fulladr,DEVICES devType)
    {
        // Result codes: -1 devType fits neither type group; 0 the load may go ahead at the
        // computed address (possibly after a parent was created or an old device deleted); 1 the
        // parent is missing and was not created; 2 the parent address holds a non-concentrator; 3
        // the target holds another device type; 4 the user cancelled; 5 the existing configuration
        // was merged in place; 6 the address does not fit a CU-type device; 7 the user chose to
        // recreate a device under a nonzero KAddress that is not CU-type, and nothing was deleted.
        int res = 0;
        CfgDataSet.devicesRow[] selRows=null;
        CfgDataSet.devicesRow childRows = null; 
        UInt64 parentAdress;
            // childAdress ends up as the address under which the device is placed. It starts as
            // fulladr and becomes parentAdress whenever the load goes under a concentrator that
            // exists or was just created.
            UInt64 childAdress=fulladr;
        if (kItem.KAddress != 0)
        {
            UInt64 fr = 0;
            // For a Po-type target the address is used as is. For a Cu-type target the low byte is
            // dropped by dividing by 0x100, because that byte is expected to equal KAddress.
            if (GetString.isPoType(devType))  fr = fulladr;  
            else if (GetString.isCuType(devType)) fr = fulladr / 0x100;
            else
            {
                PelreVikMain.AddMessage(string.Format("Не правильные параметры адрес {0:x} тип {1}", fulladr, devType)); return -1;
            }
            // Worked case: a Cu-type device with fulladr 0x0305 and KAddress 5 gives fr 0x03 and
            // parentAdress 0x0305. A Po-type device with fulladr 0x03 and KAddress 2 gives 0x0302.
            parentAdress = fr * 0x100 + kItem.KAddress;
            
          
            childRows = phdata.devices.FindByaddress(parentAdress);
            // Checked before the existence test. For a Cu-type device the file's KAddress must
            // equal the low byte of fulladr; in the example above, any KAddress other than 5 gives
            // code 6.
            if ((GetString.isCuType(devType))&& (kItem.KAddress != fulladr%0x100)) res = 6;
            else if (childRows == null)
            {
                // A Cu-type device cannot create its own parent here, so the user only gets an
                // error.
                if (GetString.isCuType(devType))
                {
                     MessageBox.Show(frm,
                  string.Format("Концентратор {0} не существует в конфигурации, невозможно создать концентратор под концентратором.\n Возможно выбран не тот файл. Либо выберите другой файл либо  открыт для редактирования не тот  концентратор, откройте нужный и повторите " +
               "  загрузку " + DeviceInfo.DEV_NAME, ZBUSBase.GetAddressString(parentAdress)),
                      PelreVik.Properties.Resources._str_Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    res = 1;
                }
                else
                {
                    DialogResult r = MessageBox.Show(frm,
                  string.Format("Концентратор {0} не существует в конфигурации ,Создать концентратор на данном адресе ?", ZBUSBase.GetAddressString(parentAdress)),
                     PelreVik.Properties.Resources._str_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                   
                    // On Yes, frm must be a PHNetForm or the cast throws. The form creates the
                    // concentrator at KAddress, and the device is then placed under it.
                    if (r == DialogResult.No) res = 1;
                    else {
                        ((PHNetForm)frm).CreateORDeleteHandCUDevice(kItem.KAddress, DevicePanel.DeviceActions.CREATE);
                        res = 0;
                        childAdress = parentAdress;
                    }
                }
            }
            else if (!GetString.isCuType(ZBUSBase.GetCodeByTypeStringP( childRows.type)))
            {
                MessageBox.Show(frm,
              string.Format("Адрес {0} занят, но тип его не концентратор. Возможно выбран не тот файл. Дибо выберите другой файл либо " +
              " перениситк устройство на другой адрес, и на данном создайте концкнтратор и повторите загрузку "+ DeviceInfo.DEV_NAME, ZBUSBase.GetAddressString(parentAdress)),
                  PelreVik.Properties.Resources._str_Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                res =2;
            }
            else
            {
                // The parent concentrator already exists, so the device goes under it without
                // asking.
                childAdress = parentAdress;
             }
        }
        else
        {
            // Without KAddress, a Cu-type device has nothing to hang under, and the result is 6.
            if (GetString.isCuType(devType)) res = 6;
        }
         string ss = "CanAddDaviceKchU-> добавляем param {0} {1} parent {2} adr {3} (reseiv adr_cu {4}) canAdd {5}";
            // Logged both before and after the second stage, so the user log shows the first-stage
            // result and the final result with the same parameters.
            PelreVikMain.AddUserLogEntry( string.Format(ss,
                   ZBUSBase.GetAddressString(fulladr), devType, ZBUSBase.GetAddressString(childAdress), kItem.KAUAddress, kItem.KAddress, res));
         if (res == 0)
        {
            
            // parentAdress is reused here as the target address, one byte below childAdress. With
            // childAdress 0x0302 and KAUAddress 7 it becomes 0x030207.
            parentAdress = childAdress * 0x100 + kItem.KAUAddress;
            string strTp = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn, childAdress);
           selRows= (CfgDataSet.devicesRow[])phdata.devices.Select(strTp);
            childRows = phdata.devices.FindByaddress(parentAdress);
            // A free target leaves the result at 0 with no further prompt.
            if (childRows != null)
            {
                // Only an earlier UNITEST_LC load at this address can be replaced or merged; any
                // other device type gives code 3.
                if ((ZBUSBase.GetCodeByTypeStringP( childRows.type)) != DEVICES.UNITEST_LC)
                {
                    MessageBox.Show(frm,
                string.Format("Адрес {0} занят ,Возможно выбран не тот файл. Дибо выберите другой файл либо " +
                                    " перениситк устройство на другой и повторите загрузку " + DeviceInfo.DEV_NAME, ZBUSBase.GetAddressString(parentAdress)),
                        PelreVik.Properties.Resources._str_Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    res = 3; 
                }
                else
                {
                    CfgDataSet.pu_lcRow delRow = phdata.pu_lc.FindByaddress(parentAdress);
                    // A UNITEST_LC device without its pu_lc row is deleted through the form
                    // without asking for a choice. For a Cu-type device frm must be a
                    // FireRouterForm, otherwise a PHNetForm.
                    if (delRow == null)
                    {
                        if (GetString.isCuType(devType)) ((FireRouterForm)frm).CreateORDeleteHandCUDevice(kItem.KAUAddress, DevicePanel.DeviceActions.DELETE_ONE_WARNING);
                        else ((PHNetForm)frm).CreateORDeleteHandKUDevice(kItem.KAUAddress, DevicePanel.DeviceActions.DELETE_ONE_WARNING);
                        res = 0;
                    }
                    else
                    {
                        DialogResult r = MessageBox.Show(frm,
                      string.Format("Адрес {0} занят , "+ DeviceInfo.DEV_NAME+"  устройство было загружено ранее.\n  Выберите: \n - Да. Для удаления его конфигурации и  создании ее заново \n" +
                      " - Нет. Для изменения его конфигурации, \n - Отмена.  Чтобы оставить ранее загруженную конфигурацию без изменений", 
                      ZBUSBase.GetAddressString(parentAdress)), PelreVik.Properties.Resources._str_Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                      
                        // Cancel gives 4. Yes deletes the old device so the caller can reload it,
                        // and No merges the file into the existing rows and gives 5.
                        if (r == DialogResult.Cancel) res = 4;
                        else if (r == DialogResult.Yes)
                        {
                            // The Cu-type branch deletes the device and leaves the result at 0. A
                            // non-Cu device is deleted only when KAddress is 0; otherwise the
                            // result is 7 and the device stays.
                            if (GetString.isCuType(devType)) ((FireRouterForm)frm).CreateORDeleteHandCUDevice(kItem.KAUAddress, DevicePanel.DeviceActions.DELETE_ONE_WARNING);
                            else  if (kItem.KAddress == 0)
                            {
                                ((PHNetForm)frm).CreateORDeleteHandKUDevice(kItem.KAUAddress, DevicePanel.DeviceActions.DELETE_ONE_WARNING);
                                res = 0;
                            }
                            else res = 7;
                        }
                        else
                        {
                            res = 5;
                            // The merge is done here, inside the check. A caller receiving 5 gets
                            // rows that have already been updated.
                            ChangeKchUConfig(frm, phdata, kItem, parentAdress);
                        }
                    }
                }

            }
        }

        string ss1 = "CanAddDaviceKchU->End добавляем param {0} {1} parent {2} adr {3} (reseiv adr_cu {4}) canAdd {5}";
            PelreVikMain.AddUserLogEntry(string.Format(ss1,
                  ZBUSBase.GetAddressString(fulladr), devType,ZBUSBase.GetAddressString(childAdress), kItem.KAUAddress, kItem.KAddress, res));
         return res;
        
    }

    public static void ChangeKchUConfig(Form frm,CfgDataSet phdata,KchUDataItem kItem,UInt64 cadress)
    {
        // Merges the file data in kItem into the rows already stored at cadress. It clears any
        // reserve link on both sides, takes the new CRC, reconciles the unitest_device rows and
        // writes a report when anything changed. If no devices row exists, nothing happens; if
        // there is no pu_lc row, a warning is logged. Exceptions are logged and swallowed, so the
        // caller cannot tell a partial merge from a full one.
        try
        {
            List<string> lstR = new List<string>();
            CfgDataSet.devicesRow row = phdata.devices.FindByaddress(cadress);
            if (row != null)
            {
                CfgDataSet.pu_lcRow prow = phdata.pu_lc.FindByaddress(cadress);
                // The filter matches every unitest_device row whose lc_address equals cadress,
                // sorted by hdev_adr ascending. These rows are the old side of the comparison.
                CfgDataSet.unitest_deviceRow[] selrows = (CfgDataSet.unitest_deviceRow[])phdata.unitest_device.Select(string.Format("lc_address={0}", cadress), "hdev_adr ASC");
                
                if (prow != null)
                {
                    // The partner is the pu_lc row named by this device's reservAddress.
                    CfgDataSet.pu_lcRow rmain = phdata.pu_lc.FindByaddress(prow.reservAddress);

                    if (rmain != null)
                    {
                        lstR.Add(string.Format(" У устройства {1} было смежное по адресу {0} связь с которым была сброшена", getAddressText(rmain.reservAddress), getAddressText(cadress)));
                        // Clears the partner's side of the link. The message box has no owner
                        // window, although frm is available.
                        rmain.reservAddress = 0;
                        MessageBox.Show("Внимание, связь со смежным устройством будет сброшена", PelreVik.Properties.Resources._str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // The CRC is replaced only when it differs, so an unchanged CRC adds no report
                    // line.
                    if (prow.CRC != kItem.CRC) 
                    {
                        lstR.Add(string.Format("Произошло изменение контрольной суммы с {0:x} на {1:x} для {2} ", prow.CRC, kItem.CRC, getAddressText(cadress)));
                        prow.CRC = kItem.CRC;
                    }
                    // Cleared whether or not a partner was found, so a merged device always ends
                    // with no reserve link.
                    prow.reservAddress = 0;
                    List<ChangeAuInocode> lstAU= AddChangeDeleteInAuUnicodeDataItemList(phdata, cadress, selrows, kItem.auLst, lstR);
                    // A report is written only if the link, the CRC or any device changed. With
                    // only device changes, a heading line naming the controller is added first so
                    // the report has some text.
                    if (lstR.Count>0|| lstAU.Count>0)
                    {
                        if (lstR.Count == 0) lstR.Add(string.Format("Для устройства {0}", getAddressText(cadress)));
                        FormingLoadChangeKChUReport(lstR, lstAU);
                    
                    }
                    
                }
                else
                {
                    PelreVikMain.AddUserLogEntry(string.Format("{1}ChangeKchUConfig->Устройство {0}, которое хотим измениять не существовало", ZBUSBase.GetAddressString(cadress), "_DRV_WARNING_ "));
                }
            }
        }
        catch (Exception ex)
        {
            PelreVikMain.AddException(ex);
        }
    }
     
    public static List<ChangeAuInocode> AddChangeDeleteInAuUnicodeDataItemList(PelreVik.CfgDataSet phdata, UInt64 cadress, CfgDataSet.unitest_deviceRow[] itemProv, List<AUUnicodDataItem> AdresTwo, List<string> lstR)
    {
        // Reconciles the existing device rows in itemProv with the file list AdresTwo, matching on
        // device address plus type. Matched rows take the file values, unmatched rows are removed,
        // and leftover file entries are added through AddUnitestDevice. Each returned record has
        // only newAU for an addition, only oldAU for a removal, and both for a change. An
        // exception is logged and the records built so far are returned.
        List < ChangeAuInocode > lst = new List<ChangeAuInocode>();
        try
        {
            List<CfgDataSet.unitest_deviceRow> delUn = new List<CfgDataSet.unitest_deviceRow>();
            ChangeAuInocode chAU = null;
            List<AUUnicodDataItem> lstNewDat = new List<AUUnicodDataItem>(); 
            PelreVikMain.AddUserLogEntry(string.Format("{1} AddChangeDeleteInAuUnicodeDataItemList->изменение конфигурации - из файла для {0}", ZBUSBase.GetAddressString(cadress), " _DRV_INF_ "));

            // Works on a copy so the caller's list is left intact. Matched entries are removed
            // from the copy, and whatever remains at the end is new.
            for (int i = 0; i < AdresTwo.Count; i++)
                lstNewDat.Add(AdresTwo[i]);
            for (int i = 0; i < itemProv.Length; i++)
            {
                // Find returns the first match. If the file holds two entries with the same
                // address and type, the second is treated as an addition; if two stored rows match
                // one entry, the second becomes a removal, because the entry is taken out after
                // the first match.
                AUUnicodDataItem itFound = lstNewDat.Find(x => x.AU_Address == itemProv[i].hdev_adr && x.AU_Type == ZBUSBase.UNITESTBase.GetCodeByTypeString(itemProv[i].type));
                if (itFound != null)
                {
                    // A change is recorded only if serial, reserve, CRC or param differ. The row
                    // is overwritten either way, which has no effect when nothing differs.
                    if (itemProv[i].sn_num != itFound.AU_ID || itemProv[i].reserv != itFound.AU_Reserve || itemProv[i].CRC != itFound.AU_CRC || itemProv[i].param != itFound.AU_Data)
                    {
                        chAU = new ChangeAuInocode();
                        chAU.newAU = itFound;
                        // The old snapshot takes address and type from the file entry; they equal
                        // the row's own values, since those two fields are what matched.
                        chAU.oldAU =new AUUnicodDataItem(itFound.AU_Address,itFound.AU_Type, itemProv[i].sn_num, itemProv[i].reserv, itemProv[i].CRC, itemProv[i].param); ;
                        lst.Add(chAU); 
                    }
                    itemProv[i].sn_num = itFound.AU_ID;
                    itemProv[i].reserv = itFound.AU_Reserve;
                    itemProv[i].CRC = itFound.AU_CRC;
                    itemProv[i].param = itFound.AU_Data;
                    lstNewDat.Remove(itFound);
                }
                else delUn.Add(itemProv[i]);
            }
            for (int i = 0; i < delUn.Count; i++)
            {
                chAU = new ChangeAuInocode();
                chAU.newAU = null;
                // The snapshot is built before the row is removed, so the report can still show
                // the deleted device's values.
                chAU.oldAU = new AUUnicodDataItem( (byte) delUn[i].hdev_adr, ZBUSBase.UNITESTBase.GetCodeByTypeString(delUn[i].type), delUn[i].sn_num, delUn[i].reserv, delUn[i].CRC, delUn[i].param); ;
                lst.Add(chAU); 
                phdata.unitest_device.Removeunitest_deviceRow(delUn[i]);
            }
            for (int i = 0; i < lstNewDat.Count; i++)
            {
                chAU = new ChangeAuInocode();
                chAU.newAU = lstNewDat[i];
                chAU.oldAU = null;
                // Creates the device row and its io rows in the same way as a fresh load, under
                // cadress.
                AddUnitestDevice(phdata,lstNewDat[i], cadress);
                lst.Add(chAU);

            }
        }
        catch (Exception ex)
        {
            PelreVikMain.AddException(ex);
        }
        return lst;
    }
     
    public static void FormingLoadChangeKChUReport(List<string> lstReport, List<ChangeAuInocode> lstAU)
    {
        // GetString.NameFile fills in the report path for load_kchu.htm. A null or empty result
        // skips the report and its log entry.
        string reporFileNametHtm = "";
        GetString.NameFile("load_kchu.htm", ref reporFileNametHtm);
        if (reporFileNametHtm != null && reporFileNametHtm.Length > 0)
        {
            HtmlWrite hr;
            // Writes the title, the lstReport lines and the header rows. hr stays null if the user
            // refuses to overwrite an existing file or if an exception is thrown before the writer
            // is created.
            Common_WriteFileBeg((byte)SELECTED_REPORT.ALARM, reporFileNametHtm, lstReport, out hr);
            if (hr != null)
            {
                // Rows must be written before EndTable. The lstReport lines are written again
                // after the table, so they appear both above and below it.
                ChangeAu_WriteFile(hr, lstAU);
                hr.EndTable();
                
                for (int i = 0; i < lstReport.Count; i++)
                {
                    hr.WriteText(lstReport[i]);
                }

                hr.EndDocument();
                hr.OutDocument(reporFileNametHtm);
                hr = null;

            }
            // Logged whenever a file name was obtained, including the case where hr was null and
            // no file was written.
            string ss = string.Format(" Отчет {0} сформирован в файле {1}", "Изменения при загрузке " + PelreVik.DeviceInfo.DEV_NAME, reporFileNametHtm);
                                        PelreVikMain.AddUserLogEntry(ss);
        }
        
    }

    public static bool isChildrnCommand(SELECTED_ACTION curAct)
    {
        // True only for the five child-related actions listed, and false for every other action.
        bool ret = false; ;
        if (curAct == SELECTED_ACTION.ACTIVATE_CHILDRN) ret = true;
        if (curAct == SELECTED_ACTION.DEACTIVATE_CHILDRN) ret = true;
        if (curAct == SELECTED_ACTION.READ_STATE_A1A0) ret = true;
        if (curAct == SELECTED_ACTION.MASKED_CHILDRN) ret = true;
        if (curAct == SELECTED_ACTION.UNMASKED_CHILDRN) ret = true;
        return ret;
    }

    public static void DeleteRefReservDeviceKchU(CfgDataSet phdata,CfgDataSet.devicesRow targetrow)
    {
        // Breaks the reserve link of the device at targetrow.address. The partner's field is
        // cleared only if it points back to this device. Worked case: A at 0x10 holds 0x20 and B
        // at 0x20 holds 0x10, so both become 0; if B held 0x30 instead, only A is cleared.
        CfgDataSet.pu_lcRow restgetrow = phdata.pu_lc.FindByaddress(targetrow.address);
        try
        {
            if (restgetrow != null && restgetrow.reservAddress!=0)
            {
                CfgDataSet.pu_lcRow restgetrowRef = phdata.pu_lc.FindByaddress(restgetrow.reservAddress);
                if (restgetrowRef != null && restgetrowRef.reservAddress == targetrow.address) 
                {
                 restgetrowRef.reservAddress=0;
                 
                 // This commit runs before the device's own field is cleared, so that last edit
                 // stays pending as a modification.
                 phdata.pu_lc.AcceptChanges();
                }
                restgetrow.reservAddress = 0;

            }
        }
        catch (Exception)
        {
            restgetrow.reservAddress = 0;
        }
    }

    public static bool Common_WriteFileBeg(byte currentWorkReport, string fileNameForSave, List<string> lstReport, out HtmlWrite hr)
        {

            string titleRep = "";
            string constTitle = "";
            hr = null;
            bool ret = true;
            try
            {
                
                titleRep = GetString.GetTitleForReport(currentWorkReport);
                // The table caption always uses the NOT_SELECTED title, whatever currentWorkReport
                // is.
                constTitle = GetString.GetTitle1ForReport(SELECTED_REPORT.NOT_SELECTED);
                
                if (fileNameForSave != null && File.Exists(fileNameForSave))
                {

                    if (System.Windows.Forms.MessageBox.Show(string.Format("Файл отчета {0} уже существовал, он будет перезаписан. Продолжить ?", fileNameForSave),
                           "Предупреждение", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("Старый файл удален {0}", fileNameForSave));    
                        // The old file is deleted before the new writer opens the same path.
                        File.Delete(fileNameForSave);
                    }
                    else ret = false;
                }
                if (ret)
                {
                    List<string> hdrTable1 = null;
                    List<string> hdrTable2 = null;
                    byte[] fld1;
                    byte[] fld2;
                    byte[] clmln1;
                    byte[] clmln2;
                    // Only ALARM defines header texts. Other report types leave hdrTable1 and
                    // hdrTable2 null, so no header rows are written, although the size arrays are
                    // still set.
                    switch (currentWorkReport)
                    {
                        case (byte)SELECTED_REPORT.ALARM:
                           hdrTable1 = new List<string>(new string[] { "Устройство", "Параметры" });
                           // These five columns match, in order, the five cells that
                           // ChangeAu_WriteFile writes per record: operation, "address, type",
                           // serial, CRC and class.
                           hdrTable2 = new List<string>(new string[] { "Операция",
                                  "Адрес (А1), Тип устройства", "Серийный номер",  "Контрольная сумма", "Класс" });
                           // fld1 and fld2 hold the last two WriteCell arguments for each
                           // hdrTable1 cell, and clmln1 and clmln2 do the same for hdrTable2. Each
                           // array must have at least as many entries as its header list.
                           fld1 = new byte[] {1,1 };
                           fld2 = new byte[] { 3,2  };
                           clmln1 = new byte[] { 1, 1, 1, 1, 1 }; ;
                           clmln2 = new byte[] { 1, 1, 1, 1, 1 }; ;
                            break;
                        default:
                           fld1 = new byte[] { 1,1 };
                           fld2 = new byte[] { 3,2 };
                            clmln1 = new byte[] { 1, 1, 1, 1, 1 }; ;
                            clmln2 = new byte[] { 1, 1, 1, 1, 1 }; ;
                            break;
                    }
                    hr = new HtmlWrite(fileNameForSave);
                    // On failure this returns false, but hr has already been assigned.
                    if (!hr.StartDocument(titleRep))
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("При открытии файла {0} произошла ошибка.\r\n {1}",
                            fileNameForSave, "Либо запускается второй экземпляр приложения, либо отсутствуют права на запись файлов"), "Ошибка");
                        ret = false;
                        return ret;
                    }
                    if (lstReport != null && lstReport.Count > 0)
                    {
                        for (int i = 0; i < lstReport.Count; i++)
                           {
                            hr.WriteText(lstReport[i]);
                           }
                    }
                    hr.StartTable(constTitle, "#FFFFFF");
                    if (hdrTable1 != null)
                    {
                        hr.StartRow();
                        for (int st = 0; st < hdrTable1.Count; st++) hr.WriteCell(hdrTable1[st], HorizontalAlignment.Center, true, (int)fld1[st], (int)fld2[st]);
                        hr.EndRow();
                    }
                    if (hdrTable2 != null)
                    {
                        hr.StartRow();
                        for (int st = 0; st < hdrTable2.Count; st++) hr.WriteCell(hdrTable2[st], HorizontalAlignment.Center, true, clmln1[st], clmln2[st]);
                        hr.EndRow();
                    }
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
            return ret;
        }

        /// <summary>
        /// Writes a summary line with the current date and time, followed by one table row per
        /// change record, into a report already opened by Common_WriteFileBeg. A null or empty list
        /// writes nothing. Exceptions are logged and swallowed, leaving the rows written so far.
        /// </summary>
        public static void ChangeAu_WriteFile(HtmlWrite hr, List<ChangeAuInocode> lstAU)
        {
            try
        {
                if (lstAU != null && lstAU.Count > 0)
                {
                    int iadd=0;
                    int idel=0;
                    // iadd counts records with no new item, which are removals, and fills the slot
                    // printed after the removed label. idel counts records with no old item, which
                    // are additions, and fills the added slot. Worked case: one change, two
                    // removals and one addition print a total of 4, removed 2, added 1.
                    iadd = lstAU.FindAll(x=>x.newAU==null).Count;
                    idel=lstAU.FindAll(x => x.oldAU == null).Count;
                    hr.WriteText(string.Format("{3} {4} Всего устройств измененных при загрузки: {0}  Из них удалено:  {1}  добавлено {2}",
                        lstAU.Count, iadd, idel,DateTime.Now.ToShortDateString(),DateTime.Now.ToShortTimeString()), HorizontalAlignment.Left);
                    for (int i = 0; i < lstAU.Count; i++)
                    {
                        ChangeAuInocode chr = lstAU[i];
                        // A record with neither side is skipped. Otherwise, address and type come
                        // from the new item when there is one, and from the old item when not.
                        if (chr.newAU != null || chr.oldAU!=null)
                        {
                          String s1=(chr.newAU!=null? chr.newAU.AU_Address:chr.oldAU.AU_Address).ToString();
                          String s2=  ZBUSBase.UNITESTBase.GetTypeStringByCode(chr.newAU != null ? chr.newAU.AU_Type : chr.oldAU.AU_Type);
                            String s3 = "";
                            String s4 = "";
                            String s5 = "";
                            string title_ch="";

                                // The three branches are mutually exclusive because at least one
                                // side is set: both sides means a change shown as old -> new, only
                                // old means a removal, and only new means an addition.
                                if (chr.newAU != null && chr.oldAU != null)
                                {
                                    title_ch="Изменение";
                                    s4 = string.Format("{0} -> {1}", chr.oldAU.AU_CRC, chr.newAU.AU_CRC);  
                                    s3 = string.Format("{0} -> {1}", chr.oldAU.AU_ID, chr.newAU.AU_ID); 
                                    try
                                        {
                                        // AU_Data is cast to KCHU_TEMPERATUTE_CLASS for display.
                                        // Any exception from the text lookup leaves the class cell
                                        // empty instead of stopping the report.
                                        s5 = string.Format("{0} -> {1}", ZBUSBase.UNITESTBase.GetStringByTEMPERATUTE_CLASS((KCHU_TEMPERATUTE_CLASS)chr.oldAU.AU_Data),
                                            ZBUSBase.UNITESTBase.GetStringByTEMPERATUTE_CLASS((KCHU_TEMPERATUTE_CLASS)chr.newAU.AU_Data)); 
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (chr.newAU == null)
                                {
                                    title_ch="Удаление";
                                    s4 = string.Format("{0}", chr.oldAU.AU_CRC);
                                    s3 = string.Format("{0}", chr.oldAU.AU_ID);
                                      try
                                        {
                                        s5 = string.Format("{0}", ZBUSBase.UNITESTBase.GetStringByTEMPERATUTE_CLASS((KCHU_TEMPERATUTE_CLASS)chr.oldAU.AU_Data));
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (chr.oldAU == null)
                                {
                                    title_ch="Добавление";
                                    s4 = string.Format("{0}", chr.newAU.AU_CRC);
                                    s3 = string.Format("{0}", chr.newAU.AU_ID);
                                      try
                                        {
                                        s5 = string.Format("{0}", ZBUSBase.UNITESTBase.GetStringByTEMPERATUTE_CLASS((KCHU_TEMPERATUTE_CLASS)chr.newAU.AU_Data));
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                hr.WriteRow(new string[] { title_ch, s1+", "+s2, s3, s4, s5 });
                        }

                    }
                    
                }
                
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

    /// <summary>
    /// Возвращает имя файла для чтения
    /// </summary>
    /// <returns></returns>
    public static string GetKchUFileNameFromUser(string dirName)
        {
            // Shows a single-file open dialog filtered to .bin files and starting in dirName. It
            // returns the chosen path, or null if the user cancels; both outcomes are logged.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.DefaultExt = "xml";
            dlg.Filter = "Файлы конфигурации контроллеров КШ-Ю (*.bin)|*.bin";
            dlg.InitialDirectory = dirName;
            dlg.Multiselect = false;
            dlg.ShowReadOnly = false;
            dlg.Title = "Открыть";
            dlg.ValidateNames = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                PelreVikMain.AddUserLogEntry("KchUFileNameFromUser: Выбран файл " + dlg.FileName);
                return dlg.FileName;
            }
            else
            {
                PelreVikMain.AddUserLogEntry("KchUFileNameFromUser: Отказ от выбора файла");
                return null;
            }


        }


        /// <summary>
        /// Extension form that decodes the whole array. A null array gives an empty string without
        /// logging, unlike the ranged overload.
        /// </summary>
        public static String SetTextString(this Byte[] t)
        {
            if (t!=null)
               return SetTextString(t, 0, t.Length);
            return "";
        }

        /// <summary>
        /// Decodes len bytes of cp1251 text starting at indexBeg. The bytes are first converted to
        /// UTF-16 with Encoding.Convert and then read as a string. indexBeg+len must lie within t,
        /// or Array.Copy throws. Worked case: {0x41,0x42} becomes UTF-16 bytes 41-00-42-00 and the
        /// text "AB". Every call, including one with null t, writes the input hex, the UTF-16 hex
        /// and the text to the user log.
        /// </summary>
        public static String SetTextString(Byte[] t, int indexBeg, int len)
        {

            StringBuilder txt = new StringBuilder();
            StringBuilder logMes = new StringBuilder(string.Format("SetTextString {0}  ", getDataText(t)));
            if (t != null)
            {
              
                Byte[] s = t;
                // A sub-array is copied only when the range is not the whole array; otherwise the
                // input is converted directly.
                if (indexBeg != 0 || len != t.Length)
                {
                    s=new byte[len];
                    System.Array.Copy(t, indexBeg, s, 0, len);
                }
                byte[] ss = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(1251), System.Text.Encoding.Unicode
                    , s);
                logMes.AppendFormat ("{0} ",getDataText(ss));
                if (ss != null)  txt.Append(System.Text.Encoding.Unicode.GetString(ss));
                logMes.AppendFormat("{0}",txt.ToString());
            }
            PelreVikMain.AddUserLogEntry(logMes.ToString());
            return txt.ToString();
        }
       

    public static Byte[] GetTextString(String  text)
        {
            // Encodes text as cp1251 bytes by converting its UTF-16 bytes, the reverse of
            // SetTextString, and logs the text with both byte forms. text must not be null,
            // because Encoding.Unicode.GetBytes throws on null. Worked case: "AB" gives
            // {0x41,0x42}.
            StringBuilder logMes = new StringBuilder(string.Format("GetTextString {0}  ", (text) ));
            logMes.AppendFormat("{0} ", getDataText(System.Text.Encoding.Unicode.GetBytes(text)));
            byte[]  ret =System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.GetEncoding(1251), 
                 System.Text.Encoding.Unicode.GetBytes(text));
            
            
            logMes.AppendFormat("{0} ", getDataText(ret));
            PelreVikMain.AddUserLogEntry(logMes.ToString());
            return ret; 
        }

        #region SetBit/ClearBit/TestBit

        /// <summary>
        /// Установка бита
        /// </summary>
        /// <param name="Byte"></param>
        /// <param name="Bit"></param>
        public static void SETBIT(ref byte Byte, byte Bit)
        {
            // The shift is done in int and then truncated to a byte, so a Bit of 8 or more leaves
            // the value unchanged. Worked case: 0x05 with Bit 1 becomes 0x07.
            Byte = (byte)(Byte | (byte)(0x01 << Bit));
        }

        /// <summary>
        /// Установка бита
        /// </summary>
        /// <param name="Val"></param>
        /// <param name="Bit"></param>
        public static void SETBIT(ref int Val, byte Bit)
        {
            // C# masks an int shift count to its low five bits, so a Bit of 32 acts like 0 and
            // sets bit 0.
            Val = Val | (0x01 << Bit);
        }

        /// <summary>
        /// Сброс бита
        /// </summary>
        /// <param name="Byte"></param>
        /// <param name="Bit"></param>
        public static void CLEARBIT(ref byte Byte, byte Bit)
        {
            // Worked case: 0x07 with Bit 0 becomes 0x06. As with SETBIT, a Bit of 8 or more has no
            // effect on a byte.
            Byte = (byte)(Byte & (byte)~(0x01 << Bit));
        }

        /// <summary>
        /// Сброс бита
        /// </summary>
        /// <param name="Val"></param>
        /// <param name="Bit"></param>
        public static void CLEARBIT(ref int Val, byte Bit)
        {
            Val = Val & ~(0x01 << Bit);
        }

        /// <summary>
        /// Проверка состояния бита
        /// </summary>
        /// <param name="Byte"></param>
        /// <param name="Bit"></param>
        /// <returns></returns>
        public static bool TESTBIT(byte Byte, byte Bit)
        {
            // Worked case: 0x04 with Bit 2 gives true, and with Bit 1 gives false. Bits 8 and up
            // always test false for a byte.
            if ((Byte & (0x01 << Bit)) != 0x00)
                return true;
            else
                return false;
        }

        #endregion

        public static bool IsUneChar(byte[] a, byte prob, int start_index)
        {
            // True when every byte from start_index to the end equals prob. It is also true when
            // start_index is at or past the end, because the range is empty. CompareBytearrays
            // uses it to check that a longer array has only zero padding.
            for (int i = start_index; i < a.Length; i++)
                if (a[i] != prob)
                    return false;
            return true;
        }
        #region  TEstconctiong CU


        public static bool isCorrectAddressIOBunc(PelreVik.CfgDataSet.ph_bunsRow bunc, PelreVik.CfgDataSet.modbus_state_eventRow er)
        {
            // Checks that an event's (A1, A0) address pair is one of the accepted pairs for this
            // pump configuration. If either address is 0, the check is not applied and the result
            // is true.
            bool ret = false;
            if (er.address_A0 != 0 && er.address_A1 != 0)
            {
                PUMP_STATION_MODE ps_code = ZBUSBase.GetPSModeCode(bunc.pumpconfig);
                string infoT = " ";
                byte fromKau=4;
                // A_1s and A_0s are parallel arrays: element i of each forms one accepted pair,
                // giving 13 pairs in all. The first A1 is replaced below for most modes.
                byte[] A_1s= {4, 7, 240, 7, 7, 7, 7, 7, 7, 240, 7, 240, 7}; ;
                byte[] A_0s = { 17,30,30,31,32,33,34,35,36,36,37,37,53}; ;
                // For the two half modes the first A1 stays as initialized. For any other mode it
                // becomes the A1 that GetA1PRIVODBunc gives for output index 3; for PSMODE_BASE
                // that is 84, so the first pair becomes (84, 17).
                if (ps_code != PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT && ps_code != PUMP_STATION_MODE.PSMODE_HALF_BASE)
                {
                    GetA1PRIVODBunc(ps_code,  ref infoT,  ref fromKau,  3);
                    A_1s[0] = fromKau;
                }
                for (int i = 0; i < A_1s.Length; i++)
                {
                    // The search is linear and stops at the first pair matching both addresses. An
                    // address matching only one half of a pair does not count.
                    if (A_1s[i] == er.address_A1 && A_0s[i] == er.address_A0)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            else ret = true;
            return ret;
        }

        #endregion
        

        public static string GetStringByCode(Zone_Type_in_ModBus notice)
        {
            string res = "";
            // Only the two listed zone types have text, and the returned texts include leading and
            // trailing spaces. Any other value returns an empty string.
            switch (notice)
            {
                case Zone_Type_in_ModBus.Zone_Kontrol:
                    res = " Контроля ";
                    break;
                case Zone_Type_in_ModBus.Zone_Work:
                    res = " Срабатывания ";
                    break;
                default:
                    break;
            }
            return res;
        }

        public static string FormStringAddressM(UInt64 address)
        {
            // Splits the address into address/16 and address%16 and shows the raw value in
            // brackets. Worked case: 35 gives " 002.03 [0035]", since 35/16 is 2 and 35%16 is 3.
            return string.Format(" {0:d3}.{1:d2} [{2:d4}]", address / 16, address % 16 == 00 ? 0 : address % 16, address);
        }

        /// <summary>
        /// Формирует строку в виде [2222]
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string FormStringAddressMOne(UInt64 address)
        {
            // Worked case: 35 gives "  [0035]". Values above 9999 print in full.
            return string.Format("  [{0:d4}]", address);
        }

        /// <summary>
        /// из 2222 выводит 222
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string FormStringAddressMOneReg(UInt64 address)
        {
            // Worked case: 35 gives "2", with no zero padding.
            return string.Format("{0:d}", address / 16);
        }

        /// <summary>
        /// из 2222  выводит .22
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string FormStringAddressMOneOff(UInt64 address)
        {
            // Worked case: 35 gives "3", and 32 gives "0".
            return string.Format("{0:d}", address % 16 == 00 ? 0 : address % 16);
        }

        public static void GetA1PRIVODBunc(PUMP_STATION_MODE mode, ref string txt_pr,ref byte A1 , int i)
        {
        // Sets the caption and the A1 address of output i, 0 to 5, for the given pump mode. An i
        // outside that range leaves both ref values unchanged. Modes not listed leave both
        // unchanged as well, so callers must preset their defaults, as isCorrectAddressIOBunc does
        // with fromKau = 4.
        switch ( mode)
            {
                case PUMP_STATION_MODE.PSMODE_2MFP_RPN_3VALVES:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Задвижка"; A1 = 99; }
                    if (i == 3) { txt_pr = "Пр.4: Задвижка"; A1 = 100; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: Задвижка"; A1 = 102; }
                    break;
                case PUMP_STATION_MODE.PSMODE_3MFP_RFP_JOCKEY_DRENAGE:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: ОПН"; A1 = 22; }
                    break;
                case PUMP_STATION_MODE.PSMODE_4MFP_RFP_DRENAGE:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: ОПН"; A1 = 19; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: ОПН"; A1 = 22; }
                    break;
                case PUMP_STATION_MODE.PSMODE_4MFP_RFP_JOCKEY:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: ОПН"; A1 = 20; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: ОПН"; A1 = 22; }
                    break;
                case PUMP_STATION_MODE.PSMODE_5MFP_RFP:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: ОПН"; A1 = 19; }
                    if (i == 3) { txt_pr = "Пр.4: ОПН"; A1 = 20; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: ОПН"; A1 = 22; }
                    break;
                case PUMP_STATION_MODE.PSMODE_ACCUMULATOR_TANK:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: Задвижка"; A1 = 100; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: Компрессор"; A1 = 70; }
                    break;
                case PUMP_STATION_MODE.PSMODE_2OPN_RPN_JOCKEY:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: Жокей"; A1 = 52; }
                    if (i == 4) { txt_pr = "Пр.5: Задвижка"; A1 = 101; }
                    if (i == 5) { txt_pr = "Пр.6: Задвижка"; A1 = 102; }
                    break;
                case PUMP_STATION_MODE.PSMODE_OPN_RPN_2JOCKEY:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: ОПН"; A1 = 20; }
                    if (i == 4) { txt_pr = "Пр.5: Задвижка"; A1 = 101; }
                    if (i == 5) { txt_pr = "Пр.6: Задвижка"; A1 = 102; }
                    break;
                case PUMP_STATION_MODE.PSMODE_AIR_DIRECTION:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: Компрессор"; A1 = 70; }
                    break;
                case PUMP_STATION_MODE.PSMODE_BASE:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: Компрессор"; A1 = 70; }
                    break;
                case PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_1:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: ОНД"; A1 = 131; }
                    if (i == 3) { txt_pr = "Пр.4: Задвижка"; A1 = 100; }
                    if (i == 4) { txt_pr = "Пр.5: Задвижка"; A1 = 101; }
                    if (i == 5) { txt_pr = "Пр.6: РНД"; A1 = 150; }
                    break;
                case PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_2:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: ОНД"; A1 = 131; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: РНД"; A1 = 150; }
                    break;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_1:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: ЦН"; A1 = 115; }
                    if (i == 3) { txt_pr = "Пр.4: Задвижка"; A1 = 100; }
                    if (i == 4) { txt_pr = "Пр.5: Задвижка"; A1 = 101; }
                    if (i == 5) { txt_pr = "Пр.6: ЦН"; A1 = 118; }
                    break;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_2:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: ЦН"; A1 = 115; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: ЦН"; A1 = 118; }
                    break;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_3:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: ЦН"; A1 = 115; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ЦН"; A1 = 117; }
                    if (i == 5) { txt_pr = "Пр.6: ЦН"; A1 = 118; }
                    break;
                case PUMP_STATION_MODE.PSMODE_DRENAGE_TANK_VALVE:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Задвижка"; A1 = 99; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: ОПН"; A1 = 22; }
                    break;
                case PUMP_STATION_MODE.PSMODE_OPN2_RPN_JOCKEY_DP2:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: ОПН"; A1 = 21; }
                    if (i == 5) { txt_pr = "Пр.6: Жокей"; A1 = 86; }
                    break;
                case PUMP_STATION_MODE.PSMODE_UNKNOWN:
                    // Unlike the other cases, A1 is set to 240 for every i, including values
                    // outside 0 to 5; only the caption depends on i.
                    A1 = 240;
                    if (i == 0) txt_pr = "Пр.1: Не задан";
                    if (i == 1) txt_pr = "Пр.2: Не задан";
                    if (i == 2) txt_pr = "Пр.3: Не задан";
                    if (i == 3) txt_pr = "Пр.4: Не задан";
                    if (i == 4) txt_pr = "Пр.5: Не задан";
                    if (i == 5) txt_pr = "Пр.6: Не задан";
                    break;
                case PUMP_STATION_MODE.PSMODE_VALVE_ON_INPUT:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    if (i == 3) { txt_pr = "Пр.4: Дренаж"; A1 = 84; }
                    if (i == 4) { txt_pr = "Пр.5: Задвижка"; A1 = 101; }
                    if (i == 5) { txt_pr = "Пр.6: Компрессор"; A1 = 70; }
                    break;
                // The half modes define outputs 0 to 2 only. For i of 3 or more the ref values are
                // left unchanged.
                case PUMP_STATION_MODE.PSMODE_HALF_BASE:
                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Жокей"; A1 = 51; }
                    break;
                case PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT:

                    if (i == 0) { txt_pr = "Пр.1: ОПН"; A1 = 17; }
                    if (i == 1) { txt_pr = "Пр.2: РПН"; A1 = 34; }
                    if (i == 2) { txt_pr = "Пр.3: Задвижка"; A1 = 99; }
                    break;
                default:
                    break;
            }

        }

       public static UInt64 setAddressFields(Byte[] adrfields)
        {
            // Packs eight bytes into one address, little-endian: element 0 is the low byte. The
            // array needs at least eight elements, and any extra ones are ignored. Worked case:
            // {0x05,0x03,0,0,0,0,0,0} gives 0x0305.
            UInt64 val = 0;
            val += adrfields[0];
            val += (UInt64)adrfields[1] << 8;
            val += (UInt64)adrfields[2] << 16;
            val += (UInt64)adrfields[3] << 24;
            val += (UInt64)adrfields[4] << 32;
            val += (UInt64)adrfields[5] << 40;
            val += (UInt64)adrfields[6] << 48;
            val += (UInt64)adrfields[7] << 56;
            return val;

        }

        public static Byte[] getAddressFields(UInt64 adr)
        {

            // The exact inverse of setAddressFields: element 0 is the low byte. A value built as
            // parent*0x100 + x therefore has x in element 0 and the parent's low byte in element
            // 1.
            return new Byte[] { (Byte)(adr & 0x00000000000000FF),(Byte)((adr & 0x000000000000FF00)>>8),
                                  (Byte)((adr & 0x0000000000FF0000) >> 16),(Byte)((adr & 0x00000000FF000000) >> 24),
                                   (Byte)((adr & 0x000000FF00000000) >> 32),(Byte)((adr & 0x0000FF0000000000) >> 40),
                                    (Byte)((adr & 0x00FF000000000000) >> 48),(Byte)((adr & 0xFF00000000000000) >> 56)
            };

        }

        public static String getAddressText(UInt64 adr)
        {
          Byte[] t=  getAddressFields(adr);
          StringBuilder s = new StringBuilder();
            // Prints the bytes from most significant to least, each as two uppercase hex digits,
            // followed by a trailing space. Worked case: 0x0305 gives
            // "[00][00][00][00][00][00][03][05] ".
            s.AppendFormat("[{0}][{1}][{2}][{3}][{4}][{5}][{6}][{7}] ", t[7].ToString("X2"), t[6].ToString("X2"), t[5].ToString("X2"),
            t[4].ToString("X2"), t[3].ToString("X2"), t[2].ToString("X2"), t[1].ToString("X2"), t[0].ToString("X2")); ;
          return s.ToString();

        }

        public static String getDataText(uint[] data)
        {
            if (data == null) return " ";
            return getDataText(data, data.Length);
        }

        public static String getDataText(List<int> dataL)
        {
            // The int[] does not match the uint[] or byte[] overloads, so the call goes to the
            // System.Array overload and prints each int in hex, without padding beyond two digits.
            // Worked case: {255, 4096} gives "FF-1000". A null list throws on ToArray.
            int[] data = dataL.ToArray();
            if (data == null) return " ";
            return getDataText(data);
        }

        public static String getDataText(uint[] data,int Len)
        {
            StringBuilder s = new StringBuilder();
            if (data != null)
            {
                // Len is clamped to the array length, so a larger Len prints the whole array and a
                // negative Len prints nothing.
                int len = Len <= data.Length ? Len : data.Length;
                // Each uint is split into its four bytes in machine order by BitConverter, and the
                // groups are joined with "--". Worked case on a little-endian machine: {1, 2}
                // gives "01-00-00-00--02-00-00-00".
                for (int i = 0; i < len; i++) if (i == 0) s.AppendFormat("{0}", getDataText(BitConverter.GetBytes(data[i])));
                    else s.AppendFormat("--{0}", getDataText(BitConverter.GetBytes(data[i])));
            }
            return s.ToString();
        }

        public static String getDataText(this Byte[] data)
        {
            if (data == null) return " ";
            return getDataText(data, data.Length);
        }

        public static String getDataTextD(Byte[] data)
        {
            if (data == null) return " ";
            return getDataTextD(data, data.Length);
        }

        public static String getDataTextObj(object[] data)
        {
            if (data == null) return " ";
            return getDataTextObj(data, data.Length);
        }

        public static String getDataText(Byte[] data, int Len)
        {
            StringBuilder s = new StringBuilder();
            if (data != null)
            {
                int len = Len <= data.Length ? Len : data.Length;
                // Worked case: {0x0A, 0xFF} gives "0A-FF". An empty array gives an empty string,
                // while a null array, through the one-argument overload, gives a single space.
                for (int i = 0; i < len; i++) if (i == 0) s.AppendFormat("{0}", data[i].ToString("X2"));
                    else s.AppendFormat("-{0}", data[i].ToString("X2"));
            }
            return s.ToString();
        }

        public static String getDataTextD(Byte[] data, int Len)
        {
            StringBuilder s = new StringBuilder();
            if (data != null)
            {
                int len = Len <= data.Length ? Len : data.Length;
                // Worked case: {10, 255} gives "010-255".
                for (int i = 0; i < len; i++) if (i == 0) s.AppendFormat("{0}", data[i].ToString("d3"));
                    else s.AppendFormat("-{0}", data[i].ToString("d3"));
            }
            return s.ToString();
        }

        public static String getDataTextObj(object[] data, int Len)
        {
            StringBuilder s = new StringBuilder();
            if (data != null)
            {
                int len = Len <= data.Length ? Len : data.Length;
                for (int i = 0; i < len; i++) {
                    // Each element must be a boxed UInt16, because the unboxing cast throws for
                    // any other type. Null elements are skipped, but the separator still depends
                    // on the index, so {null, (ushort)5} gives "-005".
                    if (data[i] != null)
                    {
                        if (i == 0) s.AppendFormat("{0}", ((UInt16)data[i]).ToString("d3"));
                        else s.AppendFormat("-{0}", ((UInt16)data[i]).ToString("d3"));
                    }
                
                }
            }
            return s.ToString();
        }
        
        public static String getDataText(System.Array data)
        {
            StringBuilder s = new StringBuilder();
            if (data != null)
            {
                // Each element is boxed and formatted as X2, which suits integral element types.
                // No length clamp is applied here.
                for (int i = 0; i < data.Length; i++) if (i == 0) s.AppendFormat("{0:X2}", data.GetValue(i));
                    else s.AppendFormat("-{0:X2}", data.GetValue(i));
            }
            return s.ToString();
        }
        
       

        public static  bool CompareBytearrays(byte[] a1, byte[] a2, int start_index)
        {
            // Compares two arrays from start_index up to the shorter length, treating a longer
            // array as equal only if its extra tail is all zero. Worked case: {1,2} against
            // {1,2,0,0} is true, and against {1,2,0,1} is false. Two null arrays are equal;
            // exactly one null gives false.
            if (a1 == a2 || (a1 == null && a2 == null))
            {
                return true;
            }
            if (a1 == null || a2 == null)
            {
                return false;
            }
            int s = a1.Length;
            if (a1.Length != a2.Length)
            {
                if (a1.Length < a2.Length)
                {
                    if (!IsUneChar(a2, 0x00, a1.Length))
                    {
                        return false;
                    }
                    s = a1.Length;
                }
                else 
                {
                    if (!IsUneChar(a1, 0x00, a2.Length))
                    {
                        return false;
                    }
                    s = a2.Length;
                }
                
            }
            // A start_index at or beyond the shorter length skips the loop and returns true once
            // any padding check has passed.
            for (int i = start_index; i < s; i++)
                if (a1[i] != a2[i])
                {
                    return false;
                }
            return true;
        }

        public static bool CompareByteArraysLen(byte[] a1, byte[] a2, int start_index,int len)
        {
            // Uses the same start index in both arrays.
            return CompareByteArraysLen(a1, start_index, a2, start_index, len);
        }

        public static bool CompareByteArraysLen(byte[] a1,int start_index1, byte[] a2, int start_index2, int len)
        {
            // The same reference, including two nulls, counts as equal. Otherwise both arrays must
            // be non-null, or the Length check throws.
            if (a1 == a2) return true;
            // A window that runs past either array gives false instead of an index error. Worked
            // case: an array of length 4 with start 2 and len 3 needs 5 bytes, so the result is
            // false.
            if (a1.Length<start_index1+len || a2.Length< start_index2 + len)
            {
                return false;
            }

            for (int i = 0; i < len; i++)
                if (a1[i + start_index1] != a2[i + start_index2]) {
                    return false;
                }
            return true;
        }


        public static string GetParamStringByCode(Param_cod rtmode)
        {
            string res = "";
            // Maps each code to its NAME_ constant. Any value outside the enum returns an empty
            // string.
            switch (rtmode)
            {
                case Param_cod.COD_UNKNOWN:
                    res = NAME_UNKNOWN;
                    break;
                case Param_cod.COD_MODIFICATION:
                    res = NAME_MODIFICATION;
                    break;
                case Param_cod.COD_ALGORITM:
                    res = NAME_ALGORITM;
                    break;
                case Param_cod.COD_DELAY:
                    res = NAME_DELAY;
                    break;
                case Param_cod.COD_DURATION:
                    res = NAME_DURATION;
                    break;
                case Param_cod.COD_MANUAL_CONTROL:
                    res = NAME_MANUAL_CONTROL;
                    break;
                case Param_cod.COD_GROUP_START:
                    res = NAME_GROUP_START;
                    break;
                case Param_cod.COD_GROUP_FINAL:
                    res = NAME_GROUP_FINAL;
                    break;
                case Param_cod.COD_ZONE_START:
                    res = NAME_ZONE_START;
                    break;
                case Param_cod.COD_ZONE_FINAL:
                    res = NAME_ZONE_FINAL;
                    break;
                case Param_cod.COD_TYPE_SH:
                    res = NAME_TYPE_SH;
                    break;
                case Param_cod.COD_SCHEME:
                    res =NAME_SCHEME;
                    break;
                case Param_cod.COD_DOUBLE_VIOLATION:
                    res = NAME_DOUBLE_VIOLATION;
                    break;
                case Param_cod.COD_AUTO_RESET:
                    res = NAME_AUTO_RESET;
                    break;
                case Param_cod.COD_NO_OFF:
                    res =NAME_NO_OFF;
                    break;
                case Param_cod.COD_ZONE:
                    res = NAME_ZONE;
                    break;
                case Param_cod.COD_TEXT:
                    res = NAME_TEXT;
                    break;
                case Param_cod.COD_TYPE_Z:
                    res = NAME_TYPE_Z;
                    break;
                case Param_cod.COD_JOINT:
                    res = NAME_JOINT;
                    break;
                case Param_cod.COD_COMMON:
                    res = NAME_COMMON;
                    break;
                case Param_cod.COD_PAR_TYPE:
                    res =  NAME_PAR_TYPE;
                    break;
                case Param_cod.COD_PAR_BASE:
                    res = NAME_PAR_BASE;
                    break;
                case Param_cod.COD_PAR_BTP:
                    res = NAME_PAR_BTP;
                    break;
                case Param_cod.COD_EXIST:
                    res = NAME_EXIST;
                    break;
                case Param_cod.COD_GROUP_ALL :
                    res =NAME_GROUP_ALL;
                    break;
                case Param_cod.COD_SH_ALL:
                    res = NAME_SH_ALL;
                    break;
                case Param_cod.COD_DESCRIPTION:
                    res = NAME_DESCRIPTION;
                    break;
                case Param_cod.COD_SOUND_OFF:
                    res =NAME_SOUND_OFF;
                    break;
                default:
                    res ="";
                    break;
            }
            return res;
        }

        public static Param_cod GetParamCodeByString(string  rtmode)
        {
            // Reverses GetParamStringByCode with exact, case-sensitive matching. Any text that is
            // not one of the NAME_ constants, including null, leaves the result at COD_UNKNOWN.
            // Because all the names are distinct, converting a code to its name and back returns
            // the same code.
            Param_cod res = Param_cod.COD_UNKNOWN;
            switch (rtmode)
            {
                case NAME_UNKNOWN:
                    res = Param_cod.COD_UNKNOWN;
                    break;
                case NAME_MODIFICATION:
                    res =Param_cod.COD_MODIFICATION;
                    break;
                case NAME_ALGORITM:
                    res = Param_cod.COD_ALGORITM;
                    break;
                case NAME_DELAY:
                    res =Param_cod.COD_DELAY;
                    break;
                case NAME_DURATION:
                    res =Param_cod.COD_DURATION;
                    break;
                case NAME_MANUAL_CONTROL:
                    res = Param_cod.COD_MANUAL_CONTROL;
                    break;
                case NAME_GROUP_START:
                    res =Param_cod.COD_GROUP_START;
                    break;
                case NAME_GROUP_FINAL:
                    res = Param_cod.COD_GROUP_FINAL;
                    break;
                case NAME_ZONE_START: 
                    res = Param_cod.COD_ZONE_START;
                    break;
                case NAME_ZONE_FINAL :
                    res =Param_cod.COD_ZONE_FINAL;
                    break;
                case NAME_TYPE_SH :
                    res =Param_cod.COD_TYPE_SH;
                    break;
                case NAME_SCHEME :
                    res = Param_cod.COD_SCHEME;
                    break;
                case NAME_DOUBLE_VIOLATION :
                    res = Param_cod.COD_DOUBLE_VIOLATION;
                    break;
                case NAME_AUTO_RESET:
                    res =Param_cod.COD_AUTO_RESET;
                    break;
                case NAME_NO_OFF :
                    res = Param_cod.COD_NO_OFF;
                    break;
                case NAME_ZONE:
                    res =Param_cod.COD_ZONE;
                    break;
                case NAME_TEXT:
                    res =Param_cod.COD_TEXT;
                    break;
                case NAME_TYPE_Z:
                    res = Param_cod.COD_TYPE_Z;
                    break;
                case NAME_JOINT:
                    res = Param_cod.COD_JOINT  ;
                    break;
                case NAME_COMMON:
                    res = Param_cod.COD_COMMON;
                    break;
                case NAME_PAR_TYPE:
                    res = Param_cod.COD_PAR_TYPE;
                    break;
                case NAME_PAR_BASE:
                    res = Param_cod.COD_PAR_BASE;
                    break;
                case NAME_PAR_BTP:
                    res = Param_cod.COD_PAR_BTP;
                    break;
                case NAME_EXIST:
                    res = Param_cod.COD_EXIST;
                    break;
                case NAME_GROUP_ALL :
                    res =Param_cod.COD_GROUP_ALL;
                    break;
                case NAME_SH_ALL:
                    res =Param_cod.COD_SH_ALL;
                    break;
                case NAME_DESCRIPTION :
                    res =Param_cod.COD_DESCRIPTION;
                    break;
                case NAME_SOUND_OFF :
                    res =Param_cod.COD_SOUND_OFF;
                    break;
            }
            return res;
        }
}
}
