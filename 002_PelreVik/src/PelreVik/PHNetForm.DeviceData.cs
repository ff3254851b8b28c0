/*
 * Edits the stored configuration of the devices on one panel through modal dialogs, and removes
 * devices and commutators from it, all through the shared CfgDataSet phdata. UpdateDeviceData
 * picks a dialog by device type and loads phdata into the dialog's DataSet. When the user presses
 * OK it writes the result back, either by merging or by replacing phdata with a copy. It then
 * re-checks IP settings and address counts for the device, recording them in the per-device flag
 * errorOneIP and the panel-wide flag errorIP, and repaints SlaveDevicePanel. Router dialogs are
 * shown through UpdateDeviceData_CU. DeleteDevice and DeleteCommutator remove rows and reset the
 * panel cells, and both call SetChanges. All of these methods share the form fields phdata,
 * devList, exsistAdress, errorIP, fulladr, curadr and filename.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using ZBUS;
using PelreVik;
using PelreVik.PRM24;
using PelreVik.Classes;
using PelreVik.Ver2_0;


namespace PelreVik
{
    /// <summary>
    /// Общее описание класса для формы конфигурирования сети приборов ПС
    /// <para>Дата создания: 28.03.2013</para>
    /// <para>Дата обновления: 28.02.2019</para>
    /// </summary>
    public partial class PHNetForm : PHEForm
    {
        /// <summary>
        /// Обновление данных устройства через форму его конфигурирования
        /// </summary>
        /// <param name="type">тип устройства</param>
        /// <param name="fadr">полный адрес устройства</param>
        /// <param name="adr">адрес устройства на панели</param>
        /// <param name="NumPR">версия модификации прибора</param>
        /// <param name="item">данные устройства управления</param>
        /// <param name="action">действие над устройством</param>
        private void UpdateDeviceData(DEVICES type, UInt64 fadr, int adr, UInt32 NumPR, PelreVik.Classes.KchUDataItem item, DevicePanel.DeviceActions action)
        {
            // Becomes true only when a dialog returns OK (directly or through
            // UpdateDeviceData_CU); it decides whether the network re-check after the switch runs
            // at all.
            bool can_do = false;

            // Points at the dialog's own DataSet rather than a copy, so merging phdata into
            // formdata fills the dialog that is about to be shown.
            CfgDataSet formdata = null;

            // тип прибора в качестве "мастера"
            PH_CB_TYPE masterType = (PH_CB_TYPE)ModificationComboBox.SelectedValue;

            // Most cases follow one pattern: build the dialog, set IsEForm when this form's
            // DeviceType is PHE_E_PANEL, merge phdata into the dialog's DeviceData, show it
            // modally, and on OK write the data back and call SetChanges. Merge exceptions are
            // logged with AddException and the dialog still opens with whatever data merged.
            switch (type)
            {
                case DEVICES.MODBUS_ADAPTER_RTU:
                    {
                        // This case writes back by replacing phdata with a copy of the dialog's
                        // DataSet, not by merging. The dialog's data therefore becomes the whole
                        // configuration, and rows it no longer has do not survive, which a Merge
                        // would not do.
                        ModBusAdapterRTUForm f = new ModBusAdapterRTUForm(fadr, type, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        f.TargetFile = filename;
                        try
                        {
                            // A failed merge is only logged, so the dialog can open with partial
                            // data.
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                // If Copy or the cast throws, phdata keeps its old object, yet
                                // SetChanges and can_do = true still follow.
                                phdata = (CfgDataSet)(f.DeviceData.Copy());
                                phdata.AcceptChanges();
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }

                            // Runs outside the try, so the old phdata is committed even when the
                            // copy failed.
                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;

                case DEVICES.MODBUS_ADAPTER_RW:
                case DEVICES.MODBUS_ADAPTERMB_RW:
                    {
                        // Both RW adapter types merge the dialog's rows into the existing phdata,
                        // so rows are added or updated but none are removed.
                        ModBusAdapterForm f = new ModBusAdapterForm(fadr, type, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                phdata.Merge(f.DeviceData);
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }
                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;

                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:
                    // The values 24, 25 and 0 are mapped to 5001 so that they pass the >= 5000
                    // test below. Any other value under 5000 only shows the message and leaves the
                    // case.
                    switch (NumPR)
                    {
                        case 24:
                        case 25:
                        case 0:
                            NumPR = 5001;
                            break;
                    }
                    // fm and formdata stay null when NumPR is below 5000, so the case ends
                    // after the message in that case.
                    PelreVik.PRM24.FEMForm fm = null;
                    if (NumPR >= 5000)
                    {
                        // The device type is passed in, so one dialog class serves the gas, water
                        // and foam modules.
                        fm = new PelreVik.PRM24.FEMForm(fadr, false, false, type);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) fm.IsEForm = true; else fm.IsEForm = false;
                        fm.DenyAddressEdit();
                        fm.NumPr = NumPR;
                        fm.TargetFile = filename;
                        // From here on, changes to formdata are changes to fm's data.
                        formdata = fm.DeviceData;
                    }
                    else
                    {
                        MessageBox.Show("Старый вариант прошивок не поддерживается", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }

                    try
                    {
                        formdata.Merge(phdata);
                    }
                    catch (Exception e)
                    {
                        PelreVikMain.AddException(e);
                    }
                    // Commits the merged rows inside the dialog's DataSet, so only edits made in
                    // the dialog remain as pending changes there.
                    formdata.AcceptChanges();

                    // On OK the dialog's rows are merged into phdata; on Cancel nothing in phdata
                    // changes.
                    if (fm.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            phdata.Merge(formdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }
                        phdata.AcceptChanges();
                        this.SetChanges();
                        can_do = true;
                    }
                    break;

                case DEVICES.FEM_STORY:
                    {
                        FEMStoryForm f = new FEMStoryForm(fadr, false, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        f.DenyAddressEdit();
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        // Same merge-in, merge-back pattern as the RW adapters, with the address
                        // field locked by DenyAddressEdit.
                        f.DeviceData.AcceptChanges();

                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                phdata.Merge(f.DeviceData);
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }
                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;
                case DEVICES.HOCHIKI_LC:
                    {
                        HOCHIKILCForm f = new HOCHIKILCForm(fadr, false, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        f.DenyAddressEdit();
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        f.DeviceData.AcceptChanges();

                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // Replaces phdata with a copy, with no try around it, so a failure in
                            // Copy propagates out of UpdateDeviceData.
                            phdata = (CfgDataSet)(f.DeviceData.Copy());

                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;
                case DEVICES.UNITEST_LC:
                    {
                        UNITESTLCForm f = new UNITESTLCForm(fadr, false, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        f.DenyAddressEdit();
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        f.DeviceData.AcceptChanges();

                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // Same replace-by-copy write-back as the HOCHIKI_LC case, also without
                            // a try.
                            phdata = (CfgDataSet)(f.DeviceData.Copy());

                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;

                case DEVICES.PH_INPUT:
                    {
                        PelreVik.AMInputForm f = null;
                        f = new PelreVik.AMInputForm(fadr, false, false);

                        f.DenyAddressEdit();
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }
                        f.DeviceData.AcceptChanges();
                        // IsEForm is set after the merge and before ShowDialog, which is the only
                        // point by which the dialog must have it.
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                phdata.Merge(f.DeviceData);
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }
                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;
                case DEVICES.PH_INPUT_CD:
                    {
                        AMInputCDForm f = null;
                        f = new AMInputCDForm(fadr, false, false);

                        f.DenyAddressEdit();
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }
                        f.DeviceData.AcceptChanges();
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                phdata.Merge(f.DeviceData);
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }
                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                    {
                        PelreVik.Ver2_0.AMOutputForm f = null;
                        f = new PelreVik.Ver2_0.AMOutputForm(fadr, false, type, false);
                        // The modification number is passed through as given, without the
                        // remapping used for the FEM types.
                        f.ModifiVer = NumPR;
                        f.DenyAddressEdit();
                        f.TargetFile = filename;

                        formdata = f.DeviceData;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        f.DeviceData.AcceptChanges();
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                phdata.Merge(f.DeviceData);
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }

                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                    }
                    break;
                case DEVICES.PH_ROUTER:
                case DEVICES.PH_E_ROUTER:
                    {
                        // The router dialog is prepared here but not shown; UpdateDeviceData_CU
                        // shows it and handles the write-back.
                        FireRouterForm f = new FireRouterForm(fadr, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        f.DeviceType = type;
                        f.DenyAddressEdit();
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        // Если прибор уже сконфигурирован как пожарный ретранслятор, то выполняем конфигурирование с учётом коллективных правил,
                        // иначе ничего не делаем.
                        CfgDataSet.ph_panelRow ph_pr = phdata.ph_panel.FindByaddress(fulladr);
                        if (ph_pr != null)
                        {
                            // The returned flag comes back as true only if the router dialog
                            // returned OK.
                            can_do = UpdateDeviceData_CU(can_do, f, item, action);
                        }
                        else return;
                    }
                    break;
                case DEVICES.PUMP_STATION_6:
                case DEVICES.PUMP_STATION_3:
                    {
                        BUNSForm f = new BUNSForm(fadr, false, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        f.DenyAddressEdit();
                        f.TargetFile = filename;

                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        f.DeviceData.AcceptChanges();
                        
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                // phdata is replaced by a new object, so
                                // SlaveDevicePanel.device_data is reassigned as well; otherwise
                                // the panel would keep a reference to the previous DataSet.
                                phdata = (CfgDataSet)(f.DeviceData.Copy());
                                SlaveDevicePanel.device_data = phdata;
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }
                            
                            phdata.AcceptChanges();
                            SetChanges();
                            can_do = true;
                        }
                    }
                    break;
                case DEVICES.REMOTE_TABLE:
                    {
                        RemoteTableFormN f = new RemoteTableFormN(fadr, false);
                        if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
                        // The remote table dialog also gets the master's ID string before it is
                        // shown.
                        f.MasterIDString = PH_MASTER_ID_STRING;
                        f.TargetFile = filename;
                        try
                        {
                            f.DeviceData.Merge(phdata);
                        }
                        catch (Exception e)
                        {
                            PelreVikMain.AddException(e);
                        }

                        f.DeviceData.AcceptChanges();

                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                phdata.Merge(f.DeviceData);
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddException(e);
                            }

                            phdata.AcceptChanges();
                            this.SetChanges();
                            can_do = true;
                        }
                        // Called whatever the dialog returned, after any write-back is done.
                        f.ClearForFormClosing();
                    }
                    break;
                // These types have no dialog here: can_do stays false, so the only thing that runs
                // afterwards is UpdateZones. Types with no case at all end the same way.
                case DEVICES.PHE_C_PANEL:
                    break;
                case DEVICES.PHE_E_PANEL:
                    break;
                case DEVICES.ARIADNA_PANEL:
                    break;
                case DEVICES.C2000_2:
                    break;
                case DEVICES.PDP8_PANEL:
                    break;
                case DEVICES.FEM_AUTONOMOUS:
                    break;
                case DEVICES.MODBUS_ADAPTER_RO: break;

            }

            // The re-check runs only after a successful edit, and only when devList exists.
            if (can_do)
            {
                CfgDataSet.devicesRow dr = null;
                if (devList != null)
                {
                    // devList is rebuilt from scratch from phdata, because the edit may have added
                    // or removed rows.
                    devList.Clear();
                    CfgDataSet.tcp_ipRow tr = phdata.tcp_ip.FindByaddress(fadr);
                    // Continues only when fadr has a tcp_ip row and IsEPanel accepts the master
                    // type chosen in ModificationComboBox.
                    if (tr != null && ZBUSBase.IsEPanel(masterType))
                    {
                        PelreVikMain.AddUserLogEntry(String.Format("UpdateDeviceData fadr {0}  tcp_r -IPAdres {1} Maska {2} Shlus {3}  IpAdresDown {4} MaskaDown {5} ShlusDown {6}"
                            , fadr, tr.IPAdres, tr.Maska, tr.Shlus, tr.IpAdresDown, tr.MaskaDown, tr.ShlusDown));
                        
                        // Collects the panel's children at (fulladr << 8) + jj for jj 1..64. For
                        // example, fulladr 0x0102 gives the addresses 0x010201 to 0x010240.
                        for (int jj = 1; jj <= 64; jj++)
                        {
                            UInt64 new_adr = (this.fulladr << 8) + (ulong)jj;
                            dr = phdata.devices.FindByaddress(new_adr);
                            if (dr != null)
                            {
                                devList.Add(dr);
                            }
                        }
                        // A bit mask of failed checks for this device. Each check adds its own bit
                        // (0x01, 0x02, 0x04, 0x10, 0x20, 0x40 or 0x80) at most once, so the
                        // additions act as a bitwise OR.
                        uint errorOneIP = 0X0000;
                        // Maps each IP value to an AdrDouble whose AdrF holds the addresses using
                        // that IP, so a count of 2 or more means the IP is shared.
                        SortedList<UInt32, AdrDouble> twoIP = MainForm.CountIPEqual(phdata);

                        AdrDouble ad = new AdrDouble(0, 0);
                        if (tr != null && twoIP.ContainsKey(tr.IPValue))
                        {
                            twoIP.TryGetValue(tr.IPValue, out ad);
                            // Bit 0 of errorIP records a shared IP. The parity tests set or clear
                            // it without touching other bits: errorIP 2 with a shared IP becomes
                            // 3, and a second pass leaves it at 3.
                            if (ad.AdrF.Count >= 2)
                            {
                                if (errorIP % 2 == 0) errorIP++;
                            }
                            else
                            {
                                if (errorIP % 2 == 1) errorIP--;
                            }
                        }
                        // Refills exsistAdress from phdata for this panel's address and the
                        // rebuilt devList; its size drives the next check.
                        MainForm.broadcastListForming(phdata, this.fulladr, devList, exsistAdress);

                        // Bit 1 (value 2) of errorIP is set while more than six entries exist and
                        // cleared otherwise. For example, 1 becomes 3, and 3 becomes 1 once the
                        // count drops to six. The errorB warning is shown on every pass that
                        // exceeds the limit.
                        if (exsistAdress.Count > 6)
                        {
                            if (((errorIP / 2) % 2) == 0) errorIP += 2;
                            MessageBox.Show(errorB, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (((errorIP / 2) % 2) == 1) errorIP -= 2;
                        }
                        List<String> dopAttributes = new List<string>();

                        if (tr != null)
                        {
                            // Selects the device's own children, whose addresses lie strictly
                            // between fadr << 8 and (fadr + 1) << 8. For fadr 5 that means 1280 <
                            // address < 1536.
                            string sqlstr = "((address > " + (fadr << 8).ToString() + ") AND (address < " + ((fadr + 1) << 8).ToString() + "))";
                            List<uint> ef = new List<uint>();

                            List<CfgDataSet.devicesRow> dL = new List<CfgDataSet.devicesRow>(); // Список u-устройств на линиях ИПР
                            CfgDataSet.devicesRow[] dRr = (CfgDataSet.devicesRow[])phdata.devices.Select(sqlstr);
                            if (dRr != null && dRr.Length > 0)
                                dL.AddRange(dRr);

                            bool ipValid;
                            bool bb;

                            // The IP address and mask are later shown as extra text in the
                            // device's panel cell.
                            dopAttributes.Add(tr.IPAdres);
                            dopAttributes.Add(tr.Maska);
                            // Repeats the shared-IP test, this time into bit 0x01 of the
                            // per-device mask.
                            if (twoIP != null && twoIP.ContainsKey(tr.IPValue))
                            {
                                twoIP.TryGetValue(tr.IPValue, out ad);
                                if (ad != null && ad.AdrF.Count >= 2) errorOneIP = errorOneIP + 0x0001;
                            }
                            // Checks address, mask and gateway together; a failure adds 0x02.
                            ipValid = MainForm.isAdrAndShlus(tr.IPAdres, tr.Maska, tr.Shlus);
                            if (!ipValid) errorOneIP = errorOneIP + 0x0002;

                            List<UInt32> broadIP = new List<UInt32>();
                            // broadIP is filled with the broadcast addresses found across the
                            // whole configuration, and isAdrUnicast tests the device address
                            // against them; a failure adds 0x04.
                            MainForm.AllbroadcastListForming(phdata, broadIP);
                            ipValid = MainForm.isAdrUnicast(tr.IPAdres, tr.Maska, tr.Shlus, broadIP, out bb);
                            if (!ipValid) errorOneIP = errorOneIP + 0x0004; // Недопустимый адрес

                            // Only PH_E_ROUTER also has a lower interface. More than six addresses
                            // among its children adds 0x40. An invalid lower address, mask or
                            // gateway adds 0x10, a failed unicast test on the lower address adds
                            // 0x20, and a shared lower IP adds 0x80.
                            if (type == DEVICES.PH_E_ROUTER)
                            {
                                // Unlike the earlier call, this one uses the router's own address
                                // and its children dL, and fills the local list ef.
                                MainForm.broadcastListForming(phdata, tr.address, dL, ef); // Список всех существующих адресов в сети !
                                if (ef.Count > 6)
                                {
                                    errorOneIP = errorOneIP + 0x0040;
                                }
                                UInt32 IPDown = 0X00000000;
                                IPDown = MainForm.GetUintIP(tr.IpAdresDown);
                                ipValid = MainForm.isAdrAndShlus(tr.IpAdresDown, tr.MaskaDown, tr.ShlusDown);
                                if (!ipValid) errorOneIP = errorOneIP + 0x0010;
                                ipValid = MainForm.isAdrUnicast(tr.IpAdresDown, tr.MaskaDown, tr.ShlusDown, broadIP, out bb);
                                if (!ipValid) errorOneIP = errorOneIP + 0x0020;

                                if (twoIP != null && twoIP.ContainsKey(IPDown))
                                {
                                    twoIP.TryGetValue(IPDown, out ad);
                                    if (ad != null && ad.AdrF.Count >= 2) errorOneIP = errorOneIP + 0x0080;
                                }
                            }

                            PelreVikMain.AddUserLogEntry(String.Format("UpdateDeviceData End errorOneIP {0} errorIP {1} {2}", errorOneIP, errorIP, dopAttributes));
                            // Shows the IP and mask in the device's cell and colours that cell
                            // from errorOneIP. The panel-wide colour comes from errorIP, and
                            // Invalidate(true) repaints the form and its child controls.
                            SlaveDevicePanel.SetDopText(adr, dopAttributes);
                            SlaveDevicePanel.SetErrorColor(adr, errorOneIP);
                            SlaveDevicePanel.SetErrorColor(errorIP);
                            Invalidate(true); //Рисует заново
                        }
                    }
                }
            }

            // Runs after every edit, including cancelled dialogs and types with no dialog; only
            // the router early return skips it.
            UpdateZones();
        }

        /// <summary>
        /// Конфигурирование пожарного ретранслятора с учётом устройств управления
        /// </summary>
        /// <param name="can_do">признак выполненных изменений</param>
        /// <param name="frf">форма конфигурирования ретранслятора</param>
        /// <param name="item">данные устройства управления</param>
        /// <param name="action">действие над устройством</param>
        /// <returns>признак выполненных изменений</returns>
        private bool UpdateDeviceData_CU(bool can_do, FireRouterForm frf, PelreVik.Classes.KchUDataItem item, DevicePanel.DeviceActions action)
        {
            PHTypeItem masterItem = (PHTypeItem)ModificationComboBox.SelectedItem;
            // When control data is given, the router's DeviceData is changed before the dialog
            // opens. DO_COMMAND_LIST creates a new u-device from item, DO_COMMAND_LIST_AND_DELETE
            // goes through DelForCreateNewUDevice, and any other action changes nothing.
            if (item != null)
            {
                CfgDataSet.devicesRow dr;
                if (action == DevicePanel.DeviceActions.DO_COMMAND_LIST) dr = frf.CreateNewUDevice(item);
                if (action == DevicePanel.DeviceActions.DO_COMMAND_LIST_AND_DELETE) dr = frf.DelForCreateNewUDevice(item);
            }
            // Commits those pre-created rows in the dialog's DataSet, so they open as existing
            // data and not as pending changes.
            frf.DeviceData.AcceptChanges();

            // On OK, phdata and the panel's device_data are both replaced with a copy of the
            // dialog's data. On Cancel the incoming can_do is returned as it came.
            if (frf.ShowDialog() == DialogResult.OK)
            {
                phdata = (CfgDataSet)(frf.DeviceData.Copy());
                SlaveDevicePanel.device_data = phdata;
                phdata.AcceptChanges();
                SetChanges();
                can_do = true;
            }
            return can_do;
        }


        /// <summary>
        /// Удаление устройства по адресу
        /// </summary>
        /// <param name="ownadr">адрес устройства</param>
        /// <param name="highlevel">флаг, указывающий являться ли ownadr полным адресом (присполнении во время исполнения кода ExpansionProjectForm 
        /// или ownadr является относительным (присполнении во время исполнения кода PHNetForm))</param>
        /// <param name="target">панель, которой принадлежит устройство</param>
        private void DeleteDevice(int ownadr, bool highlevel, DevicePanel target)
        {
            // Turns a panel-relative address into a full one. With highlevel false, curadr 3 and
            // ownadr 5 give devadr 0x305 (773).
            UInt64 devadr = (UInt64)ownadr;
            if (highlevel == false)
            {
                devadr = devadr + (UInt64)(curadr << 8); 
            }
            CfgDataSet.devicesRow targetrow = phdata.devices.FindByaddress(devadr);
            // The tcp_ip row is looked up before anything is deleted, so the shared-IP count below
            // still includes this device.
            CfgDataSet.tcp_ipRow tcpIpRow = phdata.tcp_ip.FindByaddress(devadr);
            bool e = false;
            if (targetrow != null)
            {
                CfgDataSet.modbus_adapterRow targetrowadapter = null;
                // Adapter types also have a modbus_adapter row at the same address, which is
                // deleted along with the device.
                if (GetString.isAdapterType(ZBUSBase.GetCodeByTypeStringP(targetrow.type)))
                {
                    targetrowadapter = phdata.modbus_adapter.FindByaddress(devadr);
                    if (targetrowadapter != null) targetrowadapter.Delete();
                }
                // Keeps devList in step with phdata so that a later broadcastListForming does not
                // see the removed row.
                if (devList != null && devList.Contains(targetrow))
                    devList.Remove(targetrow);

                if (tcpIpRow != null)
                {
                    SortedList<UInt32, AdrDouble> twoIP = MainForm.CountIPEqual(phdata);
                    if (twoIP.ContainsKey(tcpIpRow.IPValue))
                    {
                        AdrDouble ad;
                        twoIP.TryGetValue(tcpIpRow.IPValue, out ad);
                        // Here bit 0 of errorIP stays set only when more than two addresses share
                        // the IP, this device still counted. e becomes true only when the bit is
                        // newly set, which later triggers a repaint.
                        if (ad != null && ad.AdrF.Count > 2)
                        {
                            if ((errorIP % 2) == 0)
                            {
                                errorIP++;
                                e = true;
                            }
                        }
                        else
                        {
                            if ((errorIP % 2) == 1)
                            {
                                errorIP--;
                                e = false;
                            }
                        }
                    }
                }

                // A FEM_STORY device takes two adjacent addresses, and both are removed. The first
                // row is deleted before the Select, so DataTable.Select, which returns only
                // current rows, no longer counts it.
                if (targetrow.type == ZBUSBase.GetTypeStringByCodeP(DEVICES.FEM_STORY))
                {
                    targetrow.Delete();
                    target.SetDevice(ownadr, ZBUS.DEVICES.UNKNOWN);
                    target.SetFontColor(ownadr, Color.Black);
                    // Counts FEM_STORY rows with addresses above devadr's low byte and below
                    // devadr. An even count means the second row is at devadr + 1, an odd count
                    // means devadr - 1. For example, two such rows below 0x305 lead to the row at
                    // 0x306.
                    string sqlstr = "(address > " + (devadr & 0x00FF).ToString() + ") AND (address < " + devadr + ") AND (type = '" + ZBUSBase.GetTypeStringByCodeP(DEVICES.FEM_STORY) + "')";
                    CfgDataSet.devicesRow[] er = (CfgDataSet.devicesRow[])phdata.devices.Select(sqlstr);
                    if ((er.Length % 2) == 0)
                    {
                        devadr++;
                        ownadr++;
                    }
                    else
                    {
                        devadr--;
                        ownadr--;
                    }
                    // The second row is removed from devList as well, and its cell on the panel is
                    // reset.
                    targetrow = phdata.devices.FindByaddress(devadr);
                    if (devList != null && devList.Contains(targetrow))
                        devList.Remove(targetrow);
                    targetrow.Delete();
                    target.SetDevice(ownadr, ZBUS.DEVICES.UNKNOWN);
                }
                else
                {
                    if (targetrow.type == ZBUSBase.GetTypeStringByCodeP(DEVICES.UNITEST_LC))
                    {
                        // A UNITEST_LC row first has its references removed by
                        // DeleteRefReservDeviceKchU, while the row is still present.
                        ZBUS.StaticFunction.DeleteRefReservDeviceKchU(phdata, targetrow);
                    }
                    targetrow.Delete();
                    // Deletes every child of the device, strictly between devadr << 8 and (devadr
                    // + 1) << 8. For devadr 0x305 that is 0x30500 < address < 0x30600.
                    string sqlstr = "(address > " + (devadr << 8).ToString() + ") AND (address < " + ((devadr + 1) << 8).ToString() + ")";
                    DataRow[] chiddr = phdata.devices.Select(sqlstr);
                    foreach (DataRow d in chiddr)
                        d.Delete();
                    target.SetDevice(ownadr, ZBUS.DEVICES.UNKNOWN);
                    target.SetFontColor(ownadr, Color.Black);
                }

                // The address list is rebuilt only if it was over the limit. If it has now dropped
                // to six or fewer, bit 1 of errorIP is cleared and a repaint is requested.
                if (exsistAdress.Count > 6)
                {
                    MainForm.broadcastListForming(phdata, fulladr, devList, exsistAdress); // Список всех существующих адресов в сети.
                    if (exsistAdress.Count <= 6)
                    {
                        if (((errorIP / 2) % 2) == 1)
                        {
                            errorIP -= 2;
                            e = true;
                        }
                    }
                }
                if (e == true)
                {
                    SlaveDevicePanel.SetErrorColor(errorIP);
                    Invalidate(true);
                }
            }

            // Commits the deletions in the devices table; SetChanges runs even when no row was
            // found at devadr.
            phdata.devices.AcceptChanges();
            SetChanges();
        }

        /// <summary>
        /// Удаление коммутатора
        /// </summary>
        private void DeleteCommutator(CfgDataSet.ph_CommutatorRow targetrow, DevicePanel target) 

        {
            bool e = false;
            // A commutator's panel cell is its stored address minus 64; for example, 70 maps to
            // cell 6.
            int adr = targetrow.commutator_address - 64;
            if (targetrow != null)
            {
                // Deletes the row and resets that panel cell to an unknown device shown in black.
                targetrow.Delete();
                target.SetDevice(adr, ZBUS.DEVICES.UNKNOWN);
                target.SetFontColor(adr, Color.Black);
                if (e == true)
                {
                    CommutatorDevicePanel.SetErrorColor(errorIP);
                    Invalidate(true);
                }
            }
            // Commits the deletion in the ph_Commutator table and marks the form as changed.
            phdata.ph_Commutator.AcceptChanges();
            SetChanges();
        }

        /// <summary>
        /// Вотдалённый коммутатор ЦУС
        /// </summary>
        /// <param name="targetrow">кортеэж вотдалённого коммутатора</param>
        private void UpdateCommutatorData(CfgDataSet.ph_CommutatorRow targetrow)
        {
            bool can_do = false;
            // тип прибора в качестве "мастера"
            PH_CB_TYPE masterType = (PH_CB_TYPE)ModificationComboBox.SelectedValue;
            // The commutator dialog is built straight from the row. The merge here has no try, so
            // an exception in it propagates to the caller.
            CommutatorForm f = new CommutatorForm(targetrow);
            if (this.DeviceType == DEVICES.PHE_E_PANEL) f.IsEForm = true; else f.IsEForm = false;
            f.DenyAddressEdit();
            f.TargetFile = filename;
            f.DeviceData.Merge(phdata);
            f.DeviceData.AcceptChanges();

            // On OK, phdata is replaced with a copy of the dialog's data and then committed; on
            // Cancel nothing changes.
            if (f.ShowDialog() == DialogResult.OK)
            {
                phdata = (CfgDataSet)(f.DeviceData.Copy());
                phdata.AcceptChanges();
                SetChanges();
                can_do = true;
            }

            if (can_do)
            {
            }
        }
    }
}
