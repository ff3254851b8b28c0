/*
 * Builds the two device trees of the read/write form and turns the user's checks and selection
 * into device lists for a task. FormSelectTreeFromFile fills SelectNodeTree from the srvdataW
 * tables. It uses BaseDevice objects as node tags and names each node with FormingNameForNode, so
 * FindDeviceInTree and FindNodeDeviceInTree can find nodes by key at any depth. For writing,
 * GetTagsInWriteTreeDevices walks TargetNetworkTree, whose tags are WriteTreeNodeState, and maps
 * each node back to its BaseDevice in the select tree. It fills the task's device list and
 * strickedList, then passes both to FormAllWriteSizeConf. For reading,
 * GetTagsSelectedInTreeDevices collects checked or selected devices, and UpdateDataForWriteConf
 * rebuilds the write tree and pre-checks its nodes.
 */
using System;
using System.Collections.Generic;
using Fenralin.Logging;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Xml.Schema;
using System.Data;
using Microsoft.Win32;


using System.Drawing.Drawing2D;

using PelreVik;

namespace PelreVik
{
    public partial class ReadWriteForm : BaseForm
    {
        #region Методы формирование, построение дерева
        /// <summary>
        /// при записи конфигурации : ищем в дереве отмеченные устройства, их логику и составляем список адресов у которых целостность нарушена
        /// а также собираем типы устройств которые будем писать
        /// </summary>
        public void GetTagsInWriteTreeDevices(BaseAction task)
        {
            // Any failure inside, such as a node tag that is not a BaseDevice, is logged by the
            // outer catch, and the task keeps whatever lists were filled up to that point.
            try
            {
                // Passed to FormAllWriteSizeConf as 1 when the task ends up with exactly one
                // device, and as 0 otherwise.
                byte oneDev = 0;
                // Collects one log line naming every device put up for writing and each
                // stricken-address list; it is written to the user log after the walk.
                StringBuilder sp_com = new StringBuilder(" Установили для записи :");
                if (this.homeNodeSelectTree != null)
                {
                    BaseDevice rootDevice = (BaseDevice)this.homeNodeSelectTree.Tag;
                    // With true, returns the root device only if it is of Po type. When an adapter
                    // address is known and the root is of adapter type, it returns the device of
                    // homeNodeOsnPHTree instead. Otherwise it returns null.
                    BaseDevice osdPHTree = this.FindOsnPHDeviceInTree(true);
                    // The write goes ahead if the root is checked and not stricken, or if the root
                    // is of adapter type and a Po-type device was found for it. In that second
                    // case the root stays out of the device list, but its state is still set
                    // below.
                    if (isCheketAndNotStricked(rootDevice) || (GetString.isAdapterType(rootDevice.DevType) && osdPHTree != null))
                    {
                        if (isCheketAndNotStricked(rootDevice))
                        {
                            // State is changed and the device added under a lock on the device
                            // object, as with every AddInDevList call in this file.
                            lock (rootDevice)
                            {
                                rootDevice.StatWriteProg = StateProg.NOT_WRITED; 
                                rootDevice.StatDev = StateDev.NOT_DEFINED;
                                task.AddInDevList(rootDevice);
                            }
                        }
                        else
                        { 
                            // An unchecked adapter root is marked WRITED_VERIFI_NO and
                            // NOT_INITCOMPLETE, so it reads as handled while the devices below it
                            // are written.
                            rootDevice.StatWriteProg = StateProg.WRITED_VERIFI_NO;
                            rootDevice.StatDev = StateDev.NOT_DEFINED;
                            rootDevice.StatOwn = ZBUS_NOTICES_OWN.NOT_INITCOMPLETE;
                        }
                        sp_com.AppendFormat(" Корневое {0:x} {1}  ", rootDevice.FullAdress, rootDevice.DevType);

                        // Becomes true only if the Po-type device has a node in the write tree and
                        // is checked and not stricken; only then is it set as the task's parent
                        // platform. In every other case the parent platform is cleared to null.
                        bool isOsnPHOk = false;
                        if (osdPHTree != null)
                        {
                            TreeNode deviceNode = this.FindNodeDeviceInWriteTree(osdPHTree.FullAdress, osdPHTree.DevType);
                            if (deviceNode != null)
                            {
                                if (isCheketAndNotStricked(osdPHTree))
                                {
                                    lock (osdPHTree)
                                    {
                                        task.SetRefParentPlat(osdPHTree);
                                    }
                                    isOsnPHOk = true;
                                    sp_com.AppendFormat(" ЦП {0:x} {1}  ", osdPHTree.FullAdress, osdPHTree.DevType);
                                }
                            }
                        }

                        if (!isOsnPHOk)
                        {
                            PelreVikMain.AddUserLogEntry(String.Format("{0} GetTagsInWriteTreeDevices->конфигурацию основной платы не пишем", "_DRV_WARNING_ ", rootDevice.DevType));
                            task.SetRefParentPlat(null);
                        }

                        // Cleared before the walk because the recursion adds one entry per checked
                        // device, keyed by full address, and entries from an earlier task would
                        // otherwise remain.
                        lock (task.lockStrickedList)
                        {
                            task.strickedList.Clear();
                        }
                        try
                        {
                            TreeNode rootNodeDevice = null;
                            // The write-tree node is found by address and type, because write-tree
                            // nodes carry WriteTreeNodeState and not the BaseDevice taken from the
                            // select tree.
                            rootNodeDevice = this.FindNodeDeviceInWriteTree(rootDevice.FullAdress, rootDevice.DevType);
                            //!!! основной дальше рекурсия
                            RecursijaForWriteNodeTree(task, null, rootNodeDevice, sp_com, null);
                            if (rootNodeDevice != null)
                            {
                                // The recursion only descends from checked nodes, so when the root
                                // node is unchecked its children are walked here one by one. When
                                // the root is checked, the call above has already walked them, so
                                // no child is visited twice.
                                if (!ProverkaCheckInTree(rootNodeDevice) &&
                                    (rootNodeDevice.Nodes != null) &&
                                    (rootNodeDevice.Nodes.Count > 0))
                                {
                                    foreach (TreeNode nd_2 in rootNodeDevice.Nodes)
                                    {
                                        RecursijaForWriteNodeTree(task, null, nd_2, sp_com, null);
                                    }
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            PelreVikMain.AddException(exp);
                        }
                        // The log line is written before FormAllWriteSizeConf runs, so it is
                        // present even if that call throws.
                        sp_com.AppendFormat("Для записи включены {0} ", task.ListAdrInLog(1));
                        PelreVikMain.AddUserLogEntry(sp_com.ToString());

                        if (task.GetDevCount() == 1) oneDev = 1;
                        // The stricken-address lists gathered by the recursion reach the task
                        // here, together with the file data, date, file name and adapter address.
                        task.FormAllWriteSizeConf(srvdataW, datetime, filename, task.strickedList, oneDev, AdapterAddress);
                    }
                    else
                    {
                        PelreVikMain.AddUserLogEntry(String.Format("{0} GetTagsInWriteTreeDevices->не выбрано (check) головное устройство", "_DRV_WARNING_ "));
                    }
                }
                else
                {
                    PelreVikMain.AddUserLogEntry(String.Format("{0} GetTagsInWriteTreeDevices->не выбрано головное устройство", "_DRV_WARNING_ "));
                    // Only the case with no root shows a dialog; the case with an unchecked root
                    // above is only logged.
                    MessageBox.Show(this, "Не выбрано головное устройство (устройство подключенное к Com порту)", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    PelreVikMain.AddUserLogEntry(sp_com.ToString());
                }
            }
            catch (Exception exp)
            {
                PelreVikMain.AddException(exp);
            }

        }
        /// <summary>
        /// редурсивно обходим дерево устройств у которых установлена check и целостность НЕ нарушена,
        /// для каждого устройства одного уровня в одном устройстве составляем список адресов отмеченных для построения фильтра (вычеркнутых),
        /// также наращиваем списки адресов вычеркнутых у младших по иерархии
        /// </summary>
        /// <param name="ndParent">родитель</param>
        /// <param name="nd">нод</param>
        private void RecursijaForWriteNodeTree(BaseAction task, TreeNode ndParent, TreeNode nd, StringBuilder sp, List<byte> AdrStrickedDevice)
        {
            // Each node in the write tree carries a WriteTreeNodeState, not a BaseDevice; the matching
            // BaseDevice is looked up in the select tree by full address and type.
            WriteTreeNodeState snew_lg = (WriteTreeNodeState)nd.Tag;
            // A node whose device is not found in the select tree, or a null task, is skipped
            // together with its whole subtree.
            BaseDevice dev = FindDeviceInTree(snew_lg.Fulladdress, false, snew_lg.DevType);
            if (dev != null && task != null)
            {
                // Every visited device is reset to NOT_WRITED and NOT_DEFINED, checked or not,
                // before the check decides whether it joins the task.
                dev.StatWriteProg = StateProg.NOT_WRITED; dev.StatDev = StateDev.NOT_DEFINED;
                // Only nodes that pass ProverkaCheckInTree are added and descended into. Each gets
                // a fresh list for its children, so one list holds the stricken addresses of a
                // single parent's direct children.
                if (ProverkaCheckInTree(nd))
                {
                    List<byte> AdrLocalStricked = new List<byte>();
                    AdrLocalStricked.Clear();
                    lock (dev)
                    {
                        task.AddInDevList(dev);
                    }

                    foreach (TreeNode nd_2 in nd.Nodes)
                    {
                        RecursijaForWriteNodeTree(task, nd, nd_2, sp, AdrLocalStricked);
                    }
                    // For example, take a checked 0x0105 with two children: 0x0107 fails
                    // ProverkaCheckInTree and passes isStricked, and 0x0108 passes the check. The
                    // list ends as [0x07], 0x0108 joins the task, and strickedList maps 0x0105 to
                    // that list.
                    if (AdrLocalStricked.Count > 0)
                    {
                        sp.AppendFormat(" Список вычеркнутых для {0:x} {1} ", dev.FullAdress, dev.DevType);
                        for (int i = 0; i < AdrLocalStricked.Count; i++)
                            sp.AppendFormat(" {0}, ", AdrLocalStricked[i]);
                        lock (task.lockStrickedList)
                        {
                            // Only non-empty lists are stored, so a device with no stricken
                            // children has no entry.
                            task.strickedList.Add(dev.FullAdress, AdrLocalStricked);
                        }
                    }
                }
                else if (ndParent != null)
                {
                    WriteTreeNodeState sn_parent = ((WriteTreeNodeState)ndParent.Tag);
                    BaseDevice dev_parent = FindDeviceInTree(sn_parent.Fulladdress, false, sn_parent.DevType);
                    if (dev_parent != null)
                    {
                        if (isStricked(dev))
                        {
                            // Only the low byte of the full address is kept, so 0x0107 is recorded
                            // as 0x07.
                            AdrStrickedDevice.Add((byte)(dev.FullAdress % 256));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// сбрасываем check в дереве где выбираем записываемое устройство
        /// </summary>
        /// <param name="parent"></param>
        public void ResetCheckSelectNodeTree(TreeNode parent)
        {
            // Clears checks depth-first through the whole subtree, each node before its children;
            // nodes that are already unchecked are left as they are.
            if (parent.Checked)
            {
                parent.Checked = false;
            }
            if ((parent != null) &&
              (parent.Nodes != null) &&
              (parent.Nodes.Count > 0))
            {
                foreach (TreeNode node_ch in parent.Nodes)
                {
                    ResetCheckSelectNodeTree(node_ch);
                }
            }
        }
        /// <summary>
        /// формирование исходного дерева устройств из файла,  используем для выбора читаемого устройства
        /// </summary>
        public TreeNode FormSelectTreeFromFile()
        {
            TreeNode retNode = null;
            // Earlier state is cleared first, because the PH node references and rezPLExist are
            // only set below when matching rows are found.
            homeNodeOsnPHTree = null;//основная плата
            homeNodeResPHTree = null;//резервная плата
            rezPLExist = false;

            SelectNodeTree.Nodes.Clear();
            this.AdapterAddress = 0;
            TreeNode nd_ch = null;
            TreeNode nd_inParent = null;
            retNode = null;
            homeNodeSelectTree = null;
            // IDs are handed out from 1 in build order across adapter, top-level and child
            // devices. Child rows that are later left out of the tree still receive one.
            uint freeId = 1;

            //просмотр адаптера
            CfgDataSet.modbus_adapterRow[] mawList = (CfgDataSet.modbus_adapterRow[])
                srvdataW.modbus_adapter.Select
                (GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeSmall), "address ASC");
            BaseDevice dev;
            if (mawList.Length > 0)
            {
                // Only the first adapter row in ascending address order is used. Its address
                // becomes AdapterAddress, which prefixes every node name built afterwards.
                this.AdapterAddress = mawList[0].address;
                dev = new BaseDevice(this.AdapterAddress);
                // A failure in ID, type or size setup is logged, and the node is still added with
                // whatever values were set.
                try
                {
                    dev.ID = freeId; freeId++;
                    dev.DevType = ZBUS.ZBUSBase.GetCodeByTypeStringP(mawList[0].type);
                    dev.InitWriteConfSize((byte)AdapterAddress, srvdataW, datetime, filename);
                }
                catch (Exception exp)
                {
                    LogEx.AddException(exp);
                }

                nd_ch = new TreeNode(dev.FormingTextForNode(0));
                nd_ch.Name = dev.FormingNameForNode(this.AdapterAddress);
                nd_ch.Tag = dev;
                nd_ch.ImageIndex = 0; nd_ch.SelectedImageIndex = 0;
                SelectNodeTree.Nodes.Add(nd_ch);
                retNode = nd_ch;
                nd_inParent = nd_ch;
            }

            //просмотр остальных устройств
            CfgDataSet.devicesRow[] dvList = null;
            dvList = (CfgDataSet.devicesRow[])srvdataW.devices.Select(GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeSmall));

            foreach (CfgDataSet.devicesRow dev_row in dvList)
            {
                dev = new BaseDevice(dev_row.address);
                try
                {
                    dev.ID = freeId; freeId++;
                    dev.DevType = ZBUS.ZBUSBase.GetCodeByTypeStringP(dev_row.type);
                    // A NumPR of 1000 or more is split by 1000; for example, 2015 becomes
                    // VersijaPR(2, 15). Smaller values leave ver unset.
                    if (dev_row.NumPR >= 1000)
                    {
                        dev.ver = new VersijaPR((int)dev_row.NumPR / 1000, (byte)(dev_row.NumPR % 1000));
                    }
                    dev.InitWriteConfSize((byte)AdapterAddress, srvdataW, datetime, filename);
                }
                catch (Exception exp)
                {
                    LogEx.AddException(exp);
                }
                nd_ch = new TreeNode(dev.FormingTextForNode(this.AdapterAddress));
                nd_ch.Name = dev.FormingNameForNode(this.AdapterAddress);
                nd_ch.Tag = dev;
                nd_ch.ImageIndex = 0; nd_ch.SelectedImageIndex = 0;
                bool isValid = true;
                // With an adapter present, each row goes under the adapter node unless it is the
                // adapter itself, meaning the same address and an adapter type. Without an
                // adapter, every row becomes a top-level node.
                if (this.AdapterAddress > 0 && (this.AdapterAddress != dev_row.address || !GetString.isAdapterType(ZBUS.ZBUSBase.GetCodeByTypeStringP(dev_row.type))))
                {
                    if (GetString.isPoType(dev.DevType))
                    {
                        // A Po-type device above address 30 becomes homeNodeResPHTree, sets
                        // rezPLExist and gets no child nodes. For example, address 35 is left
                        // without children, while address 12 becomes homeNodeOsnPHTree and is
                        // expanded.
                        if (dev_row.address > 30)
                        {
                            isValid = false;
                            this.homeNodeResPHTree = nd_ch;
                            this.rezPLExist = true;
                        }
                        else this.homeNodeOsnPHTree = nd_ch;
                    }
                    if (isValid)
                    {
                        CreateSelectSlaveNode(nd_ch, dev_row, this.AdapterAddress, ref freeId);
                    }
                    // nd_inParent is the adapter node here; it exists because AdapterAddress can
                    // only be nonzero after an adapter row was read.
                    nd_inParent.Nodes.Add(nd_ch);
                    portNumberRes = 0; this.rez_pl = null;
                }
                else
                {
                    if (GetString.isPoType(dev.DevType) && dev_row.address <= 30)
                    {
                        this.homeNodeOsnPHTree = nd_ch;
                    }
                    if (GetString.isPoType(dev.DevType) && dev_row.address > 30)
                    {
                        isValid = false;
                        this.homeNodeResPHTree = nd_ch;
                        this.rezPLExist = true;
                    }
                    if (isValid)
                        CreateSelectSlaveNode(nd_ch, dev_row, this.AdapterAddress, ref freeId);

                    SelectNodeTree.Nodes.Add(nd_ch);
                    // The result is the top-level node with the smallest full address. For
                    // example, with no adapter and top-level devices 0x08 and 0x03, the node of
                    // 0x03 is returned; with no nodes at all, null is returned.
                    if (retNode == null)
                    {
                        retNode = nd_ch;
                    }
                    else
                    {
                        if (((BaseDevice)retNode.Tag).FullAdress > ((BaseDevice)nd_ch.Tag).FullAdress)
                        {
                            retNode = nd_ch;
                        }
                    }
                }
            }
            // The logged count is freeId - 1, the number of IDs handed out, which includes child
            // rows that CreateSelectSlaveNode drops.
            PelreVikMain.AddUserLogEntry(String.Format("FormSelectTreeFromFile->Число устройств (идентификаторов) в дереве устройсв {0}", freeId - 1));
            return retNode;
        }
        /// <summary>
        /// формирование дерева подустройств выбираемых для чтения (выбираем устройства, точно не пишем)
        /// </summary>
        private void CreateSelectSlaveNode(TreeNode parent, CfgDataSet.devicesRow dev_row, ulong adapter_addr, ref uint freeId)
        {
            // Child rows come from the devices table through the AdressOneTYpeChildrn query. Each
            // child is expanded recursively before it is attached, so whole subtrees are built
            // depth-first.
            string str_param = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn, dev_row, 0);
            CfgDataSet.devicesRow[] dvList = (CfgDataSet.devicesRow[])srvdataW.devices.Select(str_param);

            foreach (CfgDataSet.devicesRow d_row in dvList)
            {
                TreeNode nd_ch = null;
                bool isValid = true;
                BaseDevice dev = new BaseDevice(d_row.address);
                try
                {
                    // Setup failures are logged, and the node is still built with whatever values
                    // were set.
                    dev.ID = freeId; freeId++;
                    dev.DevType = ZBUS.ZBUSBase.GetCodeByTypeStringP(d_row.type);
                    dev.InitWriteConfSize((byte)AdapterAddress, srvdataW, datetime, filename);
                }
                catch (Exception exp)
                {
                    LogEx.AddException(exp);
                }

                nd_ch = new TreeNode(dev.FormingTextForNode(adapter_addr));
                nd_ch.Name = dev.FormingNameForNode(adapter_addr);
                nd_ch.Tag = dev;
                nd_ch.ImageIndex = 0; nd_ch.SelectedImageIndex = 0;

                // With an adapter present, a Po-type child above address 30 is dropped together
                // with its subtree, even though it has already taken an ID. Without an adapter,
                // every child is kept.
                bool isGoalSlaveAdapter = false;
                if (adapter_addr > 0)
                {
                    if (GetString.isPoType(dev.DevType) && d_row.address > 30)
                    {
                        isGoalSlaveAdapter = true;
                    }
                }

                if (isValid == true && isGoalSlaveAdapter == false)
                {
                    CreateSelectSlaveNode(nd_ch, d_row, adapter_addr, ref freeId);
                    parent.Nodes.Add(nd_ch);
                }
            }
        }
        /// <summary>
        /// поиск ноды в дереве обзора сети соответствующей устройству
        /// </summary> 
        /// <param name="Device"></param>
        /// <returns></returns>
        public TreeNode FindNodeDeviceInTree(ulong Fulladress, ZBUS.DEVICES tDev)
        {
            TreeNode nd = null;
            // The key always uses AdapterAddress as its prefix, and the search covers every level
            // by node Name. The first match is returned, or null if there is none.
            string keyStr = GetString.FormingNameForNode(AdapterAddress, Fulladress, tDev);
            TreeNode[] nm_list = SelectNodeTree.Nodes.Find(keyStr, true);
            if (nm_list != null)
            {
                if (nm_list.Length > 0) nd = nm_list[0];
            }
            return nd;
        }
        /// <summary>
        /// поиск устройства в дереве выбора устройств, тип НЕ учитывался, только полный адрес
        /// </summary> 
        /// <param name="Device"></param>
        /// <returns></returns>
        public BaseDevice FindDeviceInTree(ulong Fulladress, bool fromDevice)
        {
            // P_UNDEFINED makes the main overload accept the first node whose device has a
            // StatProg other than NOT_EXIST, whatever its type.
            return this.FindDeviceInTree(Fulladress, fromDevice, ZBUS.DEVICES.P_UNDEFINED, false);
        }
        /// <summary>
        /// поиск устройства в дереве выбора устройств по полному адресу и типу
        /// </summary> 
        public BaseDevice FindDeviceInTree(ulong Fulladress, bool fromDevice, ZBUS.DEVICES tDev)
        {
            // With isNoMain false, the key prefix is chosen from the type, the address and
            // isMainInFile.
            return this.FindDeviceInTree(Fulladress, fromDevice, tDev, false);
        }
        /// <summary>
        /// поиск устройства в дереве выбора устройств, включая тип
        /// </summary> 
        /// <param name="Device"></param>
        /// <returns></returns>
        public BaseDevice FindDeviceInTree(ulong Fulladress, bool fromDevice, ZBUS.DEVICES tDev, bool isNoMain)
        {
            BaseDevice dev = null;
            BaseDevice dev_ch = null;
            string keyStr;
            if (fromDevice)
            {
                // For fromDevice, address 0 is replaced by AdapterAddress with type
                // MODBUS_ADAPTER_RW, so the lookup finds the adapter itself.
                if (Fulladress == 0) { Fulladress = AdapterAddress; tDev = ZBUS.DEVICES.MODBUS_ADAPTER_RW; keyStr = GetString.FormingNameForNode(AdapterAddress, Fulladress, tDev); }
                else keyStr = GetString.FormingNameForNode(AdapterAddress, Fulladress, tDev);

            }
            else
            {
                // The prefix is 0 instead of AdapterAddress in two cases: an untyped search while
                // isMainInFile is set and isNoMain is false, or an adapter-type device below
                // address 256.
                if (((tDev == ZBUS.DEVICES.P_UNDEFINED) && (isMainInFile) && !isNoMain) || (GetString.isAdapterType(tDev) && Fulladress < 256))
                {
                    keyStr = GetString.FormingNameForNode(0, Fulladress, tDev);
                }
                else keyStr = GetString.FormingNameForNode(AdapterAddress, Fulladress, tDev);
            }
            TreeNode[] nm_list = SelectNodeTree.Nodes.Find(keyStr, true);
            // Each lookup logs its key and candidate count, and each candidate below gets its own
            // log line.
            PelreVikMain.AddUserLogEntry(String.Format("FindDeviceInTree-> Fulladress  {0}, fromDevice {1}, tDev {2}, keyAdr {3} count {4}", Fulladress, fromDevice, tDev, keyStr, nm_list != null ? nm_list.Length : 0));
            if (nm_list != null && nm_list.Length > 0)
            {
                for (int i = 0; i < nm_list.Length; i++)
                {
                    dev_ch = (BaseDevice)nm_list[i].Tag;
                    PelreVikMain.AddUserLogEntry(String.Format("i {2} Fulladress  {0} tDev {1} StatProg {3} key {4} {5}", dev_ch.FullAdress, dev_ch.DevType, i, dev_ch.StatProg, nm_list[i].Name, nm_list[i].Text));


                    // A candidate matches on exact type or, for an untyped search, on any StatProg
                    // other than NOT_EXIST. The first match wins, and null is returned if none
                    // matches.
                    if (dev_ch.DevType == tDev || ((tDev == ZBUS.DEVICES.P_UNDEFINED) && dev_ch.StatProg != StateProg.NOT_EXIST))
                    {
                        dev = dev_ch;
                        break;
                    }
                }
            }
            return dev;
        }
        /// <summary>
        /// строка в лог устройства выбираемые для чтения
        /// </summary>
        /// <param name="str_prefix"></param>
        public void SelectNodeTreeTolog(String str_prefix)
        {
            // Writes the whole select tree as one log line, listing each node in pre-order with
            // its name, address and state fields.
            StringBuilder sp = new StringBuilder(String.Format(" @@@ SelectNodeTree->{0} ", str_prefix));
            foreach (TreeNode nd in SelectNodeTree.Nodes)
            {
                BaseDevice b_dev_ch = (BaseDevice)nd.Tag;
                sp.AppendFormat("  [ name {0} adress {1:x} typ {2} stat {3} prog {4} wProg {5} Own {6}] ", nd.Name, b_dev_ch.FullAdress, b_dev_ch.DevType, b_dev_ch.StatDev, b_dev_ch.StatProg, b_dev_ch.StatWriteProg, b_dev_ch.StatOwn);
                RSelectNodeTreeTolog(sp, nd);
            }
            PelreVikMain.AddUserLogEntry(sp.ToString());
        }
        public void RSelectNodeTreeTolog(StringBuilder sp, TreeNode slN)
        {
            // Appends the descendants of slN depth-first; every tag on the way must be a
            // BaseDevice.
            if ((slN.Nodes != null) && (slN.Nodes.Count > 0))
            {
                foreach (TreeNode nd in slN.Nodes)
                {
                    BaseDevice b_dev_ch = (BaseDevice)nd.Tag;
                    sp.AppendFormat("  [ name {0} adress {1:x} typ {2} stat {3} prog {4} wProg {5} Own {6}] ", nd.Name, b_dev_ch.FullAdress, b_dev_ch.DevType, b_dev_ch.StatDev, b_dev_ch.StatProg, b_dev_ch.StatWriteProg, b_dev_ch.StatOwn);
                    RSelectNodeTreeTolog(sp, nd);
                }
            }
        }
        public void SetFontForRootForComInTree(bool setOtherFint)
        {
            // With true the home node is left unchanged. With false it gets a white background
            // unless it is selected. Invalidate runs in both cases, so the tree repaints.
            if (setOtherFint)
            {
                if (this.homeNodeSelectTree != null)
                {
                }
            }
            else
            {
                if (this.homeNodeSelectTree != null)
                {
                    if (!this.homeNodeSelectTree.IsSelected) this.homeNodeSelectTree.BackColor = Color.White;
                }
            }

            this.SelectNodeTree.Invalidate();
        }
        #endregion
        #region Вспомогательные методы извлечения адресов

        /// <summary>
        /// возвращает список адресов для  Adress у которых есть parrent (не включая parrent)
        /// исключая адреса указанные в NAdr
        /// </summary>
        public List<ulong> GetAllChildrnAdresNotExistInLst(ulong Adress, List<ulong> NAdr)
        {
            // Without ishomeAdp, every child whose address is in NAdr is excluded.
            return GetAllChildrnAdresNotExistInLst(Adress, NAdr, false);
        }
        public List<ulong> GetAllChildrnAdresNotExistInLst(ulong Adress, List<ulong> NAdr, bool ishomeAdp)
        {
            List<ulong> AdrChildrn = new List<ulong>();
            StringBuilder sp = new StringBuilder("GetAllChildrnAdresNotExistInLst -> для ");
            try
            {
                sp.AppendFormat(" Adr {0:x}  исключая : [", Adress);
                // The excluded addresses are logged in hex ahead of the result.
                if ((NAdr != null) && (NAdr.Count > 0))
                {
                    for (int i = 0; i < NAdr.Count; i++) sp.AppendFormat(" {0:x}, ", NAdr[i]);
                }
                string str_param = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn, Adress);
                sp.AppendFormat("] получили : ", Adress);
                CfgDataSet.devicesRow[] dvList = (CfgDataSet.devicesRow[])srvdataW.devices.Select(str_param);
                if ((dvList != null) && (dvList.Length > 0))
                {
                    for (int i = 0; i < dvList.Length; i++)
                    {
                        bool isExist = true;
                        // A null or empty NAdr keeps every child row.
                        if ((dvList[i] != null) && (NAdr != null) && (NAdr.Count > 0))
                        {
                            for (int j = 0; j < NAdr.Count; j++)
                            {
                                // With ishomeAdp, an adapter-type child stays even if its address
                                // is in NAdr. For example, with NAdr [0x0103] and children 0x0102
                                // and 0x0103, the result is [0x0102], unless 0x0103 is an
                                // adapter-type row and ishomeAdp is set.
                                if (ishomeAdp)
                                {
                                    if (NAdr[j] == dvList[i].address && !GetString.isAdapterType(ZBUS.ZBUSBase.GetCodeByTypeStringP(dvList[i].type))) isExist = false;
                                }
                                else if (NAdr[j] == dvList[i].address) isExist = false;

                            }
                        }
                        if (isExist)
                        {
                            AdrChildrn.Add(dvList[i].address);
                            sp.AppendFormat("{0:x}, ", dvList[i].address);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // After an exception the log line is still written and the addresses gathered so
                // far are returned.
                PelreVikMain.AddException(exp);
            }
            PelreVikMain.AddUserLogEntry(sp.ToString());
            return AdrChildrn;

        }

        #endregion
        #region Методы обеспечения выполнения команд

        /// <summary>
        /// отметили устройство для чтения
        /// </summary>
        public void GetTagsSelectedInTreeDevices(bool ascChildrnAdress, BaseAction task)
        {
            BaseDevice dev = null;
            // The device list is cleared first, so the task holds only what this call adds.
            task.CleadDevList();
            TreeNode tn = this.SelectNodeTree.SelectedNode;
            // For the checked-object command, the start device comes from the form's Fulladress
            // and TypeDev, and every checked node in its subtree is added.
            if (task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT)
            {
                dev = FindDeviceInTree(Fulladress, false, TypeDev);
                dev.StatDev = StateDev.NOT_DEFINED;
                TreeNode nd = this.FindNodeDeviceInTree(Fulladress, TypeDev);
                RecursijaForNodeTree(task, nd, dev);
            }
            // If nothing was added, or the command is a different one, the selected node is used
            // instead, and a checked-object command is turned into a selected-object command.
            if (tn != null && task.GetDevCount() == 0)
            {
                if (task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT) task.Command = SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT;
                dev = (BaseDevice)tn.Tag;
                PelreVikMain.AddUserLogEntry(String.Format("GetTagsSelectedInTreeDevices {0:x} {1} {2}", dev.FullAdress, dev.DevType, ascChildrnAdress));
                #region A1 A0 распознавание адреса

                if (ascChildrnAdress)
                {
                    // Only a MODBUS_ADAPTER_RTU device asks for A1 and A0 through a dialog, and a
                    // cancelled dialog keeps its earlier values. Any other type gets both set to 0
                    // after a warning.
                    if (dev.DevType == ZBUS.DEVICES.MODBUS_ADAPTER_RTU)
                    {
                        Commom_forms.AddA1A0DopAdress addA1A0DopAdress = new Commom_forms.AddA1A0DopAdress(dev);
                        if (addA1A0DopAdress.ShowDialog() == DialogResult.OK)
                        {
                            dev.A1 = addA1A0DopAdress.A1; dev.A0 = addA1A0DopAdress.A0;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Команды в подустройство допустимы только для адаптера мастера, команда будет отправлена самому устройству", Properties.Resources._str_Warning,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dev.A1 = 0; dev.A0 = 0;
                    }
                }
                else
                {
                    dev.A1 = 0; dev.A0 = 0;
                }
                #endregion

                bool isGoalPlatform = false;
                // A Po-type device at addresses 31 to 255 is left out when rezPLExist is set,
                // rezPLTwoPort is not, and it is not osn_pl.DeviceLinkToCom. For example, address
                // 35 is skipped unless it is that linked device.
                if (dev.FullAdress < 256 && dev.FullAdress > 30 && GetString.isPoType(dev.DevType))
                {
                    if (this.rezPLExist && !this.rezPLTwoPort)
                    {
                        if (this.osn_pl.DeviceLinkToCom != dev)
                        {
                            isGoalPlatform = true;
                        }
                    }
                }
                if (isGoalPlatform)
                {
                    PelreVikMain.AddUserLogEntry(String.Format(" Не подключаем как резервную для чтения черех основной порт {0:x} {1}", dev.FullAdress, dev.DevType));
                }
                else
                {
                    lock (dev)
                    {
                        dev.StatDev = StateDev.NOT_DEFINED;
                        task.AddInDevList(dev);
                    }
                }

            }
            // The summary is logged even when no device was added.
            StringBuilder sp_com = new StringBuilder("Для Чтения выбраны устройства :");
            sp_com.AppendFormat(" {0}", task.ListAdrInLog(1));
            PelreVikMain.AddUserLogEntry(sp_com.ToString());
        }
        /// <summary>
        /// редурсивно обходим дерево устройств для указанного на форме устройства от начала устройства
        /// </summary>
        /// <param name="ndParent">родитель </param>
        /// <param name="nd">устройство</param>
        private void RecursijaForNodeTree(BaseAction task, TreeNode nd, BaseDevice dev)
        {
            BaseDevice BD_lg = null;
            if (nd != null)
            {
                // Adds checked nodes in pre-order. Unlike the write recursion, this walk also
                // passes through unchecked nodes, so a checked node below an unchecked parent is
                // still collected.
                if (nd.Checked == true)
                {//был отмечен, иначе не добавляем в коллекцию, хотя массовые операции проводить не будем - так как установили состояние NOT_DEFINED
                    lock (dev)
                    {
                        dev.StatDev = StateDev.NOT_DEFINED;
                        task.AddInDevList(dev);
                        dev.StatWriteProg = StateProg.NOT_WRITED;
                    }
                }
                //собственно обход
                foreach (TreeNode nd_2 in nd.Nodes)
                {
                    BD_lg = (BaseDevice)nd_2.Tag;
                    // A child with a null tag is skipped together with its subtree.
                    if (BD_lg != null)
                        RecursijaForNodeTree(task, nd_2, BD_lg);
                }
            }
        }
        /// <summary>
        /// ищем основное устройство устройство мощности для устройства выбранного пользователем FindOsnPHDeviceInTree
        /// </summary>
        public BaseDevice FindOsnPHDeviceInTree(bool isPlatOrAdapterRoot)
        {
            // fileRoot false makes the search start from homeNodeSelectTree.
            return this.FindOsnPHDeviceInTree(isPlatOrAdapterRoot, false);
        }
        /// <summary>
        /// ищем основное устройство для конфигурации устройства выбранного пользователем FindOsnPHDeviceInTree
        /// </summary>
        public BaseDevice FindOsnPHDeviceInTree(bool isPlatOrAdapterRoot, bool fileRoot)
        {
            BaseDevice osnPHDev = null;
            // fileRoot picks homeNodeTree instead of homeNodeSelectTree as the root whose tag is
            // examined.
            TreeNode home = fileRoot ? this.homeNodeTree : this.homeNodeSelectTree;
            if (this.AdapterAddress != 0)
            {//есть адаптер
                if (isPlatOrAdapterRoot)
                {//только основную платформу или адаптер	    	
                    if (home != null) osnPHDev = ((BaseDevice)home.Tag);
                    if (osnPHDev != null)
                    {
                        // With an adapter present, a Po-type root is returned as it is. An
                        // adapter-type root is replaced by the device of homeNodeOsnPHTree, or by
                        // null if that node is missing, and any other root gives null.
                        if (!GetString.isAdapterType(osnPHDev.DevType) && !GetString.isPoType(osnPHDev.DevType)) //адаптер или основную платформу
                        {
                            osnPHDev = null;
                        }
                        //если корень идет сразу устройство
                        else if (!GetString.isPoType(osnPHDev.DevType))
                        {
                            if (this.homeNodeOsnPHTree != null) osnPHDev = ((BaseDevice)this.homeNodeOsnPHTree.Tag); else osnPHDev = null;
                        }
                    }
                }
                else
                {//все устройства
                    // With isPlatOrAdapterRoot false, the root device is returned whatever its
                    // type; the result is null only when there is no root.
                    if (home != null) osnPHDev = ((BaseDevice)home.Tag);
                }
            }
            else
            {
                if (isPlatOrAdapterRoot)
                {
                    if (home != null) osnPHDev = ((BaseDevice)home.Tag);
                    // Without an adapter, only a Po-type root is returned.
                    if (osnPHDev != null) if (!GetString.isPoType(osnPHDev.DevType)) //только основную платформу 
                        {
                            osnPHDev = null;
                        }
                }
                else
                {//все устройства
                    if (home != null) osnPHDev = ((BaseDevice)home.Tag);
                }
            }
            return osnPHDev;
        }
        #endregion
        #region Методы выполняемые в GUI потоке
        /// <summary>
        /// корректировка визуализация задания в моменты refresh для задания 
        /// </summary>
        public void UpdateData()
        {
            // Same as passing null; the argument is not read.
            UpdateData(null);
        }
        public void UpdateData(object obj)
        {
            // In Users mode the form is left unchanged.
            if (this.devUserSelector == RejimQork.Users)
            {//это контроль конфигурации работаем
            }
            else
            {
                // The target tree is cleared for every command except the two write-config
                // commands, whose tree is kept for the write.
                if (currentCommand != SELECTED_ACTION.WRITE_CONFIG && currentCommand != SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                {
                    TargetNetworkTree.Nodes.Clear();
                }
                else
                {
                }
                ChangeButtonTextAdr(null);
                ChangeButtonTextCommand(null);

                // Save is enabled only when flag_do_filesave is YES or DO.
                if (flag_do_filesave == FlagDoSaveTRee.YES || flag_do_filesave == FlagDoSaveTRee.DO)
                    btnSave.Enabled = true; else btnSave.Enabled = false;
                // While a command runs, Break is on and Make is off, and the report buttons are
                // switched on once, which also sets flag_do_report. Otherwise Make follows
                // Flag_do_adres.
                if (Flag_do_command)
                {
                    btnTaskBreak.Enabled = true;
                    btnTaskMake.Enabled = false;
                    if (!btnReports.Enabled)
                    {
                        btnReports.Enabled = true; flag_do_report = true;
                    }
                    btnsaveReports.Enabled = true; btnsaveReportAs.Enabled = true;
                }
                else
                {
                    btnTaskBreak.Enabled = false;
                    if (Flag_do_adres) btnTaskMake.Enabled = true; else btnTaskMake.Enabled = false;
                }
                // The report-save buttons follow flag_do_report, which stays set after a command
                // has ended.
                if (flag_do_report)
                {
                    btnsaveReports.Enabled = true; btnsaveReportAs.Enabled = true;
                }
                else
                {
                    btnsaveReports.Enabled = false; btnsaveReportAs.Enabled = false;
                }
                // All five status-bar texts are refreshed on every call outside Users mode.
                toolStripStatusCom.Text = GetStringByStatusString(StatusString.StatusCom);
                toolStripStatusLabelAdres.Text = GetStringByStatusString(StatusString.HomeAdresDevice);
                toolStripStatusAdres.Text = GetStringByStatusString(StatusString.StartListAdres);
                toolStripStatusLCommand.Text = GetStringByStatusString(StatusString.StartCommand);
                toolStripStatusHistory.Text = GetStringByStatusString(StatusString.StatusSaveHistory);


            }
        }
        /// <summary>
        /// для операции записи - конфигурирования мы обновляем данные с целью начать писать 
        /// </summary>
        public void UpdateDataForWriteConf()
        {
            // The target tree is rebuilt from the file and fully expanded before any checks are
            // set.
            FormTargetNetworkTreeFromFile();
            TargetNetworkTree.ExpandAll();
            WriteTreeNodeState snewLogic;
            // Checks are set on four levels, starting at the top nodes, for each node whose
            // IsNotConSave is false. A node with IsNotConSave set is not checked here, its
            // children are not visited, and nodes below the fourth level are never checked by this
            // loop.
            foreach (TreeNode tnAdapter in TargetNetworkTree.Nodes)
            {
                snewLogic = (WriteTreeNodeState)tnAdapter.Tag;
                if (!snewLogic.IsNotConSave)
                {
                    tnAdapter.Checked = true;
                    foreach (TreeNode tnMain in tnAdapter.Nodes)
                    {
                        snewLogic = (WriteTreeNodeState)tnMain.Tag;
                        if (!snewLogic.IsNotConSave)
                        {
                            tnMain.Checked = true;
                            foreach (TreeNode tnBlock in tnMain.Nodes)
                            {
                                snewLogic = (WriteTreeNodeState)tnBlock.Tag;

                                if (!snewLogic.IsNotConSave)
                                {
                                    tnBlock.Checked = true;
                                    foreach (TreeNode tnSlave in tnBlock.Nodes)
                                    {
                                        snewLogic = (WriteTreeNodeState)tnSlave.Tag;
                                        if (!snewLogic.IsNotConSave) tnSlave.Checked = true;

                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Scrolls the tree back to its first node whenever the tree is not empty.
            if (TargetNetworkTree.Nodes.Count > 0)
                TargetNetworkTree.TopNode = TargetNetworkTree.Nodes[0];

        }
        #endregion
    }
}
