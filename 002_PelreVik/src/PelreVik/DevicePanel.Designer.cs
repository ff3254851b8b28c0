using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PelreVik
{
    public partial class DevicePanel : TableLayoutPanel
    {
        public enum DeviceActions
        {
            NONE = 0,
            SAVE = 1,
            LOAD = 2,
            DELETE = 4,
            RESET_SELECTION = 8,
            VIEW = 16,
            CREATE = 32,
            CHANGE_ADRES = 64,
            CHANGE_PR = 128,
            DO_COMMAND_LIST = 0xF0,
            DELETE_ONE_WARNING  = 0xF1,
            DO_COMMAND_LIST_AND_DELETE  = 0xF2

        };
        public delegate void DeviceEventHandler(DevicePanel target, Int32 adr, DeviceActions action);
        public byte first_numberView = 0;
        public CfgDataSet device_data = new CfgDataSet();
        private DeviceEventHandler deviceActionHandler;
        public event DeviceEventHandler DeviceAction
        {
            add
            {
               deviceActionHandler += value;
            }
            remove
            {
                deviceActionHandler -= value;
            }
        }
        private System.ComponentModel.CancelEventHandler contextMenuOpeningHandler;
        public event System.ComponentModel.CancelEventHandler ContextMenuOpening
        {
            add
            {
                contextMenuOpeningHandler += value;
            }
            remove
            {
                contextMenuOpeningHandler -= value;
            }
        }
        public bool DrawOnly = false;
        public UInt64 fadr = 0;
        private DeviceActions enactions;
        public DeviceActions EnabledActions
        {
            get
            {
                return enactions;
            }
            set
            {
                enactions = value;
                if ((enactions & DeviceActions.DELETE) == DeviceActions.DELETE)
                    DeleteDeviceToolStripMenuItem.Enabled = true;
                else
                    DeleteDeviceToolStripMenuItem.Enabled = false;
                if ((enactions & DeviceActions.LOAD) == DeviceActions.LOAD)
                    LoadFromFileToolStripMenuItem.Enabled = true;
                else
                    LoadFromFileToolStripMenuItem.Enabled = false;
                if ((enactions & DeviceActions.RESET_SELECTION) == DeviceActions.RESET_SELECTION)
                    ResetSelectionToolStripMenuItem.Enabled = true;
                else
                    ResetSelectionToolStripMenuItem.Enabled = false;
                if ((enactions & DeviceActions.SAVE) == DeviceActions.SAVE)
                    SaveToFileToolStripMenuItem.Enabled = true;
                else
                    SaveToFileToolStripMenuItem.Enabled = false;
            }
        }

        private bool _selMode;
        public bool SelectionMode
        {
            get
            {
                return _selMode;
            }
            set
            {
                _selMode = value;
                if (_selMode)
                    this.Cursor = Cursors.UpArrow;
                else
                    this.Cursor = Cursors.Default;
            }
        }

        public DevicePanel()
        {
            InitializeComponent();
            EnabledActions = DeviceActions.NONE;
        }

        public DevicePanel(int rows, int columns)
            : this()
        {
            SaveToFileToolStripMenuItem.Click += new EventHandler(SaveToFileToolStripMenuItem_Click);
            LoadFromFileToolStripMenuItem.Click += new EventHandler(LoadFromFileToolStripMenuItem_Click);
            DeleteDeviceToolStripMenuItem.Click += new EventHandler(DeleteDeviceToolStripMenuItem_Click);
            ResetSelectionToolStripMenuItem.Click += new EventHandler(ResetSelectionToolStripMenuItem_Click);
            ChangeAdresToolStripMenuItem.Click += new EventHandler(ChangeAdresToolStripMenuItem_Click);
            ChangePRNumerToolStripMenuItem.Click += new EventHandler(ChangePRNumerToolStripMenuItem_Click);
            this.BackColor = System.Drawing.Color.White;
            this.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.ColumnCount = columns;
            for (int i = 0; i < columns; i++)
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f / columns));
            this.RowCount = rows;
            for (int i = 0; i < rows; i++)
                this.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0f / rows));
            this.Dock = DockStyle.Fill;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    
                    Byte i = (Byte)(r * columns + c + 1);
                    DevicePictureBox devpb = new DevicePictureBox(i);
                    devpb.Name = i.ToString();
                    devpb.ContextMenuStrip = DevicesContextMenuStrip;
                    devpb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.devpb_MouseClick);
                    Controls.Add(devpb, c, r);
                }
            }
        }

        public CfgDataSet DeviceData
        {
            get
            {
                return device_data;
            }
            set
            {
                if ((device_data != null) && (value != null))
                    device_data.Clear();
                device_data = value;
            }
        }
        public void ClearPanel()
        {
            PelreVikMain.AddUserLogEntry("ClearPanel");
            foreach (DevicePictureBox devpb in Controls)
            {
                if (devpb != null)
                {
                    devpb.MouseClick -= this.devpb_MouseClick;
                }
            }
            SaveToFileToolStripMenuItem.Click -= new EventHandler(SaveToFileToolStripMenuItem_Click);
            LoadFromFileToolStripMenuItem.Click -= new EventHandler(LoadFromFileToolStripMenuItem_Click);
            DeleteDeviceToolStripMenuItem.Click -= new EventHandler(DeleteDeviceToolStripMenuItem_Click);
            ResetSelectionToolStripMenuItem.Click -= new EventHandler(ResetSelectionToolStripMenuItem_Click);
            ChangeAdresToolStripMenuItem.Click -= new EventHandler(ChangeAdresToolStripMenuItem_Click);
            ChangePRNumerToolStripMenuItem.Click -= new EventHandler(ChangePRNumerToolStripMenuItem_Click);
            this.ColumnStyles.Clear();
            this.RowStyles.Clear();
            device_data = null;
        }

        // Всё, что мы делаем: инициируем событие нажатия на кнопку сохранения
        private void SaveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 adr = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as DevicePictureBox).Address;
            deviceActionHandler(this, adr, DeviceActions.SAVE);
        }

        // Всё, что мы делаем: инициируем событие нажатия на кнопку загрузки
        private void LoadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 adr = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as DevicePictureBox).Address;
            deviceActionHandler(this, adr, DeviceActions.LOAD);
        }

        // Всё, что мы делаем: инициируем событие нажатия на кнопку удаления
        private void DeleteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 adr = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as DevicePictureBox).Address;
            deviceActionHandler(this, adr, DeviceActions.DELETE);
        }

        // Всё, что мы делаем: инициируем событие нажатия на кнопку сброса выделения
        private void ResetSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 adr = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as DevicePictureBox).Address;
            deviceActionHandler(this, adr, DeviceActions.RESET_SELECTION);
        }

        // Всё, что мы делаем: инициируем событие нажатия на кнопку смены адреса
        private void ChangeAdresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 adr = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as DevicePictureBox).Address;
            deviceActionHandler(this, adr, DeviceActions.CHANGE_ADRES);
        }

        // Всё, что мы делаем: инициируем событие нажатия на кнопку смены варианта прошивки
        private void ChangePRNumerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 adr = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as DevicePictureBox).Address;
            deviceActionHandler(this, adr, DeviceActions.CHANGE_PR);
        }

        public void devpb_MouseClick(object sender, MouseEventArgs e)
        {
           if (!((e.Button & MouseButtons.Left) == MouseButtons.Left))
                return;
            if (deviceActionHandler == null)
                return;
            DevicePictureBox devpb = sender as DevicePictureBox;
            Int32 adr = devpb.Address;
            DrawFonCell(adr);

            if (DrawOnly)
                return;

            if (devpb.DeviceType != ZBUS.DEVICES.UNKNOWN)
            {
                deviceActionHandler(this, adr, DeviceActions.VIEW);

            }
            else
            {
                if (devpb.HDeviceType != ZBUS.HOCHIKIDEVICES.UNKNOWN)
                {
                    deviceActionHandler(this, adr, DeviceActions.VIEW);

                }
                else if (devpb.UDeviceType != ZBUS.UNITESTDEVICES.UNKNOWN)
                {
                    deviceActionHandler(this, adr, DeviceActions.VIEW);

                }
                else
                    if (_selMode)
                        deviceActionHandler(this, adr, DeviceActions.CREATE);
            }
        }

        /// <summary>
        /// Присвоить подсветку ячейкам по адресу (в случае если изменились параметры прошивки)
        /// </summary>
        /// <param name="adr"></param>
        public void DrawFonCell(int adr)
        {
            
            for (int i = 0; i < this.Controls.Count; i++)
            {
                CfgDataSet.devicesRow devRow = device_data.devices.FindByaddress((fadr & 0xFFFFFFFFFFFFFF00) + (UInt64)(i + 1));

                DevicePictureBox cell = Controls[i] as DevicePictureBox;
                if (cell.ErrorOneIP != 0)
                {
                    this.Controls[i].BackColor = Color.Red;
                }
                else
                {
                    if (devRow != null)
                    {
                        if (i == adr - 1)
                            this.Controls[i].BackColor = Color.Gold;
                        else
                        {
                            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(devRow.type))
                            {
                                case ZBUS.DEVICES.FEM_GAS:

                                case ZBUS.DEVICES.FEM_WATER:

                                case ZBUS.DEVICES.FEM_FOAM:

                                case ZBUS.DEVICES.FEM_STORY:
                                    {
                                        CfgDataSet.ph_maptRow maptRow = device_data.ph_mapt.FindByaddress((fadr & 0xFFFFFFFFFFFFFF00) + (UInt64)(i + 1));
                                        if (maptRow != null)
                                        {
                                            if (maptRow.zone == 0)
                                                Controls[i].BackColor = SystemColors.ControlDark;
                                            else if (i == adr - 1)
                                                Controls[i].BackColor = Color.Gold;
                                            else
                                                Controls[i].BackColor = SystemColors.Control;
                                        }
                                        else
                                            Controls[i].BackColor = SystemColors.ControlDark;
                                    }
                                    break;
                                case ZBUS.DEVICES.PH_INPUT:
                                case ZBUS.DEVICES.PH_INPUT_CD:
                                    {
                                        string phsql;
                                        if (ZBUS.ZBUSBase.GetCodeByTypeStringP(devRow.type) == ZBUS.DEVICES.PH_INPUT)
                                            phsql = "address = " + ((fadr & 0xFFFFFFFFFFFFFF00) + (UInt64)(i + 1)).ToString() + " AND io_num > 0 AND io_num < 9";
                                        else
                                            phsql = "address = " + ((fadr & 0xFFFFFFFFFFFFFF00) + (UInt64)(i + 1)).ToString() + " AND io_num > 0 AND io_num < 11";

                                        CfgDataSet.ph_amin_ioRow[] m_ph_amin_io_Row = (CfgDataSet.ph_amin_ioRow[])device_data.ph_amin_io.Select(phsql);
                                        if ((m_ph_amin_io_Row.Length == 8)
                                            && ZBUS.ZBUSBase.GetCodeByTypeStringP(devRow.type) == ZBUS.DEVICES.PH_INPUT
                                            || (m_ph_amin_io_Row.Length == 10)
                                            && ZBUS.ZBUSBase.GetCodeByTypeStringP(devRow.type) == ZBUS.DEVICES.PH_INPUT_CD)
                                        {
                                            bool exit = false;
                                            Int32 all_disabled = 0;
                                            for (int j = 0; j < m_ph_amin_io_Row.Length; j++)
                                            {
                                                if ((m_ph_amin_io_Row[j].enabled) && (m_ph_amin_io_Row[j].zone == 0))
                                                {
                                                    exit = true;
                                                    PelreVikMain.AddUserLogEntry(string.Format("DrawFonCell->j {0} {1} {2} ", j,
                                                        m_ph_amin_io_Row[j].enabled, (m_ph_amin_io_Row[j].zone == 0)));
                                                    break;
                                                }
                                                else
                                                    if (!m_ph_amin_io_Row[j].enabled)
                                                        all_disabled++;
                                            }
                                            if (exit)
                                            {
                                                Controls[i].BackColor = SystemColors.ControlDark;
                                            }
                                            else
                                                if (((all_disabled == 8)
                                                    && ZBUS.ZBUSBase.GetCodeByTypeStringP(devRow.type) == ZBUS.DEVICES.PH_INPUT)
                                                   || ((all_disabled == 10)
                                                    && ZBUS.ZBUSBase.GetCodeByTypeStringP(devRow.type) == ZBUS.DEVICES.PH_INPUT_CD))
                                                    Controls[i].BackColor = SystemColors.ControlDark;
                                                else
                                                {
                                                    if (i == adr - 1)
                                                        Controls[i].BackColor = Color.Gold;
                                                    else
                                                        Controls[i].BackColor = SystemColors.Control;

                                                }
                                        }
                                        else
                                        {
                                            Controls[i].BackColor = SystemColors.ControlDark;
                                        }
                                    }
                                    break;
                                case ZBUS.DEVICES.PUMP_STATION_3:
                                case ZBUS.DEVICES.PUMP_STATION_6:
                                    {
                                        CfgDataSet.ph_bunsRow m_ph_bunsRow = device_data.ph_buns.FindByaddress((fadr & 0xFFFFFFFFFFFFFF00) + (UInt64)(i + 1));
                                        if (m_ph_bunsRow != null)
                                        {
                                            if (m_ph_bunsRow.zone == 0)
                                                Controls[i].BackColor = SystemColors.ControlDark;
                                            else if (i == adr - 1)
                                                Controls[i].BackColor = Color.Gold;
                                            else
                                                Controls[i].BackColor = SystemColors.Control;
                                        }
                                        else
                                            Controls[i].BackColor = SystemColors.ControlDark;

                                    }
                                    break;
                                default:
                                    {
                                        if (i == adr - 1)
                                            Controls[i].BackColor = Color.Gold;
                                        else
                                            Controls[i].BackColor = SystemColors.Control;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (i == adr - 1)
                            this.Controls[i].BackColor = Color.Gold;
                        else
                            this.Controls[i].BackColor = SystemColors.Control;
                    }
                }
            }
        }
        private void DevicesContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (contextMenuOpeningHandler != null)
            {
                contextMenuOpeningHandler(sender, e);
            }
        }

        private void DevicesContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            this.Invalidate(true);
        }
        // Окрас панели в зависимости от обнаруженных ошибок
        public void SetErrorColor(Int32 errorIP)
        {
            if (errorIP % 2 == 1)
                this.BackColor = Color.Cyan;
            else if ((errorIP / 2) % 2 == 1)
                this.BackColor = Color.Red;
            else this.BackColor = SystemColors.Control;
        }
        public void SetErrorColor(Int32 adr, uint errorIP)
        {
            Control[] c = this.Controls.Find(adr.ToString(), true);
            if ((c != null) && (c.Length > 0))
                (c[0] as DevicePictureBox).ErrorOneIP = errorIP;
        }
        public void SetDevice(Int32 adr, ZBUS.DEVICES devtype)
        {
            try
            {
                SetDevice(adr, devtype, (List<string>)null);
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }
        public void SetDopText(Int32 adr, List<string> dop_text)
        {
            Control[] c = this.Controls.Find(adr.ToString(), true);
            if ((c != null) && (c.Length > 0))
            {
                (c[0] as DevicePictureBox).SetDopText(dop_text);

                (c[0] as DevicePictureBox).AddressBase = first_numberView;
            }
        }

        /// <summary>
        /// Установить устройство 
        /// </summary>
        /// <param name="adr">Адрес</param>
        /// <param name="devtype">Тип устройства</param>
        /// <param name="dop_text">Дополнительный текст</param>
        public void SetDevice(Int32 adr, ZBUS.DEVICES devtype, List<string> dop_text)
        {
            Control[] c = this.Controls.Find(adr.ToString(), true);
            if (c == null)
                throw new Exception("Адрес не существует");
            if (c.Length == 0)
                throw new Exception("Адрес не существует");

            (c[0] as DevicePictureBox).DeviceType = devtype;
            (c[0] as DevicePictureBox).SetDopText(dop_text);

            (c[0] as DevicePictureBox).AddressBase = first_numberView;
        }
        public void SetDevice(Int32 adr, ZBUS.DEVICES devtype, MODBUS.MODBUSDEVICES m_dev_type)
        {
            Control[] c = this.Controls.Find(adr.ToString(), true);
            if (c == null)
                throw new Exception("Адрес не существует");
            if (c.Length == 0)
                throw new Exception("Адрес не существует");
            (c[0] as DevicePictureBox).MBDeviceType = m_dev_type;
            (c[0] as DevicePictureBox).DeviceType = devtype;
            (c[0] as DevicePictureBox).AddressBase = first_numberView;
        }
        public void SetDevice(Int32 adr, ZBUS.HOCHIKIDEVICES devtype)
        {
            Control[] c = this.Controls.Find(adr.ToString(), true);
            if (c == null)
                throw new Exception("Адрес не существует");
            if (c.Length == 0)
                throw new Exception("Адрес не существует");
            (c[0] as DevicePictureBox).HDeviceType = devtype;
            (c[0] as DevicePictureBox).AddressBase = first_numberView;
        }
        public void SetDevice(Int32 adr, ZBUS.UNITESTDEVICES devtype)
        {
            Control[] c = this.Controls.Find(adr.ToString(), true);
            if (c == null)
                throw new Exception("Адрес не существует");
            if (c.Length == 0)
                throw new Exception("Адрес не существует");
            (c[0] as DevicePictureBox).UDeviceType = devtype;
            (c[0] as DevicePictureBox).AddressBase = first_numberView;
        }
        public void SetFontColor(Int32 adr, Color color)
        {
            Control[] c = this.Controls.Find(adr.ToString(), true);
            if (c == null)
                throw new Exception("Адрес не существует");
            if (c.Length == 0)
                throw new Exception("Адрес не существует");

            (c[0] as DevicePictureBox).FontColor = color;
            (c[0] as DevicePictureBox).AddressBase = first_numberView;
        }

    }
}
