/*
 * Edits the settings of one section device at a single address, all held in a CfgDataSet: one
 * ph_mapt row holds the device settings, the mapt_loops rows hold its circuits (fourteen are
 * created for a new device), and the devices, mapt_zones, mapt_blocks and tcp_ip rows hold its
 * registration, zone bindings and network data. The constructor fixes the full address and device
 * kind. The Shown handler fills the lists, creates default rows for a new device and calls
 * UpdateData to copy row values into the controls. After that, each control handler finds the row
 * by the full address, writes its value and calls SetChanges. Binding dialogs work on a copy that
 * is merged back only on OK, and OKBtn_Click validates before the form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IPAddressControl = CynoVio.IPAddressControlOld;
using CynoVio;

namespace PelreVik.PRM24
{
	public class FEMForm : FemForm
	{
		#region Constants

		/// <summary>
		/// Defaults written into a new ph_mapt row by FEMForm_Shown. DEFAULT_FIRE_DECISION is also
		/// the exact string that FireDecision_CheckedChanged stores and UpdateData compares
		/// against, so the three places must keep matching text.
		/// </summary>
		private const byte DEFAULT_EQUIPMENT_DURATION = 0;
		private const string DEFAULT_FIRE_DECISION = "по двум датчикам в любых шлейфах";
		private const byte DEFAULT_RESET_IGNORE_TIME = 5;
		private const byte DEFAULT_RESET_OFF_TIME = 5;
		private const byte DEFAULT_START_DELAY = 10;
		private const byte DEFAULT_START_DURATION = 5;
		private const ushort DEFAULT_START_INTERVAL_FOAM_WATER = 60;
		private const ushort DEFAULT_START_INTERVAL_GAS = 60;
		private const bool DEFAULT_WAIT_EQUIPMENT_CONFIRM = true;
		private const bool DEFAULT_WAIT_START_CONFIRM = true;
		private const byte DEFAULT_WAIT_START_CONFIRM_TIME = 180;
		private const bool DEFAULT_ACTIVATION_ON_RESET = false;

		#endregion Constants

		#region Fields

		/// <summary>
		/// Working copy of the configuration. It is created in the constructor and filled by
		/// callers through DeviceData before the form is shown. Most handlers return early while it
		/// is null.
		/// </summary>
		private CfgDataSet maptdata;
		/// <summary>
		/// Full device address, used as the key for every row lookup. Only its low byte can be
		/// edited; AddressNumericUpDown_ValueChanged replaces that byte and keeps the upper bytes.
		/// </summary>
		private ulong fulladr;
		/// <summary>
		/// Low byte of fulladr, as shown in AddressNumericUpDown.
		/// </summary>
		private int curadr;
		/// <summary>
		/// True when the form edits a device outside a panel. It hides OK/Cancel, offers the fixed
		/// zone list 0..255, blanks level_id for a new device, and makes SetChanges commit the
		/// dataset after every edit.
		/// </summary>
		private bool isindependent;
		/// <summary>
		/// When set, the zone list is the fixed 0..255 range, as in independent mode, instead of
		/// the zones from zones_f.
		/// </summary>
		private bool conc_device;
		private string filename;
		private ZBUS.DEVICES _type;
		/// <summary>
		/// Code passed to GetCBPRStringByNumCode for the group box caption. The Type setter reads
		/// it, so the caption shows this default until NumPr is set.
		/// </summary>
		private uint numPr = 5001u;
		/// <summary>
		/// Flag edited through the activation ZoneBindingForm and stored into row.PkpInZoneActivate
		/// only by OKBtn_Click.
		/// </summary>
		private bool pkpInZoneActivated = false;
		/// <summary>
		/// Designer component container; it is released in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion Fields

		#region Controls

		private Button NetActivationButton;
		private Label LoopIgnoreTimeLabel1;
		private GroupBox StartLoopsGroupBox;
		private CheckBox Loop13CheckBox;
		private CheckBox Loop12CheckBox;
		private Label LoopIgnoreTimeLabel2;
		private NumericUpDown LoopIgnoreTimeNumericUpDown;
		private Label LoopIgnoreTimeLabel;
		private Label LoopResetTimeLabel1;
		private Label LoopResetTimeLabel2;
		private NumericUpDown LoopResetTimeNumericUpDown;
		private Label LoopResetTimeLabel;
		private Label StartConfirmTimeLabel2;
		private GroupBox ExtinguishGroupBox;
		private Label EqDurationLabel;
		private NumericUpDown EqDurationNumericUpDown;
		private Label StartPulsesIntervalLabel;
		private NumericUpDown StartPulsesIntervalNumericUpDown;
		private Label StartPulsesDurationLabel;
		private NumericUpDown StartPulsesDurationNumericUpDown;
		private NumericUpDown EvTimeNumericUpDown;
		private Label EvTimeLabel;
		private CynoVio.FEMExtinguishControl FEMExtinguishControl;
		private NumericUpDown StartConfirmTimeNumericUpDown;
		private Label ControlZoneLabel;
		private RadioButton FD2inAnyRadioButton;
		private RadioButton FD2in3RadioButton;
		private RadioButton FD2in1RadioButton;
		private Label FireDecisionLabel;
		private CheckBox EquipmentConfirmCheckBox;
		private CheckBox StartConfirmCheckBox;
		private GroupBox SignalCircuitsGroupBox;
		private Button UserLoopSetupButton;
		private CheckBox Loop11CheckBox;
		private CheckBox Loop10CheckBox;
		private CheckBox Loop9CheckBox;
		private CheckBox Loop8CheckBox;
		private CheckBox Loop5ReaskCheckBox;
		private CheckBox Loop4ReaskCheckBox;
		private CheckBox Loop7CheckBox;
		private CheckBox Loop6CheckBox;
		private CheckBox Loop5CheckBox;
		private CheckBox Loop4CheckBox;
		private Label FEMAdrLabel;
		private GroupBox NotifyCircuitsGroupBox;
		private CheckBox Loop3CheckBox;
		private CheckBox Loop2CheckBox;
		private CheckBox Loop1CheckBox;
		private CheckBox Loop0CheckBox;
		private GroupBox FEMGroupBox;
		private NumericUpDown AddressNumericUpDown;
		private ComboBox ControlZoneComboBox;
		private Button CancelBtn;
		private Button OKBtn;
		private EditTextKodeByte TextTextBox;
		private Label TextLabel;
		private EditTextKodeByte Loop4TextBox;
		private EditTextKodeByte Loop5TextBox;
		private EditTextKodeByte Loop11TextBox;
		private EditTextKodeByte Loop10TextBox;
		private EditTextKodeByte Loop9TextBox;
		private EditTextKodeByte Loop8TextBox;
		private EditTextKodeByte Loop7TextBox;
		private EditTextKodeByte Loop6TextBox;
		private EditTextKodeByte Loop12TextBox;
		private EditTextKodeByte Loop13TextBox;
		private EditTextKodeByte Loop3TextBox;
		private EditTextKodeByte Loop2TextBox;
		private EditTextKodeByte Loop1TextBox;
		private EditTextKodeByte Loop0TextBox;
		private Label StartConfirmTimeLabel1;
		private Button BlockButton;
		private CheckBox Loop6ReaskCheckBox;
		private CheckBox ActivationOnResetCheckBox;
		private Button AddZoneButton;
		private CheckBox cbNR3;
		private CheckBox cbNZ3;
		private CheckBox cbNR2;
		private CheckBox cbNZ2;
		private CheckBox cbNR1;
		private CheckBox cbNZ1;
		private CheckBox cbNR4;
		private CheckBox cbNZ4;
		private CheckBox cbNR8;
		private CheckBox cbNZ8;
		private CheckBox cbNR7;
		private CheckBox cbNZ7;
		private ComboBox cbManegmentTO;
		private RadioButton rbStartReserve;
		private RadioButton rbPrimaryBallon;
		private GroupBox groupBox2;
		private RadioButton rbDefaultPower;
		private RadioButton rbPNZFire;
		private GroupBox groupBox1;
		private ComboBox cbFireEquipment;
		private Label label1;
		private Button NotificationButton;
		private Label lbTO;
		private NumericUpDown nudTO;
		private CheckBox cbTO;
		private Label label3;
		private Label label6;
		private Label label4;
		private CheckBox checkTO;
		private Label labelTO;
		private NumericUpDown numericUpDown1;
		private IPAddressControl ipMaskrdControl3;
		private IPAddressControl ipMaskrdControl2;
		private Label e_label5;
		private Label e_label4;
		private Label e_label3;
		private Label e_label2;
		private IPAddressControl ipAddressControl1;
		private TableLayoutPanel tableLayoutPanel1;
		private GroupBox groupBox3;
		private NumericUpDown numericUpDown2;
		private Label label5;
		private Label label2;

		#endregion Controls

		#region Properties

		/// <summary>
		/// Exposes the working dataset so callers can merge data in before showing the form and
		/// read the edits afterwards.
		/// </summary>
		public CfgDataSet DeviceData
		{
			get { return maptdata; }
		}

		/// <summary>
		/// Sets only the low byte, so an address 0x0102 shows as 2. The control accepts 1..60, and
		/// setting Value outside that range throws. The change goes through
		/// AddressNumericUpDown_ValueChanged, which rewrites fulladr and the devices row.
		/// </summary>
		public ulong DeviceAddress
		{
			set { AddressNumericUpDown.Value = (decimal) (value & 0xFF); }
		}

		/// <summary>
		/// Setting the file name also rebuilds the window caption with a prefix for the device
		/// kind. Kinds other than the three listed leave Text unchanged.
		/// </summary>
		public string TargetFile
		{
			get { return filename; }
			set
			{
				filename = value;
				switch (Type)
				{
					case ZBUS.DEVICES.FEM_FOAM:
						Text = "Посейдон-Н-СБ-П-E: " + value;
						break;
					case ZBUS.DEVICES.FEM_GAS:
						Text = "Посейдон-Н-СБ-Г-E: " + value;
						break;
					case ZBUS.DEVICES.FEM_WATER:
						Text = "Посейдон-Н-СБ-В-E: " + value;
						break;
				}
			}
		}

		/// <summary>
		/// Private setter called once from the constructor. It sets the group box caption and
		/// relabels the circuits for the device kind. For gas it renames several circuits and shows
		/// Loop6ReaskCheckBox. For water it unchecks and locks Loop1 and Loop2; their loop rows do
		/// not exist yet at that point, so only SetChanges runs.
		/// </summary>
		public ZBUS.DEVICES Type
		{
			get { return _type; }
			private set
			{
				_type = value;
				switch (_type)
				{
					case ZBUS.DEVICES.FEM_FOAM:
						FEMGroupBox.Text = string.Format("Посейдон-Н-СБ-П-Е {0}", ZBUS.ZBUSBase.GetCBPRStringByNumCode((ZBUS.NUM_PR_CB_TYPE) NumPr));
						break;
					case ZBUS.DEVICES.FEM_GAS:
						FEMGroupBox.Text = string.Format("Посейдон-Н-СБ-Г-Е {0}", ZBUS.ZBUSBase.GetCBPRStringByNumCode((ZBUS.NUM_PR_CB_TYPE) NumPr));
						Loop6CheckBox.Text = "ШС3: АПИ";
						Loop6ReaskCheckBox.Visible = true;
						Loop9CheckBox.Text = "ШС6: Пуск ОТВ";
						Loop12CheckBox.Text = "ПТ1: Пуск ПТ";
						Loop13CheckBox.Text = "ПТ2: Пуск ПТ";
						StartPulsesDurationLabel.Text = "Длительность импульсов, с:";
						StartPulsesIntervalLabel.Text = "Интервал между импульсами, с:";
						break;
					case ZBUS.DEVICES.FEM_WATER:
						FEMGroupBox.Text = string.Format("Посейдон-Н-СБ-В-Е {0}", ZBUS.ZBUSBase.GetCBPRStringByNumCode((ZBUS.NUM_PR_CB_TYPE) NumPr));
						Loop1CheckBox.Enabled = false;
						Loop1CheckBox.Checked = false;
						Loop1CheckBox.Text = "ОП2:";
						Loop2CheckBox.Enabled = false;
						Loop2CheckBox.Checked = false;
						Loop2CheckBox.Text = "ОП3:";
						break;
				}
			}
		}

		/// <summary>
		/// Setting NumPr repeats the per-kind caption and relabelling of the Type setter with the
		/// new code, so it may be set before or after construction. The text written for each kind
		/// is the same in both setters.
		/// </summary>
		public UInt32 NumPr
		{
			get
			{
				return numPr;
			}
			set
			{
				numPr = value;
				switch (_type)
				{
					case ZBUS.DEVICES.FEM_FOAM:
						FEMGroupBox.Text = string.Format("Посейдон-Н-СБ-П-Е {0}", ZBUS.ZBUSBase.GetCBPRStringByNumCode((ZBUS.NUM_PR_CB_TYPE)numPr));
						break;
					case ZBUS.DEVICES.FEM_GAS:
						FEMGroupBox.Text = string.Format("Посейдон-Н-СБ-Г-Е {0}", ZBUS.ZBUSBase.GetCBPRStringByNumCode((ZBUS.NUM_PR_CB_TYPE)numPr));
						Loop6CheckBox.Text = "ШС3: АПИ";
						Loop6ReaskCheckBox.Visible = true;
						Loop9CheckBox.Text = "ШС6: Пуск ОТВ";
						Loop12CheckBox.Text = "ПТ1: Пуск ПТ";
						Loop13CheckBox.Text = "ПТ2: Пуск ПТ";
						StartPulsesDurationLabel.Text = "Длительность импульсов, с:";
						StartPulsesIntervalLabel.Text = "Интервал между импульсами, с:";
						break;
					case ZBUS.DEVICES.FEM_WATER:
						FEMGroupBox.Text = string.Format("Посейдон-Н-СБ-В-Е {0}", ZBUS.ZBUSBase.GetCBPRStringByNumCode((ZBUS.NUM_PR_CB_TYPE)numPr));
						Loop1CheckBox.Enabled = false;
						Loop1CheckBox.Checked = false;
						Loop1CheckBox.Text = "ОП2:";
						Loop2CheckBox.Enabled = false;
						Loop2CheckBox.Checked = false;
						Loop2CheckBox.Text = "ОП3:";
						break;
				}
			}
		}

		/// <summary>
		/// Byte view of pkpInZoneActivated for the dataset column. Any nonzero value counts as
		/// true, so storing 0x05 and reading it back gives 0x01.
		/// </summary>
		public byte PkpInZoneActivated
		{
			get { return (byte)(pkpInZoneActivated ? 0x01 : 0x00); }
			set { if (value != 0x00) pkpInZoneActivated = true; else pkpInZoneActivated = false; }
		}

		#endregion Properties

		#region Class events

		/// <summary>
		/// Releases the designer components and the base form, then logs the managed heap size
		/// twice. The second call to GetTotalMemory(true) forces a full collection first, so the
		/// two log lines show memory before and after collection.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			PelreVikMain.AddUserLogEntry(string.Format("FEMForm: Dispose {0}", GC.GetTotalMemory(false)));
			GC.SuppressFinalize(this);
			PelreVikMain.AddUserLogEntry(string.Format("FEMForm: Dispose {0}", GC.GetTotalMemory(true)));
		}

		#endregion Class events

		/// <summary>
		/// Designer constructor. It only builds the controls; the dataset and address come from the
		/// other constructor.
		/// </summary>
		public FEMForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// fadr is the full device address. Only its low byte goes to the address box; for example,
		/// fadr 0x0710 gives curadr 0x10 = 16, which must fall in 1..60.
		/// </summary>
		public FEMForm(ulong fadr, bool isIndependent, bool conc_dev, ZBUS.DEVICES type) : this()
		{
			fulladr = fadr;
			curadr = (int) (fadr & 0xFF);

			// This runs before maptdata is created, so the ValueChanged handler triggered here
			// sees a null dataset and returns without touching any row. Moving the dataset
			// creation above this line would make it look up a devices row that does not exist
			// yet.
			AddressNumericUpDown.Value = curadr;

			filename = "";

			// Blocks the mouse wheel on these fields so scrolling the form cannot change a setting
			// by accident.
			ControlZoneComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
			StartConfirmTimeNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
			LoopResetTimeNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
			LoopIgnoreTimeNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
			EvTimeNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
			StartPulsesDurationNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
			StartPulsesIntervalNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
			EqDurationNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;

			maptdata = new CfgDataSet();
			conc_device = conc_dev;

			if (isIndependent)
			{
				// Independent mode hides OK/Cancel and shortens the window by 15 pixels to drop
				// the button row.
				Size = new Size(Size.Width, Size.Height - 15);
				OKBtn.Visible = false;
				CancelBtn.Visible = false;
				isindependent = true;
			}

			// Type is set last, after maptdata exists, because the water branch of its setter
			// toggles Loop1 and Loop2, whose handler reads the dataset.
			Type = type;
			PelreVikMain.AddUserLogEntry("FEMForm: создание формы");
		}

		/// <summary>
		/// Runs once when the form is shown, after the caller has merged data into maptdata. It
		/// fills the combo boxes, builds the zone list, makes sure the devices and ph_mapt rows
		/// exist (creating defaults for a new device), loads the controls through UpdateData, and
		/// finally adjusts visibility per device kind. Any exception is logged, not rethrown.
		/// </summary>
		private void FEMForm_Shown(object sender, EventArgs e)
		{
			try
			{
				int i = 0;
				// Builds the management list in enum order, except that the third and fourth
				// values trade places. For values A,B,C,D,E the list becomes A,B,D,C,E.
				Array notice = Enum.GetValues(typeof(ZBUS.MANAGEMENT_TO_NOTICES));
				List<ManagmentToNotice> listManagmentToNotice = new List<ManagmentToNotice>();
				for (int ind = 0; ind < notice.Length; ind++)
				{
					if (notice.Length >= 3 && ind == 2)
						listManagmentToNotice.Add(new ManagmentToNotice((ZBUS.MANAGEMENT_TO_NOTICES)notice.GetValue(ind + 1)));
					else
						if (notice.Length >= 3 && ind == 3)
						listManagmentToNotice.Add(new ManagmentToNotice((ZBUS.MANAGEMENT_TO_NOTICES)notice.GetValue(ind - 1)));
					else
						listManagmentToNotice.Add(new ManagmentToNotice((ZBUS.MANAGEMENT_TO_NOTICES)notice.GetValue(ind)));
				}
				// The change handler is detached while the list is bound and index 0 is selected,
				// so the default choice is not written into the row. UpdateData selects the stored
				// value and attaches the handler again.
				cbManegmentTO.SelectedIndexChanged -= new System.EventHandler(this.cbManegmentTO_SelectedIndexChanged);
				cbManegmentTO.DataSource = listManagmentToNotice;
				cbManegmentTO.DisplayMember = "Text";
				cbManegmentTO.ValueMember = "Text";
				cbManegmentTO.SelectedIndex = 0;

				Array events = Enum.GetValues(typeof(ZBUS.FIRE_EVENTABLE_NOTICES_HOCHIKI));
				List<FireEventableNoticeItemHochiki> fireEquipmentItems = new List<FireEventableNoticeItemHochiki>();
				for (int ind = 0; ind < events.Length; ind++)
				{
					fireEquipmentItems.Add(new FireEventableNoticeItemHochiki((ZBUS.FIRE_EVENTABLE_NOTICES_HOCHIKI)events.GetValue(ind)));
				}
				// Detached for the same reason as the management list; UpdateData attaches it
				// again after selecting the stored value.
				cbFireEquipment.SelectedIndexChanged -= new System.EventHandler(this.cbFireEquipment_SelectedIndexChanged);
				cbFireEquipment.DataSource = fireEquipmentItems;
				cbFireEquipment.DisplayMember = "Text";
				cbFireEquipment.ValueMember = "Text";
				cbFireEquipment.SelectedIndex = 0;
				
				object[] ArrZoneNumber;
				// Independent or concentrator devices may pick any zone 0..255. Otherwise the
				// choice is 0 plus the zones in zones_f in ascending number order.
				if (isindependent || conc_device)
				{
					ArrZoneNumber = new object[256];
					i = 0;
					for (; i < 256; i++)
						ArrZoneNumber[i] = (UInt16) (i);

					AddZoneButton.Enabled = false;
				}
				else
				{
					// The array has one slot per zone plus slot 0. Zones that have a ph_buns row
					// are skipped, which leaves null slots at the end; the fill loop below stops
					// at the first null. For example, zones 1, 2 and 3 with zone 2 bound give [0,
					// 1, 3, null].
					ArrZoneNumber = new object[maptdata.zones_f.Rows.Count + 1];
					ArrZoneNumber[i++] = 0;
					DataRow[] rows = maptdata.zones_f.Select("", "number ASC");

					foreach (CfgDataSet.zones_fRow zone in rows)
					{
						CfgDataSet.ph_bunsRow[] bunsRows =
							(CfgDataSet.ph_bunsRow[]) maptdata.ph_buns.Select("(zone = " + zone.number + ")");

						if (bunsRows.Length > 0) continue;
						ArrZoneNumber[i++] = zone.number;
					}

					AddZoneButton.Enabled = true;
				}

				// Index 0 is always the ZeroZone entry, which the zone handler stores as zone 0.
				// Real zones start at index 1, so slot 0 of the array is never copied.
				ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
				for (i = 1; i < ArrZoneNumber.Length && ArrZoneNumber[i] != null; i++)
				{
					ControlZoneComboBox.Items.Add(ArrZoneNumber[i]);
				}

				// A devices row is created if the caller supplied none, so the address handler and
				// later saving always find one.
				CfgDataSet.devicesRow devsRow = maptdata.devices.FindByaddress(fulladr);

				if (devsRow == null)
				{
					devsRow = CreateNewDev();
				}

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);

				// New device: fill every setting with defaults. The two combo fields take the
				// items selected above at index 0.
				if (row == null) // новый прибор
				{
					row = maptdata.ph_mapt.Newph_maptRow();
					row.address = fulladr;
					row.zone = 0x00;

					row.equipment_duration = DEFAULT_EQUIPMENT_DURATION;
					row.fire_decision = DEFAULT_FIRE_DECISION;
					row.modification = ZBUS.ZBUSBase.GetTypeStringByCodeP(Type);
					row.reset_ignore_time = DEFAULT_RESET_IGNORE_TIME;
					row.reset_off_time = DEFAULT_RESET_OFF_TIME;
					row.start_delay = DEFAULT_START_DELAY;
					row.start_duration = DEFAULT_START_DURATION;

					row.Fire_Equipment1 = ((FireEventableNoticeItemHochiki)cbFireEquipment.SelectedItem).Text;
					row.Managment_TO = ((ManagmentToNotice)cbManegmentTO.SelectedItem).Text;

					if (Type == ZBUS.DEVICES.FEM_GAS)
					{
						row.start_interval = DEFAULT_START_INTERVAL_GAS;
						row.activation_on_reset = DEFAULT_ACTIVATION_ON_RESET;
					}
					else
					{
						row.start_interval = DEFAULT_START_INTERVAL_FOAM_WATER;
						row.activation_on_reset = DEFAULT_ACTIVATION_ON_RESET;
					}

					row.user_notice_1 = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.EVENT_INPUT_ACTIVE);
					row.user_notice_2 = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.EVENT_INPUT_ACTIVE);
					row.user_notice_open_circuit = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FAULT_OPEN_CIRCUIT);
					row.user_notice_short_circuit = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FAULT_SHORT_CIRCUIT);
					row.qweryTimeOut = false;
					row.qweryTimeOutValue = 0x01;
					// Gas devices start without waiting for equipment confirmation; the other
					// kinds use the default.
					if (Type == ZBUS.DEVICES.FEM_GAS)
					{
						row.wait_equipment_confirm = false;
					}
					else
					{
						row.wait_equipment_confirm = DEFAULT_WAIT_EQUIPMENT_CONFIRM;
					}
					row.wait_start_confirm = DEFAULT_WAIT_START_CONFIRM;
					row.wait_start_confirm_time = DEFAULT_WAIT_START_CONFIRM_TIME;

					row.text = "Секционный прибор";
					maptdata.ph_mapt.Addph_maptRow(row);

					// Creates loop_number 1..14, matching check boxes Loop0..Loop13 (number minus
					// one). Numbers 5, 6, 7, 8 and 12 (ШС1–ШС4 and the user circuit ШС8) start
					// disabled and normally open. Number 11 (ШС7) starts disabled and normally
					// closed. Foam and water re-enable 7 (ШС3), and water disables 2 and 3, which
					// the Type setter has locked.
					for (int j = 1; j < 15; j++)
					{
						CfgDataSet.mapt_loopsRow mapt_loopsRow = maptdata.mapt_loops.Newmapt_loopsRow();
						mapt_loopsRow.enabled = true;

						if (j == 5 || j == 6 || j == 7 || j == 8 || j==12)
						{
							mapt_loopsRow.isnormalopen = true;
							mapt_loopsRow.isnormalclosed = false;
							mapt_loopsRow.enabled = false;
							// These assignments go to the device row, not the loop row. Because j
							// = 5 always passes here, all four user-circuit notices end as
							// NO_NOTICES for every new device.
							row.user_notice_1 = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
							row.user_notice_2 = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
							row.user_notice_open_circuit = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
							row.user_notice_short_circuit = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
						}

						if (j == 11)
						{
							mapt_loopsRow.enabled = false;
							mapt_loopsRow.isnormalopen = false;
							mapt_loopsRow.isnormalclosed = true;
						}

						if (Type == ZBUS.DEVICES.FEM_FOAM || Type == ZBUS.DEVICES.FEM_WATER)
						{
							if (j == 7)
							{
								mapt_loopsRow.enabled = true;
							}
						}

						if (Type == ZBUS.DEVICES.FEM_WATER)
						{
							if (j == 2 || j == 3)
							{
								mapt_loopsRow.enabled = false;
							}
						}

						mapt_loopsRow.loop_number = (byte) j;
						mapt_loopsRow.mapt_address = fulladr;
						mapt_loopsRow.reask = false;
						mapt_loopsRow.text = "Цепь " + j;
						mapt_loopsRow.Barrier_on_a_loop = false;
						maptdata.mapt_loops.Addmapt_loopsRow(mapt_loopsRow);
					}

					// Marks the new device as changed, so the caption gets a star even if the user
					// edits nothing.
					SetChanges();
				}
				else
				{
					// If reading the stored flag throws, both the form flag and the row fall back
					// to 0.
					try
					{
						PkpInZoneActivated = row.PkpInZoneActivate;
					}
					catch (Exception)
					{
						PkpInZoneActivated = 0x00;
						row.PkpInZoneActivate = 0x00;
					}
					
					// Если прибор уже был, то отключитть эту опцию
					if (Type == ZBUS.DEVICES.FEM_GAS)
					{
						// For an existing gas device the option is forced off. AcceptChanges keeps
						// this forced value from counting as a pending edit of the row.
						row.activation_on_reset = false;
						row.AcceptChanges();
					}
				}

				// Loading the controls fires their change handlers, which write the same values
				// back into the rows and call SetChanges.
				UpdateData();
				PelreVikMain.AddUserLogEntry("FEMForm: показ, адрес " + fulladr);

				// The foam and water kinds hide the normal-open/closed boxes of ШС3, and gas hides
				// the poll timeout controls. Both show checkTO with text for the kind, along with
				// its footnote label.
				switch (_type)
				{
					case ZBUS.DEVICES.FEM_WATER:
					case ZBUS.DEVICES.FEM_FOAM:
						cbNR3.Visible = false;
						cbNZ3.Visible = false;
						checkTO.Enabled = true;
						checkTO.Text = "*)Не активировать реле «Управление ТО» при утечке воды";
						checkTO.Visible = true;
						labelTO.Visible = true;
						break;
					case ZBUS.DEVICES.FEM_GAS:
						lbTO.Visible = nudTO.Visible = cbTO.Visible = false;
						checkTO.Enabled = true;
						checkTO.Text = "*)Не активировать реле «Управление ТО» при неисправности «Недостаточно ОТВ»";
						checkTO.Visible = true;
						labelTO.Visible = true;
						break;
				}
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Adds a devices row for fulladr. level_id is empty in independent mode and
		/// PH_PANEL_MASTER otherwise, and type is the string code of the device kind. The dataset
		/// is marked as changed.
		/// </summary>
		public CfgDataSet.devicesRow CreateNewDev()
		{
			CfgDataSet.devicesRow devsRow = null;

			devsRow = maptdata.devices.NewdevicesRow();
			devsRow.address = fulladr;
			if (isindependent)
				devsRow.level_id = "";
			else
				devsRow.level_id = "PH_PANEL_MASTER";
			devsRow.type = ZBUS.ZBUSBase.GetTypeStringByCodeP(Type);
			maptdata.devices.AdddevicesRow(devsRow);
			SetChanges();

			return devsRow;
		}

		/// <summary>
		/// Keeps the upper bytes of the full address and replaces the low byte. For example,
		/// 0x0102030405060710 with a new value of 5 becomes 0x0102030405060705. Only the devices
		/// row is moved to the new address. The ph_mapt, mapt_loops and tcp_ip rows keep their
		/// keys, and later lookups use the new fulladr.
		/// </summary>
		private void AddressNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.devicesRow devsRow = maptdata.devices.FindByaddress(fulladr);

				curadr = (int) AddressNumericUpDown.Value;
				fulladr = (fulladr & 0xFFFFFFFFFFFFFF00) + (ulong) curadr;

				devsRow.address = fulladr;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// SelectedIndex -1 occurs while the list is cleared or rebuilt; it is ignored so no row is
		/// written then.
		/// </summary>
		private void ControlZoneComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null || ControlZoneComboBox.SelectedIndex == -1)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				UInt16 oldZone = row.zone;

				// Index 0 is the ZeroZone entry and always stores zone 0. Other items are unboxed
				// as UInt16, so they must be stored as that type.
				if (ControlZoneComboBox.SelectedIndex == 0)
					row.zone = 0x00;
				else
					row.zone = (UInt16) ControlZoneComboBox.SelectedItem;

				// When the control zone changes, any activation or blocking binding of this device
				// to the new zone is deleted, so a device is never bound to its own control zone.
				// AcceptChanges commits the deletions right away.
				if (oldZone != row.zone)
				{
					CfgDataSet.mapt_zonesRow mapt_zonesRow = maptdata.mapt_zones.FindBymapt_addresszone_number(fulladr, row.zone);
					CfgDataSet.mapt_blocksRow mapt_blocksRow = maptdata.mapt_blocks.FindBymapt_addresszone_number(fulladr, row.zone);

					if (mapt_zonesRow != null)
						mapt_zonesRow.Delete();

					if (mapt_blocksRow != null)
						mapt_blocksRow.Delete();

					maptdata.mapt_zones.AcceptChanges();
					maptdata.mapt_blocks.AcceptChanges();
				}

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void TextTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.text = TextTextBox.Text;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Opens the activation binding dialog. The dialog gets a copy of the dataset whose changes
		/// are first accepted, so only edits made inside it are pending. On OK the copy is merged
		/// back along with the dialog's PkpInZoneActivated flag. On Cancel nothing from the dialog
		/// is kept.
		/// </summary>
		private void NetActivationButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Logs the zone 3 binding rows for this address, or "null" when absent, before the
				// dialog opens.
				UInt16 zoneNum1 = 3;
				CfgDataSet.mapt_zonesRow mapt_zonesRow1 = maptdata.mapt_zones.FindBymapt_addresszone_number(fulladr, zoneNum1);
				CfgDataSet.mapt_blocksRow mapt_blocksRow1 = maptdata.mapt_blocks.FindBymapt_addresszone_number(fulladr, zoneNum1);
				PelreVikMain.AddUserLogEntry(String.Format("NetActivationButton_Clic ->znum {0} adr {1} mb.Count {2} mz.Count {3}", zoneNum1, fulladr, (mapt_blocksRow1 == null) ? "null" : mapt_blocksRow1.condition, (mapt_zonesRow1 == null) ? "null" : mapt_zonesRow1.condition));

				if (maptdata == null)
					return;

				PelreVikMain.AddUserLogEntry("FEMForm: изменение привязок к зонам");

				ZoneBindingForm zoneBindingForm = new ZoneBindingForm();
				zoneBindingForm.BlockMode = ZoneType.ACTUATING;
				zoneBindingForm.BindMode = Type;
				zoneBindingForm.NumPr = numPr;
				zoneBindingForm.DescriptionText = "Укажите зоны и условия срабатывания\"Посейдон-Н-СБ\" по адресу " +
				                                  ZBUS.ZBUSBase.GetAddressString(fulladr);
				zoneBindingForm.PkpInZoneActivated = pkpInZoneActivated;

				zoneBindingForm.A2Address = fulladr;

				zoneBindingForm.DeviceData.Merge(maptdata);
				zoneBindingForm.DeviceData.AcceptChanges();
				if (zoneBindingForm.ShowDialog() == DialogResult.OK)
				{
					pkpInZoneActivated = zoneBindingForm.PkpInZoneActivated;
					maptdata.Merge(zoneBindingForm.DeviceData);
					SetChanges();
					PelreVikMain.AddUserLogEntry("FEMForm: подтверждение изменения привязок к зонам");
				}
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Opens the blocking binding dialog in the same copy-and-merge way as the activation
		/// dialog.
		/// </summary>
		private void BlockButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);

				if (row == null)
					return;

				// Bindings to the device's own control zone are deleted from maptdata before the
				// copy is made, so the dialog never shows them. These deletions stay in maptdata
				// whether the dialog ends with OK or Cancel.
				CfgDataSet.mapt_zonesRow mapt_zonesRow = maptdata.mapt_zones.FindBymapt_addresszone_number(fulladr, row.zone);
				CfgDataSet.mapt_blocksRow mapt_blocksRow = maptdata.mapt_blocks.FindBymapt_addresszone_number(fulladr, row.zone);

				if (mapt_zonesRow != null)
					mapt_zonesRow.Delete();

				if (mapt_blocksRow != null)
					mapt_blocksRow.Delete();

				PelreVikMain.AddUserLogEntry("FEMForm: изменение блокировок в зонах");

				ZoneBindingForm zoneBindingForm = new ZoneBindingForm();
				zoneBindingForm.BlockMode = ZoneType.BLOCKING;
				zoneBindingForm.BindMode = Type;
				zoneBindingForm.DescriptionText = "Укажите зоны и условия блокировок\"Посейдон-Н-СБ\" по адресу " +
				                                  ZBUS.ZBUSBase.GetAddressString(fulladr);
				zoneBindingForm.A2Address = fulladr;
				zoneBindingForm.DeviceData.Merge(maptdata);
				zoneBindingForm.DeviceData.AcceptChanges();

				if (zoneBindingForm.ShowDialog() == DialogResult.OK)
				{
					maptdata.Merge(zoneBindingForm.DeviceData);
					SetChanges();
					PelreVikMain.AddUserLogEntry("FEMForm: подтверждение изменения блокировок в зонах");
				}
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Wired to all three fire-decision radio buttons, so it runs for the button being
		/// unchecked as well as the one being checked. Each run stores the text of whichever button
		/// is currently checked.
		/// </summary>
		private void FireDecision_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);

				if (FD2in1RadioButton.Checked)
					row.fire_decision = "по двум датчикам в одном шлейфе";
				else if (FD2in3RadioButton.Checked)
					row.fire_decision = "по двум датчикам в разных шлейфах";
				else if (FD2inAnyRadioButton.Checked)
					row.fire_decision = DEFAULT_FIRE_DECISION;

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void EquipmentConfirmCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				// Waiting for equipment confirmation needs the ШС7 confirmation circuit, so
				// turning it on forces Loop10 on and locks it. Turning it off only unlocks Loop10.
				if (EquipmentConfirmCheckBox.Checked)
					Loop10CheckBox.Checked = true;

				Loop10CheckBox.Enabled = !EquipmentConfirmCheckBox.Checked;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.wait_equipment_confirm = EquipmentConfirmCheckBox.Checked;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void ActivationOnResetCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null) return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.activation_on_reset = ActivationOnResetCheckBox.Checked;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void StartConfirmCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				// The wait time can be edited only while start confirmation is on. While it is on,
				// Loop9 (ШС6) is locked in its current state.
				StartConfirmTimeNumericUpDown.Enabled = StartConfirmCheckBox.Checked;
				Loop9CheckBox.Enabled = !StartConfirmCheckBox.Checked;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.wait_start_confirm = StartConfirmCheckBox.Checked;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void StartConfirmTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.wait_start_confirm_time = (byte) StartConfirmTimeNumericUpDown.Value;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void LoopResetTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.reset_off_time = (byte) LoopResetTimeNumericUpDown.Value;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void LoopIgnoreTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.reset_ignore_time = (byte) LoopIgnoreTimeNumericUpDown.Value;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Shared handler for the circuit check boxes without their own handler. The loop index is
		/// parsed from the control name: "Loop12CheckBox" loses its leading L/o/p characters and
		/// trailing CheckBox characters, leaving "12". This works only while the digits sit between
		/// those two parts. It then updates dependent controls and enables the mapt_loops row with
		/// loop_number index + 1.
		/// </summary>
		private void LoopsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CheckBox currentCheckBox = sender as CheckBox;

				if (currentCheckBox.Checked)
				{
					PelreVikMain.AddUserLogEntry("FEMForm: разрешена работа шлейфа " + currentCheckBox.Text);
				}
				else
					PelreVikMain.AddUserLogEntry("FEMForm: запрещена работа шлейфа " + currentCheckBox.Text);

				int loopNum = int.Parse(currentCheckBox.Name.TrimStart("Loop".ToCharArray()).TrimEnd("CheckBox".ToCharArray()));

				// ШС6
				if (loopNum == 9)
				{
					if (currentCheckBox.Checked)
					{
						StartConfirmCheckBox.Enabled = true;
					}
					else
					{
						StartConfirmCheckBox.Checked = false;
						StartConfirmCheckBox.Enabled = false;
					}
				}

				// ШС7
				if (loopNum == 10)
				{
					if (currentCheckBox.Checked)
					{
						EquipmentConfirmCheckBox.Enabled = true;
					}
					else
					{
						EquipmentConfirmCheckBox.Checked = false;
						EquipmentConfirmCheckBox.Enabled = false;
					}

					cbNR7.Enabled = Loop10CheckBox.Checked;
					cbNZ7.Enabled = Loop10CheckBox.Checked;
				}

				// ШС4
				if (loopNum == 7)
				{
					cbNR4.Enabled = Loop7CheckBox.Checked;
					cbNZ4.Enabled = Loop7CheckBox.Checked;
				}


				// Matching reask and text controls are found by name with a deep search. Missing
				// ones are skipped, since not every circuit has a reask box.
				string checkBoxReask = "Loop" + loopNum + "ReaskCheckBox";
				Control[] reask = Controls.Find(checkBoxReask, true);
				if (reask != null && reask.Length > 0)
				{
					CheckBox reaskCheckBox = reask[0] as CheckBox;
					reaskCheckBox.Enabled = currentCheckBox.Checked;
				}

				string checkBoxText = "Loop" + loopNum + "TextBox";
				Control[] txtBox = Controls.Find(checkBoxText, true);
				if (txtBox != null && txtBox.Length > 0)
				{
					TextBox textBoxLoop = txtBox[0] as TextBox;
					textBoxLoop.Enabled = currentCheckBox.Checked;
				}

				// No row exists before the Shown handler creates the loops, so a change fired
				// during construction updates only the controls.
				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte) (loopNum + 1));

				if (loopsRow != null)
				{
					loopsRow.enabled = currentCheckBox.Checked;
				}

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// The user circuit ШС8 (loop_number 12) has its own handler because it also enables the
		/// settings button and its normal-open/closed boxes.
		/// </summary>
		private void Loop11CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				UserLoopSetupButton.Enabled = Loop11CheckBox.Checked;
				Loop11TextBox.Enabled = Loop11CheckBox.Checked;

				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte) (11 + 1));
				loopsRow.enabled = Loop11CheckBox.Checked;

				cbNR8.Enabled = Loop11CheckBox.Checked;
				cbNZ8.Enabled = Loop11CheckBox.Checked;

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Edits the four user-circuit notices in FEMUserLoopSetupForm. If reading io_shl_typ
		/// throws, the column is set to false.
		/// </summary>
		private void UserLoopSetupButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				PelreVikMain.AddUserLogEntry("FEMForm: изменение настроек пользовательского шлейфа");

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				FEMUserLoopSettingsForm form = new FEMUserLoopSettingsForm();
				bool tmpt = false;
				try
				{
					tmpt = row.io_shl_typ;
				}
				catch { row.io_shl_typ = false; }
				form.SL8_typ = tmpt;
				form.SL8OpenCircuitEvent = ZBUS.ZBUSBase.GetCodeByNoticeString(row.user_notice_open_circuit);
				// Enum.IsDefined with a string tests for a member name, so a short-circuit notice
				// that is not a member name of NORM_EVENTABLE_NOTICES_MaptSh8 is reset to
				// NO_NOTICES before the dialog reads it.
				if (!Enum.IsDefined(typeof (ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8), row.user_notice_short_circuit))
					row.user_notice_short_circuit = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);

				form.SL8ShortCircuitEvent = ZBUS.ZBUSBase.GetCodeByNoticeString(row.user_notice_short_circuit);
				form.SL8Threshold1Event = ZBUS.ZBUSBase.GetCodeByNoticeString(row.user_notice_1);
				// When the stored type flag is false but either threshold already sends a
				// FIRE_1..FIRE_3 event, the dialog opens with the type flag set.
				if (row.io_shl_typ == false && (form.SL8Threshold1Event == ZBUS.NOTICES.FIRE_1 ||
				                                form.SL8Threshold1Event == ZBUS.NOTICES.FIRE_2 ||
				                                form.SL8Threshold1Event == ZBUS.NOTICES.FIRE_3)) form.SL8_typ = true;
				form.SL8Threshold2Event = ZBUS.ZBUSBase.GetCodeByNoticeString(row.user_notice_2);
				if (row.io_shl_typ == false && (form.SL8Threshold2Event == ZBUS.NOTICES.FIRE_1 ||
				                                form.SL8Threshold2Event == ZBUS.NOTICES.FIRE_2 ||
				                                form.SL8Threshold2Event == ZBUS.NOTICES.FIRE_3)) form.SL8_typ = true;
				// Открываем форму с настройками пользовательского шлейфа
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Results are written only on OK. SetChanges and the confirmation log entry
					// below run whether or not the dialog was confirmed.
					row.user_notice_open_circuit = ZBUS.ZBUSBase.GetNoticeStringByCode(form.SL8OpenCircuitEvent);
					row.user_notice_short_circuit = ZBUS.ZBUSBase.GetNoticeStringByCode(form.SL8ShortCircuitEvent);
					row.user_notice_1 = ZBUS.ZBUSBase.GetNoticeStringByCode(form.SL8Threshold1Event);
					row.user_notice_2 = ZBUS.ZBUSBase.GetNoticeStringByCode(form.SL8Threshold2Event);
					row.io_shl_typ = form.SL8_typ;
				}

				SetChanges();

				PelreVikMain.AddUserLogEntry("FEMForm: подтверждение изменения настроек пользовательского шлейфа");
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Shared text handler. The name parse works as in LoopsCheckBox_CheckedChanged, so
		/// "Loop10TextBox" gives 10 and updates the text of loop_number 11.
		/// </summary>
		private void LoopsTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				TextBox currentTextBox = sender as TextBox;
				int loopNum = int.Parse(currentTextBox.Name.TrimStart("Loop".ToCharArray()).TrimEnd("TextBox".ToCharArray()));
				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte) (loopNum + 1));

				loopsRow.text = currentTextBox.Text;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// The delay is stored in the row and mirrored into FEMExtinguishControl so its timing
		/// diagram shows the new value.
		/// </summary>
		private void EvTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.start_delay = (byte) EvTimeNumericUpDown.Value;
				SetChanges();

				FEMExtinguishControl.EvacuationTime = row.start_delay;
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void StartPulsesDurationNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				// Stored as start_duration and mirrored into the diagram control; the value range
				// 1..255 fits a byte.
				row.start_duration = (byte) StartPulsesDurationNumericUpDown.Value;
				SetChanges();

				FEMExtinguishControl.StartImpulseDuration = (byte)row.start_duration;
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void StartPulsesIntervalNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				// Interval values up to 65280 fit the UInt16 column.
				row.start_interval = (UInt16) StartPulsesIntervalNumericUpDown.Value;
				SetChanges();

				FEMExtinguishControl.StartPulsesInterval = row.start_interval;
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void EqDurationNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null) return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.equipment_duration = (byte) EqDurationNumericUpDown.Value;
				SetChanges();

				FEMExtinguishControl.EquipmentImpulseDuration = (byte) EqDurationNumericUpDown.Value;
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Saves only when the base OKBtnClick accepts the TCP fields against the list of addresses
		/// built by AllbroadcastListForming. Each failed check below shows a message and sets
		/// DialogResult to None, so a modal dialog stays open. OK is set only when no check failed.
		/// </summary>
		private void OKBtn_Click(object sender, EventArgs e)
		{
			try
			{
				bool flag = false;
				if (maptdata == null)
				{
					return;
				}
				List<uint> broadcastedAddresses = new List<uint>();
				MainForm.AllbroadcastListForming(maptdata, broadcastedAddresses);
				if (!OKBtnClick(maptdata, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, broadcastedAddresses, sender, e))
					return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.PkpInZoneActivate = PkpInZoneActivated;
				#region Проверка заполнения основных полей
				if (row.zone == 0x00)
				{
					MessageBox.Show("Не указана зона контроля прибора.\r\nНевозможно сохранить данные.", @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					flag = true;
					DialogResult = DialogResult.None;
				}

				// Each of ШС1–ШС3 must have normally closed or normally open chosen. The paired
				// handlers keep the two boxes opposite, so both are clear only before a value is
				// loaded.
				if (!cbNZ1.Checked & !cbNR1.Checked)
				{
					MessageBox.Show(@"Для шлейфа ШC1: АПИ не задан тип.", @"Ошибка", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					flag = true;
					DialogResult = DialogResult.None;
				}
				if (!cbNZ2.Checked & !cbNR2.Checked)
				{
					MessageBox.Show(@"Для шлейфа ШС2: АПИ не задан тип.", @"Ошибка", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					flag = true;
					DialogResult = DialogResult.None;
				}
				if (!cbNZ3.Checked & !cbNR3.Checked)
				{
					MessageBox.Show(@"Для шлейфа ШС3: АПИ не задан тип.", @"Ошибка", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					flag = true;
					DialogResult = DialogResult.None;
				}
				#endregion

				if (!flag)
				{
					DialogResult = DialogResult.OK;
					PelreVikMain.AddUserLogEntry("FEMForm: сохранение данных формы");
				}
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Asks the main panel window to create a zone, merges its zones_f table, and rebuilds the
		/// zone list the same way the Shown handler does. Clearing the items fires the zone handler
		/// with index -1, which it ignores.
		/// </summary>
		private void AddZoneButton_Click(object sender, EventArgs e)
		{
			try
			{
				object selectedZone = ControlZoneComboBox.SelectedItem;

				if (MainForm.PHWindow == null)
				{
					MessageBox.Show(@"Ошибка при создании зоны контроля устройства.", @"Ошибка", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return;
				}

				int newZone = MainForm.PHWindow.CreateNewZone();
				maptdata.zones_f.Merge(MainForm.PHWindow.DeviceData.zones_f);

				int i = 0;
				object[] ArrZoneNumber;
				if (isindependent || conc_device)
				{
					ArrZoneNumber = new object[256];
					i = 0;
					for (; i < 256; i++)
						ArrZoneNumber[i] = (UInt16) (i);
				}
				else
				{
					ArrZoneNumber = new object[maptdata.zones_f.Rows.Count + 1];
					ArrZoneNumber[i++] = 0;
					DataRow[] rows = maptdata.zones_f.Select("", "number ASC");

					foreach (CfgDataSet.zones_fRow zone in rows)
					{
						CfgDataSet.ph_bunsRow[] bunsRows =
							(CfgDataSet.ph_bunsRow[]) maptdata.ph_buns.Select("(zone = " + zone.number + ")");

						if (bunsRows.Length > 0) continue;
						ArrZoneNumber[i++] = zone.number;
					}
				}

				ControlZoneComboBox.Items.Clear();
				ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);

				for (i = 1; i < ArrZoneNumber.Length && ArrZoneNumber[i] != null; i++)
				{
					ControlZoneComboBox.Items.Add(ArrZoneNumber[i]);
				}

				// FindString matches by prefix from the item after index 0. The list is ascending,
				// so zone 12 is found before 120. If no zone was created (0), the previous
				// selection is restored.
				if (newZone != 0)
				{
					int index = ControlZoneComboBox.FindString(newZone.ToString(), 0);
					ControlZoneComboBox.SelectedIndex = index;
				}
				else
					ControlZoneComboBox.SelectedItem = selectedZone;
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Locks the address box so the low byte of fulladr cannot be changed from the form.
		/// </summary>
		public void DenyAddressEdit()
		{
			AddressNumericUpDown.Enabled = false;
		}

		/// <summary>
		/// Copies the ph_mapt row and its loop rows into the controls. Each group has its own try
		/// block, so one missing or bad value is logged and the rest still load. Setting the
		/// controls fires their handlers, which write the same values back and mark the form
		/// changed.
		/// </summary>
		private void UpdateData()
		{
			try
			{
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);

				try
				{
					if (row.zone == 0x00)
						ControlZoneComboBox.SelectedItem = PelreVikMain.ZeroZone;
					else
						ControlZoneComboBox.SelectedItem = row.zone;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					if (row.fire_decision == "по двум датчикам в одном шлейфе")
						FD2in1RadioButton.Checked = true;
					else if (row.fire_decision == "по двум датчикам в разных шлейфах")
						FD2in3RadioButton.Checked = true;
					else if (row.fire_decision == DEFAULT_FIRE_DECISION)
						FD2inAnyRadioButton.Checked = true;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					EquipmentConfirmCheckBox.Checked = row.wait_equipment_confirm;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					StartConfirmCheckBox.Checked = row.wait_start_confirm;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					// Gas devices show the ПТ2 logic radio buttons instead of the
					// activation-on-reset option and the ПТ2 delay.
					if (Type == ZBUS.DEVICES.FEM_GAS)
					{
						ActivationOnResetCheckBox.Visible = false;
						ActivationOnResetCheckBox.Enabled = false;
						numericUpDown2.Visible = false;
						numericUpDown2.Enabled = false;
						label5.Visible = false;
						groupBox3.Text = "";
						label2.Visible = true;
						rbPrimaryBallon.Visible = true;
						rbStartReserve.Visible = true;
					}
					else
					{
						ActivationOnResetCheckBox.Enabled = true;
						ActivationOnResetCheckBox.Visible = true;
						numericUpDown2.Enabled = true;
						numericUpDown2.Visible = true;
						label5.Visible = true;
						label2.Visible = false;
						rbPrimaryBallon.Visible = false;
						rbStartReserve.Visible = false;
					}


					ActivationOnResetCheckBox.Checked = row.activation_on_reset;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				// If the delay cannot be read or shown, it is reset to 0 and shown as 0.
				try
				{
					numericUpDown2.Value = row.timeWaitPt2;
				}
				catch (Exception)
				{
					row.timeWaitPt2 = 0;
					numericUpDown2.Value = row.timeWaitPt2;
				}
				try
				{
					rbPrimaryBallon.Checked = !row.logic_of_operation_PT2;
					rbStartReserve.Checked = row.logic_of_operation_PT2;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}
				try
				{
					StartConfirmTimeNumericUpDown.Value = row.wait_start_confirm_time;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					LoopResetTimeNumericUpDown.Value = row.reset_off_time;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					LoopIgnoreTimeNumericUpDown.Value = row.reset_ignore_time;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					TextTextBox.Text = row.text;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				// обработка таймаута опроса
				try
				{
					cbTO.Checked = row.qweryTimeOut;
					nudTO.Value = row.qweryTimeOutValue;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				// «Управление ТО»
				try
				{
					// Selects the stored text by value, then attaches the handler that the Shown
					// handler detached, so later user choices are saved.
					cbManegmentTO.SelectedValue = row.Managment_TO;
					cbManegmentTO.SelectedIndexChanged += new System.EventHandler(this.cbManegmentTO_SelectedIndexChanged);
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				// Не включать «Управление ТО»:
				try
				{
					checkTO.Checked = row.DO_Managemrnt_TO;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					// The fixed text selects the power-reset option. Its handler is detached while
					// it is checked so the row is not rewritten during loading. Any other text
					// selects the matching relay item.
					if (row.Fire_Equipment1 == "Сброс питания извещателей")
					{
						rbDefaultPower.CheckedChanged -= new System.EventHandler(this.rbDefaultPower_CheckedChanged);
						rbDefaultPower.Checked = true;
						rbPNZFire.Checked = false;
						cbFireEquipment.SelectedIndex = 0;
						rbDefaultPower.CheckedChanged += new System.EventHandler(this.rbDefaultPower_CheckedChanged);
					}
					else
					{
						cbFireEquipment.SelectedValue = row.Fire_Equipment1;
					}
					cbFireEquipment.SelectedIndexChanged += new System.EventHandler(this.cbFireEquipment_SelectedIndexChanged);
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				// Each loop row is routed by loop_number minus one, the index in the control
				// names. Indexes 4–7 and 10–11 also carry normal-open/closed boxes: cbNR1/cbNZ1
				// for 4 up to cbNR4/cbNZ4 for 7, cbNR7/cbNZ7 for 10 and cbNR8/cbNZ8 for 11.
				CfgDataSet.mapt_loopsRow[] mapt_loopsRows = row.Getmapt_loopsRows();
				foreach (CfgDataSet.mapt_loopsRow mapt_loopsRow in mapt_loopsRows)
				{
					if (mapt_loopsRow.loop_number - 1 == 4)
					{
						try
						{
							Loop4CheckBox.Checked = mapt_loopsRow.enabled;
							Loop4ReaskCheckBox.Checked = mapt_loopsRow.reask;
							Loop4TextBox.Text = mapt_loopsRow.text;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}

						try
						{
							// When both flags are equal, isnormalopen is flipped so exactly one is
							// set. For example, both false makes the circuit normally open and
							// checks cbNR1.
							if (mapt_loopsRow.isnormalopen == mapt_loopsRow.isnormalclosed)
							{
								mapt_loopsRow.isnormalopen = !mapt_loopsRow.isnormalopen;
							}

							cbNR1.Checked = mapt_loopsRow.isnormalopen;
							cbNZ1.Checked = !cbNR1.Checked;

							mapt_loopsRow.Barrier_on_a_loop = false;
							mapt_loopsRow.Barrier_on_a_loop = false;

							Loop4ReaskCheckBox.Enabled = Loop4CheckBox.Checked;
							Loop4TextBox.Enabled = Loop4CheckBox.Checked;
							cbNR1.Enabled = Loop4CheckBox.Checked;
							cbNZ1.Enabled = Loop4CheckBox.Checked;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}
					}
					else if (mapt_loopsRow.loop_number - 1 == 5)
					{
						try
						{
							Loop5CheckBox.Checked = mapt_loopsRow.enabled;
							Loop5ReaskCheckBox.Checked = mapt_loopsRow.reask;
							Loop5TextBox.Text = mapt_loopsRow.text;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}

						try
						{
							if (mapt_loopsRow.isnormalopen == mapt_loopsRow.isnormalclosed)
							{
								mapt_loopsRow.isnormalopen = !mapt_loopsRow.isnormalopen;
							}

							cbNR2.Checked = mapt_loopsRow.isnormalopen;
							cbNZ2.Checked = !cbNR2.Checked;

							Loop5ReaskCheckBox.Enabled = Loop5CheckBox.Checked;
							Loop5TextBox.Enabled = Loop5CheckBox.Checked;
							cbNR2.Enabled = Loop5CheckBox.Checked;
							cbNZ2.Enabled = Loop5CheckBox.Checked;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}
					}
					else if (mapt_loopsRow.loop_number - 1 == 6)
					{
						try
						{
							Loop6CheckBox.Checked = mapt_loopsRow.enabled;
							Loop6ReaskCheckBox.Checked = mapt_loopsRow.reask;
							Loop6TextBox.Text = mapt_loopsRow.text;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}

						try
						{
							if (mapt_loopsRow.isnormalopen == mapt_loopsRow.isnormalclosed)
							{
								mapt_loopsRow.isnormalopen = !mapt_loopsRow.isnormalopen;
							}

							cbNR3.Checked = mapt_loopsRow.isnormalopen;
							cbNZ3.Checked = !cbNR3.Checked;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}

						try
						{
							Loop6ReaskCheckBox.Enabled = Loop6CheckBox.Checked;
							Loop6TextBox.Enabled = Loop6CheckBox.Checked;
							cbNR3.Enabled = Loop6CheckBox.Checked;
							cbNZ3.Enabled = Loop6CheckBox.Checked;
							// обработка таймаута опроса
							if (Loop6CheckBox.Checked)
							{
								if (!cbTO.Checked)
								{
									nudTO.Enabled = cbTO.Enabled = lbTO.Enabled = true;
									nudTO.Enabled = false;
								}
								else 
									nudTO.Enabled = cbTO.Enabled = lbTO.Enabled = true;
							}
							else
							{
								nudTO.Enabled = cbTO.Enabled = lbTO.Enabled = false;
							}
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}
					}
					else if (mapt_loopsRow.loop_number - 1 == 7)
					{
						try
						{
							Loop7CheckBox.Checked = mapt_loopsRow.enabled;
							Loop7TextBox.Text = mapt_loopsRow.text;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}

						try
						{
							if( mapt_loopsRow.isnormalopen == mapt_loopsRow.isnormalclosed )
							{
								mapt_loopsRow.isnormalopen = !mapt_loopsRow.isnormalopen;
							}

							cbNR4.Checked = mapt_loopsRow.isnormalopen;
							cbNZ4.Checked = !cbNR4.Checked;

							Loop7TextBox.Enabled = Loop7CheckBox.Checked;
							cbNR4.Enabled = Loop7CheckBox.Checked;
							cbNZ4.Enabled = Loop7CheckBox.Checked;
						}
						catch (Exception ex)
						{
							PelreVikMain.AddException(ex);
						}
					}
					else
					{
						// ШС5
						if (mapt_loopsRow.loop_number - 1 == 8)
						{
							try
							{
								Loop8CheckBox.Checked = mapt_loopsRow.enabled;
								Loop8TextBox.Text = mapt_loopsRow.text;
								Loop8TextBox.Enabled = Loop8CheckBox.Checked;
							}
							catch (Exception ex)
							{
								PelreVikMain.AddException(ex);
							}
						}

						// ШС6
						if (mapt_loopsRow.loop_number - 1 == 9)
						{
							try
							{
								Loop9CheckBox.Checked = mapt_loopsRow.enabled;
								Loop9TextBox.Text = mapt_loopsRow.text;
								Loop9TextBox.Enabled = Loop9CheckBox.Checked;
							}
							catch (Exception ex)
							{
								PelreVikMain.AddException(ex);
							}
						}
						// ШС7
						if (mapt_loopsRow.loop_number - 1 == 10)
						{
							try
							{
								Loop10CheckBox.Checked = mapt_loopsRow.enabled;
								Loop10TextBox.Text = mapt_loopsRow.text;
								// Equipment confirmation forces ШС7 on and locked, overriding the
								// stored enabled flag.
								if (EquipmentConfirmCheckBox.Checked)
								{
									Loop10CheckBox.Checked = true;
									Loop10CheckBox.Enabled = false;
								}
							}
							catch (Exception ex)
							{
								PelreVikMain.AddException(ex);
							}

							try
							{
								// For ШС7 the closed flag is flipped instead of the open flag, so
								// a row with both flags false loads as normally closed and checks
								// cbNZ7.
								if (mapt_loopsRow.isnormalopen == mapt_loopsRow.isnormalclosed)
								{
									mapt_loopsRow.isnormalclosed = !mapt_loopsRow.isnormalclosed;
								}

								cbNR7.Checked = mapt_loopsRow.isnormalopen;
								cbNZ7.Checked = !cbNR7.Checked;

								Loop10TextBox.Enabled = Loop10CheckBox.Checked;
								cbNR7.Enabled = Loop10CheckBox.Checked;
								cbNZ7.Enabled = Loop10CheckBox.Checked;
							}
							catch (Exception ex)
							{
								PelreVikMain.AddException(ex);
							}
						}

							// пользовательский ШС
						else if (mapt_loopsRow.loop_number - 1 == 11)
						{
							try
							{
								Loop11CheckBox.Checked = mapt_loopsRow.enabled;
								Loop11TextBox.Text = mapt_loopsRow.text;
							}
							catch (Exception ex)
							{
								PelreVikMain.AddException(ex);
							}

							try
							{
								// For the user circuit, both flags false loads as normally open:
								// isnormalopen becomes true and cbNR8 is checked.
								if (mapt_loopsRow.isnormalopen == mapt_loopsRow.isnormalclosed)
								{
									mapt_loopsRow.isnormalopen = !mapt_loopsRow.isnormalopen;
								}

								cbNZ8.Checked = mapt_loopsRow.isnormalclosed;
								cbNR8.Checked = !cbNZ8.Checked;

								mapt_loopsRow.Barrier_on_a_loop = false;

								Loop11TextBox.Enabled = Loop11CheckBox.Checked;
								cbNR8.Enabled = Loop11CheckBox.Checked;
								cbNZ8.Enabled = Loop11CheckBox.Checked;
							}
							catch (Exception ex)
							{
								PelreVikMain.AddException(ex);
							}
						}
						else
						{
							try
							{
								// Remaining indexes (0–3, 8–9, 12–13) are matched to controls by
								// name. For water devices, loop_number 2 and 3 are skipped, so the
								// locked ОП2/ОП3 boxes stay unchecked.
								Control[] flag = Controls.Find("Loop" + (mapt_loopsRow.loop_number - 1) + "CheckBox", true);
								if (_type != ZBUS.DEVICES.FEM_WATER || (mapt_loopsRow.loop_number != 2 && mapt_loopsRow.loop_number != 3))
								{
									if (flag != null && flag.Length > 0)
									{
										CheckBox loopCheckBox = flag[0] as CheckBox;
										loopCheckBox.Checked = mapt_loopsRow.enabled;
									}

									flag = Controls.Find("Loop" + (mapt_loopsRow.loop_number - 1) + "ReaskCheckBox", true);
									if (flag != null && flag.Length > 0)
									{
										CheckBox loopReaskCheckBox = flag[0] as CheckBox;
										loopReaskCheckBox.Checked = mapt_loopsRow.reask;
									}

									flag = Controls.Find("Loop" + (mapt_loopsRow.loop_number - 1) + "TextBox", true);
									if (flag != null && flag.Length > 0)
									{
										TextBox loopTextBox = flag[0] as TextBox;
										loopTextBox.Text = mapt_loopsRow.text;
									}
								}
							}
							catch (Exception ex)
							{
								PelreVikMain.AddException(ex);
							}
						}
					}
				}
				try
				{
					EvTimeNumericUpDown.Value = row.start_delay;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					StartPulsesDurationNumericUpDown.Value = row.start_duration;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					// Stored intervals above the control maximum are shown as the maximum, so
					// 65535 appears as 65280. The handler then writes 65280 back to the row.
					if (row.start_interval > StartPulsesIntervalNumericUpDown.Maximum)
						StartPulsesIntervalNumericUpDown.Value = StartPulsesIntervalNumericUpDown.Maximum;
					else
						StartPulsesIntervalNumericUpDown.Value = row.start_interval;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				try
				{
					// After the timing fields are loaded, the diagram control gets all four values
					// at once.
					EqDurationNumericUpDown.Value = row.equipment_duration;
					FEMExtinguishControl.EvacuationTime = (byte) EvTimeNumericUpDown.Value;
					FEMExtinguishControl.EquipmentImpulseDuration = (byte) EqDurationNumericUpDown.Value;
					FEMExtinguishControl.StartImpulseDuration = (byte) StartPulsesDurationNumericUpDown.Value;
					FEMExtinguishControl.StartPulsesInterval = (int) StartPulsesIntervalNumericUpDown.Value;
				}
				catch (Exception ex)
				{
					PelreVikMain.AddException(ex);
				}

				// Only the E variant shows the TCP fields. Their row from tcp_ip is kept in the
				// base class field b_tcp_row, which the Leave handlers below create when it is
				// missing.
				if (IsEForm)
				{
					TcpInterfaceEnabled(true);

					b_tcp_row = maptdata.tcp_ip.FindByaddress(fulladr);
					SetTcpValue(ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null);

				}
				else TcpInterfaceEnabled(false);

				UInt16 zoneNum1 = 3;
				CfgDataSet.mapt_zonesRow mapt_zonesRow1 = maptdata.mapt_zones.FindBymapt_addresszone_number(fulladr, zoneNum1);
				CfgDataSet.mapt_blocksRow mapt_blocksRow1 = maptdata.mapt_blocks.FindBymapt_addresszone_number(fulladr, zoneNum1);
				PelreVikMain.AddUserLogEntry(String.Format("UpdateData ->znum {0} adr {1} mb.Count {2} mz.Count {3}", zoneNum1, fulladr, (mapt_blocksRow1 == null) ? "null" : mapt_blocksRow1.condition, (mapt_zonesRow1 == null) ? "null" : mapt_zonesRow1.condition));
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Shows or hides, and enables or disables, the four TCP labels and inputs together.
		/// </summary>
		public void TcpInterfaceEnabled(bool enabl)
		{
			e_label2.Visible = enabl;
			e_label3.Visible = enabl;
			e_label4.Visible = enabl;
			e_label5.Visible = enabl;

			ipAddressControl1.Visible = enabl;
			ipMaskrdControl2.Visible = enabl;
			ipMaskrdControl3.Visible = enabl;
			numericUpDown1.Visible = enabl;

			ipAddressControl1.Enabled = enabl;
			ipMaskrdControl2.Enabled = enabl;
			ipMaskrdControl3.Enabled = enabl;
			numericUpDown1.Enabled = enabl;
		}

		/// <summary>
		/// Removes the trailing star that SetChanges adds to the caption.
		/// </summary>
		public void ResetChanges()
		{
			Text = Text.TrimEnd("*".ToCharArray());
		}

		/// <summary>
		/// Marks unsaved edits with a single trailing star; trimming first keeps repeated calls
		/// from adding more stars. In independent mode the dataset is also committed, so no changes
		/// stay pending.
		/// </summary>
		public void SetChanges()
		{
			try
			{
				Text = Text.TrimEnd("*".ToCharArray()) + "*";

				if (isindependent)
					maptdata.AcceptChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// ШС1 is loop index 4 (loop_number 5). Its reask, text and normal-open/closed controls
		/// follow the circuit state, and the int overload of ApplyChangesToLoop stores the enabled
		/// flag.
		/// </summary>
		private void Loop4CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (Loop4CheckBox.Checked)
				{
					PelreVikMain.AddUserLogEntry("FEMForm: разрешена работа шлейфа " + Loop4CheckBox.Text);
				}
				else
					PelreVikMain.AddUserLogEntry("FEMForm: запрещена работа шлейфа " + Loop4CheckBox.Text);

				Loop4ReaskCheckBox.Enabled = Loop4CheckBox.Checked;
				Loop4TextBox.Enabled = Loop4CheckBox.Checked;
				cbNR1.Enabled = Loop4CheckBox.Checked;
				cbNZ1.Enabled = Loop4CheckBox.Checked;

				ApplyChangesToLoop(4, Loop4CheckBox.Checked, 0);
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void Loop5CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (Loop5CheckBox.Checked)
				{
					PelreVikMain.AddUserLogEntry("FEMForm: разрешена работа шлейфа " + Loop5CheckBox.Text);
				}
				else
					PelreVikMain.AddUserLogEntry("FEMForm: запрещена работа шлейфа " + Loop5CheckBox.Text);

				Loop5ReaskCheckBox.Enabled = Loop5CheckBox.Checked;
				Loop5TextBox.Enabled = Loop5CheckBox.Checked;
				cbNR2.Enabled = Loop5CheckBox.Checked;
				cbNZ2.Enabled = Loop5CheckBox.Checked;

				ApplyChangesToLoop(5, Loop5CheckBox.Checked, 0);
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// ШС3 is loop index 6. Besides its own controls, it gates the poll timeout: turning it off
		/// disables all timeout controls, and turning it on enables the value field only if the
		/// timeout box is checked.
		/// </summary>
		private void Loop6CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (Loop6CheckBox.Checked)
				{
					PelreVikMain.AddUserLogEntry("FEMForm: разрешена работа шлейфа " + Loop6CheckBox.Text);
				}
				else
					PelreVikMain.AddUserLogEntry("FEMForm: запрещена работа шлейфа " + Loop6CheckBox.Text);

				Loop6ReaskCheckBox.Enabled = Loop6CheckBox.Checked;
				Loop6TextBox.Enabled = Loop6CheckBox.Checked;
				cbNR3.Enabled = Loop6CheckBox.Checked;
				cbNZ3.Enabled = Loop6CheckBox.Checked;

				// обработка таймаута опроса
				cbTO.Enabled = Loop6CheckBox.Checked;
				lbTO.Enabled = Loop6CheckBox.Checked;
				if (Loop6CheckBox.Checked) { if (cbTO.Checked) nudTO.Enabled = true; }
				else nudTO.Enabled = cbTO.Enabled = lbTO.Enabled = Loop6CheckBox.Checked;

				ApplyChangesToLoop(6, Loop6CheckBox.Checked, 0);
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Each NZ/NR pair is kept opposite. Setting the partner raises the partner's handler,
		/// which sets this box to the value it already has, so no further event fires and the loop
		/// ends. Both handlers store (closed, open) into the same loop row.
		/// </summary>
		private void cbNZ1_CheckedChanged(object sender, EventArgs e)
		{
			cbNR1.Checked = !cbNZ1.Checked;
			ApplyChangesToLoop(4, cbNZ1.Checked, cbNR1.Checked);
		}

		private void cbNR1_CheckedChanged(object sender, EventArgs e)
		{
			cbNZ1.Checked = !cbNR1.Checked;
			ApplyChangesToLoop(4, cbNZ1.Checked, cbNR1.Checked);
		}

		private void cbNZ2_CheckedChanged(object sender, EventArgs e)
		{
			cbNR2.Checked = !cbNZ2.Checked;
			ApplyChangesToLoop(5, cbNZ2.Checked, cbNR2.Checked);
		}

		private void cbNR2_CheckedChanged(object sender, EventArgs e)
		{
			cbNZ2.Checked = !cbNR2.Checked;
			ApplyChangesToLoop(5, cbNZ2.Checked, cbNR2.Checked);
		}

		private void cbNZ3_CheckedChanged(object sender, EventArgs e)
		{
			cbNR3.Checked = !cbNZ3.Checked;
			ApplyChangesToLoop(6, cbNZ3.Checked, cbNR3.Checked);
		}

		private void cbNR3_CheckedChanged(object sender, EventArgs e)
		{
			cbNZ3.Checked = !cbNR3.Checked;
			ApplyChangesToLoop(6, cbNZ3.Checked, cbNR3.Checked);
		}

		private void cbNZ4_CheckedChanged(object sender, EventArgs e)
		{
			cbNR4.Checked = !cbNZ4.Checked;
			ApplyChangesToLoop(7, cbNZ4.Checked, cbNR4.Checked);
		}

		private void cbNR4_CheckedChanged(object sender, EventArgs e)
		{
			cbNZ4.Checked = !cbNR4.Checked;
			ApplyChangesToLoop(7, cbNZ4.Checked, cbNR4.Checked);
		}

		private void cbNZ7_CheckedChanged(object sender, EventArgs e)
		{
			cbNR7.Checked = !cbNZ7.Checked;
			ApplyChangesToLoop(10, cbNZ7.Checked, cbNR7.Checked);
		}

		private void cbNR7_CheckedChanged(object sender, EventArgs e)
		{
			cbNZ7.Checked = !cbNR7.Checked;
			ApplyChangesToLoop(10, cbNZ7.Checked, cbNR7.Checked);
		}

		private void cbNZ8_CheckedChanged(object sender, EventArgs e)
		{
			cbNR8.Checked = !cbNZ8.Checked;
			ApplyChangesToLoop(11, cbNZ8.Checked, cbNR8.Checked);
		}

		private void cbNR8_CheckedChanged(object sender, EventArgs e)
		{
			cbNZ8.Checked = !cbNR8.Checked;
			ApplyChangesToLoop(11, cbNZ8.Checked, cbNR8.Checked);
		}

		/// <summary>
		/// The bool overload stores the reask flag of the loop row.
		/// </summary>
		private void Loop4ReaskCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ApplyChangesToLoop(4, Loop4ReaskCheckBox.Checked);
		}

		private void Loop5ReaskCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ApplyChangesToLoop(5, Loop5ReaskCheckBox.Checked);
		}

		private void Loop6ReaskCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ApplyChangesToLoop(6, Loop6ReaskCheckBox.Checked);
		}

		/// <summary>
		/// Stores the enabled flag of loop_number num + 1. The third argument is not read; it only
		/// selects this overload over the reask one.
		/// </summary>
		private void ApplyChangesToLoop(int num, bool enabled, int y)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte) (num + 1));
				loopsRow.enabled = enabled;

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Stores the text of loop_number num + 1. Used by Loop4TextBox; the other text boxes go
		/// through the shared handler.
		/// </summary>
		private void ApplyChangesToLoop(int num, string text)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte) (num + 1));
				loopsRow.text = text;

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void ApplyChangesToLoop(int num, bool reask)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte) (num + 1));
				loopsRow.reask = reask;

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Stores the barrier flag of loop_number num + 1.
		/// </summary>
		private void ApplyChangesEXBToLoop(int num, bool EXB)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte)(num + 1));
				loopsRow.Barrier_on_a_loop = EXB;

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Stores both contact flags of loop_number num + 1. Callers pass the NZ box as closed and
		/// the NR box as open.
		/// </summary>
		private void ApplyChangesToLoop(int num, bool isNormalClosed, bool isNormalOpen)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.mapt_loopsRow loopsRow = maptdata.mapt_loops.FindBymapt_addressloop_number(fulladr, (byte) (num + 1));
				loopsRow.isnormalclosed = isNormalClosed;
				loopsRow.isnormalopen = isNormalOpen;

				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void Loop4TextBox_TextChanged(object sender, EventArgs e)
		{
			ApplyChangesToLoop(4, Loop4TextBox.Text);
		}

		/// <summary>
		/// The two ПТ2 logic buttons mirror each other, and the row stores true for reserve start.
		/// Choosing the main cylinders unlocks the user circuit box.
		/// </summary>
		private void rbPrimaryBallon_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				rbStartReserve.Checked = !rbPrimaryBallon.Checked;
				row.logic_of_operation_PT2 = rbStartReserve.Checked;
				SetChanges();

				Loop11CheckBox.Enabled = true;
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Reserve start forces the user circuit ШС8 on and locks it, so its enabled flag is saved
		/// as true.
		/// </summary>
		private void rbStartReserve_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				rbPrimaryBallon.Checked = !rbStartReserve.Checked;
				row.logic_of_operation_PT2 = rbStartReserve.Checked;
				SetChanges();

				Loop11CheckBox.Checked = true;
				Loop11CheckBox.Enabled = false;
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Paired with rbDefaultPower so exactly one is checked. The relay list can be used only in
		/// this mode, and the current list item is stored when one is selected.
		/// </summary>
		private void rbPNZFire_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				cbFireEquipment.Enabled = rbPNZFire.Checked;
				rbDefaultPower.Checked = !rbPNZFire.Checked;
				if (rbPNZFire.Checked)
				{
					if (cbFireEquipment.SelectedItem == null)
						return;
					if (cbFireEquipment.SelectedIndex == -1)
						return;
					CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
					if (row == null)
						return;
					
					row.Fire_Equipment1 = ((FireEventableNoticeItemHochiki)cbFireEquipment.SelectedItem).Text;
					SetChanges();
					PelreVikMain.AddUserLogEntry("FEMForm: изменилось включение реле\"Пожар/Оборудование1\" на " + row.Fire_Equipment1);
				}

			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Stores the fixed power-reset text, the same string UpdateData compares against to select
		/// this option on load.
		/// </summary>
		private void rbDefaultPower_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				cbFireEquipment.Enabled = !rbDefaultPower.Checked;
				rbPNZFire.Checked = !rbDefaultPower.Checked;
				if (rbDefaultPower.Checked)
				{
					CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
					if (row == null)
						return;
					row.Fire_Equipment1 = "Сброс питания извещателей";
					SetChanges();
					PelreVikMain.AddUserLogEntry("FEMForm: изменилось включение реле\"Пожар/Оборудование1\" на " + row.Fire_Equipment1);
				}
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Attached only after UpdateData selects the stored value, so loading does not rewrite the
		/// row.
		/// </summary>
		private void cbManegmentTO_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (cbManegmentTO.SelectedIndex == -1) 
					return;
				if (cbManegmentTO.SelectedItem == null)
					return;
				if (maptdata == null)
					return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				if (row == null)
					return;
				row.Managment_TO = ((ManagmentToNotice)cbManegmentTO.SelectedItem).Text;
				SetChanges();
				PelreVikMain.AddUserLogEntry("FEMForm: изменилось включение реле\"управление ТО\" на " + row.Managment_TO);
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Stores the selected relay item. The guards at the start test the management combo box's
		/// selection, not this one.
		/// </summary>
		private void cbFireEquipment_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (cbManegmentTO.SelectedIndex == -1)
					return;
				if (cbManegmentTO.SelectedItem == null)
					return;

				if (maptdata == null)
					return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				if (row == null)
					return;
				row.Fire_Equipment1 = ((FireEventableNoticeItemHochiki)cbFireEquipment.SelectedItem).Text;
				SetChanges();
				PelreVikMain.AddUserLogEntry("FEMForm: изменилось включение реле\"Пожар/Оборудование1\" на " + row.Fire_Equipment1);

			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Opens the fire notification binding dialog for the ОП4 circuit, using the copy-and-merge
		/// scheme of the other binding dialogs.
		/// </summary>
		private void NotificationButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				PelreVikMain.AddUserLogEntry("FEMForm: изменение привязок к зонам");

				ZoneBindingForm zoneBindingForm = new ZoneBindingForm();
				zoneBindingForm.BlockMode = ZoneType.NOTIFICATION;
				zoneBindingForm.BindMode = Type;
				zoneBindingForm.DescriptionText = "Укажите зоны активации цепи ОП4\"Посейдон-Н-СБ\" по адресу " + ZBUS.ZBUSBase.GetAddressString(fulladr);

				zoneBindingForm.A2Address = fulladr;

				zoneBindingForm.DeviceData.Merge(maptdata);
				zoneBindingForm.DeviceData.AcceptChanges();
				if (zoneBindingForm.ShowDialog() == DialogResult.OK)
				{
					maptdata.Merge(zoneBindingForm.DeviceData);
					SetChanges();
					PelreVikMain.AddUserLogEntry("FEMForm: подтверждение изменения привязок к зонам");
				}
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Enables the value field and its label before the dataset check, so the controls respond
		/// even when there is no row to update.
		/// </summary>
		private void cbTO_CheckedChanged(object sender, EventArgs e)
		{
			nudTO.Enabled = lbTO.Enabled = cbTO.Checked;
			try
			{

				if (maptdata == null)
					return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.qweryTimeOut = cbTO.Checked;
				SetChanges();
				
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void nudTO_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;
				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.qweryTimeOutValue = (byte)nudTO.Value;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		private void checkTO_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (checkTO.Checked)
					PelreVikMain.AddUserLogEntry("FEMForm: запрет на активацию реле включен " + checkTO.Text);
				else
					PelreVikMain.AddUserLogEntry("FEMForm: запрет на активацию реле выключен " + checkTO.Text);

				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.DO_Managemrnt_TO = checkTO.Checked;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Commits the IP address field through the base Work_Leave with field number 1. When no
		/// tcp_ip row exists yet, a new row for fulladr is filled and then added to the table.
		/// </summary>
		private void ipAddressControl1_Leave(object sender, EventArgs e)
		{
			if (b_tcp_row != null) Work_Leave(1, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
			else
			{
				b_tcp_row = maptdata.tcp_ip.Newtcp_ipRow();
				b_tcp_row.address = fulladr;

				Work_Leave(1, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
				maptdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
			}
		}
		
		/// <summary>
		/// Same as the IP address field, for field number 2.
		/// </summary>
		private void ipMaskrdControl2_Leave(object sender, EventArgs e)
		{
			if (b_tcp_row != null) Work_Leave(2, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
			else
			{
				b_tcp_row = maptdata.tcp_ip.Newtcp_ipRow();
				b_tcp_row.address = fulladr;

				Work_Leave(2, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
				maptdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
			}
		}

		/// <summary>
		/// Same as the IP address field, for field number 3.
		/// </summary>
		private void ipMaskrdControl3_Leave(object sender, EventArgs e)
		{
			if (b_tcp_row != null) Work_Leave(3, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
			else
			{
				b_tcp_row = maptdata.tcp_ip.Newtcp_ipRow();
				b_tcp_row.address = fulladr;

				Work_Leave(3, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
				maptdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
			}
		}

		/// <summary>
		/// Same as the IP address field, for field number 4, the port box.
		/// </summary>
		private void numericUpDown1_Leave(object sender, EventArgs e)
		{
			if (b_tcp_row != null) Work_Leave(4, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
			else
			{
				b_tcp_row = maptdata.tcp_ip.Newtcp_ipRow();
				b_tcp_row.address = fulladr;

				Work_Leave(4, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
				maptdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
			}
		}

		/// <summary>
		/// Lets the base Work_Enter prepare field number 3 when focus arrives.
		/// </summary>
		private void ipMaskrdControl3_Enter(object sender, EventArgs e)
		{
			Work_Enter(3, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
		}

		/// <summary>
		/// Stores the ПТ2 delay, 0..255 seconds, as a byte.
		/// </summary>
		private void numericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (maptdata == null)
					return;

				CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr);
				row.timeWaitPt2 = (byte) numericUpDown2.Value;
				SetChanges();
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// Wired to FormClosed, despite its name. It logs the close and disposes the form at once.
		/// </summary>
		private void FEMForm_FormClosing(object sender, FormClosedEventArgs e)
		{
			PelreVikMain.AddUserLogEntry("FEMForm: Закрытие формы");
			Dispose(true);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout. Loop4–Loop6 and Loop11 have their own check box handlers; the other
		/// circuit boxes share LoopsCheckBox_CheckedChanged. All circuit text boxes except
		/// Loop4TextBox share LoopsTextBox_TextChanged, which relies on the LoopN control names set
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEMForm));
			NetActivationButton = new Button();
			LoopIgnoreTimeLabel1 = new Label();
			StartLoopsGroupBox = new GroupBox();
			Loop13TextBox = new EditTextKodeByte();
			Loop12TextBox = new EditTextKodeByte();
			Loop13CheckBox = new CheckBox();
			Loop12CheckBox = new CheckBox();
			groupBox3 = new GroupBox();
			rbPrimaryBallon = new RadioButton();
			rbStartReserve = new RadioButton();
			numericUpDown2 = new NumericUpDown();
			ActivationOnResetCheckBox = new CheckBox();
			label5 = new Label();
			label2 = new Label();
			LoopIgnoreTimeLabel2 = new Label();
			LoopIgnoreTimeNumericUpDown = new NumericUpDown();
			LoopIgnoreTimeLabel = new Label();
			LoopResetTimeLabel1 = new Label();
			LoopResetTimeLabel2 = new Label();
			LoopResetTimeNumericUpDown = new NumericUpDown();
			LoopResetTimeLabel = new Label();
			StartConfirmTimeLabel2 = new Label();
			ExtinguishGroupBox = new GroupBox();
			groupBox2 = new GroupBox();
			cbFireEquipment = new ComboBox();
			rbDefaultPower = new RadioButton();
			rbPNZFire = new RadioButton();
			groupBox1 = new GroupBox();
			checkTO = new CheckBox();
			label1 = new Label();
			EqDurationNumericUpDown = new NumericUpDown();
			EqDurationLabel = new Label();
			cbManegmentTO = new ComboBox();
			StartPulsesIntervalLabel = new Label();
			StartPulsesIntervalNumericUpDown = new NumericUpDown();
			StartPulsesDurationLabel = new Label();
			StartPulsesDurationNumericUpDown = new NumericUpDown();
			EvTimeNumericUpDown = new NumericUpDown();
			EvTimeLabel = new Label();
			FEMExtinguishControl = new CynoVio.FEMExtinguishControl();
			StartConfirmTimeNumericUpDown = new NumericUpDown();
			ControlZoneLabel = new Label();
			FD2inAnyRadioButton = new RadioButton();
			FD2in3RadioButton = new RadioButton();
			FD2in1RadioButton = new RadioButton();
			FireDecisionLabel = new Label();
			EquipmentConfirmCheckBox = new CheckBox();
			StartConfirmCheckBox = new CheckBox();
			SignalCircuitsGroupBox = new GroupBox();
			label6 = new Label();
			label4 = new Label();
			label3 = new Label();
			cbNR8 = new CheckBox();
			cbNZ8 = new CheckBox();
			cbNR7 = new CheckBox();
			cbNZ7 = new CheckBox();
			cbNR4 = new CheckBox();
			cbNZ4 = new CheckBox();
			cbNR3 = new CheckBox();
			cbNZ3 = new CheckBox();
			cbNR2 = new CheckBox();
			cbNZ2 = new CheckBox();
			cbNR1 = new CheckBox();
			cbNZ1 = new CheckBox();
			Loop6ReaskCheckBox = new CheckBox();
			Loop11TextBox = new EditTextKodeByte();
			Loop10TextBox = new EditTextKodeByte();
			Loop9TextBox = new EditTextKodeByte();
			Loop8TextBox = new EditTextKodeByte();
			Loop7TextBox = new EditTextKodeByte();
			Loop6TextBox = new EditTextKodeByte();
			Loop5TextBox = new EditTextKodeByte();
			Loop4TextBox = new EditTextKodeByte();
			UserLoopSetupButton = new Button();
			Loop11CheckBox = new CheckBox();
			Loop10CheckBox = new CheckBox();
			Loop9CheckBox = new CheckBox();
			Loop8CheckBox = new CheckBox();
			Loop5ReaskCheckBox = new CheckBox();
			Loop4ReaskCheckBox = new CheckBox();
			Loop7CheckBox = new CheckBox();
			Loop6CheckBox = new CheckBox();
			Loop5CheckBox = new CheckBox();
			Loop4CheckBox = new CheckBox();
			lbTO = new Label();
			nudTO = new NumericUpDown();
			cbTO = new CheckBox();
			FEMAdrLabel = new Label();
			NotifyCircuitsGroupBox = new GroupBox();
			Loop3TextBox = new EditTextKodeByte();
			Loop3CheckBox = new CheckBox();
			Loop2CheckBox = new CheckBox();
			Loop2TextBox = new EditTextKodeByte();
			Loop1CheckBox = new CheckBox();
			Loop0CheckBox = new CheckBox();
			Loop1TextBox = new EditTextKodeByte();
			Loop0TextBox = new EditTextKodeByte();
			FEMGroupBox = new GroupBox();
			tableLayoutPanel1 = new TableLayoutPanel();
			e_label5 = new Label();
			numericUpDown1 = new NumericUpDown();
			e_label3 = new Label();
			ipMaskrdControl3 = new IPAddressControl();
			e_label4 = new Label();
			e_label2 = new Label();
			ipMaskrdControl2 = new IPAddressControl();
			AddressNumericUpDown = new NumericUpDown();
			ipAddressControl1 = new IPAddressControl();
			ControlZoneComboBox = new ComboBox();
			AddZoneButton = new Button();
			NotificationButton = new Button();
			BlockButton = new Button();
			TextTextBox = new EditTextKodeByte();
			TextLabel = new Label();
			StartConfirmTimeLabel1 = new Label();
			CancelBtn = new Button();
			OKBtn = new Button();
			labelTO = new Label();
			StartLoopsGroupBox.SuspendLayout();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(LoopIgnoreTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(LoopResetTimeNumericUpDown)).BeginInit();
			ExtinguishGroupBox.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(EqDurationNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(StartPulsesIntervalNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(StartPulsesDurationNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(EvTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(StartConfirmTimeNumericUpDown)).BeginInit();
			SignalCircuitsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(nudTO)).BeginInit();
			NotifyCircuitsGroupBox.SuspendLayout();
			FEMGroupBox.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(AddressNumericUpDown)).BeginInit();
			SuspendLayout();
			// 
			// NetActivationButton
			// 
			NetActivationButton.FlatStyle = FlatStyle.Flat;
			NetActivationButton.Location = new Point(226, 111);
			NetActivationButton.Name = "NetActivationButton";
			NetActivationButton.Size = new Size(150, 23);
			NetActivationButton.TabIndex = 23;
			NetActivationButton.Text = "Зоны срабатывания";
			NetActivationButton.UseVisualStyleBackColor = true;
			NetActivationButton.Click += new System.EventHandler(NetActivationButton_Click);
			// 
			// LoopIgnoreTimeLabel1
			// 
			LoopIgnoreTimeLabel1.AutoSize = true;
			LoopIgnoreTimeLabel1.Location = new Point(623, 96);
			LoopIgnoreTimeLabel1.Name = "LoopIgnoreTimeLabel1";
			LoopIgnoreTimeLabel1.Size = new Size(56, 13);
			LoopIgnoreTimeLabel1.TabIndex = 20;
			LoopIgnoreTimeLabel1.Text = "в течение";
			// 
			// StartLoopsGroupBox
			// 
			StartLoopsGroupBox.Controls.Add(Loop13TextBox);
			StartLoopsGroupBox.Controls.Add(Loop12TextBox);
			StartLoopsGroupBox.Controls.Add(Loop13CheckBox);
			StartLoopsGroupBox.Controls.Add(Loop12CheckBox);
			StartLoopsGroupBox.Controls.Add(groupBox3);
			StartLoopsGroupBox.FlatStyle = FlatStyle.Flat;
			StartLoopsGroupBox.Location = new Point(469, 317);
			StartLoopsGroupBox.Name = "StartLoopsGroupBox";
			StartLoopsGroupBox.Size = new Size(314, 124);
			StartLoopsGroupBox.TabIndex = 3;
			StartLoopsGroupBox.TabStop = false;
			StartLoopsGroupBox.Text = "Пусковые цепи";
			// 
			// Loop13TextBox
			// 
			Loop13TextBox.Font = new Font("Segoe UI", 9F);
			Loop13TextBox.Location = new Point(125, 34);
			Loop13TextBox.MaxLength = 20;
			Loop13TextBox.Name = "Loop13TextBox";
			Loop13TextBox.Size = new Size(175, 23);
			Loop13TextBox.TabIndex = 3;
			Loop13TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop12TextBox
			// 
			Loop12TextBox.Font = new Font("Segoe UI", 9F);
			Loop12TextBox.Location = new Point(125, 12);
			Loop12TextBox.MaxLength = 20;
			Loop12TextBox.Name = "Loop12TextBox";
			Loop12TextBox.Size = new Size(175, 23);
			Loop12TextBox.TabIndex = 1;
			Loop12TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop13CheckBox
			// 
			Loop13CheckBox.AutoSize = true;
			Loop13CheckBox.Checked = true;
			Loop13CheckBox.CheckState = CheckState.Checked;
			Loop13CheckBox.FlatStyle = FlatStyle.Flat;
			Loop13CheckBox.Location = new Point(15, 37);
			Loop13CheckBox.Name = "Loop13CheckBox";
			Loop13CheckBox.Size = new Size(108, 17);
			Loop13CheckBox.TabIndex = 2;
			Loop13CheckBox.Text = "ПТ2: Закр. задв.";
			Loop13CheckBox.UseVisualStyleBackColor = true;
			Loop13CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop12CheckBox
			// 
			Loop12CheckBox.AutoSize = true;
			Loop12CheckBox.Checked = true;
			Loop12CheckBox.CheckState = CheckState.Checked;
			Loop12CheckBox.FlatStyle = FlatStyle.Flat;
			Loop12CheckBox.Location = new Point(15, 16);
			Loop12CheckBox.Name = "Loop12CheckBox";
			Loop12CheckBox.Size = new Size(108, 17);
			Loop12CheckBox.TabIndex = 0;
			Loop12CheckBox.Text = "ПТ1: Откр. задв.";
			Loop12CheckBox.UseVisualStyleBackColor = true;
			Loop12CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(rbPrimaryBallon);
			groupBox3.Controls.Add(rbStartReserve);
			groupBox3.Controls.Add(numericUpDown2);
			groupBox3.Controls.Add(ActivationOnResetCheckBox);
			groupBox3.Controls.Add(label5);
			groupBox3.Controls.Add(label2);
			groupBox3.Location = new Point(15, 60);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new Size(298, 64);
			groupBox3.TabIndex = 45;
			groupBox3.TabStop = false;
			groupBox3.Text = "Работа ПT2 при ручном останове";
			// 
			// rbPrimaryBallon
			// 
			rbPrimaryBallon.AutoSize = true;
			rbPrimaryBallon.Checked = true;
			rbPrimaryBallon.FlatStyle = FlatStyle.Flat;
			rbPrimaryBallon.Location = new Point(10, 38);
			rbPrimaryBallon.Name = "rbPrimaryBallon";
			rbPrimaryBallon.Size = new Size(123, 17);
			rbPrimaryBallon.TabIndex = 0;
			rbPrimaryBallon.TabStop = true;
			rbPrimaryBallon.Text = "Основные баллоны";
			rbPrimaryBallon.UseVisualStyleBackColor = true;
			rbPrimaryBallon.CheckedChanged += new System.EventHandler(rbPrimaryBallon_CheckedChanged);
			// 
			// rbStartReserve
			// 
			rbStartReserve.AutoSize = true;
			rbStartReserve.FlatStyle = FlatStyle.Flat;
			rbStartReserve.Location = new Point(190, 38);
			rbStartReserve.Name = "rbStartReserve";
			rbStartReserve.Size = new Size(97, 17);
			rbStartReserve.TabIndex = 1;
			rbStartReserve.Text = "Пуск резерва.";
			rbStartReserve.UseVisualStyleBackColor = true;
			rbStartReserve.CheckedChanged += new System.EventHandler(rbStartReserve_CheckedChanged);
			// 
			// numericUpDown2
			// 
			numericUpDown2.Location = new Point(220, 42);
			numericUpDown2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			numericUpDown2.Name = "numericUpDown2";
			numericUpDown2.Size = new Size(65, 20);
			numericUpDown2.TabIndex = 43;
			numericUpDown2.TextAlign = HorizontalAlignment.Center;
			numericUpDown2.ValueChanged += new System.EventHandler(numericUpDown2_ValueChanged);
			// 
			// ActivationOnResetCheckBox
			// 
			ActivationOnResetCheckBox.AutoSize = true;
			ActivationOnResetCheckBox.FlatStyle = FlatStyle.Flat;
			ActivationOnResetCheckBox.Location = new Point(10, 17);
			ActivationOnResetCheckBox.Name = "ActivationOnResetCheckBox";
			ActivationOnResetCheckBox.Size = new Size(252, 17);
			ActivationOnResetCheckBox.TabIndex = 4;
			ActivationOnResetCheckBox.Text = "Активировать цепь ПТ2 при сбросе пожаров";
			ActivationOnResetCheckBox.UseVisualStyleBackColor = true;
			ActivationOnResetCheckBox.CheckedChanged += new System.EventHandler(ActivationOnResetCheckBox_CheckedChanged);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(6, 38);
			label5.Name = "label5";
			label5.Size = new Size(182, 13);
			label5.TabIndex = 6;
			label5.Text = "Задержка включения цепи ПТ2 , с";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(7, 17);
			label2.Name = "label2";
			label2.Size = new Size(141, 13);
			label2.TabIndex = 5;
			label2.Text = "Логика работы цепи ПТ2 :";
			// 
			// LoopIgnoreTimeLabel2
			// 
			LoopIgnoreTimeLabel2.AutoSize = true;
			LoopIgnoreTimeLabel2.Location = new Point(751, 96);
			LoopIgnoreTimeLabel2.Name = "LoopIgnoreTimeLabel2";
			LoopIgnoreTimeLabel2.Size = new Size(13, 13);
			LoopIgnoreTimeLabel2.TabIndex = 22;
			LoopIgnoreTimeLabel2.Text = "c";
			// 
			// LoopIgnoreTimeNumericUpDown
			// 
			LoopIgnoreTimeNumericUpDown.Location = new Point(685, 94);
			LoopIgnoreTimeNumericUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			LoopIgnoreTimeNumericUpDown.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
			LoopIgnoreTimeNumericUpDown.Name = "LoopIgnoreTimeNumericUpDown";
			LoopIgnoreTimeNumericUpDown.Size = new Size(60, 20);
			LoopIgnoreTimeNumericUpDown.TabIndex = 21;
			LoopIgnoreTimeNumericUpDown.TextAlign = HorizontalAlignment.Center;
			LoopIgnoreTimeNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
			LoopIgnoreTimeNumericUpDown.ValueChanged += new System.EventHandler(LoopIgnoreTimeNumericUpDown_ValueChanged);
			// 
			// LoopIgnoreTimeLabel
			// 
			LoopIgnoreTimeLabel.AutoSize = true;
			LoopIgnoreTimeLabel.Location = new Point(443, 96);
			LoopIgnoreTimeLabel.Name = "LoopIgnoreTimeLabel";
			LoopIgnoreTimeLabel.Size = new Size(161, 13);
			LoopIgnoreTimeLabel.TabIndex = 19;
			LoopIgnoreTimeLabel.Text = "Игнорирование после сброса:";
			// 
			// LoopResetTimeLabel1
			// 
			LoopResetTimeLabel1.AutoSize = true;
			LoopResetTimeLabel1.Location = new Point(623, 71);
			LoopResetTimeLabel1.Name = "LoopResetTimeLabel1";
			LoopResetTimeLabel1.Size = new Size(56, 13);
			LoopResetTimeLabel1.TabIndex = 16;
			LoopResetTimeLabel1.Text = "в течение";
			// 
			// LoopResetTimeLabel2
			// 
			LoopResetTimeLabel2.AutoSize = true;
			LoopResetTimeLabel2.Location = new Point(751, 70);
			LoopResetTimeLabel2.Name = "LoopResetTimeLabel2";
			LoopResetTimeLabel2.Size = new Size(13, 13);
			LoopResetTimeLabel2.TabIndex = 18;
			LoopResetTimeLabel2.Text = "c";
			// 
			// LoopResetTimeNumericUpDown
			// 
			LoopResetTimeNumericUpDown.Location = new Point(685, 68);
			LoopResetTimeNumericUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			LoopResetTimeNumericUpDown.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
			LoopResetTimeNumericUpDown.Name = "LoopResetTimeNumericUpDown";
			LoopResetTimeNumericUpDown.Size = new Size(60, 20);
			LoopResetTimeNumericUpDown.TabIndex = 17;
			LoopResetTimeNumericUpDown.TextAlign = HorizontalAlignment.Center;
			LoopResetTimeNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
			LoopResetTimeNumericUpDown.ValueChanged += new System.EventHandler(LoopResetTimeNumericUpDown_ValueChanged);
			// 
			// LoopResetTimeLabel
			// 
			LoopResetTimeLabel.AutoSize = true;
			LoopResetTimeLabel.Location = new Point(443, 70);
			LoopResetTimeLabel.Name = "LoopResetTimeLabel";
			LoopResetTimeLabel.Size = new Size(174, 13);
			LoopResetTimeLabel.TabIndex = 15;
			LoopResetTimeLabel.Text = "Сброс питания на шлейфах АПИ:";
			// 
			// StartConfirmTimeLabel2
			// 
			StartConfirmTimeLabel2.AutoSize = true;
			StartConfirmTimeLabel2.Location = new Point(751, 44);
			StartConfirmTimeLabel2.Name = "StartConfirmTimeLabel2";
			StartConfirmTimeLabel2.Size = new Size(13, 13);
			StartConfirmTimeLabel2.TabIndex = 14;
			StartConfirmTimeLabel2.Text = "c";
			// 
			// ExtinguishGroupBox
			// 
			ExtinguishGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ExtinguishGroupBox.Controls.Add(groupBox2);
			ExtinguishGroupBox.Controls.Add(groupBox1);
			ExtinguishGroupBox.Controls.Add(StartPulsesIntervalLabel);
			ExtinguishGroupBox.Controls.Add(StartPulsesIntervalNumericUpDown);
			ExtinguishGroupBox.Controls.Add(StartPulsesDurationLabel);
			ExtinguishGroupBox.Controls.Add(StartPulsesDurationNumericUpDown);
			ExtinguishGroupBox.Controls.Add(EvTimeNumericUpDown);
			ExtinguishGroupBox.Controls.Add(EvTimeLabel);
			ExtinguishGroupBox.Controls.Add(FEMExtinguishControl);
			ExtinguishGroupBox.Location = new Point(12, 438);
			ExtinguishGroupBox.Name = "ExtinguishGroupBox";
			ExtinguishGroupBox.Size = new Size(771, 239);
			ExtinguishGroupBox.TabIndex = 4;
			ExtinguishGroupBox.TabStop = false;
			ExtinguishGroupBox.Text = "Управление тушением";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(cbFireEquipment);
			groupBox2.Controls.Add(rbDefaultPower);
			groupBox2.Controls.Add(rbPNZFire);
			groupBox2.Location = new Point(480, 174);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(284, 68);
			groupBox2.TabIndex = 13;
			groupBox2.TabStop = false;
			groupBox2.Text = "Реле \"Пожар/Оборудование1\"";
			// 
			// cbFireEquipment
			// 
			cbFireEquipment.Font = new Font("Segoe UI", 9F);
			cbFireEquipment.FormattingEnabled = true;
			cbFireEquipment.Location = new Point(142, 15);
			cbFireEquipment.Name = "cbFireEquipment";
			cbFireEquipment.Size = new Size(142, 23);
			cbFireEquipment.TabIndex = 2;
			cbFireEquipment.SelectedIndexChanged += new System.EventHandler(cbFireEquipment_SelectedIndexChanged);
			// 
			// rbDefaultPower
			// 
			rbDefaultPower.AutoSize = true;
			rbDefaultPower.FlatStyle = FlatStyle.Flat;
			rbDefaultPower.Location = new Point(20, 42);
			rbDefaultPower.Name = "rbDefaultPower";
			rbDefaultPower.Size = new Size(170, 17);
			rbDefaultPower.TabIndex = 1;
			rbDefaultPower.Text = "Сброс питания извещателей";
			rbDefaultPower.UseVisualStyleBackColor = true;
			rbDefaultPower.CheckedChanged += new System.EventHandler(rbDefaultPower_CheckedChanged);
			// 
			// rbPNZFire
			// 
			rbPNZFire.AutoSize = true;
			rbPNZFire.Checked = true;
			rbPNZFire.FlatStyle = FlatStyle.Flat;
			rbPNZFire.Location = new Point(20, 19);
			rbPNZFire.Name = "rbPNZFire";
			rbPNZFire.Size = new Size(85, 17);
			rbPNZFire.TabIndex = 0;
			rbPNZFire.TabStop = true;
			rbPNZFire.Text = "ПНЦ-Пожар";
			rbPNZFire.UseVisualStyleBackColor = true;
			rbPNZFire.CheckedChanged += new System.EventHandler(rbPNZFire_CheckedChanged);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(checkTO);
			groupBox1.Controls.Add(label1);
			groupBox1.Controls.Add(EqDurationNumericUpDown);
			groupBox1.Controls.Add(EqDurationLabel);
			groupBox1.Controls.Add(cbManegmentTO);
			groupBox1.Location = new Point(480, 82);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(291, 86);
			groupBox1.TabIndex = 12;
			groupBox1.TabStop = false;
			groupBox1.Text = "Реле \"Управление ТО\"";
			// 
			// checkTO
			// 
			checkTO.Location = new Point(20, 56);
			checkTO.Name = "checkTO";
			checkTO.Size = new Size(264, 34);
			checkTO.TabIndex = 13;
			checkTO.Text = "*)Не активировать реле «Управление ТО» при утечке воды";
			checkTO.UseVisualStyleBackColor = true;
			checkTO.CheckedChanged += new System.EventHandler(checkTO_CheckedChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(15, 40);
			label1.Name = "label1";
			label1.Size = new Size(66, 13);
			label1.TabIndex = 12;
			label1.Text = "Включение:";
			// 
			// EqDurationNumericUpDown
			// 
			EqDurationNumericUpDown.Location = new Point(215, 9);
			EqDurationNumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			EqDurationNumericUpDown.Name = "EqDurationNumericUpDown";
			EqDurationNumericUpDown.Size = new Size(71, 20);
			EqDurationNumericUpDown.TabIndex = 8;
			EqDurationNumericUpDown.TextAlign = HorizontalAlignment.Center;
			EqDurationNumericUpDown.ValueChanged += new System.EventHandler(EqDurationNumericUpDown_ValueChanged);
			// 
			// EqDurationLabel
			// 
			EqDurationLabel.AutoSize = true;
			EqDurationLabel.Location = new Point(15, 16);
			EqDurationLabel.Name = "EqDurationLabel";
			EqDurationLabel.Size = new Size(135, 13);
			EqDurationLabel.TabIndex = 7;
			EqDurationLabel.Text = "Время управления ТО, с:";
			// 
			// cbManegmentTO
			// 
			cbManegmentTO.FormattingEnabled = true;
			cbManegmentTO.Location = new Point(133, 32);
			cbManegmentTO.Name = "cbManegmentTO";
			cbManegmentTO.Size = new Size(155, 21);
			cbManegmentTO.TabIndex = 11;
			cbManegmentTO.SelectedIndexChanged += new System.EventHandler(cbManegmentTO_SelectedIndexChanged);
			// 
			// StartPulsesIntervalLabel
			// 
			StartPulsesIntervalLabel.AutoSize = true;
			StartPulsesIntervalLabel.Location = new Point(495, 56);
			StartPulsesIntervalLabel.Name = "StartPulsesIntervalLabel";
			StartPulsesIntervalLabel.Size = new Size(140, 13);
			StartPulsesIntervalLabel.TabIndex = 5;
			StartPulsesIntervalLabel.Text = "Длительность тушения, с:";
			// 
			// StartPulsesIntervalNumericUpDown
			// 
			StartPulsesIntervalNumericUpDown.Location = new Point(704, 56);
			StartPulsesIntervalNumericUpDown.Maximum = new decimal(new int[] { 65280, 0, 0, 0 });
			StartPulsesIntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			StartPulsesIntervalNumericUpDown.Name = "StartPulsesIntervalNumericUpDown";
			StartPulsesIntervalNumericUpDown.Size = new Size(60, 20);
			StartPulsesIntervalNumericUpDown.TabIndex = 6;
			StartPulsesIntervalNumericUpDown.TextAlign = HorizontalAlignment.Center;
			StartPulsesIntervalNumericUpDown.Value = new decimal(new int[] { 60, 0, 0, 0 });
			StartPulsesIntervalNumericUpDown.ValueChanged += new System.EventHandler(StartPulsesIntervalNumericUpDown_ValueChanged);
			// 
			// StartPulsesDurationLabel
			// 
			StartPulsesDurationLabel.AutoSize = true;
			StartPulsesDurationLabel.Location = new Point(496, 35);
			StartPulsesDurationLabel.Name = "StartPulsesDurationLabel";
			StartPulsesDurationLabel.Size = new Size(185, 13);
			StartPulsesDurationLabel.TabIndex = 3;
			StartPulsesDurationLabel.Text = "Открытие / закрытие задвижки, с:";
			// 
			// StartPulsesDurationNumericUpDown
			// 
			StartPulsesDurationNumericUpDown.Location = new Point(704, 33);
			StartPulsesDurationNumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			StartPulsesDurationNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			StartPulsesDurationNumericUpDown.Name = "StartPulsesDurationNumericUpDown";
			StartPulsesDurationNumericUpDown.Size = new Size(60, 20);
			StartPulsesDurationNumericUpDown.TabIndex = 4;
			StartPulsesDurationNumericUpDown.TextAlign = HorizontalAlignment.Center;
			StartPulsesDurationNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
			StartPulsesDurationNumericUpDown.ValueChanged += new System.EventHandler(StartPulsesDurationNumericUpDown_ValueChanged);
			// 
			// EvTimeNumericUpDown
			// 
			EvTimeNumericUpDown.Location = new Point(704, 9);
			EvTimeNumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			EvTimeNumericUpDown.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
			EvTimeNumericUpDown.Name = "EvTimeNumericUpDown";
			EvTimeNumericUpDown.Size = new Size(60, 20);
			EvTimeNumericUpDown.TabIndex = 2;
			EvTimeNumericUpDown.TextAlign = HorizontalAlignment.Center;
			EvTimeNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
			EvTimeNumericUpDown.ValueChanged += new System.EventHandler(EvTimeNumericUpDown_ValueChanged);
			// 
			// EvTimeLabel
			// 
			EvTimeLabel.AutoSize = true;
			EvTimeLabel.Location = new Point(495, 14);
			EvTimeLabel.Name = "EvTimeLabel";
			EvTimeLabel.Size = new Size(146, 13);
			EvTimeLabel.TabIndex = 1;
			EvTimeLabel.Text = "Задержка на эвакуацию, с:";
			// 
			// FEMExtinguishControl
			// 
			FEMExtinguishControl.BackColor = Color.WhiteSmoke;
			FEMExtinguishControl.BorderStyle = BorderStyle.FixedSingle;
			FEMExtinguishControl.EquipmentImpulseDuration = ((byte)(60));
			FEMExtinguishControl.EvacuationTime = ((byte)(10));
			FEMExtinguishControl.Location = new Point(6, 19);
			FEMExtinguishControl.Name = "FEMExtinguishControl";
			FEMExtinguishControl.Size = new Size(468, 223);
			FEMExtinguishControl.StartImpulseDuration = ((byte)(5));
			FEMExtinguishControl.StartPulsesInterval = 15;
			FEMExtinguishControl.TabIndex = 0;
			// 
			// StartConfirmTimeNumericUpDown
			// 
			StartConfirmTimeNumericUpDown.Location = new Point(685, 42);
			StartConfirmTimeNumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			StartConfirmTimeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			StartConfirmTimeNumericUpDown.Name = "StartConfirmTimeNumericUpDown";
			StartConfirmTimeNumericUpDown.Size = new Size(60, 20);
			StartConfirmTimeNumericUpDown.TabIndex = 13;
			StartConfirmTimeNumericUpDown.TextAlign = HorizontalAlignment.Center;
			StartConfirmTimeNumericUpDown.Value = new decimal(new int[] { 180, 0, 0, 0 });
			StartConfirmTimeNumericUpDown.ValueChanged += new System.EventHandler(StartConfirmTimeNumericUpDown_ValueChanged);
			// 
			// ControlZoneLabel
			// 
			ControlZoneLabel.Anchor = AnchorStyles.Left;
			ControlZoneLabel.AutoSize = true;
			ControlZoneLabel.Location = new Point(3, 31);
			ControlZoneLabel.Name = "ControlZoneLabel";
			ControlZoneLabel.Size = new Size(85, 13);
			ControlZoneLabel.TabIndex = 2;
			ControlZoneLabel.Text = "Зона контроля:";
			// 
			// FD2inAnyRadioButton
			// 
			FD2inAnyRadioButton.AutoSize = true;
			FD2inAnyRadioButton.Checked = true;
			FD2inAnyRadioButton.FlatStyle = FlatStyle.Flat;
			FD2inAnyRadioButton.Location = new Point(226, 65);
			FD2inAnyRadioButton.Name = "FD2inAnyRadioButton";
			FD2inAnyRadioButton.Size = new Size(178, 17);
			FD2inAnyRadioButton.TabIndex = 9;
			FD2inAnyRadioButton.TabStop = true;
			FD2inAnyRadioButton.Text = "два датчика в любых шлейфах";
			FD2inAnyRadioButton.UseVisualStyleBackColor = true;
			FD2inAnyRadioButton.CheckedChanged += new System.EventHandler(FireDecision_CheckedChanged);
			// 
			// FD2in3RadioButton
			// 
			FD2in3RadioButton.AutoSize = true;
			FD2in3RadioButton.FlatStyle = FlatStyle.Flat;
			FD2in3RadioButton.Location = new Point(226, 42);
			FD2in3RadioButton.Name = "FD2in3RadioButton";
			FD2in3RadioButton.Size = new Size(182, 17);
			FD2in3RadioButton.TabIndex = 8;
			FD2in3RadioButton.Text = "два датчика в разных шлейфах";
			FD2in3RadioButton.UseVisualStyleBackColor = true;
			FD2in3RadioButton.CheckedChanged += new System.EventHandler(FireDecision_CheckedChanged);
			// 
			// FD2in1RadioButton
			// 
			FD2in1RadioButton.AutoSize = true;
			FD2in1RadioButton.FlatStyle = FlatStyle.Flat;
			FD2in1RadioButton.Location = new Point(226, 22);
			FD2in1RadioButton.Name = "FD2in1RadioButton";
			FD2in1RadioButton.Size = new Size(172, 17);
			FD2in1RadioButton.TabIndex = 7;
			FD2in1RadioButton.Text = "два датчика в одном шлейфе";
			FD2in1RadioButton.UseVisualStyleBackColor = true;
			FD2in1RadioButton.CheckedChanged += new System.EventHandler(FireDecision_CheckedChanged);
			// 
			// FireDecisionLabel
			// 
			FireDecisionLabel.AutoSize = true;
			FireDecisionLabel.Location = new Point(223, 0);
			FireDecisionLabel.Name = "FireDecisionLabel";
			FireDecisionLabel.Size = new Size(105, 13);
			FireDecisionLabel.TabIndex = 6;
			FireDecisionLabel.Text = "Решение о пожаре:";
			// 
			// EquipmentConfirmCheckBox
			// 
			EquipmentConfirmCheckBox.AutoSize = true;
			EquipmentConfirmCheckBox.FlatStyle = FlatStyle.Flat;
			EquipmentConfirmCheckBox.Location = new Point(446, 19);
			EquipmentConfirmCheckBox.Name = "EquipmentConfirmCheckBox";
			EquipmentConfirmCheckBox.Size = new Size(144, 17);
			EquipmentConfirmCheckBox.TabIndex = 10;
			EquipmentConfirmCheckBox.Text = "Ожидать квитанцию ТО";
			EquipmentConfirmCheckBox.UseVisualStyleBackColor = true;
			EquipmentConfirmCheckBox.CheckedChanged += new System.EventHandler(EquipmentConfirmCheckBox_CheckedChanged);
			// 
			// StartConfirmCheckBox
			// 
			StartConfirmCheckBox.AutoSize = true;
			StartConfirmCheckBox.Checked = true;
			StartConfirmCheckBox.CheckState = CheckState.Checked;
			StartConfirmCheckBox.FlatStyle = FlatStyle.Flat;
			StartConfirmCheckBox.Location = new Point(446, 42);
			StartConfirmCheckBox.Name = "StartConfirmCheckBox";
			StartConfirmCheckBox.Size = new Size(139, 17);
			StartConfirmCheckBox.TabIndex = 11;
			StartConfirmCheckBox.Text = "Подтверждение пуска:";
			StartConfirmCheckBox.UseVisualStyleBackColor = true;
			StartConfirmCheckBox.CheckedChanged += new System.EventHandler(StartConfirmCheckBox_CheckedChanged);
			// 
			// SignalCircuitsGroupBox
			// 
			SignalCircuitsGroupBox.Controls.Add(label6);
			SignalCircuitsGroupBox.Controls.Add(label4);
			SignalCircuitsGroupBox.Controls.Add(label3);
			SignalCircuitsGroupBox.Controls.Add(cbNR8);
			SignalCircuitsGroupBox.Controls.Add(cbNZ8);
			SignalCircuitsGroupBox.Controls.Add(cbNR7);
			SignalCircuitsGroupBox.Controls.Add(cbNZ7);
			SignalCircuitsGroupBox.Controls.Add(cbNR4);
			SignalCircuitsGroupBox.Controls.Add(cbNZ4);
			SignalCircuitsGroupBox.Controls.Add(cbNR3);
			SignalCircuitsGroupBox.Controls.Add(cbNZ3);
			SignalCircuitsGroupBox.Controls.Add(cbNR2);
			SignalCircuitsGroupBox.Controls.Add(cbNZ2);
			SignalCircuitsGroupBox.Controls.Add(cbNR1);
			SignalCircuitsGroupBox.Controls.Add(cbNZ1);
			SignalCircuitsGroupBox.Controls.Add(Loop6ReaskCheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop11TextBox);
			SignalCircuitsGroupBox.Controls.Add(Loop10TextBox);
			SignalCircuitsGroupBox.Controls.Add(Loop9TextBox);
			SignalCircuitsGroupBox.Controls.Add(Loop8TextBox);
			SignalCircuitsGroupBox.Controls.Add(Loop7TextBox);
			SignalCircuitsGroupBox.Controls.Add(Loop6TextBox);
			SignalCircuitsGroupBox.Controls.Add(Loop5TextBox);
			SignalCircuitsGroupBox.Controls.Add(Loop4TextBox);
			SignalCircuitsGroupBox.Controls.Add(UserLoopSetupButton);
			SignalCircuitsGroupBox.Controls.Add(Loop11CheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop10CheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop9CheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop8CheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop5ReaskCheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop4ReaskCheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop7CheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop6CheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop5CheckBox);
			SignalCircuitsGroupBox.Controls.Add(Loop4CheckBox);
			SignalCircuitsGroupBox.FlatStyle = FlatStyle.Flat;
			SignalCircuitsGroupBox.Location = new Point(12, 192);
			SignalCircuitsGroupBox.Name = "SignalCircuitsGroupBox";
			SignalCircuitsGroupBox.Size = new Size(447, 240);
			SignalCircuitsGroupBox.TabIndex = 1;
			SignalCircuitsGroupBox.TabStop = false;
			SignalCircuitsGroupBox.Text = "Настройки входов";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(395, 19);
			label6.Name = "label6";
			label6.Size = new Size(51, 13);
			label6.TabIndex = 43;
			label6.Text = "Перезап";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new Point(369, 19);
			label4.Name = "label4";
			label4.Size = new Size(22, 13);
			label4.TabIndex = 41;
			label4.Text = "HP";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new Point(339, 19);
			label3.Name = "label3";
			label3.Size = new Size(22, 13);
			label3.TabIndex = 40;
			label3.Text = "НЗ";
			// 
			// cbNR8
			// 
			cbNR8.AutoSize = true;
			cbNR8.FlatStyle = FlatStyle.Flat;
			cbNR8.Location = new Point(373, 218);
			cbNR8.Name = "cbNR8";
			cbNR8.Size = new Size(12, 11);
			cbNR8.TabIndex = 31;
			cbNR8.UseVisualStyleBackColor = true;
			cbNR8.CheckedChanged += new System.EventHandler(cbNR8_CheckedChanged);
			// 
			// cbNZ8
			// 
			cbNZ8.AutoSize = true;
			cbNZ8.FlatStyle = FlatStyle.Flat;
			cbNZ8.Location = new Point(342, 218);
			cbNZ8.Name = "cbNZ8";
			cbNZ8.Size = new Size(12, 11);
			cbNZ8.TabIndex = 30;
			cbNZ8.UseVisualStyleBackColor = true;
			cbNZ8.CheckedChanged += new System.EventHandler(cbNZ8_CheckedChanged);
			// 
			// cbNR7
			// 
			cbNR7.AutoSize = true;
			cbNR7.FlatStyle = FlatStyle.Flat;
			cbNR7.Location = new Point(373, 192);
			cbNR7.Name = "cbNR7";
			cbNR7.Size = new Size(12, 11);
			cbNR7.TabIndex = 29;
			cbNR7.UseVisualStyleBackColor = true;
			cbNR7.CheckedChanged += new System.EventHandler(cbNR7_CheckedChanged);
			// 
			// cbNZ7
			// 
			cbNZ7.AutoSize = true;
			cbNZ7.FlatStyle = FlatStyle.Flat;
			cbNZ7.Location = new Point(342, 192);
			cbNZ7.Name = "cbNZ7";
			cbNZ7.Size = new Size(12, 11);
			cbNZ7.TabIndex = 28;
			cbNZ7.UseVisualStyleBackColor = true;
			cbNZ7.CheckedChanged += new System.EventHandler(cbNZ7_CheckedChanged);
			// 
			// cbNR4
			// 
			cbNR4.AutoSize = true;
			cbNR4.FlatStyle = FlatStyle.Flat;
			cbNR4.Location = new Point(373, 115);
			cbNR4.Name = "cbNR4";
			cbNR4.Size = new Size(12, 11);
			cbNR4.TabIndex = 27;
			cbNR4.UseVisualStyleBackColor = true;
			cbNR4.CheckedChanged += new System.EventHandler(cbNR4_CheckedChanged);
			// 
			// cbNZ4
			// 
			cbNZ4.AutoSize = true;
			cbNZ4.FlatStyle = FlatStyle.Flat;
			cbNZ4.Location = new Point(342, 115);
			cbNZ4.Name = "cbNZ4";
			cbNZ4.Size = new Size(12, 11);
			cbNZ4.TabIndex = 26;
			cbNZ4.UseVisualStyleBackColor = true;
			cbNZ4.CheckedChanged += new System.EventHandler(cbNZ4_CheckedChanged);
			// 
			// cbNR3
			// 
			cbNR3.AutoSize = true;
			cbNR3.FlatStyle = FlatStyle.Flat;
			cbNR3.Location = new Point(373, 89);
			cbNR3.Name = "cbNR3";
			cbNR3.Size = new Size(12, 11);
			cbNR3.TabIndex = 25;
			cbNR3.UseVisualStyleBackColor = true;
			cbNR3.CheckedChanged += new System.EventHandler(cbNR3_CheckedChanged);
			// 
			// cbNZ3
			// 
			cbNZ3.AutoSize = true;
			cbNZ3.FlatStyle = FlatStyle.Flat;
			cbNZ3.Location = new Point(342, 89);
			cbNZ3.Name = "cbNZ3";
			cbNZ3.Size = new Size(12, 11);
			cbNZ3.TabIndex = 24;
			cbNZ3.UseVisualStyleBackColor = true;
			cbNZ3.CheckedChanged += new System.EventHandler(cbNZ3_CheckedChanged);
			// 
			// cbNR2
			// 
			cbNR2.AutoSize = true;
			cbNR2.FlatStyle = FlatStyle.Flat;
			cbNR2.Location = new Point(373, 62);
			cbNR2.Name = "cbNR2";
			cbNR2.Size = new Size(12, 11);
			cbNR2.TabIndex = 23;
			cbNR2.UseVisualStyleBackColor = true;
			cbNR2.CheckedChanged += new System.EventHandler(cbNR2_CheckedChanged);
			// 
			// cbNZ2
			// 
			cbNZ2.AutoSize = true;
			cbNZ2.FlatStyle = FlatStyle.Flat;
			cbNZ2.Location = new Point(342, 62);
			cbNZ2.Name = "cbNZ2";
			cbNZ2.Size = new Size(12, 11);
			cbNZ2.TabIndex = 22;
			cbNZ2.UseVisualStyleBackColor = true;
			cbNZ2.CheckedChanged += new System.EventHandler(cbNZ2_CheckedChanged);
			// 
			// cbNR1
			// 
			cbNR1.AutoSize = true;
			cbNR1.FlatStyle = FlatStyle.Flat;
			cbNR1.Location = new Point(373, 37);
			cbNR1.Name = "cbNR1";
			cbNR1.Size = new Size(12, 11);
			cbNR1.TabIndex = 21;
			cbNR1.UseVisualStyleBackColor = true;
			cbNR1.CheckedChanged += new System.EventHandler(cbNR1_CheckedChanged);
			// 
			// cbNZ1
			// 
			cbNZ1.AutoSize = true;
			cbNZ1.FlatStyle = FlatStyle.Flat;
			cbNZ1.Location = new Point(342, 37);
			cbNZ1.Name = "cbNZ1";
			cbNZ1.Size = new Size(12, 11);
			cbNZ1.TabIndex = 20;
			cbNZ1.UseVisualStyleBackColor = true;
			cbNZ1.CheckedChanged += new System.EventHandler(cbNZ1_CheckedChanged);
			// 
			// Loop6ReaskCheckBox
			// 
			Loop6ReaskCheckBox.AutoSize = true;
			Loop6ReaskCheckBox.FlatStyle = FlatStyle.Flat;
			Loop6ReaskCheckBox.Location = new Point(404, 89);
			Loop6ReaskCheckBox.Name = "Loop6ReaskCheckBox";
			Loop6ReaskCheckBox.Size = new Size(12, 11);
			Loop6ReaskCheckBox.TabIndex = 19;
			Loop6ReaskCheckBox.UseVisualStyleBackColor = true;
			Loop6ReaskCheckBox.Visible = false;
			Loop6ReaskCheckBox.CheckedChanged += new System.EventHandler(Loop6ReaskCheckBox_CheckedChanged);
			// 
			// Loop11TextBox
			// 
			Loop11TextBox.Enabled = false;
			Loop11TextBox.Font = new Font("Segoe UI", 9F);
			Loop11TextBox.Location = new Point(132, 215);
			Loop11TextBox.MaxLength = 20;
			Loop11TextBox.Name = "Loop11TextBox";
			Loop11TextBox.Size = new Size(204, 23);
			Loop11TextBox.TabIndex = 17;
			Loop11TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop10TextBox
			// 
			Loop10TextBox.Font = new Font("Segoe UI", 9F);
			Loop10TextBox.Location = new Point(132, 188);
			Loop10TextBox.MaxLength = 20;
			Loop10TextBox.Name = "Loop10TextBox";
			Loop10TextBox.Size = new Size(204, 23);
			Loop10TextBox.TabIndex = 15;
			Loop10TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop9TextBox
			// 
			Loop9TextBox.Font = new Font("Segoe UI", 9F);
			Loop9TextBox.Location = new Point(132, 163);
			Loop9TextBox.MaxLength = 20;
			Loop9TextBox.Name = "Loop9TextBox";
			Loop9TextBox.Size = new Size(204, 23);
			Loop9TextBox.TabIndex = 13;
			Loop9TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop8TextBox
			// 
			Loop8TextBox.Font = new Font("Segoe UI", 9F);
			Loop8TextBox.Location = new Point(132, 137);
			Loop8TextBox.MaxLength = 20;
			Loop8TextBox.Name = "Loop8TextBox";
			Loop8TextBox.Size = new Size(204, 23);
			Loop8TextBox.TabIndex = 11;
			Loop8TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop7TextBox
			// 
			Loop7TextBox.Font = new Font("Segoe UI", 9F);
			Loop7TextBox.Location = new Point(132, 111);
			Loop7TextBox.MaxLength = 20;
			Loop7TextBox.Name = "Loop7TextBox";
			Loop7TextBox.Size = new Size(204, 23);
			Loop7TextBox.TabIndex = 9;
			Loop7TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop6TextBox
			// 
			Loop6TextBox.Font = new Font("Segoe UI", 9F);
			Loop6TextBox.Location = new Point(132, 85);
			Loop6TextBox.MaxLength = 20;
			Loop6TextBox.Name = "Loop6TextBox";
			Loop6TextBox.Size = new Size(204, 23);
			Loop6TextBox.TabIndex = 7;
			Loop6TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop5TextBox
			// 
			Loop5TextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			Loop5TextBox.Location = new Point(132, 59);
			Loop5TextBox.MaxLength = 20;
			Loop5TextBox.Name = "Loop5TextBox";
			Loop5TextBox.Size = new Size(204, 23);
			Loop5TextBox.TabIndex = 4;
			Loop5TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop4TextBox
			// 
			Loop4TextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			Loop4TextBox.Location = new Point(132, 33);
			Loop4TextBox.MaxLength = 20;
			Loop4TextBox.Name = "Loop4TextBox";
			Loop4TextBox.Size = new Size(204, 23);
			Loop4TextBox.TabIndex = 1;
			Loop4TextBox.TextChanged += new System.EventHandler(Loop4TextBox_TextChanged);
			// 
			// UserLoopSetupButton
			// 
			UserLoopSetupButton.Enabled = false;
			UserLoopSetupButton.FlatStyle = FlatStyle.Flat;
			UserLoopSetupButton.Location = new Point(404, 212);
			UserLoopSetupButton.Name = "UserLoopSetupButton";
			UserLoopSetupButton.Size = new Size(26, 23);
			UserLoopSetupButton.TabIndex = 18;
			UserLoopSetupButton.Text = "...";
			UserLoopSetupButton.UseVisualStyleBackColor = true;
			UserLoopSetupButton.Click += new System.EventHandler(UserLoopSetupButton_Click);
			// 
			// Loop11CheckBox
			// 
			Loop11CheckBox.AutoSize = true;
			Loop11CheckBox.FlatStyle = FlatStyle.Flat;
			Loop11CheckBox.Location = new Point(6, 215);
			Loop11CheckBox.Name = "Loop11CheckBox";
			Loop11CheckBox.Size = new Size(124, 17);
			Loop11CheckBox.TabIndex = 16;
			Loop11CheckBox.Text = "ШС8: Пользователя";
			Loop11CheckBox.UseVisualStyleBackColor = true;
			Loop11CheckBox.CheckedChanged += new System.EventHandler(Loop11CheckBox_CheckedChanged);
			// 
			// Loop10CheckBox
			// 
			Loop10CheckBox.AutoSize = true;
			Loop10CheckBox.FlatStyle = FlatStyle.Flat;
			Loop10CheckBox.Location = new Point(6, 189);
			Loop10CheckBox.Name = "Loop10CheckBox";
			Loop10CheckBox.Size = new Size(123, 17);
			Loop10CheckBox.TabIndex = 14;
			Loop10CheckBox.Text = "ШС7: Квитанции ТО";
			Loop10CheckBox.UseVisualStyleBackColor = true;
			Loop10CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop9CheckBox
			// 
			Loop9CheckBox.AutoSize = true;
			Loop9CheckBox.Checked = true;
			Loop9CheckBox.CheckState = CheckState.Checked;
			Loop9CheckBox.Enabled = false;
			Loop9CheckBox.FlatStyle = FlatStyle.Flat;
			Loop9CheckBox.Location = new Point(6, 163);
			Loop9CheckBox.Name = "Loop9CheckBox";
			Loop9CheckBox.Size = new Size(75, 17);
			Loop9CheckBox.TabIndex = 12;
			Loop9CheckBox.Text = "ШС6: СДУ";
			Loop9CheckBox.UseVisualStyleBackColor = true;
			Loop9CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop8CheckBox
			// 
			Loop8CheckBox.AutoSize = true;
			Loop8CheckBox.Checked = true;
			Loop8CheckBox.CheckState = CheckState.Checked;
			Loop8CheckBox.FlatStyle = FlatStyle.Flat;
			Loop8CheckBox.Location = new Point(6, 137);
			Loop8CheckBox.Name = "Loop8CheckBox";
			Loop8CheckBox.Size = new Size(112, 17);
			Loop8CheckBox.TabIndex = 10;
			Loop8CheckBox.Text = "ШС5: Автоматики";
			Loop8CheckBox.UseVisualStyleBackColor = true;
			Loop8CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop5ReaskCheckBox
			// 
			Loop5ReaskCheckBox.AutoSize = true;
			Loop5ReaskCheckBox.FlatStyle = FlatStyle.Flat;
			Loop5ReaskCheckBox.Location = new Point(404, 62);
			Loop5ReaskCheckBox.Name = "Loop5ReaskCheckBox";
			Loop5ReaskCheckBox.Size = new Size(12, 11);
			Loop5ReaskCheckBox.TabIndex = 5;
			Loop5ReaskCheckBox.UseVisualStyleBackColor = true;
			Loop5ReaskCheckBox.CheckedChanged += new System.EventHandler(Loop5ReaskCheckBox_CheckedChanged);
			// 
			// Loop4ReaskCheckBox
			// 
			Loop4ReaskCheckBox.AutoSize = true;
			Loop4ReaskCheckBox.FlatStyle = FlatStyle.Flat;
			Loop4ReaskCheckBox.Location = new Point(404, 37);
			Loop4ReaskCheckBox.Name = "Loop4ReaskCheckBox";
			Loop4ReaskCheckBox.Size = new Size(12, 11);
			Loop4ReaskCheckBox.TabIndex = 2;
			Loop4ReaskCheckBox.UseVisualStyleBackColor = true;
			Loop4ReaskCheckBox.CheckedChanged += new System.EventHandler(Loop4ReaskCheckBox_CheckedChanged);
			// 
			// Loop7CheckBox
			// 
			Loop7CheckBox.AutoSize = true;
			Loop7CheckBox.FlatStyle = FlatStyle.Flat;
			Loop7CheckBox.Location = new Point(6, 112);
			Loop7CheckBox.Name = "Loop7CheckBox";
			Loop7CheckBox.Size = new Size(75, 17);
			Loop7CheckBox.TabIndex = 8;
			Loop7CheckBox.Text = "ШС4: КДП";
			Loop7CheckBox.UseVisualStyleBackColor = true;
			Loop7CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop6CheckBox
			// 
			Loop6CheckBox.AutoSize = true;
			Loop6CheckBox.FlatStyle = FlatStyle.Flat;
			Loop6CheckBox.Location = new Point(6, 86);
			Loop6CheckBox.Name = "Loop6CheckBox";
			Loop6CheckBox.Size = new Size(102, 17);
			Loop6CheckBox.TabIndex = 6;
			Loop6CheckBox.Text = "ШС3: Задвижка";
			Loop6CheckBox.UseVisualStyleBackColor = true;
			Loop6CheckBox.CheckedChanged += new System.EventHandler(Loop6CheckBox_CheckedChanged);
			// 
			// Loop5CheckBox
			// 
			Loop5CheckBox.AutoSize = true;
			Loop5CheckBox.FlatStyle = FlatStyle.Flat;
			Loop5CheckBox.Location = new Point(6, 59);
			Loop5CheckBox.Name = "Loop5CheckBox";
			Loop5CheckBox.Size = new Size(74, 17);
			Loop5CheckBox.TabIndex = 3;
			Loop5CheckBox.Text = "ШС2: АПИ";
			Loop5CheckBox.UseVisualStyleBackColor = true;
			Loop5CheckBox.CheckedChanged += new System.EventHandler(Loop5CheckBox_CheckedChanged);
			// 
			// Loop4CheckBox
			// 
			Loop4CheckBox.AutoSize = true;
			Loop4CheckBox.FlatStyle = FlatStyle.Flat;
			Loop4CheckBox.Location = new Point(6, 34);
			Loop4CheckBox.Name = "Loop4CheckBox";
			Loop4CheckBox.Size = new Size(74, 17);
			Loop4CheckBox.TabIndex = 0;
			Loop4CheckBox.Text = "ШС1: АПИ";
			Loop4CheckBox.UseVisualStyleBackColor = true;
			Loop4CheckBox.CheckedChanged += new System.EventHandler(Loop4CheckBox_CheckedChanged);
			// 
			// lbTO
			// 
			lbTO.AllowDrop = true;
			lbTO.AutoSize = true;
			lbTO.Location = new Point(751, 122);
			lbTO.Name = "lbTO";
			lbTO.Size = new Size(13, 13);
			lbTO.TabIndex = 27;
			lbTO.Text = "c";
			// 
			// nudTO
			// 
			nudTO.Location = new Point(685, 120);
			nudTO.Maximum = new decimal(new int[] { 254, 0, 0, 0 });
			nudTO.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			nudTO.Name = "nudTO";
			nudTO.Size = new Size(60, 20);
			nudTO.TabIndex = 42;
			nudTO.TextAlign = HorizontalAlignment.Center;
			nudTO.Value = new decimal(new int[] { 1, 0, 0, 0 });
			nudTO.ValueChanged += new System.EventHandler(nudTO_ValueChanged);
			// 
			// cbTO
			// 
			cbTO.AutoSize = true;
			cbTO.FlatStyle = FlatStyle.Flat;
			cbTO.Location = new Point(446, 120);
			cbTO.Name = "cbTO";
			cbTO.Size = new Size(176, 17);
			cbTO.TabIndex = 40;
			cbTO.Text = "Tаймаут опроса для ШС3,ШС6";
			cbTO.UseVisualStyleBackColor = true;
			cbTO.CheckedChanged += new System.EventHandler(cbTO_CheckedChanged);
			// 
			// FEMAdrLabel
			// 
			FEMAdrLabel.Anchor = AnchorStyles.Left;
			FEMAdrLabel.AutoSize = true;
			FEMAdrLabel.Location = new Point(3, 6);
			FEMAdrLabel.Name = "FEMAdrLabel";
			FEMAdrLabel.Size = new Size(41, 13);
			FEMAdrLabel.TabIndex = 0;
			FEMAdrLabel.Text = "Адрес:";
			// 
			// NotifyCircuitsGroupBox
			// 
			NotifyCircuitsGroupBox.Controls.Add(Loop3TextBox);
			NotifyCircuitsGroupBox.Controls.Add(Loop3CheckBox);
			NotifyCircuitsGroupBox.Controls.Add(Loop2CheckBox);
			NotifyCircuitsGroupBox.Controls.Add(Loop2TextBox);
			NotifyCircuitsGroupBox.Controls.Add(Loop1CheckBox);
			NotifyCircuitsGroupBox.Controls.Add(Loop0CheckBox);
			NotifyCircuitsGroupBox.Controls.Add(Loop1TextBox);
			NotifyCircuitsGroupBox.Controls.Add(Loop0TextBox);
			NotifyCircuitsGroupBox.FlatStyle = FlatStyle.Flat;
			NotifyCircuitsGroupBox.Location = new Point(469, 192);
			NotifyCircuitsGroupBox.Name = "NotifyCircuitsGroupBox";
			NotifyCircuitsGroupBox.Size = new Size(314, 119);
			NotifyCircuitsGroupBox.TabIndex = 2;
			NotifyCircuitsGroupBox.TabStop = false;
			NotifyCircuitsGroupBox.Text = "Цепи оповещения";
			// 
			// Loop3TextBox
			// 
			Loop3TextBox.Font = new Font("Segoe UI", 9F);
			Loop3TextBox.Location = new Point(127, 96);
			Loop3TextBox.MaxLength = 20;
			Loop3TextBox.Name = "Loop3TextBox";
			Loop3TextBox.Size = new Size(175, 23);
			Loop3TextBox.TabIndex = 7;
			Loop3TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop3CheckBox
			// 
			Loop3CheckBox.AutoSize = true;
			Loop3CheckBox.Checked = true;
			Loop3CheckBox.CheckState = CheckState.Checked;
			Loop3CheckBox.FlatStyle = FlatStyle.Flat;
			Loop3CheckBox.Location = new Point(13, 97);
			Loop3CheckBox.Name = "Loop3CheckBox";
			Loop3CheckBox.Size = new Size(95, 17);
			Loop3CheckBox.TabIndex = 6;
			Loop3CheckBox.Text = "ОП4: \"Пожар\"";
			Loop3CheckBox.UseVisualStyleBackColor = true;
			Loop3CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop2CheckBox
			// 
			Loop2CheckBox.AutoSize = true;
			Loop2CheckBox.Checked = true;
			Loop2CheckBox.CheckState = CheckState.Checked;
			Loop2CheckBox.FlatStyle = FlatStyle.Flat;
			Loop2CheckBox.Location = new Point(13, 71);
			Loop2CheckBox.Name = "Loop2CheckBox";
			Loop2CheckBox.Size = new Size(107, 17);
			Loop2CheckBox.TabIndex = 4;
			Loop2CheckBox.Text = "ОП3: \"Не входи\"";
			Loop2CheckBox.UseVisualStyleBackColor = true;
			Loop2CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop2TextBox
			// 
			Loop2TextBox.Font = new Font("Segoe UI", 9F);
			Loop2TextBox.Location = new Point(127, 70);
			Loop2TextBox.MaxLength = 20;
			Loop2TextBox.Name = "Loop2TextBox";
			Loop2TextBox.Size = new Size(175, 23);
			Loop2TextBox.TabIndex = 5;
			Loop2TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop1CheckBox
			// 
			Loop1CheckBox.AutoSize = true;
			Loop1CheckBox.Checked = true;
			Loop1CheckBox.CheckState = CheckState.Checked;
			Loop1CheckBox.FlatStyle = FlatStyle.Flat;
			Loop1CheckBox.Location = new Point(13, 45);
			Loop1CheckBox.Name = "Loop1CheckBox";
			Loop1CheckBox.Size = new Size(92, 17);
			Loop1CheckBox.TabIndex = 2;
			Loop1CheckBox.Text = "ОП2: \"Уходи\"";
			Loop1CheckBox.UseVisualStyleBackColor = true;
			Loop1CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop0CheckBox
			// 
			Loop0CheckBox.AutoSize = true;
			Loop0CheckBox.Checked = true;
			Loop0CheckBox.CheckState = CheckState.Checked;
			Loop0CheckBox.FlatStyle = FlatStyle.Flat;
			Loop0CheckBox.Location = new Point(13, 19);
			Loop0CheckBox.Name = "Loop0CheckBox";
			Loop0CheckBox.Size = new Size(111, 17);
			Loop0CheckBox.TabIndex = 0;
			Loop0CheckBox.Text = "ОП1: \"Авт. откл.\"";
			Loop0CheckBox.UseVisualStyleBackColor = true;
			Loop0CheckBox.CheckedChanged += new System.EventHandler(LoopsCheckBox_CheckedChanged);
			// 
			// Loop1TextBox
			// 
			Loop1TextBox.Font = new Font("Segoe UI", 9F);
			Loop1TextBox.Location = new Point(127, 44);
			Loop1TextBox.MaxLength = 20;
			Loop1TextBox.Name = "Loop1TextBox";
			Loop1TextBox.Size = new Size(175, 23);
			Loop1TextBox.TabIndex = 3;
			Loop1TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// Loop0TextBox
			// 
			Loop0TextBox.Font = new Font("Segoe UI", 9F);
			Loop0TextBox.Location = new Point(127, 18);
			Loop0TextBox.MaxLength = 20;
			Loop0TextBox.Name = "Loop0TextBox";
			Loop0TextBox.Size = new Size(175, 23);
			Loop0TextBox.TabIndex = 1;
			Loop0TextBox.TextChanged += new System.EventHandler(LoopsTextBox_TextChanged);
			// 
			// FEMGroupBox
			// 
			FEMGroupBox.Controls.Add(tableLayoutPanel1);
			FEMGroupBox.Controls.Add(NotificationButton);
			FEMGroupBox.Controls.Add(lbTO);
			FEMGroupBox.Controls.Add(BlockButton);
			FEMGroupBox.Controls.Add(nudTO);
			FEMGroupBox.Controls.Add(TextTextBox);
			FEMGroupBox.Controls.Add(TextLabel);
			FEMGroupBox.Controls.Add(cbTO);
			FEMGroupBox.Controls.Add(NetActivationButton);
			FEMGroupBox.Controls.Add(LoopIgnoreTimeLabel1);
			FEMGroupBox.Controls.Add(LoopIgnoreTimeLabel2);
			FEMGroupBox.Controls.Add(LoopIgnoreTimeNumericUpDown);
			FEMGroupBox.Controls.Add(LoopIgnoreTimeLabel);
			FEMGroupBox.Controls.Add(LoopResetTimeLabel1);
			FEMGroupBox.Controls.Add(LoopResetTimeLabel2);
			FEMGroupBox.Controls.Add(LoopResetTimeNumericUpDown);
			FEMGroupBox.Controls.Add(LoopResetTimeLabel);
			FEMGroupBox.Controls.Add(StartConfirmTimeLabel1);
			FEMGroupBox.Controls.Add(StartConfirmTimeLabel2);
			FEMGroupBox.Controls.Add(StartConfirmTimeNumericUpDown);
			FEMGroupBox.Controls.Add(FD2inAnyRadioButton);
			FEMGroupBox.Controls.Add(FD2in3RadioButton);
			FEMGroupBox.Controls.Add(FD2in1RadioButton);
			FEMGroupBox.Controls.Add(FireDecisionLabel);
			FEMGroupBox.Controls.Add(EquipmentConfirmCheckBox);
			FEMGroupBox.Controls.Add(StartConfirmCheckBox);
			FEMGroupBox.FlatStyle = FlatStyle.Flat;
			FEMGroupBox.Location = new Point(12, 12);
			FEMGroupBox.Name = "FEMGroupBox";
			FEMGroupBox.Size = new Size(771, 174);
			FEMGroupBox.TabIndex = 0;
			FEMGroupBox.TabStop = false;
			FEMGroupBox.Text = "Посейдон-Н-СБ-П-E ( с  V.3.00)";
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
			tableLayoutPanel1.Controls.Add(FEMAdrLabel, 0, 0);
			tableLayoutPanel1.Controls.Add(e_label5, 0, 5);
			tableLayoutPanel1.Controls.Add(numericUpDown1, 1, 5);
			tableLayoutPanel1.Controls.Add(e_label3, 0, 3);
			tableLayoutPanel1.Controls.Add(ipMaskrdControl3, 1, 4);
			tableLayoutPanel1.Controls.Add(e_label4, 0, 4);
			tableLayoutPanel1.Controls.Add(e_label2, 0, 2);
			tableLayoutPanel1.Controls.Add(ipMaskrdControl2, 1, 3);
			tableLayoutPanel1.Controls.Add(AddressNumericUpDown, 1, 0);
			tableLayoutPanel1.Controls.Add(ControlZoneLabel, 0, 1);
			tableLayoutPanel1.Controls.Add(ipAddressControl1, 1, 2);
			tableLayoutPanel1.Controls.Add(ControlZoneComboBox, 1, 1);
			tableLayoutPanel1.Controls.Add(AddZoneButton, 2, 1);
			tableLayoutPanel1.Location = new Point(9, 19);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 6;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			tableLayoutPanel1.Size = new Size(211, 149);
			tableLayoutPanel1.TabIndex = 51;
			// 
			// e_label5
			// 
			e_label5.Anchor = AnchorStyles.Left;
			e_label5.AutoSize = true;
			e_label5.Enabled = false;
			e_label5.Location = new Point(3, 131);
			e_label5.Name = "e_label5";
			e_label5.Size = new Size(68, 13);
			e_label5.TabIndex = 47;
			e_label5.Text = "Локал. порт";
			e_label5.Visible = false;
			// 
			// numericUpDown1
			// 
			numericUpDown1.Dock = DockStyle.Fill;
			numericUpDown1.Enabled = false;
			numericUpDown1.Location = new Point(101, 128);
			numericUpDown1.Maximum = new decimal(new int[] { 66000, 0, 0, 0 });
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Size = new Size(79, 20);
			numericUpDown1.TabIndex = 50;
			numericUpDown1.TabStop = false;
			numericUpDown1.TextAlign = HorizontalAlignment.Center;
			numericUpDown1.Visible = false;
			numericUpDown1.Leave += new System.EventHandler(numericUpDown1_Leave);
			// 
			// e_label3
			// 
			e_label3.Anchor = AnchorStyles.Left;
			e_label3.AutoSize = true;
			e_label3.Location = new Point(3, 81);
			e_label3.Name = "e_label3";
			e_label3.Size = new Size(66, 13);
			e_label3.TabIndex = 45;
			e_label3.Text = "Маска сети";
			// 
			// ipMaskrdControl3
			// 
			ipMaskrdControl3.AllowInternalTab = false;
			ipMaskrdControl3.AutoHeight = true;
			ipMaskrdControl3.BackColor = SystemColors.Window;
			ipMaskrdControl3.BorderStyle = BorderStyle.Fixed3D;
			tableLayoutPanel1.SetColumnSpan(ipMaskrdControl3, 2);
			ipMaskrdControl3.Cursor = Cursors.IBeam;
			ipMaskrdControl3.Location = new Point(101, 103);
			ipMaskrdControl3.MinimumSize = new Size(87, 20);
			ipMaskrdControl3.Name = "ipMaskrdControl3";
			ipMaskrdControl3.ReadOnly = false;
			ipMaskrdControl3.Size = new Size(107, 20);
			ipMaskrdControl3.TabIndex = 49;
			ipMaskrdControl3.Text = "...";
			ipMaskrdControl3.Enter += new System.EventHandler(ipMaskrdControl3_Enter);
			ipMaskrdControl3.Leave += new System.EventHandler(ipMaskrdControl3_Leave);
			// 
			// e_label4
			// 
			e_label4.Anchor = AnchorStyles.Left;
			e_label4.AutoSize = true;
			e_label4.Location = new Point(3, 106);
			e_label4.Name = "e_label4";
			e_label4.Size = new Size(36, 13);
			e_label4.TabIndex = 46;
			e_label4.Text = "Шлюз";
			// 
			// e_label2
			// 
			e_label2.Anchor = AnchorStyles.Left;
			e_label2.AutoSize = true;
			e_label2.Location = new Point(3, 56);
			e_label2.Name = "e_label2";
			e_label2.Size = new Size(50, 13);
			e_label2.TabIndex = 44;
			e_label2.Text = "IP адрес";
			e_label2.Visible = false;
			// 
			// ipMaskrdControl2
			// 
			ipMaskrdControl2.AllowInternalTab = false;
			ipMaskrdControl2.AutoHeight = true;
			ipMaskrdControl2.BackColor = SystemColors.Window;
			ipMaskrdControl2.BorderStyle = BorderStyle.Fixed3D;
			tableLayoutPanel1.SetColumnSpan(ipMaskrdControl2, 2);
			ipMaskrdControl2.Cursor = Cursors.IBeam;
			ipMaskrdControl2.Location = new Point(101, 78);
			ipMaskrdControl2.MinimumSize = new Size(87, 20);
			ipMaskrdControl2.Name = "ipMaskrdControl2";
			ipMaskrdControl2.ReadOnly = false;
			ipMaskrdControl2.Size = new Size(107, 20);
			ipMaskrdControl2.TabIndex = 48;
			ipMaskrdControl2.Text = "...";
			ipMaskrdControl2.Leave += new System.EventHandler(ipMaskrdControl2_Leave);
			// 
			// AddressNumericUpDown
			// 
			tableLayoutPanel1.SetColumnSpan(AddressNumericUpDown, 2);
			AddressNumericUpDown.Dock = DockStyle.Fill;
			AddressNumericUpDown.Location = new Point(101, 3);
			AddressNumericUpDown.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
			AddressNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			AddressNumericUpDown.Name = "AddressNumericUpDown";
			AddressNumericUpDown.Size = new Size(107, 20);
			AddressNumericUpDown.TabIndex = 1;
			AddressNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			AddressNumericUpDown.ValueChanged += new System.EventHandler(AddressNumericUpDown_ValueChanged);
			// 
			// ipAddressControl1
			// 
			ipAddressControl1.AllowInternalTab = false;
			ipAddressControl1.AutoHeight = true;
			ipAddressControl1.BackColor = SystemColors.Window;
			ipAddressControl1.BorderStyle = BorderStyle.Fixed3D;
			tableLayoutPanel1.SetColumnSpan(ipAddressControl1, 2);
			ipAddressControl1.Cursor = Cursors.IBeam;
			ipAddressControl1.Enabled = false;
			ipAddressControl1.Location = new Point(101, 53);
			ipAddressControl1.MinimumSize = new Size(87, 20);
			ipAddressControl1.Name = "ipAddressControl1";
			ipAddressControl1.ReadOnly = false;
			ipAddressControl1.Size = new Size(107, 20);
			ipAddressControl1.TabIndex = 43;
			ipAddressControl1.Text = "...";
			ipAddressControl1.Visible = false;
			ipAddressControl1.Leave += new System.EventHandler(ipAddressControl1_Leave);
			// 
			// ControlZoneComboBox
			// 
			ControlZoneComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			ControlZoneComboBox.FormattingEnabled = true;
			ControlZoneComboBox.Location = new Point(101, 28);
			ControlZoneComboBox.Name = "ControlZoneComboBox";
			ControlZoneComboBox.Size = new Size(79, 21);
			ControlZoneComboBox.TabIndex = 3;
			ControlZoneComboBox.SelectedIndexChanged += new System.EventHandler(ControlZoneComboBox_SelectedIndexChanged);
			// 
			// AddZoneButton
			// 
			AddZoneButton.BackColor = SystemColors.Control;
			AddZoneButton.FlatAppearance.BorderColor = Color.Black;
			AddZoneButton.FlatStyle = FlatStyle.Flat;
			AddZoneButton.Image = ((Image)(resources.GetObject("AddZoneButton.Image")));
			AddZoneButton.Location = new Point(186, 28);
			AddZoneButton.Name = "AddZoneButton";
			AddZoneButton.Size = new Size(21, 19);
			AddZoneButton.TabIndex = 25;
			AddZoneButton.TextImageRelation = TextImageRelation.ImageAboveText;
			AddZoneButton.UseVisualStyleBackColor = false;
			AddZoneButton.Click += new System.EventHandler(AddZoneButton_Click);
			// 
			// NotificationButton
			// 
			NotificationButton.FlatStyle = FlatStyle.Flat;
			NotificationButton.Location = new Point(226, 85);
			NotificationButton.Name = "NotificationButton";
			NotificationButton.Size = new Size(150, 23);
			NotificationButton.TabIndex = 26;
			NotificationButton.Text = "Оповещение \"Пожар\"";
			NotificationButton.UseVisualStyleBackColor = true;
			NotificationButton.Click += new System.EventHandler(NotificationButton_Click);
			// 
			// BlockButton
			// 
			BlockButton.FlatStyle = FlatStyle.Flat;
			BlockButton.Location = new Point(226, 136);
			BlockButton.Name = "BlockButton";
			BlockButton.Size = new Size(150, 23);
			BlockButton.TabIndex = 24;
			BlockButton.Text = "Зоны блокировки";
			BlockButton.UseVisualStyleBackColor = true;
			BlockButton.Click += new System.EventHandler(BlockButton_Click);
			// 
			// TextTextBox
			// 
			TextTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			TextTextBox.Location = new Point(574, 146);
			TextTextBox.MaxLength = 20;
			TextTextBox.Name = "TextTextBox";
			TextTextBox.Size = new Size(181, 23);
			TextTextBox.TabIndex = 5;
			TextTextBox.TextChanged += new System.EventHandler(TextTextBox_TextChanged);
			// 
			// TextLabel
			// 
			TextLabel.AutoSize = true;
			TextLabel.Location = new Point(443, 146);
			TextLabel.Name = "TextLabel";
			TextLabel.Size = new Size(60, 13);
			TextLabel.TabIndex = 4;
			TextLabel.Text = "Описание:";
			// 
			// StartConfirmTimeLabel1
			// 
			StartConfirmTimeLabel1.AutoSize = true;
			StartConfirmTimeLabel1.Location = new Point(623, 44);
			StartConfirmTimeLabel1.Name = "StartConfirmTimeLabel1";
			StartConfirmTimeLabel1.Size = new Size(38, 13);
			StartConfirmTimeLabel1.TabIndex = 12;
			StartConfirmTimeLabel1.Text = "ждать";
			// 
			// CancelBtn
			// 
			CancelBtn.DialogResult = DialogResult.Cancel;
			CancelBtn.FlatStyle = FlatStyle.Flat;
			CancelBtn.Location = new Point(708, 683);
			CancelBtn.Name = "CancelBtn";
			CancelBtn.Size = new Size(75, 23);
			CancelBtn.TabIndex = 6;
			CancelBtn.Text = "Отмена";
			CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			OKBtn.FlatStyle = FlatStyle.Flat;
			OKBtn.Location = new Point(627, 683);
			OKBtn.Name = "OKBtn";
			OKBtn.Size = new Size(75, 23);
			OKBtn.TabIndex = 5;
			OKBtn.Text = "ОК";
			OKBtn.UseVisualStyleBackColor = true;
			OKBtn.Click += new System.EventHandler(OKBtn_Click);
			// 
			// labelTO
			// 
			labelTO.AutoSize = true;
			labelTO.Location = new Point(18, 680);
			labelTO.Name = "labelTO";
			labelTO.Size = new Size(386, 13);
			labelTO.TabIndex = 7;
			labelTO.Text = "*)Флаг используется для приборов с прошивками начиная с версии V5.01";
			// 
			// FEMForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(790, 715);
			Controls.Add(labelTO);
			Controls.Add(OKBtn);
			Controls.Add(CancelBtn);
			Controls.Add(StartLoopsGroupBox);
			Controls.Add(ExtinguishGroupBox);
			Controls.Add(SignalCircuitsGroupBox);
			Controls.Add(NotifyCircuitsGroupBox);
			Controls.Add(FEMGroupBox);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			Name = "FEMForm";
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "Посейдон-Н-СП(Б)-П: *";
			FormClosed += new FormClosedEventHandler(FEMForm_FormClosing);
			Shown += new System.EventHandler(FEMForm_Shown);
			StartLoopsGroupBox.ResumeLayout(false);
			StartLoopsGroupBox.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(LoopIgnoreTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(LoopResetTimeNumericUpDown)).EndInit();
			ExtinguishGroupBox.ResumeLayout(false);
			ExtinguishGroupBox.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(EqDurationNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(StartPulsesIntervalNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(StartPulsesDurationNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(EvTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(StartConfirmTimeNumericUpDown)).EndInit();
			SignalCircuitsGroupBox.ResumeLayout(false);
			SignalCircuitsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudTO)).EndInit();
			NotifyCircuitsGroupBox.ResumeLayout(false);
			NotifyCircuitsGroupBox.PerformLayout();
			FEMGroupBox.ResumeLayout(false);
			FEMGroupBox.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(AddressNumericUpDown)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
