/*
 * Edits one panel's configuration in the shared CfgDataSet phdata, where each device row is keyed
 * by a full address. When the form is shown, it makes sure the panel's devices and ph_panel rows
 * exist, commits them, and fills the controls while initForm stops handlers from counting that as
 * a user edit. Clicks on the slave, mate and commutator DevicePanels all arrive at
 * DevicePanel_DeviceAction. For the slave and mate panels it creates, deletes, loads, saves or
 * opens device rows; for the commutator panel it works on ph_Commutator rows. The toolbar button
 * held in seldev picks what CREATE builds and which panel enters selection mode. Every data edit
 * is committed with AcceptChanges and then reported through SetChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CynoVio;
using System.Linq;

namespace PelreVik
{
  public partial class PHNetForm : PHEForm
  {
    #region данные формы

    /// <summary>
    /// Режимы просмотра зон: зоны контроля, срабатывания и блокировки.
    /// </summary>
    public enum ZONE_VIEWS
    {
      CONTROL_ZONES,
      ACTIVATIONS_ZONES,
      BLOCK_ZONES
    }

    /// <summary>
    /// Local alias of the level id that marks a device as placed under a master panel. Every device
    /// created or loaded on these panels gets it.
    /// </summary>
    private const string PH_MASTER_ID_STRING = BaseDevice.PH_MASTER_ID_STRING;

    /// <summary>
    /// The configuration being edited. Rows are added and committed straight into it, so callers of
    /// DeviceData see changes at once.
    /// </summary>
    private CfgDataSet phdata;
    /// <summary>
    /// Full address of this panel, set through DeviceAddress. The setter also updates curadr.
    /// </summary>
    private ulong fulladr;
    /// <summary>
    /// Low byte of fulladr. The DELETE branch compares it with mate panel cells so the panel cannot
    /// remove itself.
    /// </summary>
    private int curadr;
    private string filename;
    /// <summary>
    /// True gives the panel's device row an empty level_id; false gives it PH_MASTER_ID_STRING.
    /// </summary>
    private bool isroot;
    // Пока форма заполняется из данных, обработчики не считают это правкой пользователя.
    private bool initForm = false;
    /// <summary>
    /// The checked device toolbar button, or null when none is checked. CREATE on any panel does
    /// nothing while this is null.
    /// </summary>
    private ToolStripButton seldev = null;
    private ZONE_VIEWS ZoneView = ZONE_VIEWS.CONTROL_ZONES;
    private ListViewItem dropZoneItem = null;
    private List<CfgDataSet.devicesRow> devList = null;
    private List<uint> exsistAdress = new List<uint>();
    private int errorIP = 0;
    private bool isExistPortMSI = false;
    private bool rezPlatExist = false;
    /// <summary>
    /// The three panels are cleared to null by ClearDevicePanel. Most handlers below use them
    /// without a null check, so those handlers may run only while the panels are set.
    /// </summary>
    private DevicePanel SlaveDevicePanel;
    private DevicePanel MateDevicePanel;
    private DevicePanel CommutatorDevicePanel;

    /// <summary>
    /// Тип прибора: PHE_C_PANEL или PHE_E_PANEL.
    /// </summary>
    public ZBUS.DEVICES DeviceType { get; set; } = ZBUS.DEVICES.PHE_C_PANEL;

    /// <summary>
    /// Returns the phdata reference itself, so any edits made through it change the form's data.
    /// </summary>
    public CfgDataSet DeviceData
    {
      get { return phdata; }
    }

    /// <summary>
    /// Setting this also keeps curadr as the low byte. For example, 0x0305 gives fulladr 0x0305 and
    /// curadr 5.
    /// </summary>
    public ulong DeviceAddress
    {
      get { return fulladr; }
      set
      {
        fulladr = value;
        curadr = (int)(value & 0xFF);
      }
    }

    #endregion

    #region открытие и закрытие формы

    /// <summary>
    /// Новый проект получает строки прибора (devices, ph_panel); открытый файл уже содержит их.
    /// Затем форма заполняется из phdata.
    /// </summary>
    private void PHNetForm_Shown(object sender, EventArgs e)
    {
      // Stays true until the end of this method, so TextChanged and similar handlers ignore values
      // written while the form is filled.
      initForm = true;
      // A found row means the project was opened from a file, and its stored type replaces the
      // default DeviceType. No row means a new project, so a row is built from DeviceType.
      CfgDataSet.devicesRow dr = phdata.devices.FindByaddress(fulladr);
      if (dr == null)
      {
        dr = phdata.devices.NewdevicesRow();
        dr.address = fulladr;
        if (isroot) dr.level_id = ""; else dr.level_id = PH_MASTER_ID_STRING;
        dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(DeviceType);
        dr.NumPR = 0;
        phdata.devices.AdddevicesRow(dr);
      }
      else
        DeviceType = ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type);
      // Описание читается в UpdateData и не должно быть DBNull
      if (dr.IsNull("Description")) dr.Description = "";
      // A missing ph_panel row gets the base modification that matches the panel type: the E
      // variant for PHE_E_PANEL, the C variant otherwise.
      CfgDataSet.ph_panelRow pr = phdata.ph_panel.FindByaddress(fulladr);
      if (pr == null)
      {
        pr = phdata.ph_panel.Newph_panelRow();
        pr.address = fulladr;
        pr.modification = ZBUS.ZBUSBase.GetPHCBStringByTypeCode(DeviceType == ZBUS.DEVICES.PHE_E_PANEL ? ZBUS.PH_CB_TYPE.PHE0_E : ZBUS.PH_CB_TYPE.PHE0_C);
        phdata.ph_panel.Addph_panelRow(pr);
      }
      // Committing marks the rows just added as unchanged, so creating them is not counted as a
      // pending edit.
      phdata.AcceptChanges();
      // IsEForm is set before the controls are filled, so the data update that follows sees the
      // right panel kind.
      IsEForm = (DeviceType == ZBUS.DEVICES.PHE_E_PANEL);

      // Модификация из файла выставляется без обработчика, чтобы открытие не считалось изменением.
      ModificationComboBox.SelectedValueChanged -= ModificationComboBox_SelectedValueChanged;
      ModificationComboBox.SelectedValue = ZBUS.ZBUSBase.GetPHCBTypeCodeByString(pr.modification);
      ModificationComboBox.SelectedValueChanged += ModificationComboBox_SelectedValueChanged;

      // These run only after both rows exist, because they read the panel's rows from phdata.
      UpdateData();
      UpdateZones();
      UpdateAlarmZones();
      // Slave cells are addressed as (panel address << 8) + cell. For example, a panel at 3 gives
      // cell 1 the address 769.
      SlaveDevicePanel.fadr = (fulladr << 8) + 1;
      // Simulates a left click on slave cell 1 with an empty picture box, so one cell starts out
      // selected when the form opens.
      SlaveDevicePanel.devpb_MouseClick(new DevicePictureBox(1), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
      initForm = false;
      PelreVikMain.AddUserLogEntry("PHNetForm: показ, адрес " + fulladr.ToString());
    }

    private void PHNetForm_KeyDown(object sender, KeyEventArgs e)
    {
      // Escape only drops the toolbar device choice. Data is not touched.
      if (e.KeyCode == Keys.Escape)
      {
        PelreVikMain.AddUserLogEntry("PHNetForm: нажата кнопка Escape");
        RemoveToolStripSelection();
      }
    }

    private void PHNetForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Passes the current DeviceType, which may have been changed by ModificationComboBox since
      // the form opened.
      ClearForFormClosing(DeviceType);
      PelreVikMain.AddUserLogEntry("PHNetForm: Закрытие формы");
    }

    public void ClearDevicePanel()
    {
      PelreVikMain.AddUserLogEntry("PHNetForm: очистка");
      // Any panel that is already null is skipped. The others are hidden and their handlers are
      // removed before ClearPanel, so a cleared panel can no longer call back into the form.
      foreach (DevicePanel dp in new DevicePanel[] { SlaveDevicePanel, MateDevicePanel, CommutatorDevicePanel })
      {
        if (dp != null)
        {
          dp.Visible = false;
          dp.DeviceAction -= new DevicePanel.DeviceEventHandler(this.DevicePanel_DeviceAction);
          dp.ContextMenuOpening -= new CancelEventHandler(this.DevicePanel_ContextMenuOpening);
          dp.ClearPanel();
        }
      }
      SlaveDevicePanel = null;
      MateDevicePanel = null;
      CommutatorDevicePanel = null;
    }

    /// <summary>
    /// Настройки порта UART4 хранятся в строке ph_panel только при сохранении проекта.
    /// </summary>
    public override void SaveForm()
    {
      // Only MsiValueSave runs here. The other fields are written to phdata as they are edited.
      MsiValueSave();
    }

    #endregion

    #region панели устройств

    /// <summary>
    /// Копировать/вставить — только для подчиненных устройств; вариант прошивки — для занятой ячейки
    /// подчиненной панели; удалить — для занятой ячейки любой панели.
    /// </summary>
    private void DevicePanel_ContextMenuOpening(object sender, CancelEventArgs e)
    {
      // The sender is the context menu. Its SourceControl is the picture box that was
      // right-clicked, and that box's parent is the panel. Any other control layout would fail
      // these casts.
      ContextMenuStrip cm = (ContextMenuStrip)sender;
      DevicePictureBox dpb = (DevicePictureBox)cm.SourceControl;
      DevicePanel dp = (DevicePanel)dpb.Parent;

      // All items start disabled. Item 5 is re-enabled only for an occupied slave cell, and only
      // when the menu has more than five items. The other actions are switched through
      // EnabledActions.
      for (int i = 0; i < cm.Items.Count; i++)
        cm.Items[i].Enabled = false;

      if (dpb.DeviceType != ZBUS.DEVICES.UNKNOWN)
      {
        if (dp == SlaveDevicePanel)
        {
          dp.EnabledActions = DevicePanel.DeviceActions.SAVE | DevicePanel.DeviceActions.DELETE | DevicePanel.DeviceActions.VIEW;
          if (cm.Items.Count > 5) cm.Items[5].Enabled = true;
        }
        else
          dp.EnabledActions = DevicePanel.DeviceActions.DELETE | DevicePanel.DeviceActions.VIEW;
      }
      else if (dp == SlaveDevicePanel)
        dp.EnabledActions = DevicePanel.DeviceActions.LOAD;
      else
        dp.EnabledActions = DevicePanel.DeviceActions.NONE;
      // Whenever the panel is in selection mode, RESET_SELECTION is added on top of the flags
      // chosen above.
      if (dp.SelectionMode)
        dp.EnabledActions |= DevicePanel.DeviceActions.RESET_SELECTION;
    }

    /// <summary>
    /// Обработчик событий панелей устройств (DevicePanel.DeviceEventHandler).
    /// </summary>
    void DevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action)
    {
      // Panel events carry no KchUDataItem, so they pass null.
      DevicePanel_DeviceAction(target, adr, action, null);
    }

    /// <summary>
    /// Создание (CREATE) или удаление концентратора на подчиненной панели при загрузке конфигурации КЧУ.
    /// </summary>
    public void CreateORDeleteHandCUDevice(ulong adr, DevicePanel.DeviceActions action)
    {
      // The BU button is swapped in for a moment so that CREATE builds a router (PH_ROUTER, or
      // PH_E_ROUTER on an E panel). The user's own toolbar choice is then restored.
      ToolStripButton store = seldev;
      seldev = BUToolStripButton;
      // Only the low byte is used as the cell. The board part of the address comes again from
      // AddressNumericUpDown; for example, adr 0x0307 gives cell 7.
      DevicePanel_DeviceAction(SlaveDevicePanel, (int)(adr & 0xFF), action, null);
      seldev = store;
    }

    /// <summary>
    /// Удаление контроллера (КУ) подчиненной панели при загрузке конфигурации КЧУ.
    /// </summary>
    public void CreateORDeleteHandKUDevice(ulong adr, DevicePanel.DeviceActions action)
    {
      // seldev is left as it is, so CREATE here depends on whatever toolbar button the user has
      // checked.
      DevicePanel_DeviceAction(SlaveDevicePanel, (int)(adr & 0xFF), action, null);
    }

    #endregion

    #region интерфейс Ethernet

    private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
    {
      // Ignores text written while the form is being filled.
      if (initForm)
        return;
      CfgDataSet.devicesRow r = phdata.devices.FindByaddress(fulladr);
      if (r != null)
      {
        // The description is written into the panel's own devices row and committed at once.
        r.Description = DescriptionTextBox.Text;
        phdata.devices.AcceptChanges();
        SetChanges();
      }
    }

    /// <summary>
    /// Запись полей интерфейса в строку tcp_ip прибора с проверками PHEForm.Work_Leave
    /// (flag: 1 - IP, 2 - шлюз, 3 - маска, 4 - служебный IP, 5 - служебный IP резервного прибора).
    /// Первая правка создает строку tcp_ip.
    /// </summary>
    private void IPWork_Leave(int flag, object sender, EventArgs e)
    {
      // When the base form's doWorkLeaveField is false, the leave is ignored and no tcp_ip row is
      // created.
      if (!doWorkLeaveField)
        return;
      // The first edit builds a detached tcp_ip row that Work_Leave fills. The row is attached to
      // the table only after that, so the table never holds an unfilled row.
      bool isNew = b_tcp_row == null;
      if (isNew)
      {
        b_tcp_row = phdata.tcp_ip.Newtcp_ipRow();
        b_tcp_row.address = fulladr;
      }
      // rezPlatExist and the reserve-device controls go along with the main fields, so Work_Leave
      // can check flags 4 and 5.
      Work_Leave(rezPlatExist, flag, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, numericUpDown2,
          ipAddressControl4, ipAddressControl2, phdata, sender, e);
      if (isNew)
        phdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
      phdata.tcp_ip.AcceptChanges();
      SetChanges();
    }

    /// <summary>
    /// Each Leave handler only forwards its own flag to IPWork_Leave. numericUpDown1 passes 0.
    /// </summary>
    private void ipAddressControl1_Leave(object sender, EventArgs e)
    {
      IPWork_Leave(1, sender, e);
    }

    private void ipMaskrdControl3_Leave(object sender, EventArgs e)
    {
      IPWork_Leave(2, sender, e);
    }

    private void ipMaskrdControl2_Leave(object sender, EventArgs e)
    {
      IPWork_Leave(3, sender, e);
    }

    private void ipAddressControl4_Leave(object sender, EventArgs e)
    {
      IPWork_Leave(4, sender, e);
    }

    private void ipAddressControl2_Leave(object sender, EventArgs e)
    {
      IPWork_Leave(5, sender, e);
    }

    private void numericUpDown1_Leave(object sender, EventArgs e)
    {
      IPWork_Leave(0, sender, e);
    }

    private void ipMaskrdControl3_Enter(object sender, EventArgs e)
    {
      // Entering this field calls Work_Enter with flag 3 and the same main interface controls.
      Work_Enter(3, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, numericUpDown2, sender, e);
    }

    #endregion

    #region фнкции обработки

    //----------------------
    void DevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action, Classes.KchUDataItem item)
    {
      PelreVikMain.AddUserLogEntry(String.Format("DevicePanel_DeviceAction: {0} {1} {2}", adr, AddressNumericUpDown.Value, action));

      // Mate and commutator cells keep the bare cell number. Slave cells get the board number from
      // AddressNumericUpDown in the second byte; for example, board 3 and cell 12 give 0x030C.
      ulong fadr = (ulong)adr;

      if (target == SlaveDevicePanel)
        fadr += ((ulong)AddressNumericUpDown.Value) << 8;

      // The panel is given the full address before any action runs, so its own drawing and later
      // clicks use the same address.
      target.fadr = fadr;

      CfgDataSet.devicesRow r = null;

      // The commutator panel stores its entries in ph_Commutator, not in devices, so it has its
      // own set of actions below.
      if (target != CommutatorDevicePanel)
      {

        #region основные панели

        switch (action)
        {
          case DevicePanel.DeviceActions.CREATE:
            {
              // && binds tighter than ||, so this reads (slave and cell > 60) or (mate and cell >
              // 30). Slave cells 1 to 60 and mate cells 1 to 30 are accepted.
              if (adr > 60 && target == SlaveDevicePanel || adr > 30 && target == MateDevicePanel)
              {
                MessageBox.Show("Этот адрес зарезервирован", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Invalidate(true);
                PelreVikMain.AddUserLogEntry("PHNetForm: попытка создания устройства на зарезервированном адресе");
                return;
              }

              // With no toolbar button checked, nothing is created and r stays null, so the slave
              // panel is not refreshed.
              if (seldev != null)
              {
                CfgDataSet.devicesRow dr = phdata.devices.NewdevicesRow();
                dr.address = fadr;

                // Only the FEM gas, water and foam kinds take a firmware number from GetLastNumPr.
                // All the others keep 0.
                UInt32 last_prn = 0;
                // Each branch fills level_id and the type string, and draws the device in the
                // cell. The button that was checked alone decides the device type.
                if (seldev == HOCHIKIToolStripButton)
                {
                  dr.level_id = PH_MASTER_ID_STRING;
                  dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.HOCHIKI_LC);
                  target.SetDevice(adr, ZBUS.DEVICES.HOCHIKI_LC);
                }
                else if
                   (seldev == RemoteTableToolStripButton)
                {
                  dr.level_id = PH_MASTER_ID_STRING;
                  dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.REMOTE_TABLE);
                  target.SetDevice(adr, ZBUS.DEVICES.REMOTE_TABLE);
                }
                else if
                   (seldev == BUToolStripButton)
                {
                  dr.level_id = PH_MASTER_ID_STRING;
                  // The router kind follows the panel: PH_E_ROUTER on an E panel, PH_ROUTER
                  // otherwise.
                  ZBUS.DEVICES cd = ZBUS.DEVICES.PH_ROUTER;
                  if (DeviceType == ZBUS.DEVICES.PHE_E_PANEL)
                    cd = ZBUS.DEVICES.PH_E_ROUTER;
                  dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(cd);
                  target.SetDevice(adr, cd);
                }
                else
                  if (seldev == HermesHSBIToolStripButton)
                  {
                    dr.level_id = PH_MASTER_ID_STRING;
                    dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.FEM_GAS);
                    target.SetDevice(adr, ZBUS.DEVICES.FEM_GAS);
                    last_prn = MainForm.GetLastNumPr(false, ZBUS.DEVICES.FEM_GAS);
                  }
                  else
                    if (seldev == PoseidonHSBIToolStripButton)
                    {
                      dr.level_id = PH_MASTER_ID_STRING;
                      dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.FEM_WATER);
                      target.SetDevice(adr, ZBUS.DEVICES.FEM_WATER);
                      last_prn = MainForm.GetLastNumPr(false, ZBUS.DEVICES.FEM_WATER);
                    }
                    else
                      if (seldev == FoamHSBIToolStripButton)
                      {
                        dr.level_id = PH_MASTER_ID_STRING;
                        dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.FEM_FOAM);
                        target.SetDevice(adr, ZBUS.DEVICES.FEM_FOAM);
                        last_prn = MainForm.GetLastNumPr(false, ZBUS.DEVICES.FEM_FOAM);
                      }
                      else
                        if (seldev == AMOutVoltageToolStripButton)
                        {
                          dr.level_id = PH_MASTER_ID_STRING;
                          dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PH_OUTPUT_VOLTAGE);
                          target.SetDevice(adr, ZBUS.DEVICES.PH_OUTPUT_VOLTAGE);
                        }
                        else
                          if (seldev == AMOutRelayToolStripButton)
                          {
                            dr.level_id = PH_MASTER_ID_STRING;
                            dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PH_OUTPUT_RELAY);
                            target.SetDevice(adr, ZBUS.DEVICES.PH_OUTPUT_RELAY);
                          }
                          else
                            if (seldev == AMInputToolStripButton)
                            {
                              dr.level_id = PH_MASTER_ID_STRING;
                              dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PH_INPUT);
                              target.SetDevice(adr, ZBUS.DEVICES.PH_INPUT);
                            }
                            else
                              if (seldev == AMInputCDToolStripButton)
                              {
                                dr.level_id = PH_MASTER_ID_STRING;
                                dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PH_INPUT_CD);
                                target.SetDevice(adr, ZBUS.DEVICES.PH_INPUT_CD);
                              }
                              else
                                if (seldev == BUNSToolStripButton)
                                {
                                  dr.level_id = PH_MASTER_ID_STRING;
                                  dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PUMP_STATION_6);
                                  target.SetDevice(adr, ZBUS.DEVICES.PUMP_STATION_6);
                                }
                                else if (seldev == ZeusToolStripButton)
                                {
                                }
                                else
                                  if (seldev == AdapterKStripButton)
                                  {
                                    dr.level_id = PH_MASTER_ID_STRING;
                                    dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.MODBUS_ADAPTER_RW);
                                    target.SetDevice(adr, ZBUS.DEVICES.MODBUS_ADAPTER_RW);
                                  }
                                  else if (seldev == AdapterRTUStripButton)
                                  {
                                    dr.level_id = PH_MASTER_ID_STRING;
                                    dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.MODBUS_ADAPTER_RTU);
                                    target.SetDevice(adr, ZBUS.DEVICES.MODBUS_ADAPTER_RTU);
                                  }
                                  else
                                    throw new Exception();

                // When VIEW and CHANGE_PR find NumPR at 0, they fill it from GetFirstNumPr.
                dr.NumPR = last_prn;

                phdata.devices.AdddevicesRow(dr);
                phdata.devices.AcceptChanges();
                SetChanges();
                PelreVikMain.AddUserLogEntry("PHNetForm: создано устройство " + dr.type + " по адресу " + dr.address.ToString());
                // Setting r makes the shared block after the switch redraw the slave panel with
                // the new device.
                r = dr;
              }
            } break;

          case DevicePanel.DeviceActions.DELETE:
          // DELETE_ONE_WARNING runs the same path but skips the Yes/No question.
          case DevicePanel.DeviceActions.DELETE_ONE_WARNING:
            {
              CfgDataSet.devicesRow dr = phdata.devices.FindByaddress(fadr);
              r = dr;

              if (dr != null)
              {
                // On the mate panel, fadr is the bare cell number. The cell equal to curadr is
                // therefore this panel itself, and it cannot be deleted. For example, with fulladr
                // 5, mate cell 5 is refused.
                if (target == MateDevicePanel && adr == curadr)
                {
                  MessageBox.Show("Недопустимая операция", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (target == SlaveDevicePanel && ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type) == ZBUS.DEVICES.ARIADNA_PANEL)
                {
                  MessageBox.Show("Невозможно удалить СОУЭ \"Ариадна\"!\r\nДля отключения функций речевого оповещения снимите флаг \"Использовать речевое оповещение\" в режиме просмотра \"Речевое оповещение\"", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                  DialogResult dres = DialogResult.Yes;

                  if (action != DevicePanel.DeviceActions.DELETE_ONE_WARNING)
                    dres = MessageBox.Show("Удалить устройство?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                  if (dres == DialogResult.Yes)
                  {
                    // The second argument tells DeleteDevice whether the cell belongs to the mate
                    // panel.
                    DeleteDevice(adr, target == MateDevicePanel, target);
                    PelreVikMain.AddUserLogEntry("PHNetForm: удалено устройство с адреса " + fadr.ToString());
                    SlaveDevicePanel.SetErrorColor(adr, 0);
                  }
                }
                // The repaint runs whether the deletion was done, refused or cancelled.
                Invalidate(true);
              }
            }
            break;
          case DevicePanel.DeviceActions.LOAD:
            {
              if (adr > 60 && target == SlaveDevicePanel || adr > 30 && target == MateDevicePanel)
              {
                MessageBox.Show("Этот адрес зарезервирован", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Invalidate(true);
                PelreVikMain.AddUserLogEntry("PHNetForm: попытка создания устройства на зарезервированном адресе");
                return;
              }

              // LOAD never overwrites a device. An occupied address is refused before any file is
              // read.
              CfgDataSet.devicesRow olddr = phdata.devices.FindByaddress(fadr);
              if (olddr != null)
              {
                MessageBox.Show("Устройство на данном адресе уже существует", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
              }

              // LoadDeviceInfo writes the loaded device into phdata at fadr. The row is looked up
              // again afterwards to draw it.
              if (!MainForm.LoadDeviceInfo(phdata, fadr, DeviceType))
              {
                MessageBox.Show("Ошибка загрузки данных", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
              else
              {
                CfgDataSet.devicesRow dr = phdata.devices.FindByaddress(fadr);
                r = dr;
                if (dr != null)
                {
                  // A loaded device is always placed under the master, whatever level it had in
                  // the file.
                  dr.level_id = PH_MASTER_ID_STRING;

                  target.SetDevice(adr, ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                  // A FEM_STORY device also uses the next address. If a row exists at fadr + 1, it
                  // gets the master level and is drawn in cell adr + 1 as well.
                  if (ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type) == ZBUS.DEVICES.FEM_STORY)
                  {
                    CfgDataSet.devicesRow dr_sec = phdata.devices.FindByaddress(fadr + 1);
                    if (dr_sec != null)
                    {
                      dr_sec.level_id = PH_MASTER_ID_STRING;
                      target.SetDevice(adr + 1, ZBUS.DEVICES.FEM_STORY);
                      SlaveDevicePanel.DrawOnly = true;
                      DevicePictureBox bp = new DevicePictureBox((byte)adr);
                      // Reading a field of a deleted or detached row throws, so the type is copied
                      // only from a live row.
                      if (dr.RowState != DataRowState.Detached && dr.RowState != DataRowState.Deleted)
                        bp.DeviceType = ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type);
                      SlaveDevicePanel.devpb_MouseClick(bp, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                      SlaveDevicePanel.DrawOnly = false;
                    }
                    // A FEM_STORY load always leaves here, even without a second row. It skips the
                    // shared refresh and the final Invalidate below.
                    return;

                  }
                }

              }
            } break;
          case DevicePanel.DeviceActions.SAVE:
            // Only a failure is reported. SAVE changes nothing in phdata.
            if (!MainForm.SaveDeviceInfo(phdata, fadr, DeviceType))
            {
              MessageBox.Show("Данные не сохранены", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            break;
          case DevicePanel.DeviceActions.RESET_SELECTION:
            SlaveDevicePanel.SelectionMode = false;
            MateDevicePanel.SelectionMode = false;
            CommutatorDevicePanel.SelectionMode = false;
            // Buttons are matched by exact runtime type name, so only plain ToolStripButton items
            // are unchecked.
            foreach (var v in this.DeviceToolStrip.Items)
            {
              if (v.GetType().Name == "ToolStripButton")
              {
                ((ToolStripButton)v).Checked = false;
              }
            }
            // With seldev cleared, CREATE does nothing until a button is checked again.
            seldev = null;
            Invalidate(true);
            PelreVikMain.AddUserLogEntry("PHNetForm: сброс режима выделения устройства");
            break;

          case DevicePanel.DeviceActions.VIEW:
          case DevicePanel.DeviceActions.DO_COMMAND_LIST:
          case DevicePanel.DeviceActions.DO_COMMAND_LIST_AND_DELETE:

            CfgDataSet.devicesRow ddr = phdata.devices.FindByaddress(fadr);
            r = ddr;
            if (ddr != null)
            {
              // Mate panel devices are not edited from this form. The method returns whether or
              // not the message is shown, and the message appears only when tab 1 is not selected.
              if (target == MateDevicePanel)
              {
                if (this.HardwareTabControl.SelectedIndex != 1)
                {
                  MessageBox.Show("Для редактирования настроек системы откройте соответствующий файл конфигурации с помощью команды меню \"Открыть\"\r\nили создайте новый проект с помощью команды меню \"Создать проект\"", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  Invalidate(true);
                  PelreVikMain.AddUserLogEntry("PHNetForm: попытка просмотреть свойства проекта");
                }
                return;
              }
              // The red font marks the cell whose settings are now open.
              target.SetFontColor(adr, Color.Red);

              ZBUS.DEVICES t = ZBUS.ZBUSBase.GetCodeByTypeStringP(ddr.type);

              // Before the settings open, an unset firmware number is replaced by the first one
              // for this type, if there is one. That counts as an edit and is committed.
              if (ddr.NumPR == 0)
              {
                var pr = MainForm.GetFirstNumPr(true, t);
                if (pr != 0)
                {
                  ddr.NumPR = pr;
                  PelreVikMain.AddUserLogEntry(String.Format("Произошло изменение версии прошивки {0}  {1:x} с {2} на {3}", ddr.type, fadr, 0, pr));
                  phdata.devices.AcceptChanges();
                  SetChanges();
                }
              }

              // item is null when the call came from a panel event, and non-null only when a
              // caller passes a KchUDataItem.
              UpdateDeviceData(t, fadr, adr, ddr.NumPR, item, action);
              PelreVikMain.AddUserLogEntry("PHNetForm: просмотр настроек устройства " + ddr.type + " по адресу " + fadr.ToString());
            }

            break;
          case DevicePanel.DeviceActions.CHANGE_PR:
            // Firmware variants can be changed only for slave panel devices. On other panels this
            // action does nothing.
            if (target == SlaveDevicePanel)
            {
              CfgDataSet.devicesRow dr = phdata.devices.FindByaddress(fadr);
              r = dr;
              if (dr != null)
              {
                var dt = ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type);
                // As in VIEW, 0 is first replaced by the first known number, so the dialog opens
                // with a real variant.
                if (dr.NumPR == 0)
                {
                  UInt32 pr = MainForm.GetFirstNumPr(false, dt);
                  if (pr != 0)
                  {
                    dr.NumPR = pr;
                    PelreVikMain.AddUserLogEntry(String.Format("Произошло изменение версии прошивки {0}  {1:x} с {2} на {3}", dr.type, fadr, 0, pr));
                    phdata.devices.AcceptChanges();
                    SetChanges();
                  }
                }

                PelreVik.Common_forms.ChangeViewPrForm f = new PelreVik.Common_forms.ChangeViewPrForm(dt, dr.NumPR);

                if (f.ShowDialog() == DialogResult.OK)
                {
                  // Only OK with a different number is saved. Cancelling, or picking the same
                  // variant, changes nothing.
                  if (f.oldPr != f.newPr)
                  {

                    dr.NumPR = f.newPr;
                    PelreVikMain.AddUserLogEntry(String.Format("Произошло изменение версии прошивки {0}  {1:x} с {2} на {3}", dr.type, fadr, f.oldPr, f.newPr));
                    phdata.devices.AcceptChanges();
                    SetChanges();
                    Invalidate(true);
                    UpdateData();
                  }
                }

              }
            }
            break;
          default:
            // Other actions change no data. They only look up the row so the slave panel can be
            // refreshed below.
            r = phdata.devices.FindByaddress(fadr);
            break;
        }


        // Shared refresh: a left click on the slave cell is simulated while DrawOnly is true.
        // After a deletion, the picture box keeps the UNKNOWN type because the row state check
        // stops the type from being read.
        if (r != null)
        {
          SlaveDevicePanel.DrawOnly = true;
          DevicePictureBox bp = new DevicePictureBox((byte)adr);
          if (r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted)
            bp.DeviceType = ZBUS.ZBUSBase.GetCodeByTypeStringP(r.type);

          SlaveDevicePanel.devpb_MouseClick(bp, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
          SlaveDevicePanel.DrawOnly = false;
        }
        #endregion
      }
      else
      {
        #region панели коммутатора

        switch (action)
        {
          case DevicePanel.DeviceActions.CREATE:
            if (seldev != null)
            {
              CfgDataSet.ph_CommutatorRow dr = phdata.ph_Commutator.Newph_CommutatorRow();
              // Here address holds the bare board number from AddressNumericUpDown, not a shifted
              // full address. commutator_address is the cell plus 64; for example, cell 2 gives
              // 66.
              dr.address = (ulong)this.AddressNumericUpDown.Value;
              dr.commutator_address = (byte)(adr + 64);
              // Any checked toolbar button creates a commutator here. Which button is checked is
              // not examined.
              target.SetDevice(adr, ZBUS.DEVICES.ZEUS_PANEL);

              phdata.ph_Commutator.Addph_CommutatorRow(dr);
              phdata.ph_Commutator.AcceptChanges();
              SetChanges();
              PelreVikMain.AddUserLogEntry(String.Format("PHNetForm: создан коммутатор для платы {0}  по адресу {1}", dr.address, dr.commutator_address));
            }
            break;

          case DevicePanel.DeviceActions.DELETE:

            // The entry is found by board number and cell + 64, the same pair that CREATE stores.
            // Only the first match is used.
            CfgDataSet.ph_CommutatorRow[] data = (CfgDataSet.ph_CommutatorRow[])phdata.ph_Commutator.Select(string.Format("address={0} AND commutator_address={1}", this.AddressNumericUpDown.Value, adr + 64));
            if (data != null && data.Length > 0)
            {
              if (MessageBox.Show("Удалить коммутатор?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
              {
                DeleteCommutator(data[0], target);
                PelreVikMain.AddUserLogEntry("PHNetForm: удален коммутатор с адреса " + (adr + 64).ToString());
                CommutatorDevicePanel.SetErrorColor(adr, 0);
              }
              Invalidate(true);
            }
            break;
          // Same reset as on the other panels: all three panels leave selection mode and all
          // toolbar buttons are unchecked.
          case DevicePanel.DeviceActions.RESET_SELECTION:
            SlaveDevicePanel.SelectionMode = false;
            MateDevicePanel.SelectionMode = false;
            CommutatorDevicePanel.SelectionMode = false;
            foreach (var v in this.DeviceToolStrip.Items)
            {
              if (v.GetType().Name == "ToolStripButton")
              {
                ((ToolStripButton)v).Checked = false;
              }
            }
            seldev = null;
            Invalidate(true);
            PelreVikMain.AddUserLogEntry("PHNetForm: сброс режима выделения устройства");
            break;
          case DevicePanel.DeviceActions.VIEW:
            // data was declared in the DELETE case. All sections of a switch share one scope, so
            // it is only assigned here.
            data = (CfgDataSet.ph_CommutatorRow[])phdata.ph_Commutator.Select(string.Format("address={0} AND commutator_address={1}", this.AddressNumericUpDown.Value, adr + 64));
            if (data != null && data.Length > 0)
            {
              target.SetFontColor(adr, Color.Red);
              UpdateCommutatorData(data[0]);
              PelreVikMain.AddUserLogEntry("PHNetForm: просмотр настроек коммутатора  по адресу " + (adr + 64).ToString());
            }

            break;
        }

        #endregion
      }
      // Repaints the whole form after any action except the early returns above.
      Invalidate(true);

    }


    private void AddDeviceToolStripButton_Click(object sender, EventArgs e)
    {
      ToolStripButton tb = (ToolStripButton)sender;
      PelreVikMain.AddUserLogEntry("PHNetForm: выбор кнопки " + tb.Checked);
      // Checking a button unchecks every other button, so at most one device kind is chosen at a
      // time.
      if (tb.Checked)
      {
        foreach (var v in this.DeviceToolStrip.Items)
        {
          if (v.GetType().Name == "ToolStripButton")
          {
            ToolStripButton vs = (ToolStripButton)v;
            if (vs != tb)
              vs.Checked = false;
          }
        }
        seldev = tb;
        PelreVikMain.AddUserLogEntry("PHNetForm: выбор кнопки " + tb.Text);
      }
      else
        seldev = null;


      // Two named separators split the toolbar into slave, mate and commutator groups. IndexOfKey
      // returns -1 if a key is absent, which makes that group empty.
      int sepIndex= DeviceToolStrip.Items.IndexOfKey("toolStripSeparator1");
      int sepIndex1 = DeviceToolStrip.Items.IndexOfKey("toolStripSeparator7");
      PelreVikMain.AddUserLogEntry(String.Format("sepindex {0} {1} btnindex {2}",sepIndex,sepIndex1, DeviceToolStrip.Items.IndexOf(tb)));
      // Only the panel whose group holds the button can enter selection mode. For example, a
      // button before toolStripSeparator1 affects only the slave panel, and the other two are
      // switched off.
      if (DeviceToolStrip.Items.IndexOf(tb) < sepIndex)
      {
        if (tb.Checked)
          SlaveDevicePanel.SelectionMode = true;
        else
          SlaveDevicePanel.SelectionMode = false;
        MateDevicePanel.SelectionMode = false;
        CommutatorDevicePanel.SelectionMode = false;
      }
      else if (DeviceToolStrip.Items.IndexOf(tb) < sepIndex1)
      {
        if (tb.Checked)
          MateDevicePanel.SelectionMode = true;
        else
          MateDevicePanel.SelectionMode = false;
        SlaveDevicePanel.SelectionMode = false;
        CommutatorDevicePanel.SelectionMode = false;
      }
      else
      {
        if (tb.Checked)
          CommutatorDevicePanel.SelectionMode = true;
        else
          CommutatorDevicePanel.SelectionMode = false;
        SlaveDevicePanel.SelectionMode = false;
        MateDevicePanel.SelectionMode = false;
      }
    }

    #endregion функции обработки

    private void ModificationComboBox_SelectedValueChanged(object sender, EventArgs e)
    {
      // During loading this handler is detached, so it runs only for user changes. Without a
      // ph_panel row it does nothing.
      CfgDataSet.ph_panelRow panelrow = phdata.ph_panel.FindByaddress(fulladr);
      CfgDataSet.devicesRow devicerow = phdata.devices.FindByaddress(fulladr);
      if (panelrow == null)
        return;

      PHTypeItem it = (PHTypeItem)((ComboBox)sender).SelectedItem;
      // A C modification hides both Ethernet sections. An E modification shows the main one, and
      // the reserve fields only when ResDevCheckBox is checked. The type is written through both
      // the relation and the devices row.
      if (ZBUS.ZBUSBase.IsCPanel(it.Type))
      {
        panelrow.devicesRow.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PHE_C_PANEL);
        devicerow.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PHE_C_PANEL);
        this.DeviceType = ZBUS.DEVICES.PHE_C_PANEL;
        IsEForm = false;
        TcpInterfaceEnabled(false);
        TcpInterfaceDopEnabled(false);
      }
      else
        if (ZBUS.ZBUSBase.IsEPanel(it.Type))
        {
          panelrow.devicesRow.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PHE_E_PANEL);
          devicerow.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PHE_E_PANEL);
          DeviceType = ZBUS.DEVICES.PHE_E_PANEL;

          IsEForm = true;
          TcpInterfaceEnabled(true);
          if (ResDevCheckBox.Checked)
            TcpInterfaceDopEnabled(true);
          else
            TcpInterfaceDopEnabled(false);
        }
      ResDevCheckBox.Enabled = true;
      ResDevCheckBox.Visible = true;
      WarningLabel.Visible = true;

      // The reserve device, 0x1e above the panel address as UpdateData finds it, takes the same
      // panel type as the main panel.
      if (ResDevCheckBox.Checked)
      {
        // The reserve device sits 0x1e above the panel address. It is found the same way
        // UpdateData finds it, and it takes the same panel type.
        CfgDataSet.devicesRow dr = phdata.devices.FindByaddress((0x1e) + fulladr);
        if (dr != null)
          dr.type = panelrow.devicesRow.type;
      }
      // The modification is stored as the item's display text. This is the same string form that
      // GetPHCBTypeCodeByString reads back when the form opens.
      panelrow.modification = it.Text;

      phdata.ph_panel.AcceptChanges();
      SetChanges();
      // Runs after DeviceType is updated, so routers already on the slave board are converted to
      // the new panel kind.
      DoRouterInner(it.Type);
      DoKCHInner(it.Type);

      // The FEM and pump station buttons are available only on PE modifications. Devices already
      // placed stay as they are.
      if (!ZBUS.ZBUSBase.IsPEPanel(it.Type))
      {
        HermesHSBIToolStripButton.Enabled = false;
        PoseidonHSBIToolStripButton.Enabled = false;
        FoamHSBIToolStripButton.Enabled = false;
        BUNSToolStripButton.Enabled = false;
      }
      else
      {
        HermesHSBIToolStripButton.Enabled = true;
        PoseidonHSBIToolStripButton.Enabled = true;
        FoamHSBIToolStripButton.Enabled = true;
        BUNSToolStripButton.Enabled = true;
      }

     

      // Refreshes the form from phdata so the controls match the new type and modification.
      UpdateData();
      PelreVikMain.AddUserLogEntry("PHNetForm: изменение модификации на " + it.Text);
    }

    /// <summary>
    /// Shows and enables the main Ethernet fields together, or hides and disables them together.
    /// </summary>
    public void TcpInterfaceEnabled(bool enabl)
    {
      e_label1.Visible = enabl;
      e_label2.Visible = enabl;
      e_label3.Visible = enabl;
      e_label4.Visible = enabl;
      e_label5.Visible = enabl;
      e_label6.Visible = enabl;
      groupBox1.Visible = enabl;
      ipAddressControl1.Visible = enabl;
      ipMaskrdControl2.Visible = enabl;
      ipMaskrdControl3.Visible = enabl;
      numericUpDown1.Visible = enabl;
      numericUpDown2.Visible = enabl;

      ipAddressControl1.Enabled = enabl;
      ipMaskrdControl2.Enabled = enabl;
      ipMaskrdControl3.Enabled = enabl;
      numericUpDown1.Enabled = enabl;
      numericUpDown2.Enabled = enabl;
    }

    /// <summary>
    /// Shows or hides the reserve-device address fields. Which one is used follows the
    /// ResDevCheckBox state chosen by the caller.
    /// </summary>
    public void TcpInterfaceDopEnabled(bool enabl)
    {
      if (enabl)
      {
        label4.Visible = true;
        ipAddressControl4.Enabled = true;
        ipAddressControl4.Visible = true;
        groupBox2.Visible = true;

        label3.Visible = true;
        ipAddressControl3.Visible = true;

        label2.Visible = true;
        ipAddressControl2.Enabled = true;
        ipAddressControl2.Visible = true;
      }
      else
      {
        label4.Visible = false;
        ipAddressControl4.Enabled = false;
        ipAddressControl4.Visible = false;
        groupBox2.Visible = false;

        label3.Visible = false;
        ipAddressControl3.Enabled = false;
        ipAddressControl3.Visible = false;

        label2.Visible = false;
        ipAddressControl2.Enabled = false;
        ipAddressControl2.Visible = false;
      }
    }

    /// <summary>
    /// Scans slave cells 1 to 60 of the current board and switches each router's type to match
    /// DeviceType. For example, on an E panel a PH_ROUTER in cell 4 becomes PH_E_ROUTER.
    /// </summary>
    void DoRouterInner(ZBUS.PH_CB_TYPE phti)
    {
      for (int i = 1; i < 61; i++)
      {
        ulong address = (ulong)(((int)this.AddressNumericUpDown.Value << 8) + i);
        CfgDataSet.devicesRow dr = phdata.devices.FindByaddress(address);
        if (dr != null)
        {
          ZBUS.DEVICES d = ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type);
          if (d == ZBUS.DEVICES.PH_ROUTER || d == ZBUS.DEVICES.PH_E_ROUTER)
          {
            bool f = false;
            if (d == ZBUS.DEVICES.PH_ROUTER && DeviceType == ZBUS.DEVICES.PHE_E_PANEL)
            {
              d = ZBUS.DEVICES.PH_E_ROUTER;
              f = true;
            }
            else
              if (d == ZBUS.DEVICES.PH_E_ROUTER && DeviceType != ZBUS.DEVICES.PHE_E_PANEL)
              {
                d = ZBUS.DEVICES.PH_ROUTER;
                f = true;
              }
            // Only rows whose type actually changed are rewritten and committed.
            if (f)
            {
              dr.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(d);
              phdata.devices.AcceptChanges();
            }
          }
          
        }
      }
    }
    void DoKCHInner(ZBUS.PH_CB_TYPE phti)
    {
    }
  }
}
