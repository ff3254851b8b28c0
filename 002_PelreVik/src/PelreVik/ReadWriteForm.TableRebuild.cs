/*
 * Builds the device list for each command and rebuilds configuration table rows for single
 * devices. FindDevciceForCommand fills a BaseAction's device list for the chosen SELECTED_ACTION.
 * When the worker's port equals portNumber, it takes devices from the checked nodes of the form's
 * device tree. Otherwise it takes the worker's DeviceLinkToCom, and in most cases it also links
 * the main board as the parent. FormTableDown deletes a device's row from a CfgDataSet and has the
 * device's type-specific method write it again, while CopyOneDeviceData picks the matching copy
 * method between two data sets. SaveZoneFInStruct writes zone data for a list of devices, choosing
 * read data, file data or both according to each device's StatProg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    public partial class ReadWriteForm : BaseForm
    {
        /// <summary>
        /// Prepares taskOpis for a command and reports whether it can run. The result is false only
        /// when a case finds no device to put in the list. It is true otherwise, including when
        /// taskOpis is null or the action's case does nothing. ascChildrnAdress is passed to the
        /// tree selection only for the child-device commands, and osn_or_rez supplies the port and
        /// the device bound to it.
        /// </summary>
        public bool FindDevciceForCommand(bool ascChildrnAdress, SELECTED_ACTION task, BaseAction taskOpis, DeviceWorker osn_or_rez)
        {
            bool retval = true;
            byte isWritePlat = 0;
            BaseDevice dev = null;

            if (taskOpis != null)
            {
                // The adapter address goes into the description before any case runs, so even the
                // actions that add no devices carry it.
                taskOpis.Adapteradres = (byte)AdapterAddress;
                switch (task)
                {
                    case SELECTED_ACTION.NOT_SELECTED:
                        break;
                    case SELECTED_ACTION.START_ZBUSSERVER:
                        break;
                    case SELECTED_ACTION.CHANGE_LISTENERADRES:
                        // Changing the listener address works only on the device bound to the
                        // worker's port; the tree is not consulted.
                        taskOpis.CleadDevList();
                        dev = osn_or_rez.DeviceLinkToCom;
                        if (dev != null)
                        {
                            // The device object is locked while its state is changed and it is
                            // added, so code locking the same device sees both steps together.
                            lock (dev)
                            {
                                dev.StatDev = StateDev.NOT_DEFINED;
                                taskOpis.AddInDevList(dev);
                            }
                        }
                        else retval = false;
                        break;
                    case SELECTED_ACTION.READ_CONFIG_ALL:
                        // Reading the whole configuration takes the port's device and ignores the
                        // tree selection; the main board found in the tree only becomes the parent
                        // reference.
                        taskOpis.CleadDevList();
                        dev = osn_or_rez.DeviceLinkToCom;
                        if (dev != null)
                        {
                            // StatOwn is reset to UNKNOWN here, outside the lock that guards the
                            // list add below.
                            dev.StatOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                            lock (dev)
                            { taskOpis.AddInDevList(dev); }
                            // FindOsnPHDeviceInTree gets false here, while the journal and write
                            // cases pass true.
                            dev = FindOsnPHDeviceInTree(false);
                            if (dev != null)
                            {
                                lock (dev)
                                { taskOpis.SetRefParentPlat(dev); }
                            }
                        }
                        else retval = false;
                        break;
                    case SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT:
                    case SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT:
                        taskOpis.CleadDevList();
                        // On the form's own port the checked tree nodes fill the list through
                        // GetTagsSelectedInTreeDevices. On another port only the port's device is
                        // taken, and only if its tree node exists and is checked.
                        if (osn_or_rez.Port == portNumber) GetTagsSelectedInTreeDevices(false, taskOpis);
                        else
                        {
                            dev = osn_or_rez.DeviceLinkToCom;
                            if (dev != null)
                            {
                                TreeNode devnode = FindNodeDeviceInTree(dev.FullAdress, dev.DevType);
                                if ((devnode != null) && (devnode.Checked))
                                {
                                    dev.StatOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                    lock (dev) { taskOpis.AddInDevList(dev); }
                                }
                            }
                        }
                        // The main board lookup runs even when the selection found nothing; the
                        // empty-list check comes after it.
                        dev = FindOsnPHDeviceInTree(false);
                        if (dev != null)
                        {
                            lock (dev)
                            {
                                dev.StatDev = StateDev.NOT_DEFINED;
                                taskOpis.SetRefParentPlat(dev);
                            }
                        }
                        // An empty list after selection is the only failure in this case; it is
                        // logged and the caller gets false.
                        if (taskOpis.GetDevCount() == 0)
                        {
                            retval = false;
                            PelreVikMain.AddUserLogEntry("ReadWriteForm: Устройство не выбрано");
                        }
                        break;
                    case SELECTED_ACTION.READ_JURNAL:
                    case SELECTED_ACTION.READ_JURNAL_A_ALL:
                        taskOpis.CleadDevList();
                        // For journal reads on the form's own port the device to read is the main
                        // board itself, so the same board is both queued and set as parent.
                        if (osn_or_rez.Port == portNumber) dev = FindOsnPHDeviceInTree(true);
                        else dev = osn_or_rez.DeviceLinkToCom;
                        if (dev != null)
                        {
                            lock (dev)
                            {
                                dev.StatDev = StateDev.NOT_DEFINED;
                                taskOpis.AddInDevList(dev);
                            }
                            dev = FindOsnPHDeviceInTree(true);
                            if (dev != null)
                            {
                                lock (dev)
                                { taskOpis.SetRefParentPlat(dev); }
                            }
                        }
                        else
                        {
                            // Here the failure comes from a null device rather than from an empty
                            // list count.
                            PelreVikMain.AddUserLogEntry("ReadWriteForm: Устройство не выбрано");
                            retval = false;
                        }
                        break;
                    case SELECTED_ACTION.READ_JURNAL_FAULT:
                    case SELECTED_ACTION.READ_JURNAL_FIRE:
                    case SELECTED_ACTION.READ_JURNAL_MASK:
                    case SELECTED_ACTION.READ_JURNAL_A:
                        // Same steps as the full-journal group above, for the individual journal
                        // reads.
                        taskOpis.CleadDevList();
                        if (osn_or_rez.Port == portNumber) dev = FindOsnPHDeviceInTree(true);
                        else dev = osn_or_rez.DeviceLinkToCom;
                        if (dev != null)
                        {
                            lock (dev)
                            {
                                dev.StatDev = StateDev.NOT_DEFINED;
                                taskOpis.AddInDevList(dev);
                            }
                            dev = FindOsnPHDeviceInTree(true);
                            if (dev != null)
                            {
                                lock (dev)
                                { taskOpis.SetRefParentPlat(dev); }
                            }
                        }
                        else
                        {
                            retval = false;
                            PelreVikMain.AddUserLogEntry("ReadWriteForm: Устройство не выбрано");
                        }
                        break;

                    case SELECTED_ACTION.READ_VERSION:
                    case SELECTED_ACTION.READ_STATE:
                    case SELECTED_ACTION.MASKED:
                    case SELECTED_ACTION.UNMASKED:
                    case SELECTED_ACTION.RESET:
                        PelreVikMain.AddUserLogEntry("device self !!");
                        taskOpis.CleadDevList();
                        // These per-device commands use the tree selection without child addresses
                        // (false). On another port the port's device is queued only when its tree
                        // node exists and is checked.
                        if (osn_or_rez.Port == portNumber) GetTagsSelectedInTreeDevices(false, taskOpis);
                        else
                        {
                            dev = osn_or_rez.DeviceLinkToCom;
                            if (dev != null)
                            {
                                lock (dev)
                                {
                                    // The tree lookup runs inside the lock on the device, so the
                                    // check and the add happen under one lock.
                                    TreeNode devnode = FindNodeDeviceInTree(dev.FullAdress, dev.DevType);
                                    if ((devnode != null) && (devnode.Checked))
                                    {
                                        dev.StatDev = StateDev.NOT_DEFINED;
                                        taskOpis.AddInDevList(dev);
                                    }
                                }
                            }
                        }
                        if (taskOpis.GetDevCount() == 0)
                        {
                            retval = false;
                            PelreVikMain.AddUserLogEntry("ReadWriteForm: Устройство не выбрано");
                        }
                        break;
                    case SELECTED_ACTION.READ_STATE_A1A0:
                    case SELECTED_ACTION.ACTIVATE_CHILDRN:
                    case SELECTED_ACTION.DEACTIVATE_CHILDRN:
                    case SELECTED_ACTION.MASKED_CHILDRN:
                    case SELECTED_ACTION.UNMASKED_CHILDRN:
                        // ascChildrnAdress reaches GetTagsSelectedInTreeDevices only in this
                        // group, so the caller decides whether child addresses are collected with
                        // the selection.
                        PelreVikMain.AddUserLogEntry(string.Format("device childrn {0} !!", ascChildrnAdress));
                        taskOpis.CleadDevList();
                        if (osn_or_rez.Port == portNumber) GetTagsSelectedInTreeDevices(ascChildrnAdress, taskOpis);
                        else
                        {
                            dev = osn_or_rez.DeviceLinkToCom;
                            if (dev != null)
                            {
                                lock (dev)
                                {
                                    TreeNode devnode = FindNodeDeviceInTree(dev.FullAdress, dev.DevType);
                                    if ((devnode != null) && (devnode.Checked))
                                    {
                                        dev.StatDev = StateDev.NOT_DEFINED;
                                        taskOpis.AddInDevList(dev);
                                    }
                                }
                            }
                        }
                        if (taskOpis.GetDevCount() == 0)
                        {
                            retval = false;
                            PelreVikMain.AddUserLogEntry("ReadWriteForm: Устройство не выбрано");
                        }
                        break;
                    case SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI:
                    case SELECTED_ACTION.WRITE_CONFIG:
                        taskOpis.CleadDevList();
                        // WRITE_CONFIG sets DoVerifi to false and WRITE_CONFIG_AND_VERIFI sets it
                        // to true; every other action leaves DoVerifi as it was.
                        if (task == SELECTED_ACTION.WRITE_CONFIG) taskOpis.DoVerifi = false;
                        else taskOpis.DoVerifi = true;
                        // On the form's own port the devices come from the write tree through
                        // GetTagsInWriteTreeDevices. On another port the single device is reset to
                        // NOT_DEFINED and NOT_WRITED, and its write sizes are formed here.
                        if (osn_or_rez.Port == portNumber) GetTagsInWriteTreeDevices(taskOpis);
                        else
                        {
                            dev = osn_or_rez.DeviceLinkToCom;
                            if (dev != null)
                            {
                                lock (dev)
                                {
                                    dev.StatDev = StateDev.NOT_DEFINED;
                                    dev.StatWriteProg = StateProg.NOT_WRITED;
                                    taskOpis.AddInDevList(dev);
                                }
                                // isWritePlat becomes 1 only when the list holds exactly one
                                // device after the add; it then goes with srvdataW, datetime and
                                // filename to FormAllWriteSizeConf.
                                if (taskOpis.GetDevCount() == 1) isWritePlat = 1;
                                taskOpis.FormAllWriteSizeConf(srvdataW, datetime, filename, null, isWritePlat, AdapterAddress);
                            }
                        }
                        // For the write commands the main board is set as parent after the list is
                        // built, on either port.
                        dev = FindOsnPHDeviceInTree(true);
                        if (dev != null)
                        {
                            lock (dev)
                            { taskOpis.SetRefParentPlat(dev); }
                        }
                        if (taskOpis.GetDevCount() == 0)
                        {
                            retval = false;
                            PelreVikMain.AddUserLogEntry("ReadWriteForm: Устройство не выбрано");
                        }
                        break;
                    // These actions return true without touching the device list, so whatever list
                    // taskOpis held before stays in place.
                    case SELECTED_ACTION.SCAN_ZONE:
                    case SELECTED_ACTION.INIT_ACTIVATE:
                    case SELECTED_ACTION.CLEAR_ACTIVATE:
                    case SELECTED_ACTION.INIT_ALARM:
                    case SELECTED_ACTION.CLEAR_ALARM:
                    case SELECTED_ACTION.DIG_GROUP_CONTROL:
                    case SELECTED_ACTION.DIG_GROUP_OFF:
                    case SELECTED_ACTION.RELE_ON:
                    case SELECTED_ACTION.RELE_OFF:
                    case SELECTED_ACTION.ANALOG_SIMULATE:
                    case SELECTED_ACTION.READ_FIRE_STATISTIC_VOICE:
                    case SELECTED_ACTION.VOICE_STATON:
                        break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Rebuilds one device's rows in srvdata. It collects the story-device halves from the
        /// tree, removes the device's existing row, calls the type-specific FormTableDown_* method,
        /// then sets the devices row's Description from the device's data. Any exception is caught
        /// and logged through AddException, which ends the method without undoing table changes
        /// already accepted.
        /// </summary>
        public void FormTableDown(BaseDevice dev, CfgDataSet srvdata, bool fromSizeConf)
        {
            try
            {
                // femlist maps address to device for every FEM_STORY device in the tree whose
                // StatProg is not NOT_EXIST, sorted by address. It is used only to find the
                // partner half in the FEM_STORY case.
                SortedList<ulong, BaseDevice> femlist = new SortedList<ulong, BaseDevice>();
                BaseDevice femdev = null;
                StringBuilder logtext = new StringBuilder("Устройства, этажные приборы");

                // The walk covers four levels of SelectNodeTree: root nodes, children,
                // grandchildren and great-grandchildren. Deeper nodes are not visited, and a
                // NOT_EXIST node's children are skipped along with it.
                foreach (TreeNode osnpl in SelectNodeTree.Nodes)
                {
                    femdev = (BaseDevice)osnpl.Tag;
                    if ((femdev != null) && (femdev.StatProg != StateProg.NOT_EXIST))
                    {
                        if (femdev.DevType == DEVICES.FEM_STORY)
                        {
                            // SortedList.Add throws on a duplicate address, which sends the whole
                            // method to the catch below before any row is touched.
                            femlist.Add(femdev.FullAdress, femdev);
                            logtext.AppendFormat(", [ {0:x} {1} ]", femdev.FullAdress, femdev.DevType);
                        }
                        foreach (TreeNode massnpl2 in osnpl.Nodes)
                        {
                            femdev = (BaseDevice)massnpl2.Tag;
                            if ((femdev != null) && (femdev.StatProg != StateProg.NOT_EXIST))
                            {
                                if (femdev.DevType == DEVICES.FEM_STORY)
                                {
                                    femlist.Add(femdev.FullAdress, femdev);
                                    logtext.AppendFormat(", [ {0:x} {1} ]", femdev.FullAdress, femdev.DevType);
                                }
                                foreach (TreeNode masrez in massnpl2.Nodes)
                                {
                                    femdev = (BaseDevice)masrez.Tag;
                                    if ((femdev != null) && (femdev.StatProg != StateProg.NOT_EXIST))
                                    {
                                        if (femdev.DevType == DEVICES.FEM_STORY)
                                        {
                                            femlist.Add(femdev.FullAdress, femdev);
                                            logtext.AppendFormat(", [ {0:x} {1} ]", femdev.FullAdress, femdev.DevType);
                                        }
                                        foreach (TreeNode devrez in masrez.Nodes)
                                        {
                                            femdev = (BaseDevice)devrez.Tag;
                                            if ((femdev != null) && (femdev.StatProg != StateProg.NOT_EXIST) && (femdev.DevType == DEVICES.FEM_STORY))
                                            {
                                                femlist.Add(femdev.FullAdress, femdev);
                                                logtext.AppendFormat(", [ {0:x} {1} ]", femdev.FullAdress, femdev.DevType);
                                            }
                                        }//of foreach 
                                    }//of if 
                                }//of foreach                             
                            }//of if 
                        }//of foreach                     
                    }//of if 
                }//of foreach
                // The list of found halves is logged only when at least one was found.
                if (0 < femlist.Count) PelreVikMain.AddUserLogEntry(logtext.ToString());

                PelreVikMain.AddUserLogEntry(string.Format("FormTableDown-> {0:x} {1}", dev.FullAdress, dev.DevType));

                // Adapters live in modbus_adapter and every other type lives in devices. The old
                // row is removed and accepted, so the type method below starts without this
                // device's row.
                if (!GetString.isAdapterType(dev.DevType))
                {
                    CfgDataSet.devicesRow dev_row = srvdata.devices.FindByaddress(dev.FullAdress);
                    if (dev_row != null)
                    {
                        srvdata.devices.RemovedevicesRow(dev_row);
                        srvdata.AcceptChanges();
                    }
                }
                else
                {
                    CfgDataSet.modbus_adapterRow dev_rowm = srvdata.modbus_adapter.FindByaddress(dev.FullAdress);
                    if (dev_rowm != null)
                    {
                        srvdata.modbus_adapter.Removemodbus_adapterRow(dev_rowm);
                        srvdata.AcceptChanges();
                    }
                }
                // symbol is used only by the FEM_STORY branch, where it selects the half passed to
                // FormTableDown_MaptE.
                byte symbol = 0;
                if (GetString.isAdapterType(dev.DevType))
                {
                    if (dev.DevType == DEVICES.MODBUS_ADAPTER_RTU)
                        dev.FormTableDown_AdpRTU(srvdata, (byte)AdapterAddress, fromSizeConf);
                    else
                        dev.FormTableDown_Adp(srvdata, (byte)AdapterAddress, fromSizeConf);
                }
                else if (GetString.isPoType(dev.DevType))
                {
                    dev.FormTableDown_Plat(srvdata, (byte)AdapterAddress, fromSizeConf);
                }
                else if (GetString.isCuType(dev.DevType))
                {
                    dev.FormTableDown_Cu(srvdata, (byte)AdapterAddress, fromSizeConf);
                }
                else
                {
                    switch (dev.DevType)
                    {
                        case DEVICES.FEM_GAS:
                        case DEVICES.FEM_WATER:
                        case DEVICES.FEM_FOAM:
                            dev.FormTableDown_Mapt(srvdata, (byte)AdapterAddress, fromSizeConf);

                            break;
                        case DEVICES.FEM_STORY:
                            symbol = 0;
                            // A story device needs a partner at the address one below or one
                            // above. With neither in femlist nothing is written for it, and its
                            // row stays removed.
                            if (!(femlist.ContainsKey(dev.FullAdress - 1)) && !(femlist.ContainsKey(dev.FullAdress + 1)))
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("Невозможно сохранить этажный прибор {0} из за отсутствия 2 половины ", Fulladress));
                            }
                            else
                            {
                                // With partners on both sides the half comes from the device's
                                // position in the sorted keys. For example, keys 0x10, 0x11 and
                                // 0x12 with device 0x11 stop the loop at index 1, giving symbol 1.
                                // If the device's own address is not among the keys, the loop runs
                                // to the end and symbol keeps the parity of the last index.
                                if ((femlist.ContainsKey(dev.FullAdress - 1)) && (femlist.ContainsKey(dev.FullAdress + 1)))
                                {
                                    ulong[] keys = null;
                                    uint count = (uint)femlist.Count;
            
                                    keys = new ulong[count];
                                    femlist.Keys.CopyTo(keys, 0);
                                    for (int i = 0; i < keys.Length; i++)
                                    {
                                        // The index parity gives the half within each pair of
                                        // consecutive sorted keys. For example, indices 0, 2 and
                                        // 4 give 0, and indices 1, 3 and 5 give 1.
                                        symbol = (byte)(i % 2);
                                        if(keys[i] == dev.FullAdress)
                                        {
                                            break; 
                                        }
                                    }
                                }
                                else
                                {
                                    // With one partner only, a partner below gives symbol 1 and a
                                    // partner above gives symbol 0. Only one of the two tests can
                                    // be true in this branch.
                                    if ((femlist.ContainsKey(dev.FullAdress - 1))) symbol = 1;
                                    if ((femlist.ContainsKey(dev.FullAdress + 1))) symbol = 0;
                                }
                                dev.FormTableDown_MaptE(srvdata, (byte)AdapterAddress, fromSizeConf, symbol);
                            }

                            break;
                        case DEVICES.HOCHIKI_LC:
                            dev.FormTableDown_HOCHIKI_LC(srvdata, (byte)AdapterAddress, fromSizeConf);

                            break;
                        case DEVICES.UNITEST_LC:
                            dev.FormTableDown_UNITEST_LC(srvdata, (byte)AdapterAddress, fromSizeConf);

                            break;
                        case DEVICES.PH_INPUT:
                            dev.FormTableDown_AMI(srvdata, (byte)AdapterAddress, fromSizeConf);
                            break;
                        case DEVICES.PH_INPUT_CD:
                            dev.FormTableDown_AMI_CD(srvdata, (byte)AdapterAddress, fromSizeConf);
                            break;
                        case DEVICES.PH_OUTPUT_VOLTAGE:
                        case DEVICES.PH_OUTPUT_RELAY:
                            dev.FormTableDown_AMO(srvdata, (byte)AdapterAddress, fromSizeConf);
                            break;
                        case DEVICES.PUMP_STATION_6:
                        case DEVICES.PUMP_STATION_3:
                            dev.FormTableDown_PUMP_STATION(srvdata, (byte)AdapterAddress, fromSizeConf);
                            break;
                        case DEVICES.REMOTE_TABLE:
                            dev.FormTableDown_REMOTE_TABLE(srvdata, (byte)AdapterAddress, fromSizeConf);
                            break;
                        // These types have no table method here. Their old row is still removed
                        // above, and only the Description step below runs for them.
                        case DEVICES.PHE_C_PANEL:
                        case DEVICES.PHE_E_PANEL:
                        case DEVICES.ARIADNA_PANEL:
                        case DEVICES.PH_ROUTER:
                        case DEVICES.PH_E_ROUTER:
                        case DEVICES.MODBUS_ADAPTER_RW:
                        case DEVICES.PDP8_PANEL:
                        case DEVICES.FEM_AUTONOMOUS:
                            break;
                    }
                }

                // The devices row is looked up again after the type method has rebuilt it. Its
                // Description is set from the bytes GetOneReadConfSize returns for 259, converted
                // by SetTextString with arguments 0 and 20. AcceptChanges on the row keeps the new
                // value from showing as a pending change.
                uint description = 259;
                byte[] bydata = dev.GetOneReadConfSize(description);
                CfgDataSet.devicesRow dev1lvl_row = srvdata.devices.FindByaddress(dev.FullAdress);
                dev1lvl_row.Description = ZBUS.StaticFunction.SetTextString(bydata, 0, 20);
                dev1lvl_row.AcceptChanges();
            }
            catch (Exception exc)
            {
                PelreVikMain.AddException(exc);
            }
        }

        /// <summary>
        /// Copies one device's configuration from source to target by dispatching on its type to
        /// the matching CopyOneDeviceData_* method. The device must exist in source; when it does
        /// not, a _DRV_WARNING_ entry goes to the user log and nothing is copied.
        /// </summary>
        public void CopyOneDeviceData(BaseDevice dev, CfgDataSet source, CfgDataSet target)
        {
            CfgDataSet.devicesRow dev_row = null;
            CfgDataSet.modbus_adapterRow dev_rowm = null;
            bool isAdapter = GetString.isAdapterType(dev.DevType);
            if(isAdapter){
                // An adapter is looked up in modbus_adapter first and then in devices. A match in
                // either table leads to the same adapter copy method, RTU or not.
                dev_rowm = source.modbus_adapter.FindByaddress(dev.FullAdress);
                if (dev_rowm != null)
                {
                    if (dev.DevType == DEVICES.MODBUS_ADAPTER_RTU)
                        dev.CopyOneDeviceData_AdpRTU(source, target);
                    else dev.CopyOneDeviceData_Adp(source, target);
                }
                else
                {
                    dev_row = source.devices.FindByaddress(dev.FullAdress);
                    if (dev_row != null)
                    {
                        if (dev.DevType == DEVICES.MODBUS_ADAPTER_RTU)
                            dev.CopyOneDeviceData_AdpRTU(source, target);
                        else dev.CopyOneDeviceData_Adp(source, target);
                    }
                    else
                        PelreVikMain.AddUserLogEntry(string.Format("{0} CopyOneDeviceData->Неожиданная ошибка . Устройство {1:x} {2} отсутствует в файле", "_DRV_WARNING_ ", dev.FullAdress, dev.DevType));
                }
            }
            else
            {
                // Non-adapters are looked up only in the devices table.
                dev_row = source.devices.FindByaddress(dev.FullAdress);
                if (dev_row != null)
                {
                    if (GetString.isPoType(dev.DevType))
                    {
                        dev.CopyOneDeviceData_Plat(source, target);
                    }
                    else if (GetString.isCuType(dev.DevType))
                    {
                        dev.CopyOneDeviceData_Cu(source, target);
                    }
                    else
                    {
                        switch (dev.DevType)
                        {
                            case DEVICES.FEM_GAS:
                            case DEVICES.FEM_WATER:
                            case DEVICES.FEM_FOAM:
                                dev.CopyOneDeviceData_Mapt(source, target);
                                break;
                            // Story devices use the same Mapt copy as gas, water and foam devices,
                            // while FormTableDown gives them FormTableDown_MaptE with a half
                            // index.
                            case DEVICES.FEM_STORY:
                                dev.CopyOneDeviceData_Mapt(source, target);
                                break;
                            case DEVICES.HOCHIKI_LC:
                                dev.CopyOneDeviceData_HOCHIKI_LC(source, target);

                                break;
                            case DEVICES.UNITEST_LC:
                                dev.CopyOneDeviceData_UNITEST_LC(source, target);

                                break;
                            case DEVICES.PH_INPUT:
                                dev.CopyOneDeviceData_AMI(source, target);
                                break;
                            case DEVICES.PH_INPUT_CD:
                                dev.CopyOneDeviceData_AMI_CD(source, target);
                                break;
                            case DEVICES.PH_OUTPUT_VOLTAGE:
                            case DEVICES.PH_OUTPUT_RELAY:
                                dev.CopyOneDeviceData_AMO(source, target);
                                break;
                            case DEVICES.PUMP_STATION_6:
                            case DEVICES.PUMP_STATION_3:
                                dev.CopyOneDeviceData_PUMP_STATION(source, target);
                                break;
                            case DEVICES.REMOTE_TABLE:
                                dev.CopyOneDeviceData_REMOTE_TABLE(source, target);
                                break;
                            // These types pass the lookup but copy nothing.
                            case DEVICES.PHE_C_PANEL:
                            case DEVICES.PHE_E_PANEL:
                            case DEVICES.ARIADNA_PANEL:
                            case DEVICES.PH_ROUTER:
                            case DEVICES.PH_E_ROUTER:
                            case DEVICES.MODBUS_ADAPTER_RW:
                            case DEVICES.PDP8_PANEL:
                            case DEVICES.FEM_AUTONOMOUS:
                                break;
                        }
                    }
                }
                else PelreVikMain.AddUserLogEntry(string.Format("{0} CopyOneDeviceData->Неожиданная ошибка . Устройство {1:x} {2} отсутствует в файле", "_DRV_WARNING_ ", dev.FullAdress, dev.DevType));
            }
        }

        /// <summary>
        /// Writes zone data for each device in lstDev that has zones, passing the main board's
        /// address as the reference. Each device's StatProg decides whether the read data, the file
        /// data or both are used.
        /// </summary>
        public void SaveZoneFInStruct(List<BaseDevice> lstDev, CfgDataSet source, CfgDataSet target)
        {
            StringBuilder logtext = new StringBuilder(string.Format("SaveZoneFInStruct-> устройтсв {0} ", lstDev.Count));
            DataRow[] zonef = null;
            if (0 < lstDev.Count)
            {
                // The zone rows sorted by number serve here only for their count in the log line.
                // When lstDev is empty, zones_f is not queried and zonef stays null.
                zonef = source.zones_f.Select("", "number Asc");
                if (zonef != null)logtext.AppendFormat(" Зон в исходной {0} ", zonef.Length);
            }
            BaseDevice dev = null;
            // Without a main board node in the tree, a warning is logged and the board is looked
            // up with FindOsnPHDeviceInTree(false, true). Its FullAdress is passed to every save
            // call below.
            if (homeNodeOsnPHTree == null)
            {
                PelreVikMain.AddUserLogEntry(string.Format("{0} SaveZoneFInStruct>Неожиданная ошибка .Основная плата отсутствует в файле", "_DRV_WARNING_ "));
                dev = FindOsnPHDeviceInTree(false, true);
            }
            else
            {
                dev = (BaseDevice)homeNodeOsnPHTree.Tag;
            }
            PelreVikMain.AddUserLogEntry(logtext.ToString());

            for (int i = 0; i < lstDev.Count; i++)
            {
                if (GetString.isHasZone(lstDev[i]))
                {
                    // logtext is cleared and reused as a per-device log buffer, handed to the save
                    // methods and written to the user log after them.
                    logtext.Remove(0, logtext.Length);
                    logtext.AppendFormat("Для {0:x} StatProg {1}", lstDev[i].FullAdress, lstDev[i].StatProg);
                    // isReady with true selects devices that take only the read data.
                    // READED_NOT_EQUAL gets both, the file data first and then the read data.
                    // isReady with false and all remaining states take only the file data, so the
                    // last two branches do the same thing.
                    if (GetString.isReady(lstDev[i].StatProg, true))
                        lstDev[i].SaveZoneFInStructFromReadSize(logtext, dev.FullAdress, source, target);
                    else
                        if (lstDev[i].StatProg == StateProg.READED_NOT_EQUAL)
                        {
                            lstDev[i].SaveZoneFInStructFromCfgDataSet(logtext, dev.FullAdress, source, target);
                            lstDev[i].SaveZoneFInStructFromReadSize(logtext, dev.FullAdress, source, target);
                        }
                        else if (GetString.isReady(lstDev[i].StatProg, false))
                        {
                            lstDev[i].SaveZoneFInStructFromCfgDataSet(logtext, dev.FullAdress, source, target);
                        }
                        else
                            lstDev[i].SaveZoneFInStructFromCfgDataSet(logtext, dev.FullAdress, source, target);
                    PelreVikMain.AddUserLogEntry(logtext.ToString());
                }//of if есть зоны
            }//of for
        }

    }
}
