/*
 * Converts between a controller's configuration pages and the rows of a CfgDataSet for a device
 * that acts as a Modbus RTU adapter. InitWriteConfSize splits the jagged array from
 * GetInitConfigData into initConfSize, keying each page as (group + 1) * 256 + (index + 1).
 * FormTableDown_AdpRTU goes the other way, reading pages through GetOneReadConfSize by the same
 * page * 256 + index addresses. It first deletes this adapter's old rows, then rebuilds the
 * adapter row from page 0x201, the RTU device rows from the bitmap pages 0x301 to 0x304, and the
 * zone A and B rows from each device's own page block. Last, it ensures a devices row exists,
 * either a placeholder at address 0 or this device's own row from AddOneDeviceInDataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZBUS;
using MODBUS;

namespace PelreVik
{
    /// <summary>
    /// базовый класс для уст-в, подключенных к контроллеру
    /// </summary>
    public partial class BaseDevice
    {
        #region Чтение /запись конфигурации

        /// <summary>
        /// Инициализация таблиц контроллера из контейнера данных
        /// очистка таблиц перед загрузкой во внутренние структуры
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool InitWriteConfSize(byte AdapterAddress, CfgDataSet ds, string datetime, string filename, TreeView NTree = null)
        {
            // The result is never set to false, so callers always get true. Problems inside
            // GetInitConfigData show up only as missing pages.
            bool rezult = true;
            UInt32 keyfull;
            StringBuilder sb = new StringBuilder(string.Format("InitWriteConfSize-> 0x{0:x} ", this.FullAdress));

            byte[][][] tempAr = this.GetInitConfigData(ds, datetime, filename,null,0);

            // initConfSize is emptied before it is filled, so pages from an earlier call cannot
            // remain. This also keeps the Add calls below from meeting an old key.
            this.initConfSize.Clear();
            if (tempAr != null)
            {
                for (int i = 0; i < tempAr.Length; i++)
                {
                    if (tempAr[i] != null)
                    {
                        for (int j = 0; j < tempAr[i].Length; j++)
                        {
                            if (tempAr[i][j] != null)
                            {
                                // Group i and index j become one key: the high byte is i + 1 and
                                // the low byte is j + 1. For example, tempAr[1][0] becomes 0x201,
                                // the page FormTableDown_AdpRTU reads for the port 2 settings.
                                // Null groups and null pages leave no key.
                                keyfull = (UInt32)(i + 1) * 256 + (UInt32)(j + 1);
                                sb.AppendFormat(" {0:x} ", keyfull);
                                this.initConfSize.Add(keyfull, tempAr[i][j]);
                            }
                        }
                    }
                }
            }
            return rezult;
        }

        /// <summary>
        /// Подсчет числа внутренних извещателей в плате
        /// </summary>
        /// <param name="lstCl"></param>
        /// <returns></returns>
        public int CoutInnerLCInPlat(List<ChildrnDeviceFind> lstCl)
        {
            // Counts only HOCHIKI_LC children whose address is strictly above 60, so an entry at
            // address 60 is not counted. An empty list gives 0, and a null list throws.
            int result = 0;
            for (int i = 0; i < lstCl.Count; i++)
            {
                if (lstCl[i].Adress > 60 && lstCl[i].DevType == DEVICES.HOCHIKI_LC)
                    result++;
            }
            return result;
        }

        #endregion

        #region Заполнение таблиц конфигурации

        /// <summary>
        /// заполняет таблицу devices
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        CfgDataSet.devicesRow AddOneDeviceInDataSet(CfgDataSet target)
        {
            // Forwards with a modification value of 2.
            return AddOneDeviceInDataSet(target, 2);
        }

        /// <summary>
        /// заполняет таблицу devices, в зависимости от модификации
        /// </summary>
        /// <param name="target"></param>
        /// <param name="Mod_Ver"></param>
        /// <returns></returns>
        CfgDataSet.devicesRow AddOneDeviceInDataSet(CfgDataSet target, byte Mod_Ver)
        {
            // Builds a fresh devices row for this device. Its address is FullAdress, it sits at
            // the master level, and adapter_address is 0. The row is committed at once with
            // AcceptChanges.
            CfgDataSet.devicesRow ddevice = target.devices.NewdevicesRow();
            ddevice.address = FullAdress;
            ddevice.level_id = PH_MASTER_ID_STRING;
            ddevice.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(this.DevType);
            ddevice.adapter_address = 0;
            switch (this.DevType)
            {
                case DEVICES.PH_INPUT:
                case DEVICES.PH_INPUT_CD:
                    // Every branch stores the version the same way, as prefix * 1000 + version.
                    // For example, prefix 3 and version 12 give NumPR 3012.
                    ddevice.NumPR = (UInt32)(this.ver.VersijaPrefix * 1000 + this.ver.Versija);
                    break;
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                    ddevice.NumPR = (UInt32)(this.ver.VersijaPrefix * 1000 + this.ver.Versija);
                    break;
                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:
                    ddevice.NumPR = (UInt32)(this.ver.VersijaPrefix * 1000 + this.ver.Versija);
                    break;
                default:
                    ddevice.NumPR = (UInt32)(this.ver.VersijaPrefix * 1000 + this.ver.Versija);
                    break;
            }
            // address is what FindByaddress searches on, so a second row with the same address
            // would be rejected. FormTableDown_AdpRTU removes any existing row before it calls
            // this method.
            target.devices.AdddevicesRow(ddevice);
            target.devices.AcceptChanges();
            return ddevice;
        }
        /// <summary>
        /// заполнение структур данных в соответствии с размерами конфигурации Modbus - AdapterAddress хранится в modbus_adapter
        /// </summary>
        /// <param name="target"></param>
        /// <param name="AdapterAddress">адрес адаптера в устройстве для RS485 порт 2</param>
        public void FormTableDown_AdpRTU(CfgDataSet target, byte AdapterAddress, bool fromSizeConf)
        {
            try
            {
                // The adapter row is looked up by this device's own FullAdress, which is also the
                // adapter_address stored in its RTU device and zone rows.
                CfgDataSet.modbus_adapterRow madp = target.modbus_adapter.FindByaddress(this.FullAdress);

                CfgDataSet.modbus_rtu_devicesRow[] mdevs = null;
                CfgDataSet.modbus_rtu_devicesRow mdevic = null;

                CfgDataSet.modbus_rtu_zonesARow[] mdevsza = null;
                CfgDataSet.modbus_rtu_zonesBRow[] mdevszb = null;
                CfgDataSet.modbus_rtu_zonesARow mdevza = null;
                CfgDataSet.modbus_rtu_zonesBRow mdevzb = null;
                CfgDataSet.devicesRow ddevice = target.devices.FindByaddress(this.FullAdress);

                // Old RTU device, zone A and zone B rows are cleared only when an adapter row
                // already existed. Each table is committed right after its rows are removed.
                if (madp != null)
                {
                    target.modbus_adapter.Removemodbus_adapterRow(madp);
                    target.modbus_adapter.AcceptChanges();

                    mdevs = (CfgDataSet.modbus_rtu_devicesRow[])target.modbus_rtu_devices.Select(string.Format("adapter_address={0}", this.FullAdress));

                    if (mdevs != null)
                    {
                        for (int i = 0; i < mdevs.Length; i++)
                            target.modbus_rtu_devices.Removemodbus_rtu_devicesRow(mdevs[i]);
                    }

                    target.modbus_rtu_devices.AcceptChanges();

                    mdevsza = (CfgDataSet.modbus_rtu_zonesARow[])target.modbus_rtu_zonesA.Select(string.Format("adapter_address={0}", this.FullAdress));

                    if (mdevsza != null)
                    {
                        for (int i = 0; i < mdevsza.Length; i++)
                            target.modbus_rtu_zonesA.Removemodbus_rtu_zonesARow(mdevsza[i]);
                    }

                    target.modbus_rtu_zonesA.AcceptChanges();

                    mdevszb = (CfgDataSet.modbus_rtu_zonesBRow[])target.modbus_rtu_zonesB.Select(string.Format("adapter_address={0}", this.FullAdress));

                    if (mdevszb != null)
                    {
                        for (int i = 0; i < mdevszb.Length; i++)
                            target.modbus_rtu_zonesB.Removemodbus_rtu_zonesBRow(mdevszb[i]);
                    }

                    target.modbus_rtu_zonesB.AcceptChanges();
                }

                // Removing the old devices row lets AddOneDeviceInDataSet add a new one at the end
                // without a duplicate address.
                if (ddevice != null)
                {
                    //если мы есть в таблице задействованных адресов, нужно сдвинуть - заменить на НОВОЕ
                    target.devices.RemovedevicesRow(ddevice);
                    target.devices.AcceptChanges();
                }

                UInt16 addr;
                byte[] buf_adap = null;
                UInt16 addr_dev;
                byte[] buf_device = null;
                bool zeroClient = false;
                // zeroClient is true only for addresses 1 through 255. For those, the end of the
                // method adds a placeholder row at address 0 instead of this device's own devices
                // row.
                if ((this.FullAdress < 256) && (this.FullAdress != 0))
                    zeroClient = true;

                // The new adapter row starts with defaults: default rate, odd parity and rejim_0
                // on both ports. Port 2 is enabled and port 3 is disabled. These values stay in
                // place if page 0x201 is missing.
                madp = target.modbus_adapter.Newmodbus_adapterRow();
                madp.address = this.FullAdress;
                madp.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(this.DevType);
                madp.port2_rate = default_rate1;
                madp.port2_parity = MODBUSBase.GetParityStringByCode(ParityInd.ODD);
                madp.port2_rejim = rejim_0;

                madp.port3_rate = default_rate1;
                madp.port3_parity = MODBUSBase.GetParityStringByCode(ParityInd.ODD);
                madp.port3_rejim = rejim_0;

                if (zeroClient)
                {
                    madp.port2_mode = default_modeN;
                    madp.port3_mode = default_modeN;
                    madp.port2_enable = true;
                    madp.port3_enable = false;
                }
                else
                {
                    madp.port2_mode = default_modeN;
                    madp.port3_mode = default_modeN;
                    madp.port2_enable = true;
                    madp.port3_enable = false;
                }

                StringBuilder sb = new StringBuilder(string.Format("FormTableDown_AdpRTU (MODBUS_ADAPTER_RW) {0:x}", this.FullAdress));

                // The loop runs once and reads only page 0x201, the port 2 settings.
                for (int i = 0; i < 1; i++)
                {
                    addr = (UInt16)(2 * 256 + i + 1);
                    buf_adap = this.GetOneReadConfSize(addr);
                    PelreVikMain.AddUserLogEntry(string.Format("FormTableDown_AdpRTU {0:x} {1}", addr, ZBUS.StaticFunction.getDataText(buf_adap)));

                    if (buf_adap != null)
                    {
                        //начальные установки
                        madp.port2_mode = default_modeN;
                        if (i == 0)
                        {
                            madp.port2_enable = true;
                            madp.port2_TypLine = 0;
                            // Byte 0 selects the rate. Values 0 and 1 give 4800 and 9600, and
                            // values 2 and 3 both give 19200, because (3 + 1) * 4800 is also
                            // 19200.
                            madp.port2_rate = (UInt32)((buf_adap[0] != 2) ? (buf_adap[0] + 1) * 4800 : 19200);
                            madp.port2_DataBits = 0;
                            byte idep = (byte)ParityInd.ODD;
                            // Byte 2 selects the parity: 0 is even, 1 is odd and 4 is space. Any
                            // other value keeps the odd default set just above.
                            switch (buf_adap[2])
                            {
                                case 0x00:
                                    idep = (byte)ParityInd.EVEN;
                                    break;
                                case 0x01:
                                    idep = (byte)ParityInd.ODD;
                                    break;
                                case 0x04:
                                    idep = (byte)ParityInd.SPACE;
                                    break;
                            };

                            // If the parity code cannot be turned into a string, odd parity is
                            // written, so the row always gets a parity value.
                            try
                            {
                                madp.port2_parity = MODBUSBase.GetParityStringByCode((ParityInd)idep);
                            }
                            catch (Exception)
                            {
                                madp.port2_parity = MODBUSBase.GetParityStringByCode(ParityInd.ODD);
                            }

                            // Byte 1 is copied as the stop bits unchanged. A page shorter than 3
                            // bytes throws before this line, and the outer catch then ends the
                            // whole rebuild.
                            madp.port2_StopBits = buf_adap[1];
                            sb.AppendFormat(" UART2  enable {0}, rate {1}, parity {2}, mode {3},  stopBit {4}", madp.port2_enable, madp.port2_rate, madp.port2_parity, madp.port2_mode, madp.port2_StopBits);
                        }
                    }
                }

                // The adapter row is added whether or not page 0x201 was found. Without it, the
                // row keeps only the defaults.
                target.modbus_adapter.Addmodbus_adapterRow(madp);


                // Pages 0x301 to 0x304 form a bitmap of devices. Each nonzero byte j of page i
                // marks an attached actuator at RTU address i * 32 + j + 1, and that actuator's
                // own pages start at (4 + i * 32 + j) * 256.
                for (int i = 0; i < 4; i++)
                {
                    addr = (UInt16)(3 * 256 + i + 1);
                    buf_adap = this.GetOneReadConfSize(addr);
                    if (buf_adap != null)
                    {
                        for (int j = 0; j < buf_adap.Length; j++)
                        {
                            // A zero byte means no device at that position. Only the fact that the
                            // byte is nonzero is used, not its value, and every device found gets
                            // the AUMA type.
                            if (buf_adap[j] != 0)
                            {
                                mdevic = target.modbus_rtu_devices.Newmodbus_rtu_devicesRow();
                                mdevic.address = (byte)(i * 32 + j + 1);
                                mdevic.adapter_address = this.FullAdress;
                                mdevic.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUSDEVICES.AUMA);
                                // A device's config page is the first page of its block. For
                                // example, i = 1 and j = 2 give RTU address 35 and block (4 + 34)
                                // * 256 = 0x2600, so its config page is 0x2601.
                                addr_dev = (UInt16)((4 + i * 32 + j) * 256 + 1);

                                buf_device = this.GetOneReadConfSize(addr_dev);
                                if (buf_device != null)
                                {
                                    // Only a 32-byte page is parsed. Otherwise the row is added
                                    // with only its address, adapter and type set.
                                    if (buf_device.Length == 32)//текст
                                    {
                                        byte[] bufTXT = new byte[20];
                                        System.Array.Copy(buf_device, 12, bufTXT, 0, 20);
                                        // Bytes 0-1 hold the zone and bytes 4-5 hold the duration,
                                        // each read by BitConverter in machine byte order. Byte 2
                                        // is the time-out, byte 3 is the delay, and the text comes
                                        // from bytes 12-31.
                                        mdevic.zone = BitConverter.ToUInt16(buf_device, 0);
                                        mdevic.time_out = buf_device[2];
                                        mdevic.delay = buf_device[3];
                                        mdevic.duration = BitConverter.ToUInt16(buf_device, 4);
                                        // The text is kept only when it is not filled with all
                                        // 0x00 or all 0xFF. In those cases the text is empty, as
                                        // the writer sends an empty text.
                                        if (!StaticFunction.IsUneChar(bufTXT, 0, 0x00) && !StaticFunction.IsUneChar(bufTXT, 0xFF, 0x00))
                                        {
                                            mdevic.text = StaticFunction.SetTextString(bufTXT);
                                        }
                                        else mdevic.text = "";
                                    }
                                }

                                // The device row is added before its zone rows, which refer to it
                                // by RTU address and adapter address.
                                target.modbus_rtu_devices.Addmodbus_rtu_devicesRow(mdevic);
                                //зоны A
                                for (int k = 0; k < 32; k++)
                                {
                                    // Zone A uses pages +3 through +34 of the device block, 32
                                    // pages of 32 condition bytes. Each page is assumed to hold at
                                    // least 32 bytes; a shorter one throws into the outer catch.
                                    addr_dev = (UInt16)((4 + i * 32 + j) * 256 + 3 + k);
                                    buf_device = this.GetOneReadConfSize(addr_dev);
                                    if (buf_device != null)
                                    {
                                        for (int l = 0; l < 32; l++)
                                        {
                                            if (buf_device[l] != 0)
                                            {
                                                mdevza = target.modbus_rtu_zonesA.Newmodbus_rtu_zonesARow();
                                                mdevza.address = (byte)(i * 32 + j + 1);
                                                mdevza.adapter_adress = this.FullAdress;

                                                // The zone number comes from the page and byte
                                                // position: page k and byte l give k * 32 + l + 1.
                                                // For example, k = 2 and l = 5 give zone 70. Only
                                                // nonzero bytes create rows, and the byte itself is
                                                // stored as the condition.
                                                mdevza.zone_number = (UInt16)(k * 32 + l + 1);
                                                mdevza.condition = buf_device[l];
                                                target.modbus_rtu_zonesA.Addmodbus_rtu_zonesARow(mdevza);
                                            }
                                        }
                                    }
                                }
                                //зоны Б
                                for (int k = 0; k < 32; k++)
                                {
                                    // Zone B uses the next 32 pages, +35 through +66, with the
                                    // same numbering and condition rules as zone A.
                                    addr_dev = (UInt16)((4 + i * 32 + j) * 256 + 35 + k);
                                    buf_device = this.GetOneReadConfSize(addr_dev);
                                    if (buf_device != null)
                                    {
                                        for (int l = 0; l < 32; l++)
                                        {
                                            if (buf_device[l] != 0)
                                            {
                                                mdevzb = target.modbus_rtu_zonesB.Newmodbus_rtu_zonesBRow();
                                                mdevzb.address = (byte)(i * 32 + j + 1);
                                                mdevzb.adapter_adress = this.FullAdress;
                                                mdevzb.zone_number = (UInt16)(k * 32 + l + 1);
                                                mdevzb.condition = buf_device[l];
                                                target.modbus_rtu_zonesB.Addmodbus_rtu_zonesBRow(mdevzb);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // These commits cover the RTU device and adapter tables. The zone tables are not
                // committed here.
                target.modbus_rtu_devices.AcceptChanges();
                target.modbus_adapter.AcceptChanges();
                if (zeroClient)
                {
                    string select_command = @"(address = 0) ";
                    CfgDataSet.devicesRow[] finRow = (CfgDataSet.devicesRow[])target.devices.Select(select_command);

                    if ((finRow == null) || (finRow.Length == 0))
                    {
                        // The placeholder row at address 0 is added only if none exists yet. It is
                        // filled through the column indexer with address 0 and type 0.
                        CfgDataSet.devicesRow rdR = (CfgDataSet.devicesRow)target.devices.NewRow();
                        rdR["address"] = 0;
                        rdR["type"] = 0;
                        target.devices.AdddevicesRow(rdR);
                    }
                }
                else
                {
                    // Outside 1..255, this device's own devices row is recreated. It replaces the
                    // row removed near the start of the method.
                    this.AddOneDeviceInDataSet(target);
                }

            }
            catch (Exception e)
            {
                // Any failure, such as a page too short for the byte offsets used above, is only
                // logged. Rows already removed or added before the failure stay as they are.
                PelreVikMain.AddException(e);
            }

        }


        #endregion
    }
}
