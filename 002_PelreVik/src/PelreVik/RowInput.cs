namespace PelreVik
{
    /// <summary>
    /// One row of the ModBus EP zone grid: a zone's activation and blocking codes, written back
    /// to its modbus_filter_zone row by SaveRow; a code of 0 means the zone is not in ModBus.
    /// </summary>
    class RowInput
    {
        CfgDataSet.modbus_filter_zoneRow _row;

        public int ZoneNumber { get; set; }
        public string Name { get; set; }
        public int Activated { get; set; }
        public int Blocked { get; set; }

        public RowInput(CfgDataSet indata, CfgDataSet.modbus_filter_zoneRow row, int i)
        {
            _row = row;
            ZoneNumber = _row.number;
            Name = _row.name;
            Activated = _row.InModCod;
            Blocked = _row.OutModCod;
        }

        public void SaveRow()
        {
            _row.InModCod = (byte)Activated;
            _row.InModBus = Activated != 0;
            _row.OutModCod = (byte)Blocked;
            _row.OutModBus = Blocked != 0;
        }
    }
}
