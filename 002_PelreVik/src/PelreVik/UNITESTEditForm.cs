/*
 * Edits the configuration of one device of a UNITESTDEVICES type, keyed by lcadr and fadr, through
 * one tab page per input or output. The constructor builds the type list, the temperature-class
 * list and the tab pages for the given type. iodata starts empty, so callers add the device and io
 * rows through DeviceData before the form is shown. On Shown the zone combo boxes are filled and
 * UpdateData copies the rows into the pages. OKBtn_Click copies page values back into the same
 * rows and closes the form only if every lookup succeeds. Zone binding and zone creation merge
 * their results into iodata.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static ZBUS.ZBUSBase;
using ZBUS;
using System.Linq;

namespace PelreVik
{
	public partial class UNITESTEditForm : Form
	{
		/// <summary>
		/// Shown sets this to each "AddZoneButton" it finds in any tab, so afterwards it refers to
		/// the last one found; each button is either disabled or wired to AddZoneButton_Click
		/// there.
		/// </summary>
		private Button AddZoneButton = null;
        /// <summary>
        /// Starts as the constructor's type and then follows TypeComboBox; it only feeds the zone
        /// dialog text, while UpdateData and OKBtn_Click take the type from devrow.type instead.
        /// </summary>
        private UNITESTDEVICES htype;
		/// <summary>
		/// lcadr and fadr together are the key used for every unitest_device and unitest_io lookup
		/// in iodata; fadr also goes into the title and AddressNumericUpDown.
		/// </summary>
		private ulong lcadr;
        private int fadr;
        /// <summary>
        /// When either independent or conc_device is true, zone lists are the fixed range 1..255
        /// and add-zone buttons are disabled; otherwise zones come from the main window's zones_f.
        /// </summary>
        private bool independent;
        private bool conc_device;
		/// <summary>
		/// Returns the iodata instance itself, so rows a caller merges in before Shown are what
		/// UpdateData reads, and the caller reads the edited rows from it after OK.
		/// </summary>
		public CfgDataSet DeviceData { get { return iodata; } }
		private CfgDataSet iodata;

		/// <summary>
		/// Exposes the protected Dispose(bool) overload to callers, passing false.
		/// </summary>
		public void ClearForFormClosing()
		{
			Dispose(false);
		}

		/// <summary>
		/// The type passed here fixes which tab pages exist; later changes in TypeComboBox do not
		/// rebuild them. AddressNumericUpDown has Maximum 127 and the default Minimum 0, so a fadr
		/// outside 0..127 makes the assignment below throw.
		/// </summary>
		public UNITESTEditForm(UNITESTDEVICES type, ulong lcadr, int fadr, bool independent,bool conc_dev)
		{
			InitializeComponent();
			TypeComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;

			// One UNITESTTypeItem per enum value, in the order Enum.GetValues returns them (sorted
			// by underlying value); the combo shows Text and uses Type as its value, and
			// SelectedValue = type selects the matching item.
			var UNITESTypes = Enum.GetValues(typeof(UNITESTDEVICES));
			var items = new List<UNITESTTypeItem>();
			for (int i = 0; i < UNITESTypes.Length; i++)
			{
				items.Add(new UNITESTTypeItem((UNITESTDEVICES)UNITESTypes.GetValue(i)));
			}
			// Binding and selecting can raise TypeComboBox_SelectedValueChanged before htype is
			// assigned below; the handler sets htype and the description, and the lines below set
			// both again from type.
			TypeComboBox.DataSource = items;
			TypeComboBox.DisplayMember = "Text";
			TypeComboBox.ValueMember = "Type";
			TypeComboBox.SelectedValue = type;
            // Items are KeyValuePair<int,string>: Key is the temperature class as int, Value its
            // display text. The combo stays hidden and disabled unless UpdateData finds an Ip101
            // device.
            this.paraIP101V.DataSource = GetTClassName(); ;
            this.paraIP101V.DisplayMember = "Value";
            this.paraIP101V.ValueMember = "Key";

			this.htype = type;
			this.lcadr = lcadr;
            this.fadr = fadr;
            this.independent = independent;
            this.conc_device = conc_dev;
			this.Text = "Редактирование AУ № " + fadr;
			AddressNumericUpDown.Value = (decimal)this.fadr;
			DescriptionTextBox.Text = UNITESTBase.GetExtendedFenralinStringByTypeCode(type);

			// Created with input number 1 before the switch; it is added only for the single-input
			// cases and Makc_U, and the deactivation controls start hidden until A16_Tk or Makc_U
			// turn them back on.
			InputPage IP = new InputPage(1,type);
			IP.ShowDbUnits = false;
			IP.ShowRecalcUnits = false;
			IP.DeactivationLabelVisible = false;
			IP.DeactivationVisible = false;
			OutputUPage OP;

			switch (type)
			{
				// One input page whose first activation condition is hidden and disabled.
				case UNITESTDEVICES.A16_Ipr:
				case UNITESTDEVICES.Ip101:
					IOTabControl.TabPages.Add(IP);
					IP.Activation0Enabled = false;
					IP.Activation0Visible = false;
					IP.ActivationLabel0Visible = false;
					break;
				case UNITESTDEVICES.A16_Uop:
				case UNITESTDEVICES.A16_UOP_B:
					// The page's ZonesButtonClick opens the zone binding dialog through
					// Output_ZonesButtonClick.
					OP = new OutputUPage(1, type);
					OP.ZonesButtonClick += Output_ZonesButtonClick;
					IOTabControl.TabPages.Add(OP);
					break;
				case UNITESTDEVICES.A16_Tk_3:
					// Three new pages numbered 1..3 replace IP; they only get the two Show
					// settings, not the deactivation or activation-0 settings made on IP above.
					for (int i = 0; i < 3; ++i)
					{
						IP = new InputPage(i + 1, type);
						IP.ShowDbUnits = false;
						IP.ShowRecalcUnits = false;
						IOTabControl.TabPages.Add(IP);
					}
					break;
				// One input page with the first activation condition and its label shown.
				case UNITESTDEVICES.Ip212:
                case UNITESTDEVICES.Ip435:
					IOTabControl.TabPages.Add(IP);
					IP.Activation0Visible = true;
					IP.ActivationLabel0Visible = true;
					break;
				case (UNITESTDEVICES.A16_Tk):
					IP.DeactivationLabelVisible = true;
					IP.DeactivationVisible = true;
					IOTabControl.TabPages.Add(IP);
					break;
				// Tab order is input at index 0, output at index 1; UpdateData and OKBtn_Click
				// index TabPages by exactly this order. A type with no case here gets no tab
				// pages.
				case UNITESTDEVICES.Makc_U:
					IP.DeactivationLabelVisible = true;
					IP.DeactivationVisible = true;
					IOTabControl.TabPages.Add(IP);
					OP = new OutputUPage(1, type);
					OP.ZonesButtonClick += Output_ZonesButtonClick;
					IOTabControl.TabPages.Add(OP);
					break;
			}

			// Empty until the caller fills it through DeviceData.
			iodata = new CfgDataSet();
			PelreVikMain.AddUserLogEntry("UNITESTEditForm: создание в режиме " + UNITESTBase.GetTypeStringByCode(type));
		}

		/// <summary>
		/// Fills every tab's zone combo and then loads the rows into the pages; runs once per
		/// showing of the form.
		/// </summary>
		private void UNITESTEditForm_Shown(object sender, EventArgs e)
		{
			PelreVikMain.AddUserLogEntry("UNITESTEditForm: UNITESTEditForm_Shown адрес " + fadr);
			object[] items;
			int idx;
			if ((independent)||(conc_device))
			{
				// Fixed list of boxed ushort values 0..255; with the add-zone buttons disabled in
				// this mode, no new zone can be created from this form.
				items = new object[256];
				for (idx = 0; idx < 256; ++idx)
					items[idx] =(ushort) idx;

				foreach (TabPage tab in IOTabControl.TabPages)
				{
					// Find with true also searches nested child controls of the page; it returns
					// an empty array when nothing matches.
					var buttons = tab.Controls.Find("AddZoneButton", true);
					if ((buttons != null) && (buttons.Length > 0))
					{
						AddZoneButton = buttons[0] as Button;
						AddZoneButton.Enabled = false;
					}
				}
			}
			else
			{
				// Copies the main window's zones into iodata so GetAllNumberZone can list them;
				// this branch needs MainForm.PHWindow to be set when the form is shown.
				iodata.zones_f.Merge(MainForm.PHWindow.DeviceData.zones_f);
				foreach (TabPage tab in IOTabControl.TabPages)
				{
					var buttons = tab.Controls.Find("AddZoneButton", true);
					if ((buttons != null) && (buttons.Length > 0))
					{
						AddZoneButton = buttons[0] as Button;
						AddZoneButton.Click += AddZoneButton_Click;
					}
				}
				// items[0] is 0, followed by the free zone numbers in ascending order and then
				// null slots for zones that were skipped.
				items = GetAllNumberZone();
			}

			foreach (TabPage tab in IOTabControl.TabPages)
			{
				var combos = tab.Controls.Find("ControlZoneComboBox", true);
				if ((combos != null) && (combos.Length > 0))
				{
					var combo = combos[0] as ComboBox;
					if (combo != null)
					{
						// PelreVikMain.ZeroZone always takes the first combo position, so items[0]
						// is skipped. For the fixed list this gives ZeroZone followed by 1..255.
						combo.Items.Add(PelreVikMain.ZeroZone);
						idx = 1;
						// Stops at the first null, which marks the unused tail of a
						// GetAllNumberZone array; the fixed list has no nulls and ends at its
						// length.
						while ((idx < items.Length) && (items[idx] != null))
							combo.Items.Add(items[idx++]);
					}
				}
			}
			// Loading happens only after every zone combo has its items; a failing ControlZone
			// assignment falls back to 0 inside UpdateData.
			UpdateData();
			PelreVikMain.AddUserLogEntry("UNITESTEditForm: показ, адрес " + fadr);
		}

		/// <summary>
		/// Updates only htype and the description; the tab pages and devrow.type stay as they were.
		/// </summary>
		private void TypeComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			htype = (TypeComboBox.SelectedItem as UNITESTTypeItem).Type;
			DescriptionTextBox.Text = UNITESTBase.GetExtendedFenralinStringByTypeCode(htype);
			PelreVikMain.AddUserLogEntry("UNITESTEditForm: тип устройства изменен на " + UNITESTBase.GetTypeFenralinStringByCode(htype));
		}

		/// <summary>
		/// Copies page values into the io rows in iodata, choosing the case by devrow.type. Any
		/// thrown exception, including the bare ones thrown for missing rows, is passed to
		/// AddException and DialogResult stays unset, so the form stays open; rows already written
		/// before the failure keep their new values.
		/// </summary>
		private void OKBtn_Click(object sender, EventArgs e)
		{
			try
			{
				CfgDataSet.unitest_deviceRow devrow = iodata.unitest_device.FindBylc_addresshdev_adr(lcadr, (ulong)fadr);
				// The bare exception skips to the outer catch, so nothing is saved when the device
				// row is absent.
				if (devrow == null) throw new Exception();
				UNITESTDEVICES type = UNITESTBase.GetCodeByTypeString(devrow.type);
				CfgDataSet.unitest_ioRow hiorow = null;
				InputPage I_Page = null;
				OutputUPage O_Page = null;
				switch (type)
				{
					case UNITESTDEVICES.A16_Ipr:
					case UNITESTDEVICES.Ip101:
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();
						I_Page = IOTabControl.TabPages[0] as InputPage;
						// Each getter has its own try so that one failing property stores the
						// NO_NOTICES string instead of aborting the whole save.
						try
						{
							hiorow.act_condition1 = I_Page.ActivationCondition0;
						}
						catch (Exception ex)
						{
							hiorow.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}

						try
						{
							hiorow.act_condition2 = I_Page.ActivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						try
						{
							hiorow.deact_condition = I_Page.DeactivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						// Input rows always store zero delay and duration and isinput true.
						hiorow.delay = 0;
						hiorow.duration = 0;
						hiorow.isinput = true;
						hiorow.text = I_Page.InputText;
						hiorow.zone = I_Page.ControlZone;
                        if (type==UNITESTDEVICES.Ip101)
                        {
                            // SelectedValue is the boxed int Key from GetTClassName; it is unboxed
                            // to int and then narrowed to byte for param.
                            devrow.param = (byte)(int)paraIP101V.SelectedValue;
                        }
						break;
					case UNITESTDEVICES.A16_Uop:
					case UNITESTDEVICES.A16_UOP_B:
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();
						O_Page = IOTabControl.TabPages[0] as OutputUPage;
						// For outputs act_condition2 is always NO_NOTICES; the page's
						// ActivationICondition and DeactivationICondition go to act_condition1 and
						// deact_condition, while ActivationCondition and DeactivationCondition go
						// to c_act and c_deact.
						hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						try
						{
							hiorow.act_condition1 = O_Page.ActivationICondition;
						}
						catch (Exception ex)
						{
							hiorow.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						try
						{
							hiorow.deact_condition = O_Page.DeactivationICondition;
						}
						catch (Exception ex)
						{
							hiorow.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						try
						{
							hiorow.c_act = O_Page.ActivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.c_act = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						try
						{
							hiorow.c_deact = O_Page.DeactivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.c_deact = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						// Unlike inputs, outputs take delay and duration from the page.
						hiorow.delay = O_Page.Delay;
						hiorow.duration = O_Page.Duration;
						hiorow.isinput = false;
						hiorow.text = O_Page.OutputText;
						hiorow.zone = O_Page.ControlZone;
						break;
					// Same mapping as the A16_Ipr/Ip101 case, without the param byte.
					case UNITESTDEVICES.Ip212:
                    case UNITESTDEVICES.Ip435:
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();
						I_Page = IOTabControl.TabPages[0] as InputPage;
						try
						{
							hiorow.act_condition1 = I_Page.ActivationCondition0;
						}
						catch (Exception ex)
						{
							hiorow.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}

						try
						{
							hiorow.act_condition2 = I_Page.ActivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						try
						{
							hiorow.deact_condition = I_Page.DeactivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						hiorow.delay = 0;
						hiorow.duration = 0;
						hiorow.isinput = true;
						hiorow.text = I_Page.InputText;
						hiorow.zone = I_Page.ControlZone;
						break;
                    // Same single-input mapping as above.
                    case (UNITESTDEVICES.A16_Tk):
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();
						I_Page = IOTabControl.TabPages[0] as InputPage;
						try
						{
							hiorow.act_condition1 = I_Page.ActivationCondition0;
						}
						catch (Exception ex)
						{
							hiorow.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}

						try
						{
							hiorow.act_condition2 = I_Page.ActivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						try
						{
							hiorow.deact_condition = I_Page.DeactivationCondition;
						}
						catch (Exception ex)
						{
							hiorow.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						}
						hiorow.delay = 0;
						hiorow.duration = 0;
						hiorow.isinput = true;
						hiorow.text = I_Page.InputText;
						hiorow.zone = I_Page.ControlZone;
						break;
					// io_number 1..3 pairs with tab index 0..2; if row 2 or 3 is missing, the rows
					// before it have already been written when the exception leaves the loop.
					case UNITESTDEVICES.A16_Tk_3:
						for (int i = 0; i < 3; ++i)
						{
							hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, (byte)(i + 1));
							if (hiorow == null) throw new Exception();
							I_Page = IOTabControl.TabPages[i] as InputPage;
							try
							{
								hiorow.act_condition1 = I_Page.ActivationCondition0;
							}
							catch (Exception ex)
							{
								hiorow.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
							}
							try
							{
								hiorow.act_condition2 = I_Page.ActivationCondition;
							}
							catch (Exception ex)
							{
								hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
							}
							try
							{
								hiorow.deact_condition = I_Page.DeactivationCondition;
							}
							catch (Exception ex)
							{
								hiorow.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
							}
							hiorow.delay = 0;
							hiorow.duration = 0;
							hiorow.isinput = true;
							hiorow.text = I_Page.InputText;
							hiorow.zone = I_Page.ControlZone;
						}
						break;
					case UNITESTDEVICES.Makc_U:
						// Output row 2 from tab 1 is written first, then input row 1 from tab 0.
						// Here the getters have no per-property fallback, so one failing getter
						// aborts the rest of the save through the outer catch.
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 2);
						if (hiorow == null) throw new Exception();
						O_Page = IOTabControl.TabPages[1] as OutputUPage;
						hiorow.act_condition1 = O_Page.ActivationICondition;
						hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						hiorow.deact_condition = O_Page.DeactivationICondition;
						hiorow.c_act = O_Page.ActivationCondition;
						hiorow.c_deact = O_Page.DeactivationCondition;
						hiorow.delay = O_Page.Delay;
						hiorow.duration = O_Page.Duration;
						hiorow.isinput = false;
						hiorow.text = O_Page.OutputText;
						hiorow.zone = O_Page.ControlZone;
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();
						I_Page = IOTabControl.TabPages[0] as InputPage;
						hiorow.act_condition1 = I_Page.ActivationCondition0;
						hiorow.act_condition2 = I_Page.ActivationCondition;
						hiorow.deact_condition = I_Page.DeactivationCondition;
						hiorow.delay = 0;
						hiorow.duration = 0;
						hiorow.isinput = true;
						hiorow.text = I_Page.InputText;
						hiorow.zone = I_Page.ControlZone;
						break;
				}
				// Setting DialogResult closes a modal form; it is reached only when every lookup
				// and assignment above succeeded.
				DialogResult = System.Windows.Forms.DialogResult.OK;
				PelreVikMain.AddUserLogEntry("UNITESTEditForm: подтверждение внесенных изменений");
			}
			catch (Exception ex)
			{
				PelreVikMain.AddException(ex);
			}
		}

		/// <summary>
		/// The sender must be a Button whose parent Text has the output number as its second
		/// space-separated word; for a parent text of "X 2" numRelay is 2. A missing or non-numeric
		/// second word makes this throw.
		/// </summary>
		private void Output_ZonesButtonClick(object sender, EventArgs e)
		{
			ZoneBindingForm form = new ZoneBindingForm();
			form.BindMode = DEVICES.UNITEST_LC;
			byte numRelay = byte.Parse((sender as Button).Parent.Text.Split(" ".ToCharArray())[1]);
			form.DescriptionText = "Укажите зоны срабатывания выхода " + numRelay + " (" + UNITESTBase.GetTypeStringByCode(htype) + ") по адресу " + GetAddressString(lcadr) + "." + fadr;
			form.A2Address = lcadr;
			form.A1Address = (ulong)fadr;
			form.A0Address = numRelay;
            // The dialog gets a copy of all of iodata with changes accepted, so it starts with no
            // pending edits; only on OK is its data merged back, replacing matching rows by key.
            form.DeviceData.Merge(iodata);
            form.DeviceData.AcceptChanges();
			PelreVikMain.AddUserLogEntry("UNITESTEditForm: редактирование зон срабатывания");
			if (form.ShowDialog() == DialogResult.OK)
			{
				iodata.Merge(form.DeviceData);
				PelreVikMain.AddUserLogEntry("UNITESTIEditForm: подтверждение изменений зон срабатывания");
			}
		}

		/// <summary>
		/// Records the current selection of each zone combo, creates a new zone in the main window,
		/// rebuilds the lists and restores the selections. The three slots match the most tab pages
		/// the constructor builds, three for A16_Tk_3.
		/// </summary>
		private void AddZoneButton_Click(object sender, EventArgs e)
		{
			var selected = new object[3];
			int idx = 0;
			foreach (TabPage tab in IOTabControl.TabPages)
			{
				var combos = tab.Controls.Find("ControlZoneComboBox", true);
				if ((combos != null) && (combos.Length > 0))
				{
					var combo = combos[0] as ComboBox;
					selected[idx] = combo.SelectedItem;
					idx++;
				}
			}
			// Without a main window no zone can be created; the combos are left as they are.
			if (MainForm.PHWindow == null)
			{
				MessageBox.Show("Ошибка при создании зоны контроля устройства.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			// The new zone exists only in the main window's data until its zones_f is merged here,
			// after which GetAllNumberZone can list it.
			MainForm.PHWindow.CreateNewZone();
			iodata.zones_f.Merge(MainForm.PHWindow.DeviceData.zones_f);
			object[] items = null;
			idx = 0;
			if ((independent)||(conc_device))
			{
				items = new object[256];
				for (idx = 0; idx < 256; ++idx)
					items[idx] =(ushort) idx;
			}
			else
			{
				items = GetAllNumberZone();
			}
			int chk_idx = 0;
			foreach (TabPage tab in IOTabControl.TabPages)
			{
				var combos = tab.Controls.Find("ControlZoneComboBox", true);
				if ((combos != null) && (combos.Length > 0))
				{
					var combo = combos[0] as ComboBox;
					if (combo != null)
					{
						// Selections are restored in the same tab order in which they were
						// captured, so each combo gets back its own previous item.
						combo.Items.Clear();
						combo.Items.Add(PelreVikMain.ZeroZone);
						idx = 1;
						while ((idx < items.Length) && (items[idx] != null))
							combo.Items.Add(items[idx++]);
                        combo.SelectedItem = selected[chk_idx++];
					}
				}
			}
		}

		/// <summary>
		/// Returns zone choices for the combos: slot 0 holds 0, then each zones_f number that no
		/// ph_buns row references, in ascending order. The array has one slot per zone plus one, so
		/// skipped zones leave trailing nulls; zones 1, 2, 3 with zone 2 used in ph_buns give [0,
		/// 1, 3, null].
		/// </summary>
		private object[] GetAllNumberZone()
		{
			object[] items;
			int idx = 0;
			items = new object[iodata.zones_f.Rows.Count + 1];
			items[idx++] = 0;
			// No filter, sorted ascending by number.
			System.Data.DataRow[] rowsFzone = iodata.zones_f.Select("", "number ASC");
			foreach (CfgDataSet.zones_fRow row in rowsFzone)
			{
				System.Data.DataRow[] _phbunssrows;
				// Any ph_buns row whose zone equals this number excludes the zone from the list.
				_phbunssrows = iodata.ph_buns.Select("(zone = " + row.number + ")");
				if (_phbunssrows.Length > 0)
				{
				}
				else
					items[idx++] = row.number;
			}
			return items;
		}

		/// <summary>
		/// Loads the io rows for the device into the pages, choosing the case by devrow.type. It
		/// also writes to the rows: blank conditions become NO_NOTICES and output rows get
		/// NO_NOTICES in act_condition2, so iodata can hold changes even if the form is cancelled.
		/// </summary>
		private void UpdateData()
		{
			try
			{
				CfgDataSet.unitest_deviceRow devrow = iodata.unitest_device.FindBylc_addresshdev_adr(lcadr, (ulong)fadr);
				if (devrow == null) throw new Exception();
				UNITESTDEVICES type = UNITESTBase.GetCodeByTypeString(devrow.type);
				CfgDataSet.unitest_ioRow hiorow = null;
				InputPage I_Page = null;
				OutputUPage O_Page = null;
				switch (type)
				{
					case UNITESTDEVICES.A16_Ipr:
					case UNITESTDEVICES.Ip101:
					case UNITESTDEVICES.Ip212:
					case UNITESTDEVICES.Ip435:
					case UNITESTDEVICES.A16_Tk:
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();

						// NOT stays selected for Ip101 when reading devrow.param throws; the row
						// then gets 255 as its param.
						KCHU_TEMPERATUTE_CLASS tclass =  KCHU_TEMPERATUTE_CLASS.NOT;
                        
                        if (type == UNITESTDEVICES.Ip101) 
                        {
                            paraIP101V.Enabled = true;
                            paramIP101.Visible = true;
                            try
                            {
                                tclass = (KCHU_TEMPERATUTE_CLASS)devrow.param;
                            }
                            catch (Exception cx)
                            {
                                devrow.param = 255;
                            }
                            paraIP101V.Enabled = true;
                            // Selects the list entry whose int Key equals the class.
                            paraIP101V.SelectedValue = (int)tclass;
                            paraIP101V.Visible = true;
                        }
						I_Page = IOTabControl.TabPages[0] as InputPage;
						tryDBNULLActDeact(hiorow);
                        if (type == UNITESTDEVICES.A16_Tk)
                        {
                            // isFireNotices also counts NO_NOTICES, so the checks are ordered: a
                            // real fire notice in act_condition1 selects fire mode and hides
                            // deactivation; an empty act_condition1 defers to act_condition2;
                            // anything else selects non-fire mode. With act_condition1 NO_NOTICES
                            // and act_condition2 FIRE_2 the page ends in fire mode.
                            if (isFireNotices(hiorow.act_condition1) && GetCodeByNoticeString(hiorow.act_condition1) != NOTICES.NO_NOTICES)
                            {
                                I_Page.TypeActivation0 = true;
                                I_Page.TypeActivation = true;
                                I_Page.DeactivationLabelVisible = false;
                                I_Page.DeactivationVisible = false;
                            }
                            else if (GetCodeByNoticeString(hiorow.act_condition1) == NOTICES.NO_NOTICES)
                            {
                                if (isFireNotices(hiorow.act_condition2))
                                {
                                    I_Page.TypeActivation0 = true;
                                    I_Page.TypeActivation = true;
                                    I_Page.DeactivationLabelVisible = false;
                                    I_Page.DeactivationVisible = false;
                                }
                                else
                                {
                                    I_Page.TypeActivation0 = false;
                                    I_Page.TypeActivation = false;
                                    I_Page.DeactivationLabelVisible = true;
                                    I_Page.DeactivationVisible = true;
                                }
                            }
                            else
                                {
                                    I_Page.TypeActivation0 = false;
                                    I_Page.TypeActivation = false;
                                    I_Page.DeactivationLabelVisible = true;
                                    I_Page.DeactivationVisible = true;
                                }
                        }

						// A16_Ipr always shows NO_NOTICES in a disabled first condition, whatever
						// the row holds.
						if (type == UNITESTDEVICES.A16_Ipr)
						{
							I_Page.ActivationCondition0 = GetNoticeStringByCode(NOTICES.NO_NOTICES);
							I_Page.Activation0Enabled = false;
						}
						else
							I_Page.ActivationCondition0 = hiorow.act_condition1;
						I_Page.ActivationCondition = hiorow.act_condition2;
						I_Page.DeactivationCondition = hiorow.deact_condition;
						I_Page.InputText = hiorow.text;
						// Reading hiorow.zone or setting ControlZone may throw; the page then
						// shows zone 0.
						try
						{
							I_Page.ControlZone = hiorow.zone;
						}
						catch
						{
							I_Page.ControlZone = 0;
						}
						break;
					case UNITESTDEVICES.A16_Uop:
					case UNITESTDEVICES.A16_UOP_B:
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();
						O_Page = IOTabControl.TabPages[0] as OutputUPage;
						tryDBNULLActDeact(hiorow);
						O_Page.ActivationICondition = hiorow.act_condition1;
						// Keeps the row in line with OKBtn_Click, which also always stores
						// NO_NOTICES here for outputs.
						hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						O_Page.ActivationCondition = hiorow.c_act;
						O_Page.DeactivationCondition = hiorow.c_deact;
						O_Page.DeactivationICondition = hiorow.deact_condition;
						O_Page.Delay = hiorow.delay;
						O_Page.Duration = hiorow.duration;
						O_Page.OutputText = hiorow.text;
						try
						{
							O_Page.ControlZone = hiorow.zone;
						}
						catch
						{
							O_Page.ControlZone = 0;
						}
						break;
					case UNITESTDEVICES.A16_Tk_3:
						// Each of the three inputs sets its two activation types separately from
						// its own conditions through isFireNotices.
						for (int i = 0; i < 3; ++i)
						{
							hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, (byte)(i + 1));
							if (hiorow == null) throw new Exception();
							I_Page = IOTabControl.TabPages[i] as InputPage;
							I_Page.Activation0Visible = true;
							I_Page.ActivationLabel0Visible = true;
							tryDBNULLActDeact(hiorow);
							if (isFireNotices(hiorow.act_condition1))
								I_Page.TypeActivation0 = true;
							else
								I_Page.TypeActivation0 = false;
							if (isFireNotices(hiorow.act_condition2))
								I_Page.TypeActivation = true;
							else
								I_Page.TypeActivation = false;
							I_Page.ActivationCondition0 = hiorow.act_condition1;
							I_Page.ActivationCondition = hiorow.act_condition2;
							I_Page.DeactivationCondition = hiorow.deact_condition;
							I_Page.InputText = hiorow.text;
							try
							{
								I_Page.ControlZone = hiorow.zone;
							}
							catch
							{
								I_Page.ControlZone = 0;
							}
						}
						break;
					case UNITESTDEVICES.Makc_U:
						// Output row 2 goes to tab 1 and input row 1 to tab 0; the input's
						// activation types are always set to false.
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 2);
						if (hiorow == null) throw new Exception();
						O_Page = IOTabControl.TabPages[1] as OutputUPage;
						tryDBNULLActDeact(hiorow);
						O_Page.ActivationICondition = hiorow.act_condition1;
						hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
						O_Page.ActivationCondition = hiorow.c_act;
						O_Page.DeactivationCondition = hiorow.c_deact;
						O_Page.DeactivationICondition = hiorow.deact_condition;
						O_Page.Delay = hiorow.delay;
						O_Page.Duration = hiorow.duration;
						O_Page.OutputText = hiorow.text;
						try
						{
							O_Page.ControlZone = hiorow.zone;
						}
						catch
						{
							O_Page.ControlZone = 0;
						}
						hiorow = iodata.unitest_io.FindBylc_addresshdev_adrio_number(lcadr, (ulong)fadr, 1);
						if (hiorow == null) throw new Exception();
						I_Page = IOTabControl.TabPages[0] as InputPage;
						I_Page.Activation0Visible = true;
						I_Page.ActivationLabel0Visible = true;
						tryDBNULLActDeact(hiorow);
						I_Page.TypeActivation0 = false;
						I_Page.TypeActivation = false;
						I_Page.ActivationCondition0 = hiorow.act_condition1;
						I_Page.ActivationCondition = hiorow.act_condition2;
						I_Page.DeactivationCondition = hiorow.deact_condition;
						I_Page.InputText = hiorow.text;
						try
						{
							I_Page.ControlZone = hiorow.zone;
						}
						catch
						{
							I_Page.ControlZone = 0;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				// The exception is not rethrown; pages not reached keep their default contents.
				PelreVikMain.AddMessage(String.Format("Oщибка в конфигурацилннлм фай1ле (не соотыктвтвие типа извещателя и числа его входов- выходов)"));
			}
		}

		/// <summary>
		/// True for NO_NOTICES and for FIRE_1, FIRE_2 and FIRE_3; false for every other notice
		/// code.
		/// </summary>
		private bool isFireNotices(string strP) 
		{
			bool tb = false;
			if (GetCodeByNoticeString(strP) == NOTICES.NO_NOTICES) tb = true;
			if (GetCodeByNoticeString(strP) == NOTICES.FIRE_1) tb = true;
			if (GetCodeByNoticeString(strP) == NOTICES.FIRE_2) tb = true;
			if (GetCodeByNoticeString(strP) == NOTICES.FIRE_3) tb = true;
			return tb;
		}

		/// <summary>
		/// For act_condition1, act_condition2, deact_condition, c_deact and c_act in turn, stores
		/// the NO_NOTICES string when the value is blank or whitespace or when reading it throws,
		/// so the pages and isFireNotices always receive a notice string.
		/// </summary>
		private void tryDBNULLActDeact(CfgDataSet.unitest_ioRow hiorow)
		{
			string str = ""; ;
			try
			{
				str = hiorow.act_condition1;
				if (str.Trim().Length == 0)
					hiorow.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}
			catch (Exception ex)
			{
				hiorow.act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}

			try
			{
				str = hiorow.act_condition2;
				if (str.Trim().Length == 0)
					hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}
			catch (Exception ex)
			{
				hiorow.act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}

			try
			{
				str = hiorow.deact_condition;
				if (str.Trim().Length == 0)
					hiorow.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}
			catch (Exception ex)
			{
				hiorow.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}

			try
			{
				str = hiorow.c_deact;
				if (str.Trim().Length == 0)
					hiorow.c_deact = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}
			catch (Exception ex)
			{
				hiorow.c_deact = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}

			try
			{
				str = hiorow.c_act;
				if (str.Trim().Length == 0)
					hiorow.c_act = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}
			catch (Exception ex)
			{
				hiorow.c_act = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
			}
		}

		/// <summary>
		/// Locks the address and type controls; TypeComboBox then can no longer change htype.
		/// </summary>
		public void DenyAddressTypeEdit()
		{
			AddressNumericUpDown.Enabled = false;
			TypeComboBox.Enabled = false;
		}

        /// <summary>
        /// One pair per KCHU_TEMPERATUTE_CLASS value, Key being the int value and Value its text,
        /// ordered by text rather than by value.
        /// </summary>
        public List<KeyValuePair<int, string>> GetTClassName()
        {
            
            List<KeyValuePair<int, string>> l = new List<KeyValuePair<int, string>>();
            var nclasses = Enum.GetValues(typeof(KCHU_TEMPERATUTE_CLASS));
            for (int i = 0; i < nclasses.Length; ++i)
            {
                int val = (int)nclasses.GetValue(i);
                l.Add(new KeyValuePair<int, string>(val, UNITESTBase.GetStringByTEMPERATUTE_CLASS((KCHU_TEMPERATUTE_CLASS)val)));
            }
            l = l.OrderBy(x => x.Value).ToList();
            return l;
        }

        private void UNITESTEditForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to paraIP101V in InitializeComponent; the chosen class is read from SelectedValue
        /// in OKBtn_Click.
        /// </summary>
        private void paraIP101V_SelectedValueChanged(object sender, EventArgs e)
        {

        }

	}
}
