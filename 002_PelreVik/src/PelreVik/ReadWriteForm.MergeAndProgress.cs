/*
 * Merges the configuration data read from the devices with the file data into a new CfgDataSet for
 * saving, and keeps the form's progress indicators and two device trees up to date. MergeWRdata
 * gets the device list from AllDeviceInTree and handles the devices in three passes by kind. For
 * each device it takes its tables either from what was read (FormTableDown) or from the file data
 * (CopyOneDeviceData), asking the user when the two differ or reading was cut short. Along the way
 * it records adapters, CU and PO devices with a source code, and builds their adapter, CU and
 * board tables afterwards. The progress methods take an Object state, cast it to
 * ModifiProgressBar, and show or hide the bar, time labels and Stop button by command.
 * ModifiSelectNodeTree and ModifiTargetNodeTree update the read tree and the write tree per
 * device; the read-tree update also sets homeNodeOsnPHTree, which MergeWRdata uses for the board
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    public partial class ReadWriteForm : BaseForm
    {
        /// <summary>
        /// Builds and returns srfdataForStore. srwdataW is the set that the dialog texts call "the
        /// file", and it is the source for every CopyOneDeviceData* call. If anything throws, the
        /// exception is logged and whatever was filled in so far is still returned.
        /// </summary>
        public CfgDataSet MergeWRdata(CfgDataSet srwdataW)
        {
            // Stays null until AllDeviceInTree returns; the recorded VersijaPR entries later index
            // into this list, so it must not change after it is built.
            List<BaseDevice> devList = null;

            // Each VersijaPR here is made from the loop index i and a source code. The final loops
            // index devList with VersijaPrefix and test Versija: 1 means build from what was read,
            // 2 means copy from srwdataW.
            List<VersijaPR> differentVersiaAdpList = new List<VersijaPR>();
            List<VersijaPR> differentVersiaCURList = new List<VersijaPR>();
            // Only one PO entry is kept; a PO met later in the passes replaces an earlier one.
            VersijaPR differentVersiaPo = null;

            // The output set, filled only through FormTableDown*, CopyOneDeviceData*,
            // CreateNewDevice and SaveZoneFInStruct.
            CfgDataSet srfdataForStore = new CfgDataSet();

            try
            {
                // The header text collects the device list as AllDeviceInTree appends one "[
                // address type ]" entry per device; the result is written to the user log.
                StringBuilder sp = new StringBuilder("Устройства, зоны которых надо добавлять :");
                // Passing true leaves out devices whose StatProg is NOT_EXIST, together with
                // everything below them in the tree.
                devList = AllDeviceInTree(true, sp);// берем все устройства в уже 
                // замещеном дереве программно введенном

                //для кажого устройства проверяем  запись для него еb srwdataW
                SaveZoneFInStruct(devList, srwdataW, srfdataForStore);

                // Marks in the log where the per-device merge begins, after zone data has gone
                // into srfdataForStore.
                Fenralin.Logging.Log.Add(string.Format(" MergeWRdata->"));


                // These rows are declared outside both loops. An adapter lookup clears the other
                // row, so a row found for an earlier device is not taken for the adapter.
                CfgDataSet.devicesRow rdevRow = null;
                // radRow is used only for adapters with an address below 0x100; every other device
                // is looked up as a devices row.
                CfgDataSet.modbus_adapterRow radRow = null;
                // The passes go by kind: j = 0 takes non-adapter devices that are not BUNS types,
                // j = 1 takes BUNS types, and j = 2 takes adapters. So each device is handled in
                // exactly one pass, and adapters are handled last.
                for (int j = 0; j < 3; j++) // сначала адаптеры
                {

                    // The index i, not the device, is what goes into each VersijaPR, which is why
                    // devList is only read inside these loops.
                    for (int i = 0; i < devList.Count; i++)
                    {
                        // находим для одного их устройств у всех модулей модуля со своим адресом
                        bool isAdapter = GetString.isAdapterType(devList[i].DevType);

                        //последовательность обработки пл-цу-по
                        if ((isAdapter && j == 2) || (!isAdapter && ((j == 0 && !GetString.isBunsType(devList[i].DevType)) || (j == 1 && GetString.isBunsType(devList[i].DevType)))))
                        {
                            // Chooses which table of srvdataW holds the row for this device,
                            // clearing the other row reference as the comment above explains.
                            if (isAdapter)
                            {
                                // The address range picks the table. For example, 0x05 goes to
                                // modbus_adapter, while 0x0105 goes to devices, and that adapter
                                // then counts as having a devices row.
                                if (devList[i].FullAdress < 0x0100)
                                {
                                    radRow = srvdataW.modbus_adapter.FindByaddress(devList[i].FullAdress);
                                    rdevRow = null;
                                }
                                else
                                {
                                    rdevRow = srvdataW.devices.FindByaddress(devList[i].FullAdress);
                                    radRow = null;
                                }

                            }
                            else
                            {
                                // If a non-adapter new device was not read or failed to read, a
                                // devices row is created in srvdataW with an empty VersijaPR. This
                                // lets the row checks further down treat it as known.
                                rdevRow = srvdataW.devices.FindByaddress(devList[i].FullAdress);
                                if (rdevRow == null && (devList[i].StatProg == StateProg.NEW_DEVICE_NOT_READER || devList[i].StatProg == StateProg.NEW_DEVICE_READER_ERROR))
                                    rdevRow = devList[i].CreateNewDevice(srvdataW, (byte)AdapterAddress, new VersijaPR(), rdevRow);
                            }

                            // Logs the pass, the index and the found addresses, printing 0 for a
                            // row that was not found.
                            Fenralin.Logging.Log.Add(string.Format(" проход j {0} устойство в списке i {1} a {2:x} d {3:x}", j, i, radRow == null ? 0 : radRow.address, rdevRow == null ? 0 : rdevRow.address));
                            // Takes the "read normally" path when isReady holds for StatProg. A
                            // MAPT device whose data differed (READED_NOT_EQUAL) is also let in
                            // here, but only when its version is known (ver set and VersijaPrefix
                            // non-zero), so no prompt is shown for it.
                            if ((GetString.isReady(devList[i].StatProg)) || (devList[i].StatProg == StateProg.READED_NOT_EQUAL && (GetString.isMaptType(devList[i].DevType) && devList[i].ver != null && devList[i].ver.VersijaPrefix != 0))) // нормально прочтено или новое
                            {
                                // A MAPT device that is ready but has no known version fails this
                                // test and falls to the warning below, which copies its file data
                                // instead.
                                if (!GetString.isMaptType(devList[i].DevType) || (GetString.isMaptType(devList[i].DevType) && devList[i].ver != null && devList[i].ver.VersijaPrefix != 0))
                                {
                                    PelreVikMain.AddUserLogEntry(string.Format("по прочтенному для {0}", StaticFunction.getAddressText(devList[i].FullAdress)));
                                    // Builds this device's tables in srfdataForStore from the data
                                    // read from the device.
                                    FormTableDown(devList[i], srfdataForStore, false);
                                    if (isAdapter)
                                    {
                                        // Code 1 tells the closing loops to build this adapter's
                                        // tables from the read data.
                                        VersijaPR version = new VersijaPR(i, 1);
                                        differentVersiaAdpList.Add(version);
                                    }
                                    if (GetString.isCuType(devList[i].DevType))
                                    {
                                        VersijaPR version = new VersijaPR(i, 1);
                                        differentVersiaCURList.Add(version);
                                    }
                                    if (GetString.isPoType(devList[i].DevType))
                                    {
                                        differentVersiaPo = new VersijaPR(i, 1);
                                    }
                                    // Skipping the rest of the body keeps the j == 0 block below
                                    // from recording the device a second time with code 2.
                                    continue;
                                }
                                else
                                {
                                    // This path has no continue, so in pass 0 the j == 0 block
                                    // below also records the device with code 2, because isReady
                                    // still holds for it.
                                    MessageBox.Show(string.Format("Для устройства {0:x} {1} не определена версия прошивки . Сохранять будем полученное из файла ", devList[i].FullAdress, devList[i].DevType), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    PelreVikMain.AddUserLogEntry(string.Format(" будет сохранен из исходного файла для {0}", StaticFunction.getAddressText(devList[i].FullAdress)));
                                    CopyOneDeviceData(devList[i], srwdataW, srfdataForStore);
                                }

                            }
                            else
                            {

                                // Devices with no row in srvdataW do nothing in this branch; only
                                // the j == 0 block below can still react to them.
                                if ((isAdapter && (radRow != null || rdevRow != null)) || (!isAdapter && rdevRow != null))
                                {
                                    // The source code starts at 1 for "read data" and becomes 2 if
                                    // the user chooses the file data.
                                    byte codIstochnika;
                                    if (devList[i].StatProg == StateProg.READED_NOT_EQUAL)
                                    {
                                        codIstochnika = 1;
                                        // Yes keeps what was read from the device; No copies the
                                        // file data. Either way the device is recorded below with
                                        // the matching code.
                                        if (MessageBox.Show(string.Format("Параметры конфигурации полученные от устройства {0:x} {1} не совпали с введенными в файле. Сохранять прочитанные от устройства ? (Нет- сохранить полученное из файла)", ZBUSBase.GetAddressString(devList[i].FullAdress), devList[i].DevType), "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("по прочтенному для {0}", StaticFunction.getAddressText(devList[i].FullAdress)));
                                            FormTableDown(devList[i], srfdataForStore, false);
                                        }
                                        else
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format(" сохранен из исходного файла для {0}", StaticFunction.getAddressText(devList[i].FullAdress)));
                                            CopyOneDeviceData(devList[i], srwdataW, srfdataForStore);
                                            codIstochnika = 2;
                                        }
                                        // The device is recorded after the choice, so the adapter,
                                        // CU and board tables built later follow the same source
                                        // as its main tables.
                                        if (isAdapter)
                                        {
                                            VersijaPR version = new VersijaPR(i, codIstochnika);
                                            differentVersiaAdpList.Add(version);
                                        }
                                        if (GetString.isPoType(devList[i].DevType))
                                        {
                                            differentVersiaPo = new VersijaPR(i, codIstochnika);

                                        }
                                        if (GetString.isCuType(devList[i].DevType))
                                        {
                                            VersijaPR version = new VersijaPR(i, codIstochnika);
                                            differentVersiaCURList.Add(version);
                                        }
                                        // Stops here so the j == 0 block does not record the
                                        // device again.
                                        continue;

                                    }
                                    else
                                        if (GetString.isReady(devList[i].StatProg, false))
                                        {
                                            // The row must match the device's kind. An adapter at
                                            // 0x100 or above has only a devices row, so it goes to
                                            // the "no record" branch.
                                            if ((isAdapter && radRow != null) || (!isAdapter && rdevRow != null))
                                            {
                                                // Yes copies the file data and records code 2; No
                                                // adds nothing for this device, so it stays without
                                                // its settings.
                                                if (MessageBox.Show(string.Format("Чтение конфигурации  устройства {0:x} {1} было прервано . Сохранять полученное из файла или не включать  ? (Нет - не сохранять , оставить с ненастроенными параметрами)", devList[i].FullAdress, devList[i].DevType), "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                {
                                                    PelreVikMain.AddUserLogEntry(string.Format(" сохраненеи из исходного файла для {0}", StaticFunction.getAddressText(devList[i].FullAdress)));
                                                    CopyOneDeviceData(devList[i], srwdataW, srfdataForStore);
                                                    if (isAdapter)
                                                    {
                                                        VersijaPR version = new VersijaPR(i, 2);
                                                        differentVersiaAdpList.Add(version);
                                                    }
                                                    if (GetString.isPoType(devList[i].DevType))
                                                    {
                                                        differentVersiaPo = new VersijaPR(i, 2);

                                                    }
                                                    if (GetString.isCuType(devList[i].DevType))
                                                    {
                                                        VersijaPR version = new VersijaPR(i, 2);
                                                        differentVersiaCURList.Add(version);
                                                    }
                                                }
                                            }
                                            else // нет записи ни в исходеом ни в уно - оставляем новое устройство
                                            {
                                                // Without a matching row nothing can be copied, so a
                                                // blank device row is created in srfdataForStore. It
                                                // uses the device's own version when one is set and
                                                // adapterAddress as the adapter byte.
                                                MessageBox.Show(string.Format("Чтение конфигурации  устройства {0:x} {1} было прервано . Сохранять   невозможно поскольку в файле информация об устройстве отсутствовала. Устройство останется с ненастроенными параметрами)", devList[i].FullAdress, devList[i].DevType), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                VersijaPR version = new VersijaPR();
                                                if (devList[i].ver != null) version = devList[i].ver;
                                                rdevRow = devList[i].CreateNewDevice(srfdataForStore, (byte)adapterAddress, version, rdevRow);
                                            }
                                            // Ends the device here in every case of the
                                            // interrupted branch, including after a No answer.
                                            continue;
                                        }
                                        else
                                            if (devList[i].StatProg == StateProg.NOT_EXIST)
                                            {
                                            }
                                            else
                                            {
                                                // A new device that was never read but has a row
                                                // gets a blank row, as in the interrupted case. Any
                                                // other remaining status copies the file data for
                                                // the device.
                                                if (((isAdapter && radRow != null) || (!isAdapter && rdevRow != null)) && devList[i].StatProg == StateProg.NEW_DEVICE_NOT_READER)
                                                {
                                                    MessageBox.Show(string.Format("Чтение конфигурации  устройства {0:x} {1} было прервано . Сохранять   невозможно поскольку в файле информация об устройстве отсутствовала. Устройство останется с ненастроенными параметрами)", devList[i].FullAdress, devList[i].DevType), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    VersijaPR version = new VersijaPR();
                                                    if (devList[i].ver != null) version = devList[i].ver;
                                                    rdevRow = devList[i].CreateNewDevice(srfdataForStore, (byte)adapterAddress, version, rdevRow);
                                                }
                                                else
                                                {
                                                    PelreVikMain.AddUserLogEntry(string.Format(" сохранен из исходного файла для {0}", StaticFunction.getAddressText(devList[i].FullAdress)));
                                                    CopyOneDeviceData(devList[i], srwdataW, srfdataForStore);
                                                }
                                            }
                                }
                            }
                            // Reached only when no continue ran above. This pass records CU and PO
                            // devices that have a row or are ready with code 2, so their extra
                            // tables are copied from srwdataW.
                            if (j == 0)
                            {
                                // For example, a CU with a devices row and a status that none of
                                // the cases above covered is copied at the line above, then
                                // recorded here with code 2.
                                if ((isAdapter && radRow != null) || (!isAdapter && rdevRow != null) || GetString.isReady(devList[i].StatProg))
                                {
                                    if (isAdapter)
                                    {
                                        VersijaPR version = new VersijaPR(i, 2);
                                        differentVersiaAdpList.Add(version);
                                    }
                                    if (GetString.isCuType(devList[i].DevType))
                                    {
                                        VersijaPR version = new VersijaPR(i, 2);
                                        differentVersiaCURList.Add(version);
                                    }
                                    if (GetString.isPoType(devList[i].DevType))
                                    {
                                        differentVersiaPo = new VersijaPR(i, 2);

                                    }
                                }
                                else
                                {
                                    // Neither a row nor a usable read: the user is only warned,
                                    // and the device adds nothing to srfdataForStore.
                                    MessageBox.Show(string.Format("Чтение конфигурации  устройства {0:x} {1} не производилось . Сохранять   невозможно поскольку в файле информация об устройстве отсутствовала. Устройство останется с ненастроенными параметрами)", devList[i].FullAdress, devList[i].DevType), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }

                        }
                    } // for (int i = 0; i < devList.Count; i++)

                }// for (int j = 0; j < 3; j++) // сначала адаптеры
                // cu по pl


                //теперь надо разобраться с типами и с редактированными устройствами
                //edited- т.е. все равно надо получать данные с устройства и требуется прибавлять коэф для получения версии и интерфейса
                // для копии записываемых при такой операции нчальные версия и модификация интерфейса не определена -не записываем и старяе версию запишем при сохранении 
                // для нового и отсутствующего устройства версия определяется из исходных данных
                // для остальных - версия уже прочитанная с устройства, а интерфейс  надо определить по версии в ответе и потом - аналогично


                //СОСТАВ ПЛАТЫ
                //берем адаптер и если первоначально пл - то поладаптер. Если цу то цу

                if (homeNodeOsnPHTree != null && differentVersiaPo != null)
                {
                    // homeNodeOsnPHTree is set in ModifiOneNodeTree to the node of the
                    // lowest-addressed PO device. Its tag decides whether board tables are
                    // written.
                    BaseDevice basedev = (BaseDevice)homeNodeOsnPHTree.Tag;
                    // Board tables are built only when the home node's device is one of the two
                    // panel types. Both types are handled the same way.
                    if (basedev.DevType == DEVICES.PHE_E_PANEL)
                    {
                        // Code 1 builds the board tables from what was read, passing the whole
                        // devList; otherwise they are copied from srwdataW.
                        if (differentVersiaPo.Versija == 1)
                            devList[differentVersiaPo.VersijaPrefix].FormTableDownPlat(srfdataForStore, (byte)AdapterAddress, false, devList);
                        else
                            devList[differentVersiaPo.VersijaPrefix].CopyOneDeviceDataPlat(srwdataW, srfdataForStore);
                    }
                    if (basedev.DevType == DEVICES.PHE_C_PANEL)
                    {
                        if (differentVersiaPo.Versija == 1)
                            devList[differentVersiaPo.VersijaPrefix].FormTableDownPlat(srfdataForStore, (byte)AdapterAddress, false, devList);
                        else
                            devList[differentVersiaPo.VersijaPrefix].CopyOneDeviceDataPlat(srwdataW, srfdataForStore);
                    }
                }
                // Adapter tables are built after all main device tables, each from the source
                // recorded for that adapter.
                for (int i = 0; i < differentVersiaAdpList.Count; i++)
                    if (differentVersiaAdpList[i].Versija == 1)
                        devList[differentVersiaAdpList[i].VersijaPrefix].FormTableDownAdp(srfdataForStore, false);
                    else
                        devList[differentVersiaAdpList[i].VersijaPrefix].CopyOneDeviceDataAdp(srwdataW, srfdataForStore);

                // CU tables come last, built from read data with devList for code 1, or copied
                // from srwdataW otherwise.
                for (int i = 0; i < differentVersiaCURList.Count; i++)
                    if (differentVersiaCURList[i].Versija == 1)
                        devList[differentVersiaCURList[i].VersijaPrefix].FormTableDownCu(srfdataForStore, false, devList);
                    else
                        devList[differentVersiaCURList[i].VersijaPrefix].CopyOneDeviceDataCu(srwdataW, srfdataForStore);
            }
            catch (Exception e1)
            {
                // Exceptions are only logged; the caller gets the partly filled set with no sign
                // of the failure.
                PelreVikMain.AddException(e1);
            }

            return srfdataForStore;
        }

        /// <summary>
        /// Сбор устройств из дерева схемы БУНС-2
        /// </summary>
        public List<BaseDevice> AllDeviceInTree(bool OneNotExist, StringBuilder sp)
        {
            // Walks SelectNodeTree depth-first, parent before children, down to four levels.
            // Devices are listed in tree order, and MergeWRdata later relies on their indexes.
            List<BaseDevice> devList = new List<BaseDevice>();
            BaseDevice dev = null;

            foreach (TreeNode level1 in SelectNodeTree.Nodes)
            {
                dev = (BaseDevice)level1.Tag;
                // With OneNotExist false every node is taken. With true, a NOT_EXIST or untagged
                // node is skipped together with all nodes below it; for example, a NOT_EXIST top
                // node hides its whole subtree.
                if ((dev != null && dev.StatProg != StateProg.NOT_EXIST) || OneNotExist == false)
                {
                    devList.Add(dev);
                    // Each taken device adds ", [ address type ]" to sp, with the address in hex.
                    sp.AppendFormat(", [ {0:x} {1} ]", dev.FullAdress, dev.DevType);

                    foreach (TreeNode level2 in level1.Nodes)
                    {
                        dev = (BaseDevice)level2.Tag;
                        if ((dev != null && dev.StatProg != StateProg.NOT_EXIST) || OneNotExist == false)
                        {
                            devList.Add(dev);
                            sp.AppendFormat(", [ {0:x} {1} ]", dev.FullAdress, dev.DevType);

                            foreach (TreeNode level3 in level2.Nodes)
                            {
                                dev = (BaseDevice)level3.Tag;
                                if ((dev != null && dev.StatProg != StateProg.NOT_EXIST) || OneNotExist == false)
                                {
                                    devList.Add(dev);
                                    sp.AppendFormat(", [ {0:x} {1} ]", dev.FullAdress, dev.DevType);

                                    foreach (TreeNode level4 in level3.Nodes)
                                    {
                                        dev = (BaseDevice)level4.Tag;
                                        if ((dev != null && dev.StatProg != StateProg.NOT_EXIST) || OneNotExist == false)
                                        {
                                            devList.Add(dev);
                                            sp.AppendFormat(", [ {0:x} {1} ]", dev.FullAdress, dev.DevType);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }

            // The whole list built in sp goes to the user log once, after the walk.
            PelreVikMain.AddUserLogEntry(sp.ToString());
            return devList;
        }
        /// <summary>
        /// Надпись в основоной строке состояния( наименование задачи)
        /// </summary>
        public void SetProgressLabelText(Object state)
        {
            // A state of any other type becomes null through as.
            ModifiProgressBar param_task = (state == null) ? null : state as ModifiProgressBar;
            // A non-empty TextForLabel is shown as it stands; otherwise the task builds the label
            // from AdapterAddress cut to a byte.
            ProgressLabel.Text = (param_task.TextForLabel.Length > 0) ? param_task.TextForLabel : param_task.FormingTextForLabel((byte)AdapterAddress);
        }

        /// <summary>
        /// установка маркера времени в 0 
        /// </summary>
        public void SetRemainingTime(Object state)
        {
            // sec is never changed here, so the total-time label is always reset to 0 seconds.
            int sec = 0;
            ModifiProgressBar param_task = (state == null) ? null : state as ModifiProgressBar;
            StringBuilder sb = new StringBuilder("Всего времени:  ");
            AppendVinSec(sec, sb);
            RemainingTimeLabel.Text = sb.ToString();
        }
        public void SetSetElapsedTime(Object state)
        {
            // Shows ElapsetSecund from the task, or 0 when state is not a ModifiProgressBar.
            int sec = 0;
            ModifiProgressBar param_task = (state == null) ? null : state as ModifiProgressBar;
            if (param_task != null) sec = param_task.ElapsetSecund;
            StringBuilder sb = new StringBuilder("Прошло времени: ");
            AppendVinSec(sec, sb);
            ElapsedTimeLabel.Text = sb.ToString();
        }
        /// <summary>
        /// прописывание в строке состояния надаись Прошло времени
        /// </summary>
        private static void AppendVinSec(int sec, StringBuilder str)
        {
            // Splits seconds into minutes and seconds. For example, 125 gives "2 мин.  5 сек.";
            // under 60 seconds the minutes part is left out.
            byte sekund = (byte)(sec % 60);
            byte minut = (byte)(sec / 60);
            if (minut > 0)
                str.AppendFormat("{0} мин. ", minut);
            str.AppendFormat(" {0} сек.", sekund);
        }
        public void SetProgressMax(Object state)
        {
            // The maximum changes only for commands whose bar is shown, as decided by
            // DoVisibleProgressBar.
            ModifiProgressBar param_task = (state == null) ? null : state as ModifiProgressBar;
            if (param_task != null)
            {
                if (DoVisibleProgressBar(param_task))
                {
                    ProgressBar.Maximum = param_task.GetCountCommandAll();
                    PelreVikMain.AddUserLogEntry(string.Format("SetProgressMax ->{0}", ProgressBar.Maximum));
                }
            }
        }

        public void ResetProgress(Object state)
        {
            // The bar is zeroed and hidden first, so the branches below start from a known state.
            ModifiProgressBar param_task = (state == null) ? null : state as ModifiProgressBar;
            ProgressBar.Value = 0;
            ProgressBar.Visible = false;
            if (param_task != null)
            {
                // The "device N of M" label is shown only for these five read and write
                // configuration commands.
                if (param_task.Command == SELECTED_ACTION.READ_CONFIG_ALL ||
                    param_task.Command == SELECTED_ACTION.WRITE_CONFIG ||
                    param_task.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI ||
                    param_task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT ||
                    param_task.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT

                )
                    allDeviceInTask.Visible = true;
                else
                    allDeviceInTask.Visible = false;
                // The current-device label is shown for every task, unlike the count label above.
                currentDevice.Visible = true;

                // A visible bar gets its maximum from the task's total command count. It hides the
                // time labels and enables Stop; otherwise Stop is hidden and disabled.
                if (DoVisibleProgressBar(param_task))
                {
                    ProgressBar.Maximum = param_task.GetCountCommandAll();
                    PelreVikMain.AddUserLogEntry(string.Format("ResetProgress ->{0}", ProgressBar.Maximum));
                    ProgressBar.Visible = true;
                    ElapsedTimeLabel.Visible = false;
                    RemainingTimeLabel.Visible = false;
                    StopButton.Visible = true;
                    StopButton.Enabled = true;
                }
                else
                {
                    ProgressBar.Visible = false;
                    StopButton.Visible = false;
                    StopButton.Enabled = false;
                }
                ProgressLabel.Text = (param_task.TextForLabel.Length > 0) ? param_task.TextForLabel : param_task.FormingTextForLabel((byte)AdapterAddress);
                // Current_device counts from 0, so it is shown plus one. For example, 0 of 3 shows
                // "Обрабатывается  1 из 3".
                allDeviceInTask.Text = string.Format("Обрабатывается  {0} из {1}", param_task.Current_device + 1, param_task.All_device);
                currentDevice.Text = param_task.GetCurrentDevice();

                // The time labels are reset to their starting texts for the new task, whether or
                // not they are visible.
                ElapsedTimeLabel.Text = string.Format("Прошло времени: 0 сек.");
                RemainingTimeLabel.Text = string.Format("Всего времени: ? сек.");
            }
            else
            {
                // With no task the status area goes back to idle: default label text, and every
                // progress control hidden and Stop disabled.
                ProgressBar.Visible = false;
                ProgressLabel.Text = GetString.GetTextForProgressLabel(1, null);
                ElapsedTimeLabel.Visible = false;
                RemainingTimeLabel.Visible = false;
                allDeviceInTask.Visible = false;
                currentDevice.Visible = false;
                StopButton.Visible = false;
                StopButton.Enabled = false;
            }
            PelreVikMain.AddUserLogEntry(string.Format("ResetProgress after->PB v {0} SB v {1} SB e {2} {3}", ProgressBar.Visible, StopButton.Visible, StopButton.Enabled, ProgressLabel.Text));
        }
        public void UpdateProgress(Object state)
        {
            ModifiProgressBar param_task = (state == null) ? null : state as ModifiProgressBar;
            // Progress advances only while Flag_do_command is set; otherwise the status area is
            // reset to idle as in ResetProgress.
            if (param_task != null && Flag_do_command)
            {
                // Whole seconds since the task's starttime.
                int current3 = (int)DateTime.Now.Subtract(param_task.starttime).TotalSeconds;

                StringBuilder sb = new StringBuilder("Прошло времени: ");
                AppendVinSec(current3, sb);
                ElapsedTimeLabel.Text = sb.ToString();

                StringBuilder sb1 = new StringBuilder("Всего времени:  ");
                // Total time is estimated from the share of commands done so far. For example, 40
                // commands in all, 10 s elapsed and current index 8 give 40 * 10 / 8 = 50 s.
                // Multiplying first keeps the integer division from losing precision.
                int current4 = param_task.GetCountCommandAll() * current3 / param_task.GetIndCurrentCommand();
                AppendVinSec(current4, sb1);
                RemainingTimeLabel.Text = sb1.ToString();
                // Refreshes the label each tick, since TextForLabel or the built text can change
                // during the task.
                ProgressLabel.Text = ProgressLabel.Text = (param_task.TextForLabel.Length > 0) ? param_task.TextForLabel : param_task.FormingTextForLabel((byte)AdapterAddress);


                // Each call with a visible bar moves it one step, so one call stands for one
                // finished command against the Maximum set from GetCountCommandAll.
                if (DoVisibleProgressBar(param_task))
                {
                    ProgressBar.Visible = true;
                    ElapsedTimeLabel.Visible = false;
                    RemainingTimeLabel.Visible = false;
                    StopButton.Visible = true;
                    StopButton.Enabled = true;
                    ProgressBar.Increment(1);
                }

            }
            else
            {
                // Idle state: the same control settings as ResetProgress with no task.
                ProgressBar.Visible = false;
                ProgressLabel.Text = GetString.GetTextForProgressLabel(1, null);
                ElapsedTimeLabel.Visible = false;
                RemainingTimeLabel.Visible = false;
                allDeviceInTask.Visible = false;
                currentDevice.Visible = false;
                StopButton.Visible = false;
                StopButton.Enabled = false;
            }

            // Logs the resulting visibility of the bar and Stop button together with
            // Flag_do_command.
            PelreVikMain.AddUserLogEntry(string.Format("UpdateProgress after->FDC {4}  PB v {0} SB v {1} SB e {2} {3}", ProgressBar.Visible, StopButton.Visible, StopButton.Enabled, ProgressLabel.Text, Flag_do_command));
        }
        /// <summary>
        /// нужно ли показывать индикатор выполнения для операции
        /// </summary>
        private bool DoVisibleProgressBar(ModifiProgressBar modParam)
        {
            // Stays false for a null task.
            bool ret_val = false;
            if (modParam != null)
            {
                // Address change, no selection, server start and version read never show the bar.
                // For other commands the task's own DoVisibleProgressBar decides.
                if ((modParam.Command != SELECTED_ACTION.CHANGE_LISTENERADRES) && (modParam.Command != SELECTED_ACTION.NOT_SELECTED)
                     && (modParam.Command != SELECTED_ACTION.START_ZBUSSERVER) && modParam.Command != SELECTED_ACTION.READ_VERSION)
                {
                    if (modParam.DoVisibleProgressBar()) ret_val = true;// для команд напрямую без таска
                }
            }
            return ret_val;

        }
        /// <summary>
        ///  модификация записеваемого дерева  узла схемы  БУНС-2- записи  только об одном устройстве о статусе  при изменении состояния устройства
        /// </summary>
        public void ModifiTargetNodeTree(Object state)
        {
            ModifiWTreeNod task;
            int j;
            BaseDevice ad;


            // Any exception in the update is logged, not passed to the caller.
            try
            {


                task = null;

                try
                {
                    // A state that is not a ModifiWTreeNod gives null here; it is then tried as a
                    // BaseDevice further down.
                    task = (state == null) ? null : state as ModifiWTreeNod;
                }
                catch (Exception)
                {
                }

                // A task with a device list is handled under its lock, so the list is read while
                // the task's monitor is held.
                if (task != null && task.GetDevCount() > 0)
                {

                    lock (task)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("ModifiTargetNodeTree->  task.ModifyCurrent {0} task.GetDevCount() {1}  Adr modifi 0x{2:x} stat {3}", task.ModifyCurrent, task.GetDevCount(), task.DevCurrentForModifi.FullAdress, task.DevCurrentForModifi.StatDev));
                        // With ModifyCurrent set, only DevCurrentForModifi is updated; otherwise
                        // every non-null device in the list is.
                        if (task.ModifyCurrent) ModifiWOneNodeTree(task.DevCurrentForModifi);
                        else
                        {
                            for (j = 0; j < task.GetDevCount(); j++)
                            {
                                ad = task.GetRefDevFromList(j);
                                if (ad != null)
                                {
                                    ModifiWOneNodeTree(ad);

                                }
                            }
                        }
                    }

                    // Set after the update, so a later call with this task updates only the
                    // current device unless ModifyCurrent is cleared again.
                    task.ModifyCurrent = true;

                }
                else
                {
                    // A task with an empty list still updates its current device. A plain
                    // BaseDevice passed as state is updated directly.
                    if (task != null) ModifiWOneNodeTree(task.DevCurrentForModifi);
                    else
                        try
                        {
                            ad = state == null ? null : state as BaseDevice;
                            if (ad != null) ModifiWOneNodeTree(ad);
                        }
                        catch (Exception)
                        {
                        }

                }
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }


        }
        // модификация записываемого дерева
        public string ModifiWOneNodeTree(BaseDevice dev)
        {
            // Always returns an empty string; the work is done on the trees and the device tags.
            string ret_val = "";

            if (dev != null)
            {
                string text1 = string.Format("ModifiWOneNodeTree->{0:x} {4} {1}  {2} {3} ", dev.FullAdress, dev.StatWriteProg, dev.StatDev, dev.StatOwn, dev.DevType);
                // The device must be found in both the read tree and the write tree; if either is
                // missing, only a log line is written.
                TreeNode node = FindNodeDeviceInTree(dev.FullAdress, dev.DevType);
                TreeNode nodeZap = FindNodeDeviceInWriteTree(dev.FullAdress, dev.DevType);

                if (node == null || nodeZap == null)
                {
                    PelreVikMain.AddUserLogEntry(string.Format("НЕ нашла в дереве {0:x} {1}", dev.FullAdress, node == null ? "исходном" : "записываемом"));
                }

                if (node != null && nodeZap != null)
                {
                    BaseDevice nodeTag = (BaseDevice)node.Tag;
                    string text = string.Format("Find !!! for {2:x} {3}  dev.StatProg {0} , nodeTag.StatProg {1} dev.StatDev {4} , nodeTag.StatDev {5}", dev.StatProg, nodeTag.StatProg, nodeTag.FullAdress, nodeTag.DevType, dev.StatDev, nodeTag.StatDev);
                    PelreVikMain.AddUserLogEntry(string.Format(text));

                    // While AdapterAddress is still 0 and isMainInFile is set, the first adapter
                    // node found with an address below 0x100 becomes the adapter address and sets
                    // doWriteAdapter.
                    if ((AdapterAddress == 0) && GetString.isAdapterType(nodeTag.DevType) && nodeTag.FullAdress < 0x0100 && isMainInFile)
                    {
                        AdapterAddress = (byte)nodeTag.FullAdress;
                        doWriteAdapter = true;
                    }

                    // Copies the write status and device status onto the tag of the read-tree
                    // node, so both trees share the device's latest state.
                    nodeTag.StatWriteProg = dev.StatWriteProg;
                    nodeTag.StatDev = dev.StatDev;
                    PelreVikMain.AddUserLogEntry(string.Format("Find !!! after  dev.StatWriteProg {0} , nodeTag.StatWiteProg {1} nodeTag.StatDev {2}", dev.StatWriteProg, nodeTag.StatProg, nodeTag.StatDev));
                    // A negative image index leaves the write node's image and text unchanged.
                    int img_index = GetString.SelectImageIndexForStateWriteProg(dev.StatWriteProg);
                    PelreVikMain.AddUserLogEntry(string.Format("Изменяю индекс изображения с {0} на {1}", nodeZap.ImageIndex, img_index));
                    if (img_index >= 0)
                    {
                        nodeZap.ImageIndex = img_index;
                        nodeZap.SelectedImageIndex = img_index;
                        // The node text is rebuilt only together with a new image.
                        nodeZap.Text = dev.FormingTextForWriteNode(AdapterAddress);
                    }
                }
                PelreVikMain.AddUserLogEntry(string.Format("{0} after flag_do_filesave {1}", text1, flag_do_filesave));

            }
            return ret_val;
        }
        /// <summary>
        ///  модификация дерева узла схемы  БУНС-2 запись  только об одном устройстве о статусе устройства при  прочтении
        /// </summary>

        public void ModifiSelectNodeTree(Object state)
        {

            ModifiTreeNod task;
            int j;
            BaseDevice ad;

            try
            {

                task = null;

                try
                {
                    // A state of another type gives null here and is then tried as a plain
                    // BaseDevice.
                    task = (state == null) ? null : state as ModifiTreeNod;
                }
                catch (Exception)
                {
                }
                if (task != null && task.GetDevCount() > 0)
                {

                    lock (task)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("ModifiSelectNodeTree->  task.ModifyCurrent {0} task.GetDevCount() {1}  Adr modifi {2}", task.ModifyCurrent, task.GetDevCount(), task.DevCurrentForModifi.FullAdress));
                        // With ModifyCurrent set, only the current device is updated, otherwise
                        // every non-null listed device; codMessage goes with each call.
                        if (task.ModifyCurrent) ModifiOneNodeTree(task.DevCurrentForModifi, task.codMessage);
                        else
                        {
                            for (j = 0; j < task.GetDevCount(); j++)
                            {
                                ad = task.GetRefDevFromList(j);
                                if (ad != null)
                                {
                                    ModifiOneNodeTree(ad, task.codMessage);

                                }
                            }
                        }
                    }

                    // After the update only the current device is refreshed by later calls, until
                    // ModifyCurrent is cleared.
                    task.ModifyCurrent = true;

                }
                else
                {

                    if (task != null) ModifiOneNodeTree(task.DevCurrentForModifi, task.codMessage);
                    else
                        try
                        {
                            ad = state == null ? null : state as BaseDevice;
                            // A BaseDevice passed directly is updated with codMessage 0, which
                            // allows the size comparison in ModifiOneNodeTree.
                            if (ad != null) ModifiOneNodeTree(ad, 0);
                        }
                        catch (Exception)
                        {
                        }

                }
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }


        }
        public string ModifiOneNodeTree(BaseDevice dev, byte codMessage)
        {
            // Always returns an empty string; results show up in the tree, in dev.StatProg and in
            // form fields.
            string ret_val = "";

            if (dev != null)
            {
                string text1 = string.Format("ModifiOneNodeTree->{0:x} {5} {1}  {2} {3} flag_do_filesave {4}", dev.FullAdress, dev.StatProg, dev.StatDev, dev.StatOwn, flag_do_filesave, dev.DevType);
                // A device not yet in the tree is added under its parent node before the status
                // update below.
                TreeNode node = FindNodeDeviceInTree(dev.FullAdress, dev.DevType);
                if (node == null)
                {
                    TreeNode treeTarget = null;
                    // The parent address is the device address without its low byte. For example,
                    // 0x0305 looks up node 0x03, while any address below 0x100 gives 0 and goes to
                    // homeNodeTree when the linked device is an adapter.
                    UInt64 strTarget = (dev.FullAdress / 0x100);
                    if (strTarget == 0 && osn_pl.DeviceLinkToCom != null && GetString.isAdapterType(osn_pl.DeviceLinkToCom.DevType))
                        treeTarget = homeNodeTree;
                    else
                        treeTarget = FindNodeDeviceInTree(strTarget, DEVICES.UNKNOWN);

                    // The new node takes its text, name, tag and status image from the device; if
                    // no parent is found, only a log line is written.
                    if (treeTarget != null)
                    {
                        TreeNode new_node = null;
                        new_node = new TreeNode(dev.FormingTextForNode(AdapterAddress));
                        new_node.Name = dev.FormingNameForNode(AdapterAddress);
                        new_node.Tag = dev;
                        new_node.ImageIndex = GetString.SelectImageIndexForStateProg(dev.StatProg);
                        new_node.SelectedImageIndex = GetString.SelectImageIndexForStateProg(dev.StatProg);
                        treeTarget.Nodes.Add(new_node);

                        PelreVikMain.AddUserLogEntry(string.Format("NoFind !!! AddInTree к {0:x} -dev.FullAdress {1:x}, dev.DevType {2}, dev.StatProg {3}", strTarget, dev.FullAdress, dev.DevType, dev.StatProg));
                    }
                    else PelreVikMain.AddUserLogEntry(string.Format("НЕ нашла родительского {0}", strTarget));


                }
                // Searched again so that a node added just above is picked up.
                node = FindNodeDeviceInTree(dev.FullAdress, dev.DevType);

                if (node != null)
                {
                    BaseDevice nodeTag = (BaseDevice)node.Tag;
                    string text = string.Format("Find !!! for {2:x} {3}  dev.StatProg {0} , nodeTag.StatProg {1}", dev.StatProg, nodeTag.StatProg, nodeTag.FullAdress, nodeTag.DevType);
                    PelreVikMain.AddUserLogEntry(string.Format(text));

                    // Same first-adapter rule as in ModifiWOneNodeTree: sets AdapterAddress and
                    // doWriteAdapter once, while it is still 0.
                    if ((AdapterAddress == 0) && GetString.isAdapterType(nodeTag.DevType) && nodeTag.FullAdress < 0x0100 && isMainInFile)
                    {
                        AdapterAddress = (byte)nodeTag.FullAdress;
                        doWriteAdapter = true;
                    }
                    if (dev.StatProg != StateProg.NOT_EXIST)
                    {
                        // A device absent from the file has its read statuses moved to the
                        // NEW_DEVICE forms that MergeWRdata checks for.
                        if (!dev.ExistinFile)
                        {
                            if (dev.StatProg == StateProg.READED_ERROR) dev.StatProg = StateProg.NEW_DEVICE_READER_ERROR;
                            if (dev.StatProg == StateProg.NOT_READED) dev.StatProg = StateProg.NEW_DEVICE_NOT_READER;
                            if (dev.StatProg == StateProg.READED_OK) dev.StatProg = StateProg.NEW_DEVICE_OK;
                        }
                        // During the three read tasks, with oneFileAdres clear and codMessage 0, a
                        // successful read whose size differs from the write data becomes
                        // READED_NOT_EQUAL. That status later triggers the choice dialog in
                        // MergeWRdata.
                        if (!oneFileAdres && (osn_pl.GetCurrentTask() == SELECTED_ACTION.READ_CONFIG_ALL || osn_pl.GetCurrentTask() == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT || osn_pl.GetCurrentTask() == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT) && codMessage == 0)
                        {
                            bool flag = dev.CompareReadWriteSizeConf();
                            if (dev.StatProg == StateProg.READED_OK && !flag)
                                dev.StatProg = StateProg.READED_NOT_EQUAL;
                        }
                    }
                    // The tag in the tree gets the possibly changed read status and device status.
                    nodeTag.StatProg = dev.StatProg;
                    nodeTag.StatDev = dev.StatDev;
                    PelreVikMain.AddUserLogEntry(string.Format("Find !!! after  dev.StatProg {0} , nodeTag.StatProg {1}", dev.StatProg, nodeTag.StatProg));
                    int img_index = GetString.SelectImageIndexForStateProg(dev.StatProg);
                    PelreVikMain.AddUserLogEntry(string.Format("Изменяю индекс изображения с {0} на {1}", node.ImageIndex, img_index));
                    // A negative image index leaves the node's image and text unchanged.
                    if (img_index >= 0)
                    {
                        node.ImageIndex = img_index;
                        node.SelectedImageIndex = img_index;
                        node.Text = dev.FormingTextForNode(AdapterAddress);
                    }
                }
                // The PO device with the lowest address becomes homeNodeOsnPHTree; a PO with a
                // higher address leaves it unchanged.
                if (GetString.isPoType(dev.DevType) && (homeNodeOsnPHTree == null || (homeNodeOsnPHTree != null && ((BaseDevice)homeNodeOsnPHTree.Tag).FullAdress > dev.FullAdress)))
                {
                    homeNodeOsnPHTree = node;
                }

                // Once a PO home node is known, saving is enabled by setting flag_do_filesave and
                // the Save button.
                if (homeNodeOsnPHTree != null)
                {
                    flag_do_filesave = FlagDoSaveTRee.YES;

                    ((RibbonItem)btnSave).Enabled = true;

                }
                PelreVikMain.AddUserLogEntry(string.Format("{0} after flag_do_filesave {1}", text1, flag_do_filesave));
            }
            return ret_val;
        }
        public void ChangetoolStripStatusAdres(Object state)
        {
            // The label text comes from GetStringByStatusString for the StartListAdres status.
            toolStripStatusAdres.Text = GetStringByStatusString(StatusString.StartListAdres);
        }
        public void ChangetoolStripStatusLCommand(Object state)
        {
            // Updates the command label and the home-address label from their status strings
            // together.
            toolStripStatusLCommand.Text = GetStringByStatusString(StatusString.StartCommand);
            toolStripStatusLabelAdres.Text = GetStringByStatusString(StatusString.HomeAdresDevice);
        }
    }
}
