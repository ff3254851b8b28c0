/*
 * Base window for editing a device's network settings. Derived forms pass their IP, mask, gateway
 * and port controls into these helpers, which copy values between the controls and one tcp_ip row
 * of the CfgDataSet held in b_tcp_row. The Set methods fill controls from that row, or with
 * defaults when there is no row. The Work_Leave overloads copy control values back into the row as
 * fields are left, and Work_Enter proposes a gateway from the IP and mask. IsErrorIPValue checks
 * one field at a time and shows its message at once. The OKBtnClick overloads run only when
 * IsEForm is set: they call ProverkaIPAdress to sum error bits over the row, then ask whether to
 * go back and edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PelreVik
{
    /// <summary>
    /// Форма редактирования информации о  сетевом контроллере / концентраторе/ панели ПЕ/ тепловом ПЛК/ Ариадна панель
    /// </summary>
    public class PHEForm : Form
    {

        /// <summary>
        /// Device type the form edits; it stays MODBUS_ADAPTER_RW until a caller sets AdapterTyp.
        /// </summary>
        private ZBUS.DEVICES adapterTyp = ZBUS.DEVICES.MODBUS_ADAPTER_RW;
        /// <summary>
        /// Указывает  тип адаптера 
        /// </summary>
        public ZBUS.DEVICES AdapterTyp
        {
            get { return adapterTyp; }
            set { adapterTyp = value; }
        }



        /// <summary>
        /// Сохраняет конфигурацитю формы 
        /// 
        /// </summary>
        public virtual void SaveForm()
        {
            // The base version only writes a log entry and stores nothing.
            PelreVikMain.AddUserLogEntry("PHEForm : SaveForm()");
        }



        /// <summary>
        /// When false, every OKBtnClick overload skips all checks and returns true, so the form
        /// accepts whatever the row holds.
        /// </summary>
        private bool isEForm = false;
        /// <summary>
        /// Указывает, что форма имеет интерфейс E
        /// </summary>
        public bool IsEForm
        {
            get
            {
                return isEForm;
            }
            set
            {
                isEForm = value;
            }
        }




        /// <summary>
        /// Очищает панель  при закрытии формы
        /// </summary>
        /// <param name="typeDef"></param>
        public void ClearForFormClosing(ZBUS.DEVICES typeDef)
        {
            // typeDef must match the runtime class of this form, because each handled case casts
            // this to a concrete form and a mismatch throws InvalidCastException. Types listed
            // with an empty body, and any type not listed at all, leave the panel untouched.
            switch (typeDef)
            {
                case ZBUS.DEVICES.UNITEST_LC:
                    UNITESTLCForm frmLC = (UNITESTLCForm)this;
                    PelreVikMain.AddUserLogEntry("UNITEST_LCForm: ClearForFormClosing");
                    frmLC.ClearDevicePanel();
                    break;
                case ZBUS.DEVICES.HOCHIKI_LC:
                    HOCHIKILCForm frmLC2 = (HOCHIKILCForm)this;
                    PelreVikMain.AddUserLogEntry("HOCHIKILCForm: ClearForFormClosing");
                    frmLC2.ClearDevicePanel();
                    break;
                case ZBUS.DEVICES.MODBUS_ADAPTER_RTU:
                    ModBusAdapterRTUForm frmMBArtu = (ModBusAdapterRTUForm)this;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterRTUForm: ClearForFormClosing");
                    frmMBArtu.ClearDevicePanel();
                    break;
                // Three Modbus adapter variants share one form class and therefore one cleanup
                // path.
                case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                case ZBUS.DEVICES.MODBUS_ADAPTER_RO:
                case ZBUS.DEVICES.MODBUS_ADAPTERMB_RW:
                    ModBusAdapterForm frmMBA = (ModBusAdapterForm)this;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: ClearForFormClosing");
                    frmMBA.ClearDevicePanel();
                    break;
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    PHNetForm frmnPHN = (PHNetForm)this;
                    PelreVikMain.AddUserLogEntry("PHNetForm:ClearForFormClosing");
                    frmnPHN.ClearDevicePanel();
                    break;
                case ZBUS.DEVICES.PH_ROUTER:
                case ZBUS.DEVICES.PH_E_ROUTER:
                    FireRouterForm frmFireRouter = (FireRouterForm)this;
                    PelreVikMain.AddUserLogEntry("FireRouterForm: ClearForFormClosing");
                    frmFireRouter.ClearDevicePanel();
                    break;
                // These device kinds need no panel cleanup here; the cases only end the switch.
                case ZBUS.DEVICES.REMOTE_TABLE:
                    break;
                case ZBUS.DEVICES.ARIADNA_PANEL:
                    break;
                case ZBUS.DEVICES.PUMP_STATION_6:
                    break;
                case ZBUS.DEVICES.PUMP_STATION_10:
                    break;
                case ZBUS.DEVICES.FEM_GAS:
                    break;
                case ZBUS.DEVICES.SHLZ:
                    break;
            }
        }

        /// <summary>
        /// Метод обработки завершения задания параметров формы  P 
        /// </summary>
        /// <param name="cdata"></param>
        public bool OKBtnClick(CfgDataSet cdata,
                CynoVio.IPAddressControlOld ctrIP,
                CynoVio.IPAddressControlOld ctrM,
                CynoVio.IPAddressControlOld ctrS,
                NumericUpDown nD, NumericUpDown nU,
                CynoVio.IPAddressControlOld ctrSIP,
                CynoVio.IPAddressControlOld ctrRSIP,
                List<uint> existAddress,
                object sender, EventArgs e)
        {
            // res is never changed, so the method returns true unless the user chooses to go back
            // and edit.
            bool res = true;
            if (IsEForm)
            {
                uint errorIP = 0;
                string dopMsg = "";
                // With no row assigned, errorIP stays 0, so the method only resets ctrIP's colour
                // and returns true.
                if (this.b_tcp_row != null)
                {

                    CfgDataSet.devicesRow b_devicest = null;
                    CfgDataSet.devicesRow b_devicesd = null;
                    // Selects devices whose address lies between 1 and 255 from the device table.
                    string filler = "address >0 AND address<256 ";
                    CfgDataSet.devicesRow[] arrdev = (CfgDataSet.devicesRow[])cdata.devices.Select(filler);
                    // The paired-device sync runs only when exactly two such devices exist. The
                    // one with the higher address is treated as the adjacent device, and its
                    // tcp_ip row is the one that gets overwritten.
                    if ((arrdev != null) && (arrdev.Length == 2))
                    {
                        if (arrdev[0].address < arrdev[1].address)
                        {
                            b_devicest = arrdev[0];
                            b_devicesd = arrdev[1];
                        }
                        else
                        {
                            b_devicest = arrdev[1];
                            b_devicesd = arrdev[0];
                        }
                        
                        

                        // Gets or creates the adjacent device's tcp_ip row. AcceptChanges commits
                        // every pending change in the tcp_ip table, not just the new row, and the
                        // row is looked up again after it is added.
                        CfgDataSet.tcp_ipRow c_tcp_row = cdata.tcp_ip.FindByaddress(b_devicesd.address);
                        if (c_tcp_row == null)
                        {
                            c_tcp_row = cdata.tcp_ip.Newtcp_ipRow();
                            c_tcp_row.address = b_devicesd.address;
                            cdata.tcp_ip.Addtcp_ipRow(c_tcp_row);
                            cdata.tcp_ip.AcceptChanges();
                            c_tcp_row = cdata.tcp_ip.FindByaddress(b_devicesd.address);
                        }
                        //Смежный прибор
                        if (c_tcp_row != null)
                        {
                            // The adjacent device receives the same main and down addresses, IP
                            // value and ports as this one.
                            c_tcp_row.IPAdres = this.b_tcp_row.IPAdres;
                            c_tcp_row.Maska = this.b_tcp_row.Maska;
                            c_tcp_row.Shlus = this.b_tcp_row.Shlus;
                            c_tcp_row.IpAdresDown = this.b_tcp_row.IpAdresDown;
                            c_tcp_row.MaskaDown = this.b_tcp_row.MaskaDown;
                            c_tcp_row.ShlusDown = this.b_tcp_row.ShlusDown;
                            c_tcp_row.IPValue = this.b_tcp_row.IPValue;
                            c_tcp_row.PortIn = this.b_tcp_row.PortIn;
                            c_tcp_row.PortOut = this.b_tcp_row.PortOut;

                            // The service addresses are crossed over: this row's adjacent IP
                            // becomes the other device's service IP, and this row's service IP
                            // becomes its adjacent IP. Each side therefore names the other as its
                            // neighbour.
                            c_tcp_row.IPServiseAdres = this.b_tcp_row.AdjacentIP;
                            c_tcp_row.AdjacentIP = this.b_tcp_row.IPServiseAdres;
                        }
                        //Проверяем сервисный IP , Ip и маску
                        bool retb = MainForm.isAdrAndShlus(this.b_tcp_row.IpAdresDown, this.b_tcp_row.MaskaDown,
                                                           this.b_tcp_row.IPServiseAdres);


                        // The service IP must share a subnet with the down IP under the down mask.
                        // Each failed check in this block adds 2 to errorIP and appends its text
                        // to dopMsg.
                        if (!retb)
                        {
                            errorIP = errorIP + 2;
                            dopMsg = dopMsg + " Ip адрес и служебный Ip адрес не в одной подсети ";
                        }
                        //Проверяем широковещательность сервисного IP                        
                        bool isBroadcast;
                        // A false result counts as an error. The broadcast-or-multicast flag is
                        // returned but is not used to choose the message here.
                        retb = MainForm.isAdrUnicast(this.b_tcp_row.IPServiseAdres, this.b_tcp_row.Maska, this.b_tcp_row.Shlus,
                                         existAddress, out isBroadcast);
                        if (!retb)
                        {
                            errorIP = errorIP + 2;
                            dopMsg = dopMsg + "Cлужебный Ip адрес широковещательный ";
                        }
                        //Проверяем сервисный IP , резервный Ip  и маску
                        retb = MainForm.isAdrAndShlus(this.b_tcp_row.AdjacentIP, this.b_tcp_row.MaskaDown,
                                                      this.b_tcp_row.IPServiseAdres);


                        // Same-subnet test between the adjacent IP and the service IP, using the
                        // down mask.
                        if (!retb)
                        {
                            errorIP = errorIP + 2;
                            dopMsg = dopMsg + "Cлужебный Ip адрес и служебный Ip адрес смежного прибора не в одной подсети ";
                        }
                        //Проверяем широковещательность сервисного IP резервной платы
                        retb = MainForm.isAdrUnicast(this.b_tcp_row.AdjacentIP, this.b_tcp_row.Maska, this.b_tcp_row.Shlus,
                                          existAddress, out isBroadcast);
                        // Unicast test for the adjacent IP, done with the main mask and gateway.
                        if (!retb)
                        {
                            errorIP = errorIP + 2;
                            dopMsg = dopMsg + "Cлужебный Ip адрес резервной платы широковещательный ";
                        }
                    }
                    // Built from the whole data set and keyed by numeric IP; ProverkaIPAdress
                    // reads it to find IPs held by more than one device. The main-interface check
                    // runs whether or not the pair sync above ran.
                    SortedList<uint, AdrDouble> doubleIPAdr = MainForm.CountIPEqual(cdata);
                    bool rez;
                    // With flag true the main interface (IPAdres, Maska, Shlus) is checked. A
                    // duplicate adds 1, a subnet fault adds 2 and a broadcast or multicast fault
                    // adds 4.
                    ProverkaIPAdress(this.b_tcp_row, true, this.b_tcp_row.IPValue, ref dopMsg, ref errorIP, doubleIPAdr, existAddress, out rez);
                }
                // On any error the user is asked whether to change the values. Yes sets
                // DialogResult to None, which keeps a modal form open, marks ctrIP red and returns
                // false. No falls through and returns true, which accepts the values as they are.
                if (errorIP != 0)
                {
                    if (MessageBox.Show(String.Format("Ошибка при задании интерфейсных параметров {0} . Изменить ? ", dopMsg),
                                            "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DialogResult = DialogResult.None;
                        ctrIP.BackColor = Color.Red;
                        return false;
                    }
                }
                else ctrIP.BackColor = SystemColors.Control;

            }
            return res;
        }
        /// <summary>
        /// Метод обработки завершения задания параметров формы E 
        /// </summary>
        /// <param name="cdata"></param>
        public bool OKBtnClick(CfgDataSet cdata,
                       CynoVio.IPAddressControlOld ctrIP,
                       CynoVio.IPAddressControlOld ctrM,
                       CynoVio.IPAddressControlOld ctrS,
                       NumericUpDown nD, NumericUpDown nU, List<uint> existAddress, object sender, EventArgs e)
        {
            // Overload for forms with one interface and no service addresses, so only the
            // main-interface check runs.
            bool res = true;
            if (IsEForm)
            {
                uint errorIP = 0;
                string dopMsg = "";
                if (this.b_tcp_row != null)
                {
                    
                    // Duplicate table for the whole configuration, read by ProverkaIPAdress.
                    SortedList<uint, AdrDouble> doubleIPAdr = MainForm.CountIPEqual(cdata);
                    bool rez;
                    ProverkaIPAdress(this.b_tcp_row, true, this.b_tcp_row.IPValue, ref dopMsg, ref errorIP, doubleIPAdr, existAddress, out rez);
                }
                if (errorIP != 0)
                {
                    if (MessageBox.Show(String.Format("Ошибка при задании интерфейсных параметров {0} . Изменить ? ", dopMsg),
                                            "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DialogResult = DialogResult.None;
                        ctrIP.BackColor = Color.Red;
                        return false;
                    }
                }
                else ctrIP.BackColor = SystemColors.Control;

            }
            return res;
        }
        /// <summary>
        /// Метод обработки завершения задания параметров формы E RE
        /// </summary>
        /// <param name="cdata"></param>
        /// <returns></returns>
        public bool OKBtnClick(CfgDataSet cdata,
                CynoVio.IPAddressControlOld ctrIP,
                CynoVio.IPAddressControlOld ctrM,
                CynoVio.IPAddressControlOld ctrS,
                CynoVio.IPAddressControlOld ctrIPD,
                CynoVio.IPAddressControlOld ctrMD,
                CynoVio.IPAddressControlOld ctrSD,
                NumericUpDown nD, NumericUpDown nU, List<uint> existAddress, object sender, EventArgs e)
        {
            // Overload for forms with separate main and down interfaces. Both are checked against
            // the same duplicate table, and the error bits are added into one sum.
            bool res = true;
            if (IsEForm)
            {
                // Bits 1, 2 and 4 come from the main interface; bits 8, 16 and 32 come from the
                // down interface, as set by ProverkaIPAdress.
                uint errorIP = 0;//Инкремент - внутренний IP  Декремента - внешний IP 
                string dopMsg = "";
                if (this.b_tcp_row != null)
                {
                    SortedList<uint, AdrDouble> doubleIPAdr = MainForm.CountIPEqual(cdata);
                    bool rez;
                    ProverkaIPAdress(this.b_tcp_row, true, this.b_tcp_row.IPValue, ref dopMsg, ref errorIP, doubleIPAdr, existAddress, out rez);
                    // The down IP is converted with GetUintIP here, because the row's IPValue
                    // holds only the main IP.
                    ProverkaIPAdress(this.b_tcp_row, false, MainForm.GetUintIP(this.b_tcp_row.IpAdresDown), ref dopMsg, ref errorIP, doubleIPAdr, existAddress, out rez);
                }

                if (errorIP != 0)
                {
                    if (MessageBox.Show(String.Format("Ошибка при задании интерфейсных параметров {0} . Изменить ? ", dopMsg),
                                            "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DialogResult = DialogResult.None;
                        // Both controls are reset first, so a field fixed since the last attempt
                        // loses its red colour.
                        ctrIP.BackColor = SystemColors.Control;
                        ctrIPD.BackColor = SystemColors.Control;
                        // The masks split the sum by interface. Example: a duplicate down IP (8)
                        // that is also broadcast (32) gives 40. 40 & 7 is 0, so ctrIP stays
                        // normal, and 40 & 56 is 40, so ctrIPD turns red.
                        if ((errorIP & 7) != 0) ctrIP.BackColor = Color.Red;
                        if ((errorIP & 56) != 0) ctrIPD.BackColor = Color.Red;
                        return false;
                    }
                }
                else
                {
                    ctrIP.BackColor = SystemColors.Control;
                    ctrIPD.BackColor = SystemColors.Control;
                }

            }
            return res;
        }

        /// <summary>
        /// Метод проверки корректности  интерфейсных параметров прибора
        /// </summary>
        /// <param name="b_tcp_row"></param>
        /// <param name="flag"></param>
        /// <param name="IpVal"></param>
        /// <param name="dop_s"></param>
        /// <param name="errorOneIp"></param>
        /// <param name="doubValue"></param>
        public static void ProverkaIPAdress(CfgDataSet.tcp_ipRow b_tcp_row, bool flag, uint IpVal,
            ref string dop_s, ref uint errorOneIp, SortedList<uint, AdrDouble> doubValue, List<uint> existAddress, out bool ret)
        {
            // errorOneIp and dop_s are added to, never reset, so earlier errors are kept and
            // several calls can build one sum. Inputs are logged here and the result at the end.
            PelreVikMain.AddUserLogEntry(String.Format("ProverkaIPAdress Begion flag {0}, IpVal {1}, errorOneIp {2}",
                flag, IpVal, errorOneIp));
            // Placeholder that TryGetValue replaces when the IP is in the table.
            AdrDouble ar = new AdrDouble(0, 0);
            if (doubValue.ContainsKey(IpVal))
            {
                doubValue.TryGetValue(IpVal, out ar);
                // A count above 1 means this IP belongs to more than one device address. Each
                // address is formatted by GetAddressString and joined with commas.
                if (ar.AdrF.Count > 1)
                {
                    StringBuilder sr = new StringBuilder();
                    for (int i = 0; i < ar.AdrF.Count; i++)
                    {
                        if (i != 0) sr.Append(", ");
                        sr.AppendFormat(" {0}", ZBUS.ZBUSBase.GetAddressString(ar.AdrF[i]));
                    }
                    // A duplicate adds 1 for the main interface and 8 for the down one.
                    if (flag) errorOneIp = errorOneIp + 1; else errorOneIp = errorOneIp + 8;
                    dop_s = dop_s + String.Format(" Указываемый Вами IP адрес уже назначен другому прибору : {0}",
                        sr.ToString());
                }
            }
            // Checks the IP against the gateway under the mask of the chosen interface. A failure
            // adds 2 for the main interface or 16 for the down one.
            if (flag) ret = MainForm.isAdrAndShlus(b_tcp_row.IPAdres, b_tcp_row.Maska, b_tcp_row.Shlus);
             else ret = MainForm.isAdrAndShlus(b_tcp_row.IpAdresDown, b_tcp_row.MaskaDown, b_tcp_row.ShlusDown);
            if (!ret)
            {
                if (flag) errorOneIp = errorOneIp + 2; else errorOneIp = errorOneIp + 16;
                dop_s = dop_s + " Ip адрес и шлюз не в одной подсети ";
            };
            //Проверяем широковещательность IP адреса
            bool isBroadcast;
            // A failed unicast test adds 4 or 32. If isBroadcast is set the broadcast text is
            // used, otherwise the multicast text. After this line ret holds only the unicast
            // result, not the outcome of the subnet or duplicate checks.
            if (flag) ret = MainForm.isAdrUnicast(b_tcp_row.IPAdres, b_tcp_row.Maska, b_tcp_row.Shlus,
                                        existAddress, out isBroadcast);
            else ret = MainForm.isAdrUnicast(b_tcp_row.IpAdresDown, b_tcp_row.MaskaDown, b_tcp_row.ShlusDown,
                                      existAddress, out isBroadcast);
            if (!ret)
            {
                if (flag) errorOneIp = errorOneIp + 4; else errorOneIp = errorOneIp + 32;
                dop_s = dop_s + (isBroadcast ? PHEForm.errorIpB : PHEForm.errorIpM);
            }
            PelreVikMain.AddUserLogEntry(String.Format("ProverkaIPAdress End errorOneIP {0},  {1}",
               errorOneIp, dop_s));
        }


        /// <summary>
        /// Устанавливает  значение контроллов в соответствии с b_tcp_row  (PHNetForm, CHLForm, MBARTUForm...)
        /// </summary>
        /// <param name="ctrIP"></param>
        /// <param name="ctrM"></param>
        /// <param name="ctrS"></param>
        /// <param name="nD"></param>
        /// <param name="nU"></param>
        public void SetTcpValueDown(CynoVio.IPAddressControlOld ctrIP,
                        CynoVio.IPAddressControlOld ctrM,
                        CynoVio.IPAddressControlOld ctrS, NumericUpDown nD, NumericUpDown nU)
        {
            // With a row, the controls show the down interface; without one they get defaults. nD
            // and nU may be null for forms that have no port fields.
            if (b_tcp_row != null)
            {
                ctrIP.IPSetString(b_tcp_row.IpAdresDown);
                ctrM.IPSetString(b_tcp_row.MaskaDown);
                ctrS.IPSetString(b_tcp_row.ShlusDown);
                if (nD != null) nD.Value = (decimal)b_tcp_row.PortIn;
                if (nU != null) nU.Value = (decimal)b_tcp_row.PortOut;

            }
            else
            {
                SetIPDefaultValue(ctrIP, ctrM, ctrS, nD, nU);
            }

        }

        /// <summary>
        /// Fills the service, reserve and adjacent address controls from the row. The reserve IP
        /// control shows IpAdresDown; it is enabled only for the write and then disabled again, so
        /// the user can see but not edit it. Without a row, SetIPDefaultDopValue supplies values
        /// and reads ctrIp for them.
        /// </summary>
        public void SetTcpValueDopDown(  CynoVio.IPAddressControlOld ctrIp,
                                      Label lSIp, CynoVio.IPAddressControlOld ctrSIp,
                                      GroupBox grBox, Label lRIp, CynoVio.IPAddressControlOld ctrRIp,
                                      Label lRSIp, CynoVio.IPAddressControlOld ctrRSIp)
        {
            if (b_tcp_row != null)
            {                               
                ctrSIp.IPSetString(b_tcp_row.IPServiseAdres);
                ctrRIp.Enabled = true;
                ctrRIp.IPSetString(b_tcp_row.IpAdresDown);
                ctrRIp.Enabled = false;
                ctrRSIp.IPSetString(b_tcp_row.AdjacentIP);
            }
            else
            {
                SetIPDefaultDopValue(ctrIp,  ctrSIp, ctrRIp, ctrRSIp);
            }

        }


        /// <summary>
        /// Устанавливает  значение контроллов в соответствии с b_tcp_row  (PHNetForm, CHLForm, MBARTUForm...)
        /// </summary>
        /// <param name="ctrIP"></param>
        /// <param name="ctrM"></param>
        /// <param name="ctrS"></param>
        /// <param name="nD"></param>
        /// <param name="nU"></param>
        public void SetTcpValue(CynoVio.IPAddressControlOld ctrIP,
                        CynoVio.IPAddressControlOld ctrM,
                        CynoVio.IPAddressControlOld ctrS, NumericUpDown nD, NumericUpDown nU)
        {
            // Same as SetTcpValueDown, but filled from the main interface fields.
            if (b_tcp_row != null)
            {
                ctrIP.IPSetString(b_tcp_row.IPAdres);
                ctrM.IPSetString(b_tcp_row.Maska);
                ctrS.IPSetString(b_tcp_row.Shlus);
                if (nD != null) nD.Value = (decimal)b_tcp_row.PortIn;
                if (nU != null) nU.Value = (decimal)b_tcp_row.PortOut;
            }
            else
            {
                SetIPDefaultValue(ctrIP, ctrM, ctrS, nD, nU);
            }
        }




        /// <summary>
        /// Устанавливает значения по умолчанию
        /// </summary>
        /// <param name="ctrIP"></param>
        /// <param name="ctrM"></param>
        /// <param name="ctrS"></param>
        /// <param name="nD"></param>
        /// <param name="nU"></param>
        public void SetIPDefaultValue(CynoVio.IPAddressControlOld ctrIP,
                        CynoVio.IPAddressControlOld ctrM,
                        CynoVio.IPAddressControlOld ctrS, NumericUpDown nD, NumericUpDown nU)
        {
            ctrIP.IPSetString(0, 0, 0, 0);
            ctrM.IPSetString(255, 255, 255, 0);
            ctrS.IPSetString(0, 0, 0, 0);
            ctrIP.SetDefaultValue(0, 0, 0, 0);
            ctrM.SetDefaultValue(255, 255, 255, 0);
            ctrIP.SetDefaultValue(0, 0, 0, 0);
            if (nD != null) nD.Value = 7500;
            if (nU != null) nU.Value = 6500;
        }

        /// <summary>
        /// Устанавливает значения по умолчанию
        /// </summary>
        /// <param name="ctrIP"></param>
        /// <param name="ctrSIP"></param>
        /// <param name="ctrRIp"></param>
        /// <param name="ctrSRIp"></param>
        public void SetIPDefaultDopValue(CynoVio.IPAddressControlOld ctrIP,
                                         CynoVio.IPAddressControlOld ctrSIP,
                                         CynoVio.IPAddressControlOld ctrRIp,
                                         CynoVio.IPAddressControlOld ctrSRIp)
        {
            
            // The service addresses are cleared. The reserve IP starts as a copy of the main IP
            // control's bytes, so ctrIP must return at least four bytes.
            ctrSIP.IPSetString(0, 0, 0, 0);
            ctrSRIp.IPSetString(0, 0, 0, 0);
            byte[] bip = ctrIP.GetAddressBytes();
            ctrRIp.IPSetString(bip[0], bip[1], bip[2], bip[3]);
            
        }


        /// <summary>
        /// Проверки правильности  ввода интерфейсных параметров контроллёра PHNetForm
        /// </summary>
        /// <param name="flag">1-IpAdress,2-Shlus, 3-Maska</param>
        /// <param name="sender"></param>
        /// <param name="e"></param>              
        public void Work_Leave(bool existRez, int flag,
                         CynoVio.IPAddressControlOld ctrIP,
                        CynoVio.IPAddressControlOld ctrM,
                        CynoVio.IPAddressControlOld ctrS, NumericUpDown nD, NumericUpDown nU,
                        CynoVio.IPAddressControlOld ctrSIP,
                        CynoVio.IPAddressControlOld ctrSRIP,
                        CfgDataSet phdata,
                        object sender, EventArgs e)
        {
            // Validating leave handler. It copies every control into the row, then checks the
            // field named by flag and colours it. The same IP, mask and gateway go into both the
            // main and down fields, so for these forms the two interfaces always match.
            if (b_tcp_row != null)
            {
                Color color = SystemColors.Control;
                bool dispIp = true;

                b_tcp_row.IpAdresDown = ctrIP.IPGetString();
                b_tcp_row.MaskaDown = ctrM.IPGetString();
                b_tcp_row.ShlusDown = ctrS.IPGetString();

                b_tcp_row.IPAdres = ctrIP.IPGetString();
                b_tcp_row.Maska = ctrM.IPGetString();
                b_tcp_row.Shlus = ctrS.IPGetString();
                    
                // nD must not be null here, while nU may be.
                b_tcp_row.PortIn = (long)nD.Value;
                // A string of three characters or fewer cannot be a dotted address, which needs at
                // least seven, so it is stored as 0.0.0.0. IsErrorIPValue then sees that address
                // as 0, which means empty.
                b_tcp_row.AdjacentIP = (ctrSRIP.IPGetString().Length <= 3) ? "0.0.0.0" : ctrSRIP.IPGetString();
                b_tcp_row.IPServiseAdres= (ctrSIP.IPGetString().Length <= 3) ? "0.0.0.0":ctrSIP.IPGetString();
                if (nU != null) b_tcp_row.PortOut = (ulong)nU.Value;

                // IPValue is refreshed from the new IP, so duplicate lookups keyed by IPValue see
                // the current value.
                b_tcp_row.IPValue = MainForm.GetUintIP(b_tcp_row.IPAdres);
                int errorIP = 0;
                // True means an error message has already been shown; errorIP tells which check
                // failed.
                if (IsErrorIPValue(existRez, flag, phdata, out errorIP))
                {
                    color = Color.Red;
                }
                else
                {
                    color = SystemColors.Control;
                }
                // flag picks the control to colour: 1 the IP, 3 the gateway, 4 the service IP, 5
                // the adjacent IP. For 2 the control depends on the subnet code: 10 the service
                // IP, 11 the adjacent IP, 12 to 14 the gateway. Any other code leaves every colour
                // unchanged.
                switch (flag)
                {
                    case 1: //Ip
                        ctrIP.BackColor = color;
                        break;
                    case 2: // Служебный Ip
                        if (errorIP == 10) ctrSIP.BackColor = color;
                        if (errorIP == 11) ctrSRIP.BackColor = color;
                        if (errorIP == 12) ctrS.BackColor = color;
                        if (errorIP == 13) ctrS.BackColor = color;
                        if (errorIP == 14) ctrS.BackColor = color;
                        break;
                    case 3:// Maska                        
                        ctrS.BackColor = color;
                        break;
                    case 4:
                        ctrSIP.BackColor = color;
                        break;
                    case 5:
                        ctrSRIP.BackColor = color;
                        break;
                }
                
            }
        }

        /// <summary>
        /// Проверка корректности ввода интерфейсных параметров
        /// </summary>
        /// <param name="flag">1-ipAdres, 2 - Shlus, 3 - Маска</param>
        /// <returns></returns>
        public bool IsErrorIPValue(bool existRez, int flag, CfgDataSet phdata, out int errorIP)
        {
            // Works in three stages, each of which returns true after showing one message:
            // per-field checks chosen by flag, then subnet checks, then a broadcast check.
            // b_tcp_row must be set, because it is read with no null test.
            bool res = false;
            bool sovp = false;
            string filler = "address >0 ";
            // Only rows with address 256 or above go into the duplicate table, keyed by IPValue.
            // Each repeated IP gathers all its addresses through AddDouble.
            CfgDataSet.tcp_ipRow[] row = (CfgDataSet.tcp_ipRow[])phdata.tcp_ip.Select(filler);
            errorIP = 0;
            AdrDouble doubl = null;
            CfgDataSet.tcp_ipRow row1 = null;
            CfgDataSet.tcp_ipRow row2 = null;
            SortedList<uint, AdrDouble> doubl_value = new SortedList<uint, AdrDouble>();

            StringBuilder stLog = new StringBuilder("IsErrorIPValue(PHNetForm): показ, адрес " + b_tcp_row.address.ToString());

            string err1 = "Aдрес не задан";
            string err2 = "Указанный Вами адрес уже присвоен другому прибору :";
            string err3 = "Указанный Вами адрес уже присвоен IP адресу :";
            string err4 = "Указанный Вами адрес уже присвоен служебному IP :";
            string err5 = "Уазанный Вами адрес уже присвоен служебному IP резервного прибора :";
            string err6 = "Адреса не в одной подсети";
            foreach (CfgDataSet.tcp_ipRow ar in row)
            {
                if (ar.address >= 256)
                {
                    if (doubl_value.ContainsKey(ar.IPValue))
                    {
                        sovp = true;
                        doubl_value.TryGetValue(ar.IPValue, out doubl);
                        doubl.AddDouble(ar.address);
                    }
                    else
                    {
                        doubl_value.Add(ar.IPValue, new AdrDouble(ar.IPValue, ar.address));
                    }
                };
            }
            // The checks compare numeric forms of the down IP, the down gateway and the two
            // service addresses.
            uint uintSIP = MainForm.GetUintIP(b_tcp_row.IPServiseAdres);
            uint uintRSIP = MainForm.GetUintIP(b_tcp_row.AdjacentIP);
            uint uintIp = MainForm.GetUintIP(b_tcp_row.IpAdresDown);
            uint gate = MainForm.GetUintIP(b_tcp_row.ShlusDown);

            switch (flag)
            {
                case 1: //Ip
                    if (uintIp == 0) errorIP = 1; //Проверяем на пустое значение 

                    if (uintIp == uintSIP) errorIP = 4;//Проверяем равенство с служебным IP
                    if (uintIp == uintRSIP) errorIP = 5;//Проверяем равенство с служебным IP резервного модуля

                    if (doubl_value.ContainsKey(uintIp))
                    {
                        errorIP = 2; //Такой адрес уже задан    
                        doubl_value.TryGetValue(uintIp, out doubl);
                    }
                    break;
                case 4://Service Ip
                    if (uintSIP == 0) errorIP = 1; //Проверяем на пустое значение 

                    if (uintIp == uintSIP) errorIP = 3;//Проверяем равенство с IP
                    if (uintSIP == uintRSIP) errorIP = 5;//Проверяем равенство с служебным IP резервного модуля

                    if (doubl_value.ContainsKey(uintSIP))
                    {
                        errorIP = 2; //Такой адрес уже задан    
                        doubl_value.TryGetValue(uintSIP, out doubl);
                    }
                    break;
                case 5: //SRIp
                    if (uintRSIP == 0) errorIP = 1; //Проверяем на пустое значение 

                    if (uintSIP == uintRSIP) errorIP = 4;//Проверяем равенство с служебным IP
                    if (uintIp == uintRSIP) errorIP = 3;//Проверяем равенство с IP основного модуля

                    if (doubl_value.ContainsKey(uintRSIP))
                    {
                        errorIP = 2; //Такой адрес уже задан    
                        doubl_value.TryGetValue(uintRSIP, out doubl);
                    }
                    break;
            }

            if (errorIP != 0)
            {
                StringBuilder st;
                // Code 2 lists every address that shares the IP. Only code 5 reaches the last
                // branch, which uses the reserve-module text.
                if (errorIP == 1)
                {
                    st = new StringBuilder(err1.ToString());
                }
                else
                    if (errorIP == 2)
                    {
                        st = new StringBuilder(err2.ToString());
                        foreach (ulong uu in doubl.AdrF)
                            st.AppendFormat("{0}, ", ZBUS.ZBUSBase.GetAddressString(uu));
                    }
                    else
                        if (errorIP == 3)
                        {
                            st = new StringBuilder(err3.ToString());
                        }
                        else
                            if (errorIP == 4)
                            {
                                st = new StringBuilder(err4.ToString());
                            }
                            else
                            {
                                st = new StringBuilder(err5.ToString());
                            }
                // doWorkLeaveField is false only while the modal box is open.
                doWorkLeaveField = false;
                MessageBox.Show(this, st.ToString(), global::PelreVik.Properties.Resources._str_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                doWorkLeaveField = true;
                stLog.AppendFormat(" errorkod={0} ", errorIP);
                stLog.AppendFormat(st.ToString());
                PelreVikMain.AddUserLogEntry(stLog.ToString());
                return true;
            }

            //Далее должно быть попадание в одну подсеть 
            StringBuilder strb = new StringBuilder("Ошибка ");
            // Subnet checks use MaskaDown and are skipped when either address is zero. Each
            // failure overwrites errorIP but appends its text, so one message may list several
            // failures while errorIP keeps only the last code, from 10 to 14.
            if ((flag == 1 || flag == 2 || flag == 4) && (uintIp != 0) && (uintSIP != 0))
                if (!MainForm.isAdrAndShlus(this.b_tcp_row.IPServiseAdres,
                                            this.b_tcp_row.MaskaDown, this.b_tcp_row.IpAdresDown))
                {
                    errorIP = 10;
                    stLog.AppendFormat("{2}  сервисный Ip {0} и Ip {1}", this.b_tcp_row.IPServiseAdres,
                                        this.b_tcp_row.IpAdresDown, err6);
                    strb.AppendFormat("{2}  сервисный Ip {0} и Ip {1}", this.b_tcp_row.IPServiseAdres,
                                        this.b_tcp_row.IpAdresDown, err6);
                }
            if ((flag == 5 || flag == 2 || flag == 4) && (uintSIP != 0) && (uintRSIP != 0))
                if (!MainForm.isAdrAndShlus(this.b_tcp_row.IPServiseAdres,
                                           this.b_tcp_row.MaskaDown, this.b_tcp_row.AdjacentIP))
                {
                    errorIP = 11;
                    stLog.AppendFormat("{2}  сервисные Ip у резервной  {0} и основной  {1} платы", this.b_tcp_row.IPServiseAdres,
                                        this.b_tcp_row.AdjacentIP, err6);
                    strb.AppendFormat("{2}  сервисныe Ip у резервной  {0} и основной {1} платы", this.b_tcp_row.IPServiseAdres,
                                        this.b_tcp_row.AdjacentIP, err6);
                }
            //Проверим шлюз
            if ((gate != 0) && (flag == 3 || flag == 2) && (uintSIP != 0))
                if (!MainForm.isAdrAndShlus(this.b_tcp_row.ShlusDown,
                                          this.b_tcp_row.MaskaDown, this.b_tcp_row.IPServiseAdres))
                {
                    // Codes 12 to 14 come from gateway checks, which run only for flags 2 and 3
                    // and only when a gateway is set.
                    errorIP = 12;
                    stLog.AppendFormat("{2}  сервисные Ip у основной  {0} платы и IP шлюза {1}", this.b_tcp_row.IPServiseAdres,
                                        this.b_tcp_row.ShlusDown, err6);
                    strb.AppendFormat("{2}  сервисныe Ip у основной  {0} платы и IP шлюза {1}", this.b_tcp_row.IPServiseAdres,
                                        this.b_tcp_row.ShlusDown, err6);
                }
            if ((gate != 0) && ((flag == 3) || (flag == 2)) && (uintIp != 0))
                if (!MainForm.isAdrAndShlus(this.b_tcp_row.IpAdresDown,
                                          this.b_tcp_row.MaskaDown, this.b_tcp_row.ShlusDown))
                {
                    errorIP = 13;
                    stLog.AppendFormat("{2}   Ip у основной  {0} платы и IP шлюза {1}", this.b_tcp_row.IpAdresDown,
                                        this.b_tcp_row.ShlusDown, err6);
                    strb.AppendFormat("{2}   Ip у основной {0} платы и IP шлюза {1}", this.b_tcp_row.IpAdresDown,
                                        this.b_tcp_row.ShlusDown, err6);
                }
            if ((gate != 0) && ((flag == 3) || (flag == 2)) && (uintRSIP != 0))
                if (!MainForm.isAdrAndShlus(this.b_tcp_row.AdjacentIP,
                                          this.b_tcp_row.MaskaDown, this.b_tcp_row.ShlusDown))
                {
                    errorIP = 14;
                    stLog.AppendFormat("{2}  сервисные Ip у резервной  {0} платы и IP шлюза {1}", this.b_tcp_row.AdjacentIP,
                                        this.b_tcp_row.ShlusDown, err6);
                    strb.AppendFormat("{2}  сервисныe Ip у резервной  {0} платы и IP шлюза {1}", this.b_tcp_row.AdjacentIP,
                                        this.b_tcp_row.ShlusDown, err6);
                }
            if (errorIP != 0)
            {
                doWorkLeaveField = false;
                MessageBox.Show(this, strb.ToString(), global::PelreVik.Properties.Resources._str_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                doWorkLeaveField = true;
                stLog.AppendFormat(" errorkod={0} ", errorIP);
                stLog.AppendFormat(strb.ToString());
                PelreVikMain.AddUserLogEntry(stLog.ToString());
                return true;
            };

            //Проверяем широковещательность Ip  ( далее только при выключенной проверке  корректности  маски)            
            List<uint> broadcastList = new List<uint>();
            // Fills a list from the whole data set, which is passed to isAdrUnicast as the
            // existing addresses.
            MainForm.AllbroadcastListForming(phdata, broadcastList);
            // Only the out value is used here: true means a broadcast address and counts as an
            // error. For flags 2 and 3 no test runs, so res stays false and the method returns
            // false.
            if (flag == 1) MainForm.isAdrUnicast(this.b_tcp_row.IpAdresDown, this.b_tcp_row.MaskaDown,
                                        this.b_tcp_row.ShlusDown, broadcastList, out res);
            if (flag == 4) MainForm.isAdrUnicast(this.b_tcp_row.IPServiseAdres, this.b_tcp_row.MaskaDown,
                            this.b_tcp_row.ShlusDown, broadcastList, out res);
            if (flag == 5) MainForm.isAdrUnicast(this.b_tcp_row.AdjacentIP, this.b_tcp_row.MaskaDown,
                            this.b_tcp_row.ShlusDown, broadcastList, out res);
            strb = new StringBuilder("Указанный Вами адрес является широковещательным и не может быть адресом конкретного устройства");
            // This text is logged whenever this stage is reached, before the result is known.
            PelreVikMain.AddUserLogEntry(strb.ToString());
            if (res)
            {
                // Each code is 20 plus the flag: 21, 24 and 25.
                if (flag == 1) errorIP = 21;
                if (flag == 4) errorIP = 24;
                if (flag == 5) errorIP = 25;
                doWorkLeaveField = false;
                MessageBox.Show(this, strb.ToString(), global::PelreVik.Properties.Resources._str_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                doWorkLeaveField = true;
            }
            return res;
        }
        /// <summary>
        /// Public flag that IsErrorIPValue clears only while one of its message boxes is open, then
        /// sets back to true.
        /// </summary>
        public bool doWorkLeaveField = true;  //Признак выполнения Work_Leave

        /// <summary>
        /// Leave handler without validation. It copies IP, mask and gateway into both the main and
        /// down fields, then ports and IPValue; flag is not read. nD must not be null.
        /// </summary>
        public void Work_Leave(int flag,
                        CynoVio.IPAddressControlOld ctrIP,
                        CynoVio.IPAddressControlOld ctrM,
                        CynoVio.IPAddressControlOld ctrS, NumericUpDown nD, NumericUpDown nU,
                        object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                b_tcp_row.IpAdresDown = ctrIP.IPGetString();
                b_tcp_row.MaskaDown = ctrM.IPGetString();
                b_tcp_row.ShlusDown = ctrS.IPGetString();

                b_tcp_row.IPAdres = ctrIP.IPGetString();
                b_tcp_row.Maska = ctrM.IPGetString();
                b_tcp_row.Shlus = ctrS.IPGetString();

                b_tcp_row.PortIn = (long)nD.Value;
                if (nU != null) b_tcp_row.PortOut = (ulong)nU.Value;

                b_tcp_row.IPValue = MainForm.GetUintIP(b_tcp_row.IPAdres);
            }
        }
        public void Work_Leave(int flag,
                        CynoVio.IPAddressControlOld ctrIP,
                        CynoVio.IPAddressControlOld ctrM,
                        CynoVio.IPAddressControlOld ctrS, 
                        NumericUpDown nD, NumericUpDown nU,
                        CynoVio.IPAddressControlOld ctrSIP,
                        CynoVio.IPAddressControlOld ctrSRIP,
                        object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                b_tcp_row.IpAdresDown = ctrIP.IPGetString();
                b_tcp_row.MaskaDown = ctrM.IPGetString();
                b_tcp_row.ShlusDown = ctrS.IPGetString();

                b_tcp_row.IPAdres = ctrIP.IPGetString();
                b_tcp_row.Maska = ctrM.IPGetString();
                b_tcp_row.Shlus = ctrS.IPGetString();

                b_tcp_row.PortIn = (long)nD.Value;
                b_tcp_row.AdjacentIP = ctrSRIP.IPGetString();
                b_tcp_row.IPServiseAdres = ctrSIP.IPGetString();
                if (nU != null) b_tcp_row.PortOut = (ulong)nU.Value;

                b_tcp_row.IPValue = MainForm.GetUintIP(b_tcp_row.IPAdres);
            }
        }
        /// <summary>
        /// For forms with two interfaces: the down fields come from the D controls and the main
        /// fields from the others. This matches the OKBtnClick overload that checks both.
        /// </summary>
        public void Work_Leave(int flag,
            CynoVio.IPAddressControlOld ctrIP,
            CynoVio.IPAddressControlOld ctrM,
            CynoVio.IPAddressControlOld ctrS,
            CynoVio.IPAddressControlOld ctrIPD,
            CynoVio.IPAddressControlOld ctrMD,
            CynoVio.IPAddressControlOld ctrSD,
            NumericUpDown nD, NumericUpDown nU,
            object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                b_tcp_row.IpAdresDown = ctrIPD.IPGetString();
                b_tcp_row.MaskaDown = ctrMD.IPGetString();
                b_tcp_row.ShlusDown = ctrSD.IPGetString();

                b_tcp_row.IPAdres = ctrIP.IPGetString();
                b_tcp_row.Maska = ctrM.IPGetString();
                b_tcp_row.Shlus = ctrS.IPGetString();

                b_tcp_row.PortIn = (long)nD.Value;
                if (nU != null) b_tcp_row.PortOut = (ulong)nU.Value;

                b_tcp_row.IPValue = MainForm.GetUintIP(b_tcp_row.IPAdres);
            }
        }

        /// <summary>
        /// При получении фокуса если маска не  введеная вводим  сами
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="ctrIP"></param>
        /// <param name="ctrM"></param>
        /// <param name="ctrS"></param>
        /// <param name="nD"></param>
        /// <param name="nU"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Work_Enter(int flag,
                        CynoVio.IPAddressControlOld ctrIP,
                        CynoVio.IPAddressControlOld ctrM,
                        CynoVio.IPAddressControlOld ctrS, NumericUpDown nD, NumericUpDown nU,
                        object sender, EventArgs e)
        {
            // For flags 3 and 6, an unset gateway (all zero bytes) is filled with a proposal built
            // from the IP and mask.
            if ((flag == 3 || flag == 6))
            {
                byte[] b = ctrS.GetAddressBytes();
                if ((b == null) || (b.Length != 4) || (b[0] == 0 && b[1] == 0 && b[2] == 0 && b[3] == 0))
                {
                    byte[] ip = ctrIP.GetAddressBytes();
                    byte[] m = ctrM.GetAddressBytes();
                    if ((ip != null) && (m != null) && (ip.Length == 4) && (m.Length == 4))
                    {
                        int ft = -1;
                        for (int i = 0; i < 4; i++)
                        {
                            if ((m[i] == 0) || ((i != 0) && (m[i - 1] != 255)))
                            {
                                ft = i;
                                break;
                            }
                            b[i] = ip[i];
                        }
                        if (ft == -1) ft = 3;
                        ctrS.SetValue(b[0], b[1], b[2], b[3]);
                        ctrS.SetFieldFocus(ft);
                    }
                }
            }
        }
        /// <summary>
        /// The tcp_ip row being edited, shared by every helper here. When it is null, the Set
        /// methods show defaults, the leave handlers do nothing and OKBtnClick skips its checks;
        /// IsErrorIPValue needs it set.
        /// </summary>
        public CfgDataSet.tcp_ipRow b_tcp_row = null;


        /// <summary>
        ///Превышено максимальное количество сетей. Проверьте правильность ввода IP и масок подчиненных приборов, указанных для даннного концентратора/центрального прибора
        /// </summary>
         public const string errorB = "Превышено максимальное количество сетей. Проверьте правильность ввода IP и масок подчиненных приборов, указанных для даннного концентратора/центрального прибора";
        /// <summary>
        /// Указанный Вами адрес является групповым (multicast) и не может быть адресом конкретного устройства.Проверьте правильность ввода IP и маски
        /// </summary>
         public const string errorIpM = "Указанный Вами адрес является групповым (multicast) и не может быть адресом конкретного устройства. Проверьте правильность ввода IP и маски";
        /// <summary>
        /// Указанный Вами адрес является широковещательным (broadcast) и не может быть адресом конкретного устройства.  Проверьте правильность ввода IP и маски
        /// </summary>
         public const string errorIpB = "Указанный Вами адрес является широковещательным (broadcast) и не может быть адресом конкретного устройства. Проверьте правильность ввода IP и маски";
    }
}
