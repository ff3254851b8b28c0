using System.Windows.Forms;
using OLCControl3.Support;
using Objects.Devices;
using Objects.Connections;
using ZTVLib.ZBUS;
using PushApp;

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
		private ToolStrip DeviceToolStrip;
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
		private DevicePanel Port2NetTableLayoutPanel;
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
		private ulong fulladr = 0;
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

		
	}
}
