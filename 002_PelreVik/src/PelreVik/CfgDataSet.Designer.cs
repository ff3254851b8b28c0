namespace PelreVik {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CfgDataSet : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "CfgDataSet";
            this.Prefix = "";
            this.Namespace = "CfgDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabledevices = new devicesDataTable();
            base.Tables.Add(this.tabledevices);
            this.tablevt_pair = new vt_pairDataTable();
            base.Tables.Add(this.tablevt_pair);
            this.tableph_panel = new ph_panelDataTable();
            base.Tables.Add(this.tableph_panel);
            this.tableph_mapt = new ph_maptDataTable();
            base.Tables.Add(this.tableph_mapt);
            this.tablemapt_loops = new mapt_loopsDataTable();
            base.Tables.Add(this.tablemapt_loops);
            this.tablezones_f = new zones_fDataTable();
            base.Tables.Add(this.tablezones_f);
            this.tablemapt_zones = new mapt_zonesDataTable();
            base.Tables.Add(this.tablemapt_zones);
            this.tableph_lc = new ph_lcDataTable();
            base.Tables.Add(this.tableph_lc);
            this.tablehochiki_devices = new hochiki_devicesDataTable();
            base.Tables.Add(this.tablehochiki_devices);
            this.tablehochiki_zones = new hochiki_zonesDataTable();
            base.Tables.Add(this.tablehochiki_zones);
            this.tablehochiki_io = new hochiki_ioDataTable();
            base.Tables.Add(this.tablehochiki_io);
            this.tableph_buns = new ph_bunsDataTable();
            base.Tables.Add(this.tableph_buns);
            this.tableph_concentrator = new ph_concentratorDataTable();
            base.Tables.Add(this.tableph_concentrator);
            this.tableph_amin = new ph_aminDataTable();
            base.Tables.Add(this.tableph_amin);
            this.tableph_amin_io = new ph_amin_ioDataTable();
            base.Tables.Add(this.tableph_amin_io);
            this.tableph_amout = new ph_amoutDataTable();
            base.Tables.Add(this.tableph_amout);
            this.tableph_amout_io = new ph_amout_ioDataTable();
            base.Tables.Add(this.tableph_amout_io);
            this.tablemodules_zones = new modules_zonesDataTable();
            base.Tables.Add(this.tablemodules_zones);
            this.tablebuns_inputs = new buns_inputsDataTable();
            base.Tables.Add(this.tablebuns_inputs);
            this.tablebuns_zones = new buns_zonesDataTable();
            base.Tables.Add(this.tablebuns_zones);
            this.tableariadna_bind = new ariadna_bindDataTable();
            base.Tables.Add(this.tableariadna_bind);
            this.tableariadna = new ariadnaDataTable();
            base.Tables.Add(this.tableariadna);
            this.tablemodbus_devices = new modbus_devicesDataTable();
            base.Tables.Add(this.tablemodbus_devices);
            this.tablemodbus_adapter = new modbus_adapterDataTable();
            base.Tables.Add(this.tablemodbus_adapter);
            this.tablemapt_blocks = new mapt_blocksDataTable();
            base.Tables.Add(this.tablemapt_blocks);
            this.tablemodbus_state_event = new modbus_state_eventDataTable();
            base.Tables.Add(this.tablemodbus_state_event);
            this.tablemodbus_zone_f_event = new modbus_zone_f_eventDataTable();
            base.Tables.Add(this.tablemodbus_zone_f_event);
            this.tablemodbus_zone_g_event = new modbus_zone_g_eventDataTable();
            base.Tables.Add(this.tablemodbus_zone_g_event);
            this.tablemapt_notification = new mapt_notificationDataTable();
            base.Tables.Add(this.tablemapt_notification);
            this.tableinformVer = new informVerDataTable();
            base.Tables.Add(this.tableinformVer);
            this.tabletcp_ip = new tcp_ipDataTable();
            base.Tables.Add(this.tabletcp_ip);
            this.tableGroupSendIP = new GroupSendIPDataTable();
            base.Tables.Add(this.tableGroupSendIP);
            this.tableph_Commutator = new ph_CommutatorDataTable();
            base.Tables.Add(this.tableph_Commutator);
            this.tableph_CommutatorID = new ph_CommutatorIDDataTable();
            base.Tables.Add(this.tableph_CommutatorID);
            this.tableph_CommutatorEvent = new ph_CommutatorEventDataTable();
            base.Tables.Add(this.tableph_CommutatorEvent);
            this.tablemodbus_filter_cod = new modbus_filter_codDataTable();
            base.Tables.Add(this.tablemodbus_filter_cod);
            this.tablemodbus_filter_zone = new modbus_filter_zoneDataTable();
            base.Tables.Add(this.tablemodbus_filter_zone);
            this.tablepu_lc = new pu_lcDataTable();
            base.Tables.Add(this.tablepu_lc);
            this.tableunitest_device = new unitest_deviceDataTable();
            base.Tables.Add(this.tableunitest_device);
            this.tableunitest_io = new unitest_ioDataTable();
            base.Tables.Add(this.tableunitest_io);
            this.tableunitest_zones = new unitest_zonesDataTable();
            base.Tables.Add(this.tableunitest_zones);
            this.tablemodbus_filter_command = new modbus_filter_commandDataTable();
            base.Tables.Add(this.tablemodbus_filter_command);
            this.tablemodbus_rtu_devices = new modbus_rtu_devicesDataTable();
            base.Tables.Add(this.tablemodbus_rtu_devices);
            this.tablemodbus_rtu_zonesA = new modbus_rtu_zonesADataTable();
            base.Tables.Add(this.tablemodbus_rtu_zonesA);
            this.tablemodbus_rtu_zonesB = new modbus_rtu_zonesBDataTable();
            base.Tables.Add(this.tablemodbus_rtu_zonesB);
            this.tablemodbus_filter_cod1 = new modbus_filter_cod1DataTable();
            base.Tables.Add(this.tablemodbus_filter_cod1);
            this.tablemodbus_filter_zone1 = new modbus_filter_zone1DataTable();
            base.Tables.Add(this.tablemodbus_filter_zone1);
            this.tablemodbus_filter_command1 = new modbus_filter_command1DataTable();
            base.Tables.Add(this.tablemodbus_filter_command1);
            this.tableph_aminCD_param = new ph_aminCD_paramDataTable();
            base.Tables.Add(this.tableph_aminCD_param);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_vt", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablevt_pair.addressColumn});
            this.tablevt_pair.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ph_panel", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_panel.addressColumn});
            this.tableph_panel.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ph_mapt", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn});
            this.tableph_mapt.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ph_mapt_loops", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_loops.mapt_addressColumn});
            this.tablemapt_loops.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("zones_mapt", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_zones.zone_numberColumn});
            this.tablemapt_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ph_mapt_zones", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_zones.mapt_addressColumn});
            this.tablemapt_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ph_lc", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_lc.addressColumn});
            this.tableph_lc.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ph_lc_devices", new global::System.Data.DataColumn[] {
                        this.tableph_lc.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_devices.lc_addressColumn});
            this.tablehochiki_devices.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("zones_hochiki", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_zones.zone_numberColumn});
            this.tablehochiki_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("hdev_zones", new global::System.Data.DataColumn[] {
                        this.tablehochiki_io.lc_addressColumn,
                        this.tablehochiki_io.hdev_adrColumn,
                        this.tablehochiki_io.io_numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_zones.lc_addressColumn,
                        this.tablehochiki_zones.hdev_adrColumn,
                        this.tablehochiki_zones.outputColumn});
            this.tablehochiki_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("device_io", new global::System.Data.DataColumn[] {
                        this.tablehochiki_devices.lc_addressColumn,
                        this.tablehochiki_devices.hdev_adrColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_io.lc_addressColumn,
                        this.tablehochiki_io.hdev_adrColumn});
            this.tablehochiki_io.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ph_buns", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_buns.addressColumn});
            this.tableph_buns.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ph_concentrator", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_concentrator.addressColumn});
            this.tableph_concentrator.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ph_amin", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amin.addressColumn});
            this.tableph_amin.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ph_amin_io", new global::System.Data.DataColumn[] {
                        this.tableph_amin.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amin_io.addressColumn});
            this.tableph_amin_io.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ph_amout", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amout.addressColumn});
            this.tableph_amout.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ph_amout_io", new global::System.Data.DataColumn[] {
                        this.tableph_amout.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amout_io.addressColumn});
            this.tableph_amout_io.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ph_amout_io_zones", new global::System.Data.DataColumn[] {
                        this.tableph_amout_io.addressColumn,
                        this.tableph_amout_io.io_numColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodules_zones.addressColumn,
                        this.tablemodules_zones.io_numColumn});
            this.tablemodules_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("zones_f_modules", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodules_zones.zone_numberColumn});
            this.tablemodules_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("buns_inputs", new global::System.Data.DataColumn[] {
                        this.tableph_buns.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablebuns_inputs.buns_addressColumn});
            this.tablebuns_inputs.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ph_buns_zones_f", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablebuns_zones.zoneColumn});
            this.tablebuns_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ph_buns_buns_zones", new global::System.Data.DataColumn[] {
                        this.tableph_buns.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablebuns_zones.buns_addressColumn});
            this.tablebuns_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ariadna_bind", new global::System.Data.DataColumn[] {
                        this.tableariadna.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableariadna_bind.addressColumn});
            this.tableariadna_bind.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_ariadna", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableariadna.addressColumn});
            this.tableariadna.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("modbus_adapter_modbus_devices", new global::System.Data.DataColumn[] {
                        this.tablemodbus_adapter.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.adapter_addressColumn});
            this.tablemodbus_devices.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("mapt_blocks", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_blocks.mapt_addressColumn});
            this.tablemapt_blocks.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("zones_blocks", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_blocks.zone_numberColumn});
            this.tablemapt_blocks.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("modbus_devices_modbus_state_event", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_state_event.modbus_device_addressColumn,
                        this.tablemodbus_state_event.adapter_addressColumn,
                        this.tablemodbus_state_event.portColumn});
            this.tablemodbus_state_event.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_modbus_state_event", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_state_event.event_device_addressColumn});
            this.tablemodbus_state_event.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("zones_f_modbus_zone_f_event", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_zone_f_event.zone_numberColumn});
            this.tablemodbus_zone_f_event.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("modbus_devices_modbus_zone_f_event", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_zone_f_event.modbus_device_addressColumn,
                        this.tablemodbus_zone_f_event.adapter_addressColumn,
                        this.tablemodbus_zone_f_event.portColumn});
            this.tablemodbus_zone_f_event.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("modbus_devices_modbus_zone_g_event", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_zone_g_event.modbus_device_addressColumn,
                        this.tablemodbus_zone_g_event.adapter_addressColumn,
                        this.tablemodbus_zone_g_event.portColumn});
            this.tablemodbus_zone_g_event.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ph_mapt_mapt_notification", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_notification.mapt_addressColumn});
            this.tablemapt_notification.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_zones_f_mapt_notification", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_notification.zone_numberColumn});
            this.tablemapt_notification.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_tcp_ip", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tabletcp_ip.addressColumn});
            this.tabletcp_ip.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("devices_GroupSendIP", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupSendIP.addressColumn});
            this.tableGroupSendIP.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_devices_ph_Commutator", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_Commutator.addressColumn});
            this.tableph_Commutator.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ph_Commutator_ph_CommutatorID", new global::System.Data.DataColumn[] {
                        this.tableph_Commutator.addressColumn,
                        this.tableph_Commutator.commutator_addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_CommutatorID.addressColumn,
                        this.tableph_CommutatorID.commutator_addressColumn});
            this.tableph_CommutatorID.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ph_CommutatorID_ph_CommutetorEvent", new global::System.Data.DataColumn[] {
                        this.tableph_CommutatorID.addressColumn,
                        this.tableph_CommutatorID.commutator_addressColumn,
                        this.tableph_CommutatorID.numberIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_CommutatorEvent.addressColumn,
                        this.tableph_CommutatorEvent.commutator_addressColumn,
                        this.tableph_CommutatorEvent.numberIDColumn});
            this.tableph_CommutatorEvent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_modbus_devices_modbus_filter_cod", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_cod.addressColumn,
                        this.tablemodbus_filter_cod.adapter_addressColumn,
                        this.tablemodbus_filter_cod.portColumn});
            this.tablemodbus_filter_cod.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_modbus_devices_modbus_filter_zone", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_zone.addressColumn,
                        this.tablemodbus_filter_zone.adapter_addressColumn,
                        this.tablemodbus_filter_zone.portColumn});
            this.tablemodbus_filter_zone.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_devices_pu_lc", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablepu_lc.addressColumn});
            this.tablepu_lc.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_pu_lc_unicode_device", new global::System.Data.DataColumn[] {
                        this.tablepu_lc.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableunitest_device.lc_addressColumn});
            this.tableunitest_device.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_unitest_device_unitest_io", new global::System.Data.DataColumn[] {
                        this.tableunitest_device.lc_addressColumn,
                        this.tableunitest_device.hdev_adrColumn}, new global::System.Data.DataColumn[] {
                        this.tableunitest_io.lc_addressColumn,
                        this.tableunitest_io.hdev_adrColumn});
            this.tableunitest_io.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_unitest_io_unitest_zones", new global::System.Data.DataColumn[] {
                        this.tableunitest_io.lc_addressColumn,
                        this.tableunitest_io.hdev_adrColumn,
                        this.tableunitest_io.io_numberColumn}, new global::System.Data.DataColumn[] {
                        this.tableunitest_zones.lc_adressColumn,
                        this.tableunitest_zones.hdev_adrColumn,
                        this.tableunitest_zones.outputColumn});
            this.tableunitest_zones.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_modbus_devices_modbus_filter_command", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_command.addressColumn,
                        this.tablemodbus_filter_command.adapter_addressColumn,
                        this.tablemodbus_filter_command.portColumn});
            this.tablemodbus_filter_command.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_modbus_adapter_modbus_rtu_devices", new global::System.Data.DataColumn[] {
                        this.tablemodbus_adapter.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_devices.adapter_addressColumn});
            this.tablemodbus_rtu_devices.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_modbus_rtu_devices_modbus_rtu_zonesA", new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_devices.addressColumn,
                        this.tablemodbus_rtu_devices.adapter_addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_zonesA.addressColumn,
                        this.tablemodbus_rtu_zonesA.adapter_adressColumn});
            this.tablemodbus_rtu_zonesA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_modbus_rtu_devices_modbus_rtu_zonesB", new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_devices.addressColumn,
                        this.tablemodbus_rtu_devices.adapter_addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_zonesB.addressColumn,
                        this.tablemodbus_rtu_zonesB.adapter_adressColumn});
            this.tablemodbus_rtu_zonesB.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationdevices_vt = new global::System.Data.DataRelation("devices_vt", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablevt_pair.addressColumn}, false);
            this.Relations.Add(this.relationdevices_vt);
            this.relationdevices_ph_panel = new global::System.Data.DataRelation("devices_ph_panel", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_panel.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ph_panel);
            this.relationdevices_ph_mapt = new global::System.Data.DataRelation("devices_ph_mapt", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ph_mapt);
            this.relationph_mapt_loops = new global::System.Data.DataRelation("ph_mapt_loops", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_loops.mapt_addressColumn}, false);
            this.Relations.Add(this.relationph_mapt_loops);
            this.relationzones_mapt = new global::System.Data.DataRelation("zones_mapt", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_zones.zone_numberColumn}, false);
            this.Relations.Add(this.relationzones_mapt);
            this.relationph_mapt_zones = new global::System.Data.DataRelation("ph_mapt_zones", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_zones.mapt_addressColumn}, false);
            this.Relations.Add(this.relationph_mapt_zones);
            this.relationdevices_ph_lc = new global::System.Data.DataRelation("devices_ph_lc", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_lc.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ph_lc);
            this.relationph_lc_devices = new global::System.Data.DataRelation("ph_lc_devices", new global::System.Data.DataColumn[] {
                        this.tableph_lc.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_devices.lc_addressColumn}, false);
            this.Relations.Add(this.relationph_lc_devices);
            this.relationzones_hochiki = new global::System.Data.DataRelation("zones_hochiki", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_zones.zone_numberColumn}, false);
            this.Relations.Add(this.relationzones_hochiki);
            this.relationhdev_zones = new global::System.Data.DataRelation("hdev_zones", new global::System.Data.DataColumn[] {
                        this.tablehochiki_io.lc_addressColumn,
                        this.tablehochiki_io.hdev_adrColumn,
                        this.tablehochiki_io.io_numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_zones.lc_addressColumn,
                        this.tablehochiki_zones.hdev_adrColumn,
                        this.tablehochiki_zones.outputColumn}, false);
            this.Relations.Add(this.relationhdev_zones);
            this.relationdevice_io = new global::System.Data.DataRelation("device_io", new global::System.Data.DataColumn[] {
                        this.tablehochiki_devices.lc_addressColumn,
                        this.tablehochiki_devices.hdev_adrColumn}, new global::System.Data.DataColumn[] {
                        this.tablehochiki_io.lc_addressColumn,
                        this.tablehochiki_io.hdev_adrColumn}, false);
            this.Relations.Add(this.relationdevice_io);
            this.relationdevices_ph_buns = new global::System.Data.DataRelation("devices_ph_buns", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_buns.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ph_buns);
            this.relationdevices_ph_concentrator = new global::System.Data.DataRelation("devices_ph_concentrator", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_concentrator.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ph_concentrator);
            this.relationdevices_ph_amin = new global::System.Data.DataRelation("devices_ph_amin", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amin.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ph_amin);
            this.relationph_amin_io = new global::System.Data.DataRelation("ph_amin_io", new global::System.Data.DataColumn[] {
                        this.tableph_amin.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amin_io.addressColumn}, false);
            this.Relations.Add(this.relationph_amin_io);
            this.relationdevices_ph_amout = new global::System.Data.DataRelation("devices_ph_amout", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amout.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ph_amout);
            this.relationph_amout_io = new global::System.Data.DataRelation("ph_amout_io", new global::System.Data.DataColumn[] {
                        this.tableph_amout.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_amout_io.addressColumn}, false);
            this.Relations.Add(this.relationph_amout_io);
            this.relationph_amout_io_zones = new global::System.Data.DataRelation("ph_amout_io_zones", new global::System.Data.DataColumn[] {
                        this.tableph_amout_io.addressColumn,
                        this.tableph_amout_io.io_numColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodules_zones.addressColumn,
                        this.tablemodules_zones.io_numColumn}, false);
            this.Relations.Add(this.relationph_amout_io_zones);
            this.relationzones_f_modules = new global::System.Data.DataRelation("zones_f_modules", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodules_zones.zone_numberColumn}, false);
            this.Relations.Add(this.relationzones_f_modules);
            this.relationbuns_inputs = new global::System.Data.DataRelation("buns_inputs", new global::System.Data.DataColumn[] {
                        this.tableph_buns.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablebuns_inputs.buns_addressColumn}, false);
            this.Relations.Add(this.relationbuns_inputs);
            this.relationph_buns_zones_f = new global::System.Data.DataRelation("ph_buns_zones_f", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablebuns_zones.zoneColumn}, false);
            this.Relations.Add(this.relationph_buns_zones_f);
            this.relationFK_ph_buns_buns_zones = new global::System.Data.DataRelation("FK_ph_buns_buns_zones", new global::System.Data.DataColumn[] {
                        this.tableph_buns.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablebuns_zones.buns_addressColumn}, false);
            this.Relations.Add(this.relationFK_ph_buns_buns_zones);
            this.relationariadna_bind = new global::System.Data.DataRelation("ariadna_bind", new global::System.Data.DataColumn[] {
                        this.tableariadna.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableariadna_bind.addressColumn}, false);
            this.Relations.Add(this.relationariadna_bind);
            this.relationdevices_ariadna = new global::System.Data.DataRelation("devices_ariadna", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableariadna.addressColumn}, false);
            this.Relations.Add(this.relationdevices_ariadna);
            this.relationmodbus_adapter_modbus_devices = new global::System.Data.DataRelation("modbus_adapter_modbus_devices", new global::System.Data.DataColumn[] {
                        this.tablemodbus_adapter.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.adapter_addressColumn}, false);
            this.Relations.Add(this.relationmodbus_adapter_modbus_devices);
            this.relationmapt_blocks = new global::System.Data.DataRelation("mapt_blocks", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_blocks.mapt_addressColumn}, false);
            this.Relations.Add(this.relationmapt_blocks);
            this.relationzones_blocks = new global::System.Data.DataRelation("zones_blocks", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_blocks.zone_numberColumn}, false);
            this.Relations.Add(this.relationzones_blocks);
            this.relationmodbus_devices_modbus_state_event = new global::System.Data.DataRelation("modbus_devices_modbus_state_event", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_state_event.modbus_device_addressColumn,
                        this.tablemodbus_state_event.adapter_addressColumn,
                        this.tablemodbus_state_event.portColumn}, false);
            this.Relations.Add(this.relationmodbus_devices_modbus_state_event);
            this.relationdevices_modbus_state_event = new global::System.Data.DataRelation("devices_modbus_state_event", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_state_event.event_device_addressColumn}, false);
            this.Relations.Add(this.relationdevices_modbus_state_event);
            this.relationzones_f_modbus_zone_f_event = new global::System.Data.DataRelation("zones_f_modbus_zone_f_event", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_zone_f_event.zone_numberColumn}, false);
            this.Relations.Add(this.relationzones_f_modbus_zone_f_event);
            this.relationmodbus_devices_modbus_zone_f_event = new global::System.Data.DataRelation("modbus_devices_modbus_zone_f_event", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_zone_f_event.modbus_device_addressColumn,
                        this.tablemodbus_zone_f_event.adapter_addressColumn,
                        this.tablemodbus_zone_f_event.portColumn}, false);
            this.Relations.Add(this.relationmodbus_devices_modbus_zone_f_event);
            this.relationmodbus_devices_modbus_zone_g_event = new global::System.Data.DataRelation("modbus_devices_modbus_zone_g_event", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_zone_g_event.modbus_device_addressColumn,
                        this.tablemodbus_zone_g_event.adapter_addressColumn,
                        this.tablemodbus_zone_g_event.portColumn}, false);
            this.Relations.Add(this.relationmodbus_devices_modbus_zone_g_event);
            this.relationFK_ph_mapt_mapt_notification = new global::System.Data.DataRelation("FK_ph_mapt_mapt_notification", new global::System.Data.DataColumn[] {
                        this.tableph_mapt.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_notification.mapt_addressColumn}, false);
            this.Relations.Add(this.relationFK_ph_mapt_mapt_notification);
            this.relationFK_zones_f_mapt_notification = new global::System.Data.DataRelation("FK_zones_f_mapt_notification", new global::System.Data.DataColumn[] {
                        this.tablezones_f.numberColumn}, new global::System.Data.DataColumn[] {
                        this.tablemapt_notification.zone_numberColumn}, false);
            this.Relations.Add(this.relationFK_zones_f_mapt_notification);
            this.relationdevices_tcp_ip = new global::System.Data.DataRelation("devices_tcp_ip", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tabletcp_ip.addressColumn}, false);
            this.Relations.Add(this.relationdevices_tcp_ip);
            this.relationdevices_GroupSendIP = new global::System.Data.DataRelation("devices_GroupSendIP", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupSendIP.addressColumn}, false);
            this.Relations.Add(this.relationdevices_GroupSendIP);
            this.relationFK_devices_ph_Commutator = new global::System.Data.DataRelation("FK_devices_ph_Commutator", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_Commutator.addressColumn}, false);
            this.Relations.Add(this.relationFK_devices_ph_Commutator);
            this.relationFK_ph_Commutator_ph_CommutatorID = new global::System.Data.DataRelation("FK_ph_Commutator_ph_CommutatorID", new global::System.Data.DataColumn[] {
                        this.tableph_Commutator.addressColumn,
                        this.tableph_Commutator.commutator_addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_CommutatorID.addressColumn,
                        this.tableph_CommutatorID.commutator_addressColumn}, false);
            this.Relations.Add(this.relationFK_ph_Commutator_ph_CommutatorID);
            this.relationFK_ph_CommutatorID_ph_CommutetorEvent = new global::System.Data.DataRelation("FK_ph_CommutatorID_ph_CommutetorEvent", new global::System.Data.DataColumn[] {
                        this.tableph_CommutatorID.addressColumn,
                        this.tableph_CommutatorID.commutator_addressColumn,
                        this.tableph_CommutatorID.numberIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_CommutatorEvent.addressColumn,
                        this.tableph_CommutatorEvent.commutator_addressColumn,
                        this.tableph_CommutatorEvent.numberIDColumn}, false);
            this.Relations.Add(this.relationFK_ph_CommutatorID_ph_CommutetorEvent);
            this.relationFK_modbus_devices_modbus_filter_cod = new global::System.Data.DataRelation("FK_modbus_devices_modbus_filter_cod", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_cod.addressColumn,
                        this.tablemodbus_filter_cod.adapter_addressColumn,
                        this.tablemodbus_filter_cod.portColumn}, false);
            this.Relations.Add(this.relationFK_modbus_devices_modbus_filter_cod);
            this.relationFK_modbus_devices_modbus_filter_zone = new global::System.Data.DataRelation("FK_modbus_devices_modbus_filter_zone", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_zone.addressColumn,
                        this.tablemodbus_filter_zone.adapter_addressColumn,
                        this.tablemodbus_filter_zone.portColumn}, false);
            this.Relations.Add(this.relationFK_modbus_devices_modbus_filter_zone);
            this.relationFK_devices_pu_lc = new global::System.Data.DataRelation("FK_devices_pu_lc", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablepu_lc.addressColumn}, false);
            this.Relations.Add(this.relationFK_devices_pu_lc);
            this.relationFK_pu_lc_unicode_device = new global::System.Data.DataRelation("FK_pu_lc_unicode_device", new global::System.Data.DataColumn[] {
                        this.tablepu_lc.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableunitest_device.lc_addressColumn}, false);
            this.Relations.Add(this.relationFK_pu_lc_unicode_device);
            this.relationFK_unitest_device_unitest_io = new global::System.Data.DataRelation("FK_unitest_device_unitest_io", new global::System.Data.DataColumn[] {
                        this.tableunitest_device.lc_addressColumn,
                        this.tableunitest_device.hdev_adrColumn}, new global::System.Data.DataColumn[] {
                        this.tableunitest_io.lc_addressColumn,
                        this.tableunitest_io.hdev_adrColumn}, false);
            this.Relations.Add(this.relationFK_unitest_device_unitest_io);
            this.relationFK_unitest_io_unitest_zones = new global::System.Data.DataRelation("FK_unitest_io_unitest_zones", new global::System.Data.DataColumn[] {
                        this.tableunitest_io.lc_addressColumn,
                        this.tableunitest_io.hdev_adrColumn,
                        this.tableunitest_io.io_numberColumn}, new global::System.Data.DataColumn[] {
                        this.tableunitest_zones.lc_adressColumn,
                        this.tableunitest_zones.hdev_adrColumn,
                        this.tableunitest_zones.outputColumn}, false);
            this.Relations.Add(this.relationFK_unitest_io_unitest_zones);
            this.relationFK_modbus_devices_modbus_filter_command = new global::System.Data.DataRelation("FK_modbus_devices_modbus_filter_command", new global::System.Data.DataColumn[] {
                        this.tablemodbus_devices.addressColumn,
                        this.tablemodbus_devices.adapter_addressColumn,
                        this.tablemodbus_devices.portColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_command.addressColumn,
                        this.tablemodbus_filter_command.adapter_addressColumn,
                        this.tablemodbus_filter_command.portColumn}, false);
            this.Relations.Add(this.relationFK_modbus_devices_modbus_filter_command);
            this.relationFK_modbus_adapter_modbus_rtu_devices = new global::System.Data.DataRelation("FK_modbus_adapter_modbus_rtu_devices", new global::System.Data.DataColumn[] {
                        this.tablemodbus_adapter.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_devices.adapter_addressColumn}, false);
            this.Relations.Add(this.relationFK_modbus_adapter_modbus_rtu_devices);
            this.relationFK_modbus_rtu_devices_modbus_rtu_zonesA = new global::System.Data.DataRelation("FK_modbus_rtu_devices_modbus_rtu_zonesA", new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_devices.addressColumn,
                        this.tablemodbus_rtu_devices.adapter_addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_zonesA.addressColumn,
                        this.tablemodbus_rtu_zonesA.adapter_adressColumn}, false);
            this.Relations.Add(this.relationFK_modbus_rtu_devices_modbus_rtu_zonesA);
            this.relationFK_modbus_rtu_devices_modbus_rtu_zonesB = new global::System.Data.DataRelation("FK_modbus_rtu_devices_modbus_rtu_zonesB", new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_devices.addressColumn,
                        this.tablemodbus_rtu_devices.adapter_addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_rtu_zonesB.addressColumn,
                        this.tablemodbus_rtu_zonesB.adapter_adressColumn}, false);
            this.Relations.Add(this.relationFK_modbus_rtu_devices_modbus_rtu_zonesB);
            this.relationmodbus_adapter_devices = new global::System.Data.DataRelation("modbus_adapter_devices", new global::System.Data.DataColumn[] {
                        this.tablemodbus_adapter.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tabledevices.adapter_addressColumn}, false);
            this.Relations.Add(this.relationmodbus_adapter_devices);
            this.relationdevices_modbus_filter_cod1 = new global::System.Data.DataRelation("devices_modbus_filter_cod1", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_cod1.adapter_addressColumn}, false);
            this.Relations.Add(this.relationdevices_modbus_filter_cod1);
            this.relationdevices_modbus_filter_zone1 = new global::System.Data.DataRelation("devices_modbus_filter_zone1", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_zone1.adapter_addressColumn}, false);
            this.Relations.Add(this.relationdevices_modbus_filter_zone1);
            this.relationdevices_modbus_filter_command1 = new global::System.Data.DataRelation("devices_modbus_filter_command1", new global::System.Data.DataColumn[] {
                        this.tabledevices.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tablemodbus_filter_command1.adapter_addressColumn}, false);
            this.Relations.Add(this.relationdevices_modbus_filter_command1);
            this.relationph_amin_ph_aminCD_param = new global::System.Data.DataRelation("ph_amin_ph_aminCD_param", new global::System.Data.DataColumn[] {
                        this.tableph_amin.addressColumn}, new global::System.Data.DataColumn[] {
                        this.tableph_aminCD_param.addressColumn}, false);
            this.Relations.Add(this.relationph_amin_ph_aminCD_param);
        }
    }
}
