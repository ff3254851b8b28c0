/*
 * Builds a device's configuration image as a jagged byte array of volumes ("toms"), pages and
 * bytes, filled from the CfgDataSet tables according to the device type. GetInitConfigData is the
 * main builder. It uses AddSeviceInSortList to collect the devices under a panel, writes some
 * volumes itself, hands others to ZBUSBase helpers, and finally stamps volume 0 with the file
 * name, the build time and the device description. AddTableModbusSlaveTom is a separate filler: it
 * lays sorted event entries into 16-byte records, writes a per-code index into volume 2 and sets
 * bits in two reset bitmaps, using isFireFaultResetKode to classify each code. Network-setting
 * problems are gathered in the shared fields error_interface_param and
 * listAdrForerror_interface_param. Every method catches and logs its own exceptions, so a failure
 * leaves a partly filled array instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;

using ZBUS;

namespace PelreVik
{
    public partial class BaseDevice
    {

        ///<summary>
        ///Заполнение таблицы сброса
        ///</summary>
        ///
        private void AddTableModbusSlaveTom(Byte[][][] file,List<ElemForSort> arrLst,int n_tom_beg,int n_str_t3_base, byte begTomReset, CfgDataSet srvdata)
        {
            // Walks arrLst in order and does three things for each entry: writes a 16-byte event
            // record into volumes starting at n_tom_beg, keeps a run-length index of equal codes
            // in file[2] starting at row n_str_t3_base, and sets the entry's bit in the fire or
            // fault reset bitmap at volumes begTomReset-1 and begTomReset. The index is only
            // correct when arrLst is grouped by elem_one[0], because each run of equal codes is
            // counted as it goes and written when the code changes.
            try
            {
                  // Both flags are recomputed for every entry; a code may be in both reset enums,
                  // neither, or one.
                  bool fireReset=false;
                  bool faultReset = false;
                  ZBUS.DEVICES device_type = ZBUS.DEVICES.UNKNOWN;
                  CfgDataSet.devicesRow row = null;
  
                // al8 is the byte column of a code's 4-byte cell in the index table, and str_mod8
                // is its row before n_str_t3_base is added: eight codes fit in one 32-byte row.
                int i, n, al8, tom, str, str_mod8;
                // Length of the current run of equal codes; it starts at 1 because the first entry
                // of a run is not counted by the equality test below.
                int num_of_same_codes = 1;
                // Index in arrLst where the current run began; it becomes the run's start value in
                // the index table.
                int beg_in_cod = 0;
                // Byte offset of the current record inside its row: 0 for the first record of a
                // row, 16 for the second.
                n = 0; // смещение в массиве NN_BEG_STR
                
                // Records are written from row 0 of volume n_tom_beg onward.
                tom = n_tom_beg; str = 0;

                // Code of the previous entry; 0 means no entry has been seen yet, which is how the
                // first iteration is recognised.
                Byte old = 0;

                str_mod8 = 0;

                for (i = 0; i < arrLst.Count; i++)
                {
                    // Consecutive equal codes extend the current run.
                    if (arrLst[i].elem_one[0] == old)
                    {
                        ++num_of_same_codes;
                    }

                    // A run is closed either when the code changes after at least one entry, or at
                    // the last entry. Example with codes 5,5,7: nothing is written at i=0 or i=1;
                    // at i=2 code 7 gets count 1 start 2 and code 5 gets count 2 start 0.
                    if ((arrLst[i].elem_one[0] != old && old != 0) || i == arrLst.Count - 1)
                    {
                        // When the last entry starts a new code, it forms a run of one that no
                        // later iteration would close, so its cell is written here with count 1
                        // and start i.
                        if (arrLst[i].elem_one[0] != old && old != 0 && i == arrLst.Count - 1)
                        {
                            str_mod8 = arrLst[i].elem_one[0] / 8;
                            al8 = (arrLst[i].elem_one[0] % 8) * 4;
                            // Cell layout: bytes 0-1 hold the run count high byte first, bytes 2-3
                            // hold the starting index high byte first.
                            file[2][str_mod8 + n_str_t3_base][al8 + 1] = 1;
                            file[2][str_mod8 + n_str_t3_base][al8 + 0] = 0;
                            file[2][str_mod8 + n_str_t3_base][al8 + 3] = (byte)(i % 256);
                            file[2][str_mod8 + n_str_t3_base][al8 + 2] = (byte)(i / 256);
                        }

                        // With a single-entry list, old is still 0 on the last iteration, so it is
                        // set to that entry's code before the cell is written.
                        if (old == 0) old = arrLst[i].elem_one[0];
                        // Example: code 19 goes to row 2 (+ n_str_t3_base), column 12.
                        str_mod8 = old / 8;
                        al8 = (old % 8) * 4;
                        // Writes the closing run's count and start index into the cell for the
                        // previous code.
                        file[2][str_mod8 + n_str_t3_base][al8 + 1] = (byte)(num_of_same_codes % 256);
                        file[2][str_mod8 + n_str_t3_base][al8 + 0] = (byte)(num_of_same_codes / 256);
                        file[2][str_mod8 + n_str_t3_base][al8 + 3] = (byte)(beg_in_cod % 256);
                        file[2][str_mod8 + n_str_t3_base][al8 + 2] = (byte)(beg_in_cod / 256);

                        // The current entry begins the next run.
                        beg_in_cod = i;
                        num_of_same_codes = 1;
                    }
                    // Splits the event device address into byte fields; field 0 ends up in record
                    // byte 4 and fields 1-3 in bytes 3, 2 and 1.
                    byte[] fullAdressDev=StaticFunction.getAddressFields(arrLst[i].st_row.event_device_address);

                    // For a non-adapter entry sitting behind an adapter, the adapter address is
                    // placed into the first empty field of 1, 2 or 3. If all three fields are set,
                    // the address is left unchanged.
                    if (arrLst[i].st_row.up_adapter_address != 0&& !arrLst[i].st_row.isadapter)
                    {
                        if (arrLst[i].st_row.event_device_address != 0)
                        {
                            if (fullAdressDev[1] == 0) fullAdressDev[1] = arrLst[i].st_row.up_adapter_address;
                            else
                                if (fullAdressDev[2] == 0) fullAdressDev[2] = arrLst[i].st_row.up_adapter_address;
                                else
                                    if (fullAdressDev[3] == 0) fullAdressDev[3] = arrLst[i].st_row.up_adapter_address;
                        }
                    }

                    
                   
                     // Decides which of the two reset bitmaps, if any, receives this entry's bit.
                     fireReset = isFireFaultResetKode(true,arrLst[i].elem_one[0]);
                     faultReset = isFireFaultResetKode(false, arrLst[i].elem_one[0]);

                    // The device type comes from the devices row at the event device address and
                    // is written into record byte 11.
                    row = srvdata.devices.FindByaddress(arrLst[i].st_row.event_device_address);
                    if(row!=null)
                    {
                        device_type = ZBUSBase.GetCodeByTypeStringP(row.type);

                    }
                    // Bitmap position from the entry's address: page = address/256, byte =
                    // (address%256)/8, bit = address%8. Example: 531 gives page 2, byte 2, bit 3.
                    int page = (int)(arrLst[i].st_row.address / 256);
                    int byte_on_page = (int)(arrLst[i].st_row.address % 256 / 8);
                    byte bit_on_byte = (byte)((arrLst[i].st_row.address) % 256 % 8);

                    byte reset_byte = 0;
                    if (fireReset)
                    {
                        // The fire bitmap lives in the volume just before begTomReset. The bit is
                        // ORed into the existing byte, so bits from earlier entries are kept.
                        reset_byte = file[begTomReset - 1][page][byte_on_page];
                        StaticFunction.SETBIT(ref reset_byte, bit_on_byte);
                        file[begTomReset - 1][page][byte_on_page] = reset_byte;
                    }
                    if (faultReset)
                    {
                        // The fault bitmap lives in volume begTomReset itself, laid out the same
                        // way.
                        reset_byte = file[begTomReset][page][byte_on_page];
                        StaticFunction.SETBIT(ref reset_byte, bit_on_byte);
                        file[begTomReset][page][byte_on_page] = reset_byte;
                    }



                    #region Debug
                    // Debug trace of every record: volume, row, code, reset flags and bitmap
                    // position.
                    PelreVikMain.AddUserLogEntry(string.Format("n_tom {0} n_str {1} cod {2:x} isfire {3} isfault {4} смещение {10} адрес в device {5:x} тип {6} номер  (от 0) страница {7} байт {8} бит {9} ",
                        tom, str, arrLst[i].elem_one[0], fireReset, faultReset,
                        arrLst[i].st_row.event_device_address, device_type,
                         page, byte_on_page, bit_on_byte, arrLst[i].st_row.address
                                                ));
                    #endregion

                    #region Запись в разирадируемую память всех 20-ти типов событий

                    // Record byte 0 is the event code.
                    file[tom][str][n + 0]  = arrLst[i].elem_one[0];

                    // Address fields are stored in reverse order in bytes 1-3, with field 0 in
                    // byte 4.
                    file[tom][str][n + 3] = fullAdressDev[1];
                    file[tom][str][n + 2] = fullAdressDev[2];
                    file[tom][str][n + 1] = fullAdressDev[3];
                    file[tom][str][n + 4] = fullAdressDev[0];
                    // Bytes 5 and 6 take the row's A1 and A0 values unchanged.
                    file[tom][str][n + 5] = arrLst[i].st_row.address_A1;
                    file[tom][str][n + 6] = arrLst[i].st_row.address_A0;
                    // Bytes 7 and 8 are written as zero.
                    file[tom][str][n + 8] = 0;
                    file[tom][str][n + 7] = 0;

                    // The entry's address is stored high byte first in bytes 9-10; only its low 16
                    // bits are kept.
                    file[tom][str][n + 10] = (byte)(arrLst[i].st_row.address % 256);
                    file[tom][str][n + 9] = (byte)((arrLst[i].st_row.address/256)%256);

                    // Byte 11 holds the numeric device type code.
                    file[tom][str][n + 11] = (byte)device_type;

                    // Bytes 12-15 are zero padding, completing the 16-byte record.
                    file[tom][str][n + 12] = 0;
                    file[tom][str][n + 13] = 0;
                    file[tom][str][n + 14] = 0;
                    file[tom][str][n + 15] = 0;
                    #endregion

                    // Remembers this code for run detection on the next entry.
                    old = arrLst[i].elem_one[0];

                    // Two records share a row. Even i writes at offset 0 and switches to 16; odd i
                    // writes at 16, resets to 0 and moves to the next row. Example: i=0 and i=1 go
                    // to row 0, i=2 starts row 1.
                    if (i % 2 == 1)
                    {
                        n = 0;
                        // Rows 0..253 are used per volume, so one volume holds 508 records. After
                        // the eighth volume (n_tom_beg+7) fills, the loop stops and any remaining
                        // entries are not written.
                        if (str == 253)
                        {
                            if (tom == n_tom_beg + 7)
                                break;
                            tom++;
                            str = 0;
                        }
                        else str++;
                    }
                    else n = 16;
                }
            }
            catch (System.Exception ex)
            {
                // Records and bits written before the failure stay in file.
                PelreVikMain.AddException(ex);
            }
        }


        /// <summary>
        /// Returns true when kod equals a value of ADAPTER_NOTICES_RESET_FIRE (fire = true) or of
        /// ADAPTER_NOTICES_RESET_FAULT (fire = false), found by a linear scan of the enum's values.
        /// It returns false when nothing matches or when the scan throws.
        /// </summary>
        public static bool isFireFaultResetKode(bool fire, int kod)
        {
            bool ok_ = false;
            try
            {
                
                if(fire)
                {
                    // Enum.GetValues returns every declared value of the enum, including
                    // duplicates of the same number.
                    Array arr = Enum.GetValues(typeof(ZBUS.ADAPTER_NOTICES_RESET_FIRE));

                    for (int y=0; y<arr.Length;y++)
                    {
                        // Each enum value is unboxed to int and compared with kod; the first match
                        // ends the scan.
                        if((int)arr.GetValue(y)==kod)
                        {
                            ok_=true;
                            break;
                        }
                    }

                }
                else
                {
                    Array arr = Enum.GetValues(typeof(ZBUS.ADAPTER_NOTICES_RESET_FAULT));

                    for (int y = 0; y < arr.Length; y++)
                    {
                        if ((int)arr.GetValue(y) == kod)
                        {
                            ok_ = true;
                            break;
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and ok_ keeps false, so the caller treats the code as
                // not resettable.
                PelreVikMain.AddException(ex);
            }

            return ok_;
        }


        /// <summary>
        /// Рекурсивный метод перебора дерева устройств и добавления их в итоговый массив
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="devrows"></param>
        /// <param name="devList"></param>
        /// <param name="doCU"></param>
        /// <param name="address"></param>
        public void AddSeviceInSortList(CfgDataSet srvdata, CfgDataSet.devicesRow[] devrows, List< CfgDataSet.devicesRow> devList, bool doCU, ulong address,
            SortedList<ulong,List<byte>> strickedDev)
        {
            
            // Appends to devList, in input order, each row of devrows that is not struck out for
            // the parent address. When doCU is true, every router or E-router found also has its
            // own children appended directly after it. The recursive call passes doCU = false, so
            // only one level of routers is expanded. A null devrows adds nothing.
            if (devrows != null)
            {

               
                foreach (CfgDataSet.devicesRow dev in devrows)
                {

                    // Struck-out devices are skipped, and a skipped router also loses its
                    // children.
                    if (GetString.isDeviceStrickOut(address, dev.address, strickedDev))
                        continue;
                    // The router itself is added before its children, so the list order is router
                    // then the devices under it.
                    devList.Add(dev);
                    if (doCU)
                    {
                        // Only PH_ROUTER and PH_E_ROUTER rows are expanded; other types never pull
                        // in children.
                        if (ZBUSBase.GetCodeByTypeStringP(dev.type) == ZBUS.DEVICES.PH_ROUTER || ZBUSBase.GetCodeByTypeStringP(dev.type) == ZBUS.DEVICES.PH_E_ROUTER)
                        {
                           // Children are rows whose address lies strictly between dev.address<<8
                           // and (dev.address+1)<<8. Example: router 0x12 selects addresses
                           // 0x1201..0x12FF.
                           string sqlstr = "((address > " + (dev.address << 8).ToString() + ") AND (address < " + ((dev.address + 1) << 8).ToString() + "))";
                           
                            CfgDataSet.devicesRow[] dev1 = (CfgDataSet.devicesRow[])srvdata.devices.Select(sqlstr, "address ASC");

                            if (dev1 != null && dev1.Length > 0)
                            {
                                 // The router's own address becomes the parent address for the
                                 // struck-out check on its children.
                                 AddSeviceInSortList(srvdata, dev1, devList, false,dev.address,strickedDev);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Расчет количества необходимых отображений и формирование массива данных
        /// создается двухмерный массив containerCount x 30куда записывается список из
        /// адреса устройства (3 байта)
        /// типа устройства (1байт)  
        /// адреса адаптера - 3 байта 
        /// </summary>
        /// <param name="srvdata"></param>
        /// 
        byte[][][] GetInitConfigData(CfgDataSet srvdata, string datetime, string filename, SortedList<ulong,List<byte>> strickedDev, byte flagDo)
        {

            // GetInitConfigData returns the configuration volumes for the device at FullAdress, or
            // null when the type has no builder or a remote table has no pairs. Volume 0 is added
            // to any non-null result. Any exception shows a message box, is logged, and whatever
            // returnConfig holds at that moment is returned.
            ulong iter, i8;
            UInt64 address_base;
            UInt64 address1;

            


            byte[] tmp = null;
            byte[][][] returnConfig = null;
            List<CfgDataSet.devicesRow> deviceList = null;
            CfgDataSet.devicesRow[] drs = null;
            
            string filter1 = "";


            ZBUS.DEVICES dev_type = ZBUS.DEVICES.UNKNOWN;



            CfgDataSet.devicesRow dev_ = null;


            UInt32 nump = 0;

            // address_left is the device's own address; address1 is the base used for the panel
            // child selection and can be shifted below.
            ulong address_left = FullAdress;
            address1 = address_left;


            try
            {

                
              
                // Adapter types have no devices row lookup here, so dev_ stays null and nump stays
                // 0 for them.
                dev_type = DevType;
                if (!GetString.isAdapterType(DevType))
                {
                    dev_ = srvdata.devices.FindByaddress(address_left);
                    if (dev_ != null)
                        nump = dev_.NumPR;
                }

                // For PO types whose low byte is above 30, the child search base is moved down by
                // 30. Example: 0x1245 (low byte 69) gives 0x1227; 0x121E (low byte 30) is kept.
                if (GetString.isPoType(DevType))
                {
                    
                    if((address_left%256)>30)
                       address1=address_left - 30;
                    else address1=address_left;
                }

                // Each case either builds the volumes inline or takes the complete array from a
                // ZBUSBase helper.
                switch (dev_type)
                {

                    #region quadanor
                   
                    
                    #region ZEUS
                    
                    case ZBUS.DEVICES.PHE_C_PANEL://80
                    case ZBUS.DEVICES.PHE_E_PANEL:
                        // Panels get 35 volumes; volumes not filled below or by the helpers stay
                        // null.
                        returnConfig = new Byte[35][][];

                            /* записываем данные о подключенных к приемно-управляющему устройству*/
                        if (dev_type == ZBUS.DEVICES.PHE_C_PANEL || dev_type == ZBUS.DEVICES.PHE_E_PANEL)
                            {
                            // Selects the panel's direct children, addresses strictly between
                            // address1<<8 and (address1+1)<<8, in ascending order.
                            filter1 = "((address > " + ((address1 << 8)).ToString() + ") AND (address < " + (((address1 + 1) << 8)).ToString() + "))";

                                drs = (CfgDataSet.devicesRow[])srvdata.devices.Select(filter1, "address ASC");
                                if (drs != null)
                                {
                                    deviceList = new List< CfgDataSet.devicesRow>();
                                    // doCU is true here, so routers among the children bring their
                                    // own children into the list right after them.
                                    AddSeviceInSortList(srvdata, drs, deviceList, true,address_left,strickedDev);

                                    
                                        // Ten devices per page: countElements rounds up and
                                        // deviceInOneCount is how many sit on the last page.
                                        // Example: 23 devices give 3 pages, the last holding 3; an
                                        // empty list gives 0 pages.
                                        int countElements = deviceList.Count > 0 ? ((deviceList.Count - 1) / 10 + 1) : 0;
                                        int deviceInOneCount = deviceList.Count > 0 ? ((deviceList.Count - 1) % 10 + 1) : 0;
                                        int deviceInOneCount1 = 0;
                                        returnConfig[3] = new byte[countElements][];
                                        int posInArray = 0;
                                        byte addrH;
                                        for (int j = 0; j < countElements; j++)
                                        {
                                            // Each page is 30 bytes: ten 3-byte slots of high
                                            // address byte, type code and low address byte.
                                            returnConfig[3][j] = new byte[30];
                                            deviceInOneCount1 = j != countElements - 1 ? 10 : deviceInOneCount;

                                            for (int k = 0; k < 10; k++)
                                            {
                                                if (k < deviceInOneCount1)
                                                {

                                                    // The high byte is only filled when address/256
                                                    // exceeds 256. For example, 0x1234/256 = 18, so
                                                    // addrH stays 0.
                                                    byte addrL = (byte)((deviceList[posInArray].address) % 256);
                                                    addrH = 0;
                                                    if ((deviceList[posInArray].address / 256)>256)
                                                        addrH = (byte)((deviceList[posInArray].address / 256) % 256);
                                                    returnConfig[3][j][k * 3] = addrH;
  
                                                    // MODBUS_ADAPTERMB_RW is written with code 18
                                                    // instead of its enum value; every other type uses
                                                    // its enum value.
                                                    if(ZBUSBase.GetCodeByTypeStringP(deviceList[posInArray].type)==ZBUS.DEVICES.MODBUS_ADAPTERMB_RW)
                                                        returnConfig[3][j][k * 3 + 1] = 18;
                                                    else
                                                    returnConfig[3][j][k * 3 + 1] = (byte)(ZBUSBase.GetCodeByTypeStringP(deviceList[posInArray].type));
                                                    returnConfig[3][j][k * 3 + 2] = addrL;

                                                }
                                                else
                                                {
                                                    // Slots past the last device on the final page are
                                                    // filled with 0xFF.
                                                    returnConfig[3][j][k * 3] = 255;
                                                    returnConfig[3][j][k * 3 + 1] = 255;
                                                    returnConfig[3][j][k * 3 + 2] = 255;
                                                }

                                                // posInArray advances only for real slots, so it
                                                // walks deviceList once across all pages.
                                                if (k < deviceInOneCount1)
                                                    posInArray++;
                                            }
                                        }
                                }                        
                           
                        }


                        //add tom30

                            ZBUS.ZBUSBase.AddDopDeviceTom(srvdata, address_left, returnConfig);

                        // The list is rebuilt for the E-panel network volumes below, this time
                        // without the router expansion.
                        deviceList = null;
                        if (dev_type == ZBUS.DEVICES.PHE_E_PANEL)
                        {
                            filter1 = ("((address > " + ((address1 << 8)).ToString() + ") AND (address < " + (((address1 + 1) << 8)).ToString() + "))");
                            drs = (CfgDataSet.devicesRow[])srvdata.devices.Select(filter1, "address ASC");

                            if (drs != null)
                            {
                                deviceList = new List< CfgDataSet.devicesRow>();
                                AddSeviceInInitSortList(drs, deviceList, false, srvdata);

                                // error_interface_param is overwritten with the helper's result
                                // rather than ORed, so an earlier true can be cleared here. The
                                // helper appends problem addresses to the shared list.
                                error_interface_param = ZBUS.ZBUSBase.AddIPOpisTom(srvdata, address_left,returnConfig, deviceList, ref listAdrForerror_interface_param);

                            }
                            // The broadcast check can only raise the error flag, never clear it.
                            bool isError=ZBUS.ZBUSBase.AddBroadCastTom(srvdata, address_left, returnConfig, deviceList, ref listAdrForerror_interface_param);  
                            if(isError)
                            {
                                error_interface_param = true;
                            }

                        }


                        if (dev_type == ZBUS.DEVICES.PHE_E_PANEL)
                        {
                            // Commutator volumes are added for E-panels only.
                            ZBUS.ZBUSBase.AddCommutatirToms(srvdata, address_left, returnConfig);
                         }


                        // Volumes 30-32 hold zone texts with 170, 170 and 171 rows of 32 bytes.
                        // These assignments replace whatever the helpers above placed in those
                        // slots.
                        for (int j = 0; j < 3; j++)
                        {
                            int rowCount = (j != 2) ? 170 : 171;
                            returnConfig[30 + j] = new Byte[rowCount][];

                            for (int k = 0; k < rowCount; k++)
                            {
                                returnConfig[30 + j][k] = new Byte[32];
                                for (int s = 0; s < 32; s++) returnConfig[30 + j][k][s] = 0;

                                for (int s = 0; s < 2; s++)
                                {
                                    // Each row holds two zones of 16 bytes; zone number = 2*j*170
                                    // + 2*k + s + 1. Example: j=1, k=0, s=1 gives 342. The last
                                    // slot is zone 1022.
                                    ulong xx = (ulong)(2 * j * 170 + 2 * k + s + 1);
                                    CfgDataSet.zones_fRow row = srvdata.zones_f.FindBynumber((ushort)xx);
                                    if (row != null)
                                        if (row.number == (ushort)xx)
                                        {
                                            if (row.text != null && row.text.Length > 0)
                                            {
                                                // Zone text is converted to code page 1251 and cut
                                                // to 16 bytes; shorter text leaves the rest of the
                                                // slot zero.
                                                tmp = Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding(1251), Encoding.Unicode.GetBytes(row.text));
                                                Array.Copy(tmp, 0, returnConfig[30 + j][k], 16 * s, tmp.Length <= 16 ? tmp.Length : 16);
                                            }
                                        }
                                }
                                // Rows for which IsUneChar reports true are replaced with null.
                                if (ZBUS.StaticFunction.IsUneChar(returnConfig[30 + j][k], 0, 0)) returnConfig[30 + j][k] = null;
                            }
                        }

                        // MSI volumes are added last, after the zone volumes exist.
                        ZBUS.ZBUSBase.AddMsiToms(srvdata, address_left, returnConfig);

                        break;
                    
                    #endregion
                    
                 #region Hochiki
                    case ZBUS.DEVICES.HOCHIKI_LC://169
                         // Hochiki, Unitest, MAPT, ACPS, pump and Modbus adapter cases take the
                         // whole array from a ZBUSBase builder.
                         returnConfig = ZBUS.ZBUSBase.GetConfigHochiki_LC(srvdata, dev_);
                         break;
                 #endregion



                   #region Unitest 186

                case ZBUS.DEVICES.UNITEST_LC://186
                         returnConfig = ZBUS.ZBUSBase.GetConfigUnitest_LC(srvdata, dev_);
                         break;

                 #endregion

                    #region роутер 166
                    // A plain router gets 4 volumes and an E-router 30; both share the volume 3
                    // layout.
                    case ZBUS.DEVICES.PH_ROUTER://166
                    case ZBUS.DEVICES.PH_E_ROUTER:

                         if(dev_type==ZBUS.DEVICES.PH_ROUTER)
                             returnConfig = new Byte[4][][];
                         else 
                             returnConfig = new Byte[30][][];
                       
                       
                        // Volume 3 holds 8 pages of 32 one-byte slots, one slot per possible low
                        // address byte (256 in total).
                        returnConfig[3] = new Byte[8][];

                        //Заполняем тома от 4 до 11x
                        filter1 = ("((address > " + ((address_left << 8)).ToString() + ") AND (address < " + (((address_left + 1) << 8)).ToString() + "))");
                       

                      
                        // This selection is unsorted, which is fine because each child writes to a
                        // fixed slot.
                        drs = (CfgDataSet.devicesRow[])srvdata.devices.Select(filter1);
          

                   

                        if (drs != null)
                        {
                            foreach (CfgDataSet.devicesRow crow in drs)
                            {

                               
                                

                                // Struck-out children leave their slot at 0.
                                if (GetString.isDeviceStrickOut(address_left, crow.address, strickedDev))
                                   continue;
                                // Slot from the low address byte: page = low/32, index = low%32.
                                // Example: low byte 0x47 (71) goes to page 2, byte 7.
                                iter = crow.address & 0xff;
                                i8 = iter / 32;
                                address_base = iter % 32;

                                // A page is only allocated once a child falls into it, so pages
                                // with no children stay null.
                                if (returnConfig[3][i8] == null)
                                {
                                    returnConfig[3][i8] = new byte[32];

                                    for (iter = 0; iter < (ulong)returnConfig[3][i8].Length; iter++)
                                        returnConfig[3][i8][iter] = 0;
                                }

                                // As in the panel list, MODBUS_ADAPTERMB_RW is encoded as 18.
                                if(ZBUSBase.GetCodeByTypeStringP(crow.type)==ZBUS.DEVICES.MODBUS_ADAPTERMB_RW)
                                    returnConfig[3][i8][address_base] = 18;
                                else
                                returnConfig[3][i8][address_base] = (byte)(ZBUSBase.GetCodeByTypeStringP(crow.type));

                            }

                        }

                       
                         
                         // Volume 6 holds the E-router's network settings on page 0 and two child
                         // devices per following page.
                         if(dev_type == ZBUS.DEVICES.PH_E_ROUTER)
                         {
                              filter1 = ("((address > " + ((address_left << 8)).ToString() + ") AND (address < " + (((address_left + 1) << 8)).ToString() + "))");

                             drs = (CfgDataSet.devicesRow[])srvdata.devices.Select(filter1, "address ASC");

                             deviceList = null;
                             if (drs != null)
                             {
                                deviceList = new List< CfgDataSet.devicesRow>();
                                AddSeviceInInitSortList(drs, deviceList, false, srvdata);

                                // Page 0 is reserved, so pages = (n-1)/2 + 2. Example: 5 devices
                                // give 4 pages, and the last page holds 1 device; an empty list
                                // gives page 0 only.
                                int countElements = deviceList.Count > 0 ? ((deviceList.Count - 1) / 2 + 2) : 1;
                                int deviceInOneCount = deviceList.Count > 0 ? ((deviceList.Count - 1) % 2 + 1) : 0;
                                int deviceInOneCount1 = 0;
                                returnConfig[6] = new byte[countElements][];
                                int posInArray = 0;
                              
                               
                               
                                #region Добавление IP  настроек роутера
                                CfgDataSet.tcp_ipRow tcprow = null;


                                // The router's own tcp_ip row supplies its downlink address, mask,
                                // gateway and ports.
                                tcprow = srvdata.tcp_ip.FindByaddress(address_left);

                                returnConfig[6][0] = new Byte[16];

                                if (tcprow != null)
                                {
                                    // Page 0 layout: IP at bytes 0-3, mask at 4-7, gateway at
                                    // 8-11.
                                    SetIPAdress(returnConfig, 6, 0, 0, tcprow.IpAdresDown);

                                    SetIPAdress(returnConfig, 6, 0, 4, tcprow.MaskaDown);

                                    SetIPAdress(returnConfig, 6, 0, 8, tcprow.ShlusDown);

                                    // Incoming port in bytes 12-13 and outgoing port in bytes
                                    // 14-15, low byte first.
                                    returnConfig[6][0][12]=(byte)(tcprow.PortIn%256);
                                    returnConfig[6][0][13] = (byte)(tcprow.PortIn / 256);

                                    returnConfig[6][0][14] = (byte)(tcprow.PortOut % 256);
                                    returnConfig[6][0][15] = (byte)(tcprow.PortOut / 256);

                                    // An IP of all zeros or all 0xFF counts as unset: the error
                                    // flag is raised and the address is appended to the shared
                                    // list.
                                    if ((returnConfig[6][0][0] == 0 && returnConfig[6][0][1] == 0 && returnConfig[6][0][2] == 0 && returnConfig[6][0][3] == 0)||
                                        (returnConfig[6][0][0] == 255 && returnConfig[6][0][1] == 255 && returnConfig[6][0][2] == 255 && returnConfig[6][0][3] == 255))
                                    {
                                        error_interface_param = true;
                                        PelreVikMain.AddUserLogEntry(string.Format("для {0:x} не заданы настройки сети {1}", address_left,returnConfig[6][0][0]));
                                        listAdrForerror_interface_param += string.Format(" {0:x},",ZBUS.ZBUSBase.GetAddressString(address_left));

                                    }
                                }
                                else
                                {
                                    // With no tcp_ip row, page 0 is filled with 0xFF and reported
                                    // the same way as an unset IP.
                                    for (int k = 0; k < returnConfig[6][0].Length; k++) returnConfig[6][0][k] = 255;
                                    PelreVikMain.AddUserLogEntry(string.Format("для {0} не заданы настройки сети", address_left));
                                    error_interface_param = true;
                                    listAdrForerror_interface_param += string.Format(" {0:x},", ZBUS.ZBUSBase.GetAddressString(address_left));
                                }
                                #endregion
                                
                              // записываем данные о подключенных к роутеру устройствам

                                for (int j =1; j < countElements; j++)
                                {
                                    // Each 30-byte page holds two 15-byte slots: low address byte,
                                    // IP (4), mask (4), gateway (4) and incoming port (2, low byte
                                    // first).
                                    returnConfig[6][j] = new byte[30];
                                    // Full pages hold two devices; the last holds
                                    // deviceInOneCount.
                                    deviceInOneCount1 = j != countElements - 1 ? 2 : deviceInOneCount;
                                    for (int k = 0; k < 2; k++)
                                    {
                                        tcprow = null;
                                        if (k < deviceInOneCount1)
                                        {
                                             // Each child's own tcp_ip row is looked up by its
                                             // full address.
                                             tcprow = srvdata.tcp_ip.FindByaddress(deviceList[posInArray].address);
                                             if (tcprow != null)
                                             {
                                                 returnConfig[6][j][k * 15 + 0] = (byte)(tcprow.address % 256);
                                                 SetIPAdress(returnConfig, 6, j, k * 15 + 1, tcprow.IPAdres);

                                                 SetIPAdress(returnConfig, 6, j, k * 15 + 5, tcprow.Maska);

                                                 SetIPAdress(returnConfig, 6, j, k * 15 + 9, tcprow.Shlus);

                                                 returnConfig[6][j][k * 15 + 13] = (byte)(tcprow.PortIn % 256);
                                                 returnConfig[6][j][k * 15 + 14] = (byte)(tcprow.PortIn / 256);

                                                 
                                                 // The same all-zeros or all-0xFF rule as for the
                                                 // router marks a child's settings as unset.
                                                 if ((returnConfig[6][j][k * 15 + 1] == 0 && returnConfig[6][j][k * 15 + 2] == 0 && returnConfig[6][j][k * 15 + 3] == 0 && returnConfig[6][j][k * 15 + 4] == 0) ||
                                                     (returnConfig[6][j][k * 15 + 1] == 255 && returnConfig[6][j][k * 15 + 2] == 255 && returnConfig[6][j][k * 15 + 3] == 255 && returnConfig[6][j][k * 15 + 4] == 255))
                                                 {
                                                     error_interface_param = true;
                                                     PelreVikMain.AddUserLogEntry(string.Format("для {0:x} не заданы настройки сети {1}", deviceList[posInArray].address, returnConfig[6][j][k * 15+1]));
                                                     listAdrForerror_interface_param += string.Format(" {0:x},", ZBUS.ZBUSBase.GetAddressString(deviceList[posInArray].address));

                                                 }
                                                 
                                             }
                                             else
                                             {
                                                 // A child with no tcp_ip row gets 0xFF from its
                                                 // slot's start to the end of the page, and is logged
                                                 // and reported.
                                                 for (int p =15*k; p < 30; p++) returnConfig[6][j][p] = 255;
                                                 PelreVikMain.AddUserLogEntry(string.Format("для {0:x} не заданы настройки сети", ZBUS.ZBUSBase.GetAddressString(deviceList[posInArray].address)));
                                                 error_interface_param = true;
                                                 listAdrForerror_interface_param += string.Format(" {0:x},", deviceList[posInArray].address);

                                             }
                                        }
                                        else
                                        {
                                            // An unused second slot on the last page is filled
                                            // with 0xFF.
                                            for (int p = 15 * k; p < 30; p++) returnConfig[6][j][p] = 255;
                                        }

                                        if (k < deviceInOneCount1)
                                            posInArray++;
                                    }
                                }


                            }// если найдены

                        }
                         // Volume 7 holds one 24-byte page of up to six 4-byte broadcast entries,
                         // zero when unused.
                         if (dev_type == ZBUS.DEVICES.PH_E_ROUTER)
                         {
                             #region добавление broadcast
                             StringBuilder sw = new StringBuilder(string.Format(" Формирование тома 8 для {0} ", address_left));
                             CfgDataSet.tcp_ipRow tcprow = null;
                             int countElements = 1;
                             returnConfig[7] = new byte[countElements][];
                             returnConfig[7][0] = new byte[24];
                             for (int k = 0; k < 24;k++) returnConfig[7][0][k] = 0;

                             tcprow = srvdata.tcp_ip.FindByaddress(address_left);
                           
                             // Needs both the router's tcp_ip row and the device list built for
                             // volume 6; otherwise volume 7 stays all zeros and only a log line is
                             // written.
                             if (tcprow != null && deviceList!=null)
                             {
                                 List<uint> iplst = new List<uint>();
                                 // broadcastListForming fills iplst from the router and its child
                                 // list.
                                 MainForm.broadcastListForming(srvdata, address_left, deviceList, iplst);

                                 PelreVikMain.AddUserLogEntry(sw.ToString());
                                 if (iplst != null && iplst.Count > 0)
                                 {
                                     // More than six entries raise the error flag and are
                                     // reported; only the first six are written.
                                     int ip1Count = iplst.Count > 6 ? 6 : iplst.Count;
                                     if (iplst.Count > 6)
                                     {
                                         PelreVikMain.AddUserLogEntry(string.Format("для {0:x} число подсетей >6", address_left));
                                         error_interface_param = true;
                                         listAdrForerror_interface_param += string.Format(" {0:x} число подсетей >6,", ZBUS.ZBUSBase.GetAddressString(address_left));

                                     }
                                     for (int k = 0; k < ip1Count; k++)
                                     {
                                         // Entry k goes to bytes 4k..4k+3, written by
                                         // SetIPAdressReverse.
                                         SetIPAdressReverse(returnConfig, 7, 0, k * 4, iplst[k]);
                                        

                                     }
                                 }

                             }
                             else
                             {
                                 sw.Append(" нет подчиненных или не заданы интерфейсеык параметры");
                                 PelreVikMain.AddUserLogEntry(sw.ToString());

                             }
                             #endregion
                         }

                         if(dev_type == ZBUS.DEVICES.PH_E_ROUTER)
                         {
                             // Commutator volumes are added for E-routers only.
                             ZBUS.ZBUSBase.AddCommutatirToms(srvdata, address_left, returnConfig);
                         }

                        break;
                    #endregion

                    #region МАПТ 167..199
                     case ZBUS.DEVICES.FEM_GAS://167

                       // The three MAPT variants share one builder that is told the variant and
                       // nump; FEM_STORY has its own builder.
                       returnConfig = ZBUS.ZBUSBase.GetConfigMapt(srvdata,ZBUS.DEVICES.FEM_GAS, dev_, nump);
                       
                       break;

   
                    case ZBUS.DEVICES.FEM_WATER://195
                        returnConfig = ZBUS.ZBUSBase.GetConfigMapt(srvdata,ZBUS.DEVICES.FEM_WATER, dev_, nump);
                        break;

                    case ZBUS.DEVICES.FEM_FOAM://197
                        returnConfig = ZBUS.ZBUSBase.GetConfigMapt(srvdata,ZBUS.DEVICES.FEM_FOAM, dev_, nump);
                        break;

                   
                    case ZBUS.DEVICES.FEM_STORY://199
                         returnConfig = ZBUS.ZBUSBase.GetConfigMaptCB(srvdata, dev_);
                          break;
                    #endregion

                   #region Блок ACPS 172,173, 174
                    case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE://172
                    case ZBUS.DEVICES.PH_OUTPUT_RELAY://174

                         // Both ACPS output kinds share one builder, which receives the actual
                         // type.
                         returnConfig = ZBUS.ZBUSBase.GetConfigAmOutput(srvdata, dev_type, dev_, nump);
                       
              
                        break;
                     #endregion

                    
                    #region Блок ACPS и CFire (track)  200 - quadanor - track

                    case ZBUS.DEVICES.PH_INPUT://200
                      
                         returnConfig = ZBUS.ZBUSBase.GetConfigAmInput(srvdata, dev_, nump);
                         
                        break;
                    case ZBUS.DEVICES.PH_INPUT_CD://201
                       returnConfig = ZBUS.ZBUSBase.GetConfigAmCDInput(srvdata, dev_, nump);
                        break;
                    #endregion

                    #region Буфер ESBg3 205 и 206
                    case ZBUS.DEVICES.PUMP_STATION_6:
                    case ZBUS.DEVICES.PUMP_STATION_3:

                        // Both pump station kinds use the same builder.
                        returnConfig = ZBUS.ZBUSBase.GetConfigBuns(srvdata, dev_, nump);

                        break;
                    #endregion

                    #region Remote Table 168
                    // Remote tables are built from the vt_pair rows whose address equals the
                    // device's own address.
                    case ZBUS.DEVICES.REMOTE_TABLE:
                        filter1 = "address = " + address_left.ToString();
                        CfgDataSet.vt_pairRow[] vt_pair = (CfgDataSet.vt_pairRow[])srvdata.vt_pair.Select(filter1);
                        // Without any pair rows the result is null, so volume 0 is not added
                        // either.
                        if (vt_pair.Length > 0)
                        {
                            returnConfig = new Byte[2][][];

                            returnConfig[1] = new Byte[26][];

                            //Заполняем тома 5x
                            foreach (CfgDataSet.vt_pairRow prow in vt_pair)
                            {
                                // Ten pairs per 30-byte page, 3 bytes each: mode code, then
                                // pair_base low and high byte. Example: pair 23 goes to page 2,
                                // offset 9. A pair number of 260 or more is out of the 26 pages
                                // and throws, which ends up in the outer catch.
                                byte num1 = (byte)(prow.pair_number / 10);
                                byte num2 = (byte)((prow.pair_number % 10) * 3);

                                if (returnConfig[1][num1] == null)
                                {
                                    returnConfig[1][num1] = new Byte[30];
                                }

                                returnConfig[1][num1][num2] = (byte)(ZBUS.ZBUSBase.GetRTModeCodeByString(prow.pair_type));
                                returnConfig[1][num1][num2 + 1] = (Byte)(prow.pair_base & 0xFF);
                                returnConfig[1][num1][num2 + 2] = (Byte)(prow.pair_base >> 8);
                            }
                        }
                        else
                            returnConfig = null;
                        break;
                    #endregion

                    #region Адаптеры Modbus
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RTU:
                        returnConfig = ZBUS.ZBUSBase.GetConfigAdapterRTU(srvdata, address_left);
                        break;



                    case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                        returnConfig = ZBUS.ZBUSBase.GetConfigAdapterRW(srvdata, address_left);
                        break;

                    case ZBUS.DEVICES.MODBUS_ADAPTERMB_RW:
                        returnConfig = ZBUS.ZBUSBase.GetConfigAdapterMBRW(srvdata, address_left);
                        break;
               
                    #endregion
                    
                    #region Прочие
                    case ZBUS.DEVICES.UNKNOWN:
                        // Unknown types are only logged; returnConfig stays null.
                        PelreVikMain.AddUserLogEntry(string.Format("Тип устройства неизвестен для {0:x}", address_left));
                        break;

                    #endregion
                    #endregion
                    #region бывшие дополнительные типы
                    // Any other type produces no configuration.
                    default:
                        break;
                    }
                    #endregion
                    #region Заполнение 0-го тома
                    // Volume 0 holds three 20-byte pages: [0] file name, [1] build time, [2]
                    // device description.
                    if (returnConfig != null)
                    {
                        returnConfig[0] = new Byte[3][];
                        returnConfig[0][0] = new Byte[20];
                        returnConfig[0][1] = new Byte[20];
                        returnConfig[0][2] = new Byte[20];
                        for (int i = 0; i < 3; i++)
                        {
                            for (int j = 0; j < 20; j++)
                                returnConfig[0][i][j] = 0;
                        }

                        DateTime dt = DateTime.Now;
                        // Local time as day.month.year hour:minute:second, with every field except
                        // the day padded to two digits; it fits in 20 ASCII bytes.
                        string st = String.Format("{2}.{1,2:d2}.{0,2:d2} {3,2:d2}:{4,2:d2}:{5,2:d2}", dt.Year, dt.Month, dt.Day,dt.Hour,dt.Minute,dt.Second);

                        Byte[] Data = Encoding.ASCII.GetBytes(st);

                        try
                        {
                            Array.Copy(Data, 0, returnConfig[0][1], 0, Data.Length > 20 ? 20 : Data.Length);
                        }
                        catch (Exception ex)
                        {
                            PelreVikMain.AddException(ex);
                        }


                        // Only the part after the last ':' or '\' of filename is stored, in code
                        // page 1251, cut to 20 bytes.
                        char[] splitter = { ':', '\\' };

                        string[] fnm = filename.Split(splitter);
                        Data = Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding(1251), Encoding.Unicode.GetBytes(fnm[fnm.Length - 1]));
                        try
                        {
                            Array.Copy(Data, 0, returnConfig[0][0], 0, Data.Length > 20 ? 20 : Data.Length);
                        }
                        catch (Exception ex)
                        {
                            PelreVikMain.AddException(ex);
                        }

                        if (dev_ != null)
                        {
                            // The description is converted to code page 1251 and cut to 20 bytes.
                            // Page 2 stays zero when dev_ is null.
                            string temp = dev_.Description;
                            if (temp != null && temp.Length > 0)
                                Data = Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding(1251), Encoding.Unicode.GetBytes(temp));

                            try
                            {
                                Array.Copy(Data, 0, returnConfig[0][2], 0, Data.Length > 20 ? 20 : Data.Length);
                            }
                            catch (Exception ex)
                            {
                                PelreVikMain.AddException(ex);
                            }

                        }
                        

                        // Logs the type, the address and the three volume-0 pages as text.
                        PelreVikMain.AddUserLogEntry(String.Format("GetInitConfigData {0} {1:x}", dev_type, fullAddress));
                        PelreVikMain.AddUserLogEntry(String.Format("GetInitConfigData:1 tom {0} {1:x} {2} {3} {4}", datetime, fullAddress,
                            returnConfig[0][0] != null ? StaticFunction.getDataText(returnConfig[0][0]) : "null",
                            returnConfig[0][1] != null ? StaticFunction.getDataText(returnConfig[0][1]) : "null",
                            returnConfig[0][2] != null ? StaticFunction.getDataText(returnConfig[0][2]) : "null"));

                    }
                    #endregion
                    #region Дамп страниц конфига
                    // For the ACPS input and output types, every volume and page is written to the
                    // log with 1-based numbers.
                    if (returnConfig != null)
                    {
                        switch (dev_type)
                        {   
                            case ZBUS.DEVICES.PH_INPUT_CD:
                            case ZBUS.DEVICES.PH_INPUT:
                            case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                            case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                                PelreVikMain.AddUserLogEntry(string.Format("Устройство адрес {0} число томов {1}", address_left, returnConfig.Length));

                                for (int i = 0; i < returnConfig.Length; i++)
                                {
                                    if (returnConfig[i] != null)
                                    {
                                        PelreVikMain.AddUserLogEntry(string.Format("Устройство адрес {0} том {1} число страниц {2}", address_left, i + 1, returnConfig[i].Length));
                                        for (int i1 = 0; i1 < returnConfig[i].Length; i1++)
                                        {
                                            if (returnConfig[i][i1] != null)
                                            {
                                                PelreVikMain.AddUserLogEntry(string.Format("Устройство адрес {0} том {1}  страницa {2} число байт {3}", address_left, i + 1, i1 + 1, returnConfig[i][i1].Length));
                                                PelreVikMain.AddUserLogEntry(string.Format(" адрес {0} том {1}  страницa {2} - {3}", address_left, i + 1, i1 + 1, StaticFunction.getDataText(returnConfig[i][i1])));
                                            }

                                        }

                                    }
                                }
                                break;
                        }
                    }
                    #endregion
            }
            catch (Exception ex)
            {
                // Any failure in building shows this message and logs the exception; the method
                // still returns the array as far as it got.
                MessageBox.Show("Не удается  получить необходимую для записи информацию.\nВозможно открыт поврежденный  файл  конфигурации. Или созданный в более ранней версии программы","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Error);
                PelreVikMain.AddException(ex);
            }

    
            // null for unknown or unhandled types, for remote tables without pairs, or when the
            // chosen builder returned null.
            return returnConfig;
        }

      }

}
