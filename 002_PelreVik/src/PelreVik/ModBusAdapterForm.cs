using System.Windows.Forms;

namespace PelreVik
{
	public partial class ModBusAdapterForm : PHEForm
	{
		#region КОНСТАНТЫ СТРОК - ИМЕНА ПРИБОРОВ И ИХ ПАРАМЕТРОВ
		/// <summary>
		/// РЕЖИМ С РЕТРАНСЛЯТОРОМ
		/// </summary>
		private const string rejim_0 = "с ретранслятором";
		/// <summary>
		/// РЕЖИМ БЕЗ РЕТРАНСЛЯТОРА
		/// </summary>
		private const string rejim_1 = "без ретранслятора";
		/// <summary>
		/// РЕЖИМ СО СХЕМОЙ ЕЗАЩИТНОГО СМЕЩЕНИЯ
		/// </summary>
		private const string rejim_2 = "со схемой защитного смещения";
		#endregion
		/// <summary>
		/// Скорость обмена по умолчанию
		/// </summary>
		private const uint default_rate = 19200;
		/// <summary>
		/// Чётность по умолчанию
		/// </summary>
		private const string default_parity = "Чет";
		/// <summary>
		/// Кол-во бит по умолчанию
		/// </summary>
		private const byte default_kolBits = 8;
		/// <summary>
		/// Кол-во стоп битов по умклчанию
		/// </summary>
		private const byte default_kolSBits = 0;
		/// <summary>
		/// Режим работы Slave
		/// </summary>
		private const string default_mode = "Slave";
		/// <summary>
		/// Режим работы Master
		/// </summary>
		private const string default_modeN = "Master";
		/// <summary>
		/// Максимальный адрес дочернего прибора на линии Eprotocol 4
		/// </summary>
		private const byte max_adr_for_Ep4 = 30;
		#region КОМПОНЕНТЫ ФОРМЫ

		/// <summary>
		/// панель устройств
		/// </summary>
		protected ToolStrip DeviceToolStrip;
		/// <summary>
		/// общая панель
		/// </summary>
		private Panel CommonPanel;
		/// <summary>
		/// параметры адаптера
		/// </summary>
		private Panel AdapterPropPanel;
		/// <summary>
		/// панель кнопок внизу справа - ок и отмена
		/// </summary>
		private Panel TaskPanel;
		/// <summary>
		/// сплиттер между левыми панелями
		/// </summary>
		private Splitter splitter1;

		/// <summary>
		/// Панель портов и устройств
		/// </summary>
		private Panel AdapterPortsPanel;

		/// <summary>
		/// Порт 3
		/// </summary>
		private GroupBox Port3GroupBox;

		/// <summary>
		/// Управление3
		/// </summary>
		private ComboBox Port3ModeComboBox;
		/// <summary>
		/// Лэйбл3
		/// </summary>
		private Label Port3ModeLabel;
		/// <summary>
		/// Четность3
		/// </summary>
		private ComboBox Port3ParityComboBox;
		/// <summary>
		/// Четность3
		/// </summary>
		private Label Port3ParityLabel;
		/// <summary>
		/// скор3
		/// </summary>
		private Label Port3RateLabel;
		/// <summary>
		/// Скор3
		/// </summary>
		private ComboBox Port3RateComboBox;
		/// <summary>
		/// 3 включён
		/// </summary>
		private CheckBox Port3CheckBox;
		/// <summary>
		/// Порт 2
		/// </summary>
		private GroupBox Port2GroupBox;
		/// <summary>
		/// управление2
		/// </summary>
		private ComboBox Port2ModeComboBox;
		/// <summary>
		/// лэбл2
		/// </summary>
		private Label Port2ModeLabel;
		/// <summary>
		/// включён2?
		/// </summary>
		private CheckBox Port2CheckBox;
		/// <summary>
		/// чет2
		/// </summary>
		private ComboBox Port2ParityComboBox;
		/// <summary>
		/// чет2
		/// </summary>
		private Label Port2ParityLabel;
		/// <summary>
		/// скор2
		/// </summary>
		private Label Port2RateLabel;
		/// <summary>
		/// скор2
		/// </summary>
		private ComboBox Port2RateComboBox;
		/// <summary>
		/// Групбокс с сетевым адресом
		/// </summary>
		private GroupBox AdapterAddressGroupBox;
		/// <summary>
		/// метка адреса
		/// </summary>
		private Label AdapterAddressLabel;
		/// <summary>
		/// адреса устройств
		/// </summary>
		private Panel AdapterDevicesPanel;
		/// <summary>
		/// вся панель устройств
		/// </summary>
		private TabControl AdapterDevicesTabControl;
		/// <summary>
		/// устройства второго порта
		/// </summary>
		private TabPage Port2DevicesTabPage;
		/// <summary>
		/// устройства третьего порта
		/// </summary>
		private TabPage Port3DevicesTabPage;
		/// <summary>
		/// Панель с устройствами третьего порта
		/// </summary>
		private DevicePanel Port3NetTableLayoutPanel;
		/// <summary>
		/// кнопка панели устройств
		/// </summary>
		private ToolStripButton toolStripButton1;
		/// <summary>
		/// Панель иконок задач
		/// </summary>
		private ToolStrip TaskToolStrip;
		/// <summary>
		/// Кнопка вызова аппаратной конфигурации
		/// </summary>
		private ToolStripButton HWToolStripButton;
		/// <summary>
		/// Вертикальная цепочка устройств
		/// </summary>
		private TabPage VerticalNetTabPage;
		/// <summary>
		/// Панель для сети на линии
		/// </summary>
		private DevicePanel VerticalNetTableLayoutPanel;
		/// <summary>
		/// Разделитель
		/// </summary>
		private ToolStripSeparator toolStripSeparator1;
		/// <summary>
		/// Тревога
		/// </summary>
		private ToolStripButton FireToolStripButton;
		/// <summary>
		/// Конфигурация
		/// </summary>
		private ToolStripButton ZeusToolStripButton;
		/// <summary>
		/// Устройства второго порта
		/// </summary>
		protected DevicePanel Port2NetTableLayoutPanel;
		/// <summary>
		/// Добавить аппаратуру Акуструм
		/// </summary>
		private ToolStripButton AddAcypButton;
		/// <summary>
		/// Кнопка добавить ModBus прибор
		/// </summary>
		private ToolStripButton AddEPButton;
		/// <summary>
		/// Кнопка для добавления прибора ModBus
		/// </summary>
		private ToolStripButton ModBusDeviceStripButton;
		/// <summary>
		/// Кнопка добавления конфигурируемого прибора к Модбас
		/// </summary>
		private ToolStripButton ModBusDeviceMBStripButton;
		/// <summary>
		/// Кнопка добавления "ПОЖАР"
		/// </summary>
		private ToolStripButton AddFireAlertButton;
		/// <summary>
		/// Кнопка, вызывающая диалог редактирования адаптера
		/// </summary>
		private ToolStripButton AdapterToolStripButton;
		/// <summary>
		/// 3-й порт - режим
		/// </summary>
		private ComboBox Rejim3;
		/// <summary>
		/// Label declared right after Rejim3. Its link to that box rests only on declaration order,
		/// so check its text before moving or renaming it.
		/// </summary>
		private Label label2;
		/// <summary>
		/// 2-й порт - режим
		/// </summary>
		private ComboBox Rejim2;
		/// <summary>
		/// Label declared right after Rejim2. As with label2, only the declaration order ties it to
		/// that box.
		/// </summary>
		private Label label1;
		/// <summary>
		/// Кнопка ОК
		/// </summary>
		private Button OKBtn;
		/// <summary>
		/// Кнопка отмены
		/// </summary>
		private Button CancelBtn;
		/// <summary>
		/// Сетевой адрес адаптера
		/// </summary>
		private NumericUpDown AddressNumericUpDown;
		/// <summary>
		/// Label declared between the network address field and the description box.
		/// </summary>
		private Label label3;
		/// <summary>
		/// Описание адаптера
		/// </summary>
		private TextBox DescriptionTextBox;
		private Label label6;
		private Label label5;
		private Label label4;
        #endregion

		/// <summary>
		/// Созранённый полный адрес
		/// </summary>
		protected ulong fulladr = 0;
		/// <summary>
		/// Тип добавляемого прибора
		/// </summary>
		private ZBUS.DEVICES MBdevtype;
        /// <summary>
        /// Указывает, независимо ли были изменены настройки
        /// </summary>
        private bool isindependent = false;
        /// <summary>
        /// 2-й порт - тип линии
        /// </summary>
        private ComboBox port2TypLine;
        /// <summary>
        /// 2-й порт - кол-во стоп-битов
        /// </summary>
        private ComboBox port2kStopBit;
        /// <summary>
        /// 2-й порт - кол-во бит
        /// </summary>
        private ComboBox port2kbit;

		/// <summary>
		/// БАЗА ДАННЫХ ИЗ ПРИБОРА
		/// </summary>
		private CfgDataSet bd_data;

		/// <summary>
		/// Имя файла содержащего описание прибора
		/// </summary>
		private string filename;

		/// <summary>
		/// Toolbar button declared outside the components region, next to the form's state fields
		/// rather than with the other toolbar buttons.
		/// </summary>
		private ToolStripButton seldev;

		/// <summary>
		/// Максимальный адрес устройства на порту 2 (247, 127, 30, 28 или 32 в зависимости от режима)
		/// </summary>
		protected int kol_max_item1 = 247;
		/// <summary>
		/// Максимальный адрес устройства на порту 3
		/// </summary>
		private int kol_max_item2 = 247;
		/// <summary>
		/// Последний адрес порта 2 при разделении адресов между портами
		/// </summary>
		private int enable_dev_item1 = 247;
		/// <summary>
		/// Первый адрес порта 3 при разделении адресов между портами
		/// </summary>
		private int enable_dev_item2 = 247;
		/// <summary>
		/// Номер активной вкладки панели устройств
		/// </summary>
		private int ind_palel = 0;
		/// <summary>
		/// Признак того, что при загрузке формы была создана запись адаптера по умолчанию
		/// </summary>
		private static bool add_default = false;
		/// <summary>
		/// Протокол обмена адаптера
		/// </summary>
		private ZBUS.ADAPTER_PROTOCOL rtu_tcp = ZBUS.ADAPTER_PROTOCOL.TCP;
		/// <summary>
		/// Сетевой адрес адаптера (младший байт полного адреса)
		/// </summary>
		public ulong AdapterAddress = 0;
		/// <summary>
		/// Адрес платы, на которой находится адаптер
		/// </summary>
		public ulong BoardAddress = 0;

		/// <summary>
		/// Создание окна модуля сопряжения ModBus
		/// </summary>
		/// <param name="fadr">полный адрес адаптера</param>
		/// <param name="devtype">тип адаптера</param>
		/// <param name="isRoot">адаптер - самостоятельное устройство (не вложен в прибор)</param>
		public ModBusAdapterForm(ulong fadr, ZBUS.DEVICES devtype, bool isRoot)
		{
			InitializeComponent();
			this.bd_data = new CfgDataSet();
			this.fulladr = fadr;
			this.AdapterAddress = fadr & 0xFF;
			this.MBdevtype = devtype;
			this.isindependent = isRoot;
			this.filename = "";
			// у вложенного адаптера нет вкладки линии
			if (!isindependent)
				AdapterDevicesTabControl.TabPages.Remove(VerticalNetTabPage);
			else
				TaskPanel.Visible = false;
			// порт 3 и режимы ретранслятора есть только у адаптера MODBUS_ADAPTER_RW
			if (MBdevtype != ZBUS.DEVICES.MODBUS_ADAPTER_RW)
			{
				AdapterDevicesTabControl.TabPages.Remove(Port3DevicesTabPage);
				Port3GroupBox.Visible = false;
				label1.Visible = false;
				Rejim2.Visible = false;
			}
			// тип линии, длина слова и стоп-биты задаются у адаптера MODBUS_ADAPTERMB_RW
			if (MBdevtype != ZBUS.DEVICES.MODBUS_ADAPTERMB_RW)
			{
				label4.Visible = false;
				port2TypLine.Visible = false;
				label6.Visible = false;
				port2kbit.Visible = false;
				label5.Visible = false;
				port2kStopBit.Visible = false;
			}
			PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание формы, адрес " + fadr.ToString());
		}

		/// <summary>
		/// Данные конфигурации
		/// </summary>
		public CfgDataSet DeviceData
		{
			get
			{
				return this.bd_data;
			}
		}

		/// <summary>
		/// Имя файла конфигурации, показывается в заголовке окна
		/// </summary>
		public string TargetFile
		{
			set
			{
				this.filename = value;
				this.Text = "Модуль сопряжения ModBus: " + value;
			}
			get
			{
				return this.filename;
			}
		}

		/// <summary>
		/// Отмечает изменения в заголовке окна; самостоятельный адаптер сразу фиксирует изменения
		/// </summary>
		public void SetChanges()
		{
			this.Text = this.Text.TrimEnd("*".ToCharArray()) + "*";
			if (isindependent)
				this.bd_data.AcceptChanges();
		}

		/// <summary>
		/// Очищает панели устройств при закрытии формы
		/// </summary>
		public void ClearDevicePanel()
		{
			PelreVikMain.AddUserLogEntry("ModBusAdapterForm: очистка");
			if (Port2NetTableLayoutPanel != null)
			{
				Port2NetTableLayoutPanel.DeviceAction -= new DevicePanel.DeviceEventHandler(Port2DevicePanel_DeviceAction);
				Port2NetTableLayoutPanel.ContextMenuOpening -= new System.ComponentModel.CancelEventHandler(Port2DevicePanel_ContextMenuOpening);
				Port2NetTableLayoutPanel.ClearPanel();
				Port2NetTableLayoutPanel = null;
			}
			if (Port3NetTableLayoutPanel != null)
			{
				Port3NetTableLayoutPanel.DeviceAction -= new DevicePanel.DeviceEventHandler(Port3DevicePanel_DeviceAction);
				Port3NetTableLayoutPanel.ContextMenuOpening -= new System.ComponentModel.CancelEventHandler(Port3DevicePanel_ContextMenuOpening);
				Port3NetTableLayoutPanel.ClearPanel();
				Port3NetTableLayoutPanel = null;
			}
			if (VerticalNetTableLayoutPanel != null)
			{
				VerticalNetTableLayoutPanel.ClearPanel();
				VerticalNetTableLayoutPanel = null;
			}
		}

		/// <summary>
		/// Заменяет обработчики панели устройств порта 2 (для адаптеров с другими таблицами устройств)
		/// </summary>
		protected void SetPort2Handlers(DevicePanel.DeviceEventHandler action, System.ComponentModel.CancelEventHandler menu)
		{
			Port2NetTableLayoutPanel.DeviceAction -= new DevicePanel.DeviceEventHandler(Port2DevicePanel_DeviceAction);
			Port2NetTableLayoutPanel.ContextMenuOpening -= new System.ComponentModel.CancelEventHandler(Port2DevicePanel_ContextMenuOpening);
			Port2NetTableLayoutPanel.DeviceAction += action;
			Port2NetTableLayoutPanel.ContextMenuOpening += menu;
		}

		/// <summary>
		/// Удаление устройства с порта 2 вместе с его привязками
		/// </summary>
		protected void DeleteDeviceFromPort2Net(byte adr)
		{
			DeleteDeviceFromNet(adr, "Порт2", Port2NetTableLayoutPanel);
		}

		/// <summary>
		/// Удаление устройства с порта 3 вместе с его привязками
		/// </summary>
		private void DeleteDeviceFromPort3Net(byte adr)
		{
			DeleteDeviceFromNet(adr, "Порт3", Port3NetTableLayoutPanel);
		}

		/// <summary>
		/// Удаляет устройство ModBus и все строки, ссылающиеся на него
		/// </summary>
		private void DeleteDeviceFromNet(byte adr, string port, DevicePanel panel)
		{
			if (MBdevtype == ZBUS.DEVICES.MODBUS_ADAPTER_RTU)
			{
				string rtusel = string.Format("address = {0} AND adapter_adress = {1}", adr, fulladr);
				foreach (CfgDataSet.modbus_rtu_zonesARow za in bd_data.modbus_rtu_zonesA.Select(rtusel)) za.Delete();
				foreach (CfgDataSet.modbus_rtu_zonesBRow zb in bd_data.modbus_rtu_zonesB.Select(rtusel)) zb.Delete();
				CfgDataSet.modbus_rtu_devicesRow rrow = bd_data.modbus_rtu_devices.FindByaddressadapter_address(adr, fulladr);
				if (rrow != null) rrow.Delete();
				bd_data.modbus_rtu_zonesA.AcceptChanges();
				bd_data.modbus_rtu_zonesB.AcceptChanges();
				bd_data.modbus_rtu_devices.AcceptChanges();
			}
			else
			{
				string sel = string.Format("modbus_device_address = {0} AND adapter_address = {1} AND port = '{2}'", adr, fulladr, port);
				foreach (CfgDataSet.modbus_state_eventRow r in bd_data.modbus_state_event.Select(sel)) r.Delete();
				foreach (CfgDataSet.modbus_zone_f_eventRow r in bd_data.modbus_zone_f_event.Select(sel)) r.Delete();
				foreach (CfgDataSet.modbus_zone_g_eventRow r in bd_data.modbus_zone_g_event.Select(sel)) r.Delete();
				string fsel = string.Format("address = {0} AND adapter_address = {1} AND port = '{2}'", adr, fulladr, port);
				foreach (CfgDataSet.modbus_filter_codRow r in bd_data.modbus_filter_cod.Select(fsel)) r.Delete();
				foreach (CfgDataSet.modbus_filter_zoneRow r in bd_data.modbus_filter_zone.Select(fsel)) r.Delete();
				foreach (CfgDataSet.modbus_filter_commandRow r in bd_data.modbus_filter_command.Select(fsel)) r.Delete();
				CfgDataSet.modbus_devicesRow row = bd_data.modbus_devices.FindByaddressadapter_addressport(adr, fulladr, port);
				if (row != null) row.Delete();
				bd_data.AcceptChanges();
			}
			if (panel != null)
			{
				panel.SetDevice(adr, ZBUS.DEVICES.UNKNOWN);
				panel.SetFontColor(adr, System.Drawing.Color.Black);
			}
			PelreVikMain.AddUserLogEntry("ModBusAdapterForm: удалено устройство " + adr.ToString() + " " + port);
		}

		/// <summary>
		/// Обработка событий о присоединении вложенного меню к девайсу для канала 3
		/// </summary>
		void Port3DevicePanel_ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SetViewDeleteMenu(sender, adr => bd_data.modbus_devices.FindByaddressadapter_addressport(adr, fulladr, "Порт3") != null);
		}

		/// <summary>
		/// Меню ячейки панели: у занятой (occupied) - просмотр и удаление, у пустой - ничего
		/// </summary>
		protected void SetViewDeleteMenu(object sender, System.Func<byte, bool> occupied)
		{
			try
			{
				ContextMenuStrip senderT = sender as ContextMenuStrip;
				DevicePictureBox item = senderT.SourceControl as DevicePictureBox;
				DevicePanel Parent = item.Parent as DevicePanel;
				for (int i = 0; i < senderT.Items.Count; i++)
					senderT.Items[i].Enabled = false;
				if (occupied(item.Address))
				{
					Parent.EnabledActions = DevicePanel.DeviceActions.VIEW | DevicePanel.DeviceActions.DELETE;
				}
				else
				{
					Parent.EnabledActions = DevicePanel.DeviceActions.NONE;
				}
				if (Parent.SelectionMode)
					Parent.EnabledActions |= DevicePanel.DeviceActions.RESET_SELECTION;
			}
			catch (System.Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Смена вкладки: набор кнопок панели устройств соответствует режиму показанного порта
		/// </summary>
		private void AdapterDevicesTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ind_palel = AdapterDevicesTabControl.SelectedIndex;
			CfgDataSet.modbus_adapterRow madap = bd_data.modbus_adapter.FindByaddress(fulladr);
			if (madap == null || MBdevtype == ZBUS.DEVICES.MODBUS_ADAPTER_RTU)
				return;
			string mode = null;
			if (AdapterDevicesTabControl.SelectedTab == Port2DevicesTabPage) mode = madap.port2_mode;
			if (AdapterDevicesTabControl.SelectedTab == Port3DevicesTabPage) mode = madap.port3_mode;
			if (mode == null)
				return;
			DeviceToolStrip.SuspendLayout();
			DeviceToolStrip.Items.Clear();
			if (MBdevtype == ZBUS.DEVICES.MODBUS_ADAPTERMB_RW)
				DeviceToolStrip.Items.Add(this.AddEPButton);
			else if (mode.CompareTo(default_mode) == 0)
				DeviceToolStrip.Items.AddRange(new ToolStripItem[] { this.AdapterToolStripButton, this.AddAcypButton });
			else
				DeviceToolStrip.Items.AddRange(new ToolStripItem[] { this.ModBusDeviceStripButton, this.AddFireAlertButton });
			DeviceToolStrip.ResumeLayout();
		}

		/// <summary>
		/// Открывает окно настроек ModBus-устройства, соответствующее его типу.
		/// Окно работает с копией данных; по OK копия становится данными адаптера.
		/// </summary>
		/// <param name="type">тип устройства</param>
		/// <param name="adr">адрес устройства на порту</param>
		/// <param name="port">порт адаптера</param>
		protected void UpdateDeviceData(MODBUS.MODBUSDEVICES type, ulong adr, string port)
		{
			try
			{
				DialogResult res;
				CfgDataSet data = (CfgDataSet)bd_data.Copy();
				if (MBdevtype == ZBUS.DEVICES.MODBUS_ADAPTER_RTU)
				{
					ModBusRTUDeviceEPForm f = new ModBusRTUDeviceEPForm(type, isindependent);
					f.BoardAddress = BoardAddress;
					f.AdapterAddress = AdapterAddress;
					f.DeviceAddress = (byte)adr;
					f.fulladr = fulladr;
					f.Port = port;
					f.DeviceData = data;
					res = f.ShowDialog();
					data = f.DeviceData;
				}
				else if (type == MODBUS.MODBUSDEVICES.EP4)
				{
					ModBusDeviceEPForm f = new ModBusDeviceEPForm(type, isindependent);
					f.BoardAddress = BoardAddress;
					f.AdapterAddress = AdapterAddress;
					f.DeviceAddress = (byte)adr;
					f.fulladr = fulladr;
					f.Port = port;
					f.DeviceData = data;
					res = f.ShowDialog();
					data = f.DeviceData;
				}
				else
				{
					// устройство в режиме Master имеет таблицу управления
					CfgDataSet.modbus_devicesRow row = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)adr, fulladr, port);
					if (row != null && row.mode == default_modeN)
					{
						ModBusDeviceMForm f = new ModBusDeviceMForm(type);
						f.BoardAddress = BoardAddress;
						f.AdapterAddress = AdapterAddress;
						f.DeviceAddress = adr;
						f.fulladr = fulladr;
						f.Port = port;
						f.DeviceData = data;
						res = f.ShowDialog();
						data = f.DeviceData;
					}
					else
					{
						ModBusDeviceSForm f = new ModBusDeviceSForm(type);
						f.BoardAddress = BoardAddress;
						f.AdapterAddress = AdapterAddress;
						f.DeviceAddress = adr;
						f.fulladr = fulladr;
						f.Port = port;
						f.DeviceData = data;
						res = f.ShowDialog();
						data = f.DeviceData;
					}
				}
				if (res == DialogResult.OK)
				{
					this.bd_data = data;
					SetChanges();
					PelreVikMain.AddUserLogEntry("ModBusAdapterForm: изменены настройки устройства ModBus " + port + " адрес " + adr.ToString());
				}
			}
			catch (System.Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
			this.Invalidate(true);
		}

		/// <summary>
		/// Закрытие формы: очистка панелей устройств
		/// </summary>
		private void ModBusAdapterForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			PelreVikMain.AddUserLogEntry("ModBusAdapterForm: закрытие формы");
			ClearForFormClosing(MBdevtype);
		}
	}
}
