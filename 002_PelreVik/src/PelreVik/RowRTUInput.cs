/*
 * Holds one zone row of a ModBusRTUDeviceEPForm: the zone number and name from a zones_fRow, plus
 * two condition values, Activated and Blocked. SaveRow writes these into the parent's DeviceData.
 * Activated goes to modbus_rtu_zonesA and Blocked goes to modbus_rtu_zonesB. Each row is keyed by
 * the parent's DeviceAddress and fulladr together with the zone number. In both tables a zero
 * value deletes the matching row, and a nonzero value updates it or inserts a new one.
 */
using System;

namespace PelreVik
{
    class RowRTUInput
    {
        /// <summary>
        /// Supplies DeviceAddress, fulladr and DeviceData, which SaveRow uses to find and write
        /// rows.
        /// </summary>
        ModBusRTUDeviceEPForm parent;

        int id = 0;
         int zoneNumber=0;
        string name = "";
       
        int activated=0;
        int blocked=0;

      
        CfgDataSet.zones_fRow _row = null;

        public int ZoneNumber
        {
            get { return zoneNumber; }
            set { zoneNumber = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Activated
        {
            get { return activated; }
            set { activated = value; }
        }

        public int Blocked
        {
            get { return blocked; }
            set { blocked = value; }
        }

        bool InModBus
        {
            // Only the low byte of Activated counts, so a value of 256 reads as false here even
            // though SaveRow treats it as nonzero.
            get {
                if ((byte)Activated == 0)
                    return false;
                else
                    return true;
            }
            set {
                if ((byte)Activated == 0) value=false; else value = true;

               
            }
        }

        bool OutModBus
        {
            get{
                if ((byte)Blocked == 0)
                    return false;
                else
                    return true;
            }
            set {
                if ((byte)Blocked == 0) value=false; else value = true;

            }
        }

        /// <summary>
        /// Zone number and name come from row. Activated and Blocked take the given values
        /// unchanged.
        /// </summary>
        public RowRTUInput(ModBusRTUDeviceEPForm _parent, CfgDataSet indata, CfgDataSet.zones_fRow row ,int _Activated,int _Blocked, int i)
        {
            _row=row;
            id = i;

            ZoneNumber = _row.number;
            Name = _row.text;
            parent = _parent;

            try
            {
                Activated = _Activated;
            }
            catch (Exception) { Activated = 0; }
   

            try
            {
                Blocked = _Blocked;

            }
            catch (Exception) { Blocked = 0; }
        }

        public void SaveRow()
        {
            // This filter matches the device address, the adapter address and the zone number. It
            // is reused for both tables, and only the first matching row is handled.
            string _SelectString = string.Format("address={0} AND adapter_adress={1} AND zone_number={2} ", parent.DeviceAddress, parent.fulladr, ZoneNumber);


            CfgDataSet.modbus_rtu_zonesARow[] filteredRows = (CfgDataSet.modbus_rtu_zonesARow[])parent.DeviceData.modbus_rtu_zonesA.Select(_SelectString, "zone_number ASC");
            CfgDataSet.modbus_rtu_zonesARow row;

                // Delete followed by AcceptChanges removes the row from the table at once and
                // marks the remaining edits as unchanged. Rows added in the else branch stay in
                // the Added state.
                if (filteredRows != null && filteredRows.Length > 0)
                {
                    if (Activated == 0)
                    {
                    filteredRows[0].Delete();
                    }
                    else {
                        filteredRows[0].condition = (byte)Activated;
                    }
                    parent.DeviceData.modbus_rtu_zonesA.AcceptChanges();
                }
                else {
                    if (Activated != 0)
                    {
                        row = parent.DeviceData.modbus_rtu_zonesA.Newmodbus_rtu_zonesARow();
                        // Address and condition are truncated to a byte and the zone
                        // number to a ushort; values above those ranges wrap silently.
                        row.adapter_adress = parent.fulladr;
                        row.address = parent.DeviceAddress;
                        row.zone_number = (ushort)ZoneNumber;
                        row.condition = (byte)Activated;
                        parent.DeviceData.modbus_rtu_zonesA.Addmodbus_rtu_zonesARow(row);

                    }
                }

                // Runs the same delete, update or insert rule for Blocked against
                // modbus_rtu_zonesB.
                CfgDataSet.modbus_rtu_zonesBRow[] filteredRowsB = (CfgDataSet.modbus_rtu_zonesBRow[])parent.DeviceData.modbus_rtu_zonesB.Select(_SelectString, "zone_number ASC");


                if (filteredRowsB != null && filteredRowsB.Length > 0)
            {
                if (Blocked == 0)
                {
                    filteredRowsB[0].Delete();
                }
                else {
                    filteredRowsB[0].condition = (byte)Blocked;
                }
                parent.DeviceData.modbus_rtu_zonesB.AcceptChanges();
            }
            else
            {
                if (Blocked != 0)
                {
                    CfgDataSet.modbus_rtu_zonesBRow row1 = parent.DeviceData.modbus_rtu_zonesB.Newmodbus_rtu_zonesBRow();
                    row1.adapter_adress = parent.fulladr;
                    row1.address = parent.DeviceAddress;
                    row1.zone_number = (ushort)ZoneNumber;
                    row1.condition = (byte)Blocked;
                    parent.DeviceData.modbus_rtu_zonesB.Addmodbus_rtu_zonesBRow(row1);

                }
            }

        }
    }
}
