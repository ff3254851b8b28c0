/*
 * Builds one tab of an input's property sheet, and the same controls serve two device families.
 * The HOCHIKIDEVICES constructor leaves isHochikiType true and binds lists of notice item objects
 * that expose Text and Notice. The UNITESTDEVICES constructor clears isHochikiType, moves
 * controls, and binds KeyValuePair<int,string> lists built by GetTresholdes, GetTresholdes1 and
 * GetDTresholdes. The public properties read and write the selections as notice strings through
 * ZBUSBase, branching first on isHochikiType and then on type or typeU, so each cast must match
 * whatever list the constructor or a selector handler last bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CynoVio;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Вкладка страницы свойств входа
    /// </summary>
    public class InputPage : TabPage
    {
        #region Инициализация

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="input">Номер входа</param>
        /// <param name="_type">Тип прибора</param>
        public InputPage(int input, HOCHIKIDEVICES _type)
        {
            // InitializeComponent has to run first, because every statement after it works on the
            // controls it creates.
            InitializeComponent();
            // свой контекст привязки: списки заполняются сразу, до помещения вкладки на форму (Mono)
            BindingContext = new BindingContext();

            // Only type is stored here, so typeU keeps its default value and isHochikiType stays
            // at its initial true. Every property on this page therefore takes its HOCHIKIDEVICES
            // branch.
            type = _type;

            // An exception while binding the lists is written to the user log and not rethrown, so
            // the page is still created even if a list was left unbound.
            try
            {
                Treshold1NumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
                Treshold2NumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);

                ActivationComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
                DeactivationComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
                ControlZoneComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);

                // The caption is the word for input followed by the number, so input 3 gives "Вход
                // 3".
                Text = "Вход " + input.ToString();
                // values feeds the activation list and timeValues feeds the deactivation list. The
                // default case reuses values for both.
                Array values, timeValues;
                switch (type)
                {
                    // CHQ_CP_HCP_E pairs an HCP_E activation set with the IN set for deactivation,
                    // and each set is wrapped in its own item class.
                    case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_HCP_E));
                        timeValues = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_IN));
                        List<FireEventableNoticeHCP_EItemIn> activationListSource1 = new List<FireEventableNoticeHCP_EItemIn>();
                        List<FireEventableNoticeItemIn> deactivationListSource1 = new List<FireEventableNoticeItemIn>();
                        for (int i = 0; i < values.Length; i++)
                        {
                            activationListSource1.Add(new FireEventableNoticeHCP_EItemIn((FIRE_EVENTABLE_NOTICES_HCP_E)values.GetValue(i)));
                        }
                        for (int i = 0; i < timeValues.Length; i++)
                        {
                            // Each value in this loop comes from the IN notice set used for the
                            // deactivation list.
                            deactivationListSource1.Add(new FireEventableNoticeItemIn((FIRE_EVENTABLE_NOTICES_IN)timeValues.GetValue(i)));
                        }
                        // Both lists are sorted alphabetically by display text, so the order in
                        // the combo box differs from enum order. Selection further down goes by
                        // value, not by index.
                        activationListSource1 = activationListSource1.OrderBy(a => a.Text).ToList();
                        deactivationListSource1 = deactivationListSource1.OrderBy(a => a.Text).ToList();

                        // DataSource is bound first, and DisplayMember and ValueMember then name
                        // the Text and Notice properties of the item class. SelectedValue is given
                        // a value of the same enum type as the list's Notice values, so it can
                        // match an item.
                        ActivationComboBox.DataSource = activationListSource1;
                        ActivationComboBox.DisplayMember = "Text";
                        ActivationComboBox.ValueMember = "Notice";
                        // The first choice is NO_NOTICES. ActivationCondition later casts
                        // SelectedItem back to FireEventableNoticeHCP_EItemIn, the class bound
                        // here.
                        ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_HCP_E.NO_NOTICES;

                        DeactivationComboBox.DataSource = deactivationListSource1;
                        DeactivationComboBox.DisplayMember = "Text";
                        DeactivationComboBox.ValueMember = "Notice";
                        DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                        break;

                    // These five device types share the HOCHIKI activation set and the AMB
                    // deactivation set. DeactivationCondition and ActivationCondition list the
                    // same five cases, so a type added here must be added there as well.
                    case HOCHIKIDEVICES.CHQ_MZ:
                    case HOCHIKIDEVICES.CHQ_Z_IS:
                    case HOCHIKIDEVICES.ALG_E:
                    case HOCHIKIDEVICES.ACB_E_ATG_E:
                    case HOCHIKIDEVICES.ACA_E:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_HOCHIKI));
                        timeValues = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_AMB));
                        List<FireEventableNoticeItemHochiki> activationListSource2 = new List<FireEventableNoticeItemHochiki>();
                        List<FireEventableNoticeItemAMB> deactivationListSource2 = new List<FireEventableNoticeItemAMB>();
                        for (int i = 0; i < values.Length; i++)
                        {
                            activationListSource2.Add(new FireEventableNoticeItemHochiki((FIRE_EVENTABLE_NOTICES_HOCHIKI)values.GetValue(i)));
                        }
                        for (int i = 0; i < timeValues.Length; i++)
                        {
                            deactivationListSource2.Add(new FireEventableNoticeItemAMB((FIRE_EVENTABLE_NOTICES_AMB)timeValues.GetValue(i)));
                        }
                        activationListSource2 = activationListSource2.OrderBy(a => a.Text).ToList();
                        deactivationListSource2 = deactivationListSource2.OrderBy(a => a.Text).ToList();

                        ActivationComboBox.DataSource = activationListSource2;
                        ActivationComboBox.DisplayMember = "Text";
                        ActivationComboBox.ValueMember = "Notice";
                        // In this group the first activation choice is FIRE_1 rather than
                        // NO_NOTICES. The ActivationCondition setter falls back to the same
                        // FIRE_1.
                        ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_HOCHIKI.FIRE_1;

                        DeactivationComboBox.DataSource = deactivationListSource2;
                        DeactivationComboBox.DisplayMember = "Text";
                        DeactivationComboBox.ValueMember = "Notice";
                        DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_AMB.NO_NOTICES;
                        break;

                    // Any other HOCHIKIDEVICES value uses the IN set for both lists. One pass over
                    // the enum fills two separate list objects, so under the shared BindingContext
                    // each combo box gets its own currency position and the two selections move
                    // independently.
                    default:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_IN));
                        List<FireEventableNoticeItemIn> activationListSource3 = new List<FireEventableNoticeItemIn>();
                        List<FireEventableNoticeItemIn> deactivationListSource3 = new List<FireEventableNoticeItemIn>();
                        for (int i = 0; i < values.Length; i++)
                        {
                            activationListSource3.Add(new FireEventableNoticeItemIn((FIRE_EVENTABLE_NOTICES_IN)values.GetValue(i)));
                            deactivationListSource3.Add(new FireEventableNoticeItemIn((FIRE_EVENTABLE_NOTICES_IN)values.GetValue(i)));
                        }
                        activationListSource3 = activationListSource3.OrderBy(a => a.Text).ToList();
                        deactivationListSource3 = deactivationListSource3.OrderBy(a => a.Text).ToList();

                        ActivationComboBox.DataSource = activationListSource3;
                        ActivationComboBox.DisplayMember = "Text";
                        ActivationComboBox.ValueMember = "Notice";
                        ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;

                        DeactivationComboBox.DataSource = deactivationListSource3;
                        DeactivationComboBox.DisplayMember = "Text";
                        DeactivationComboBox.ValueMember = "Notice";
                        DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to PelreVikMain.AddUserLogEntry, and construction
                // carries on.
                PelreVikMain.AddUserLogEntry(ex.ToString());
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="input">Номер входа</param>
        /// <param name="_type">Тип устройства</param>
        public InputPage(int input, UNITESTDEVICES _type)
        {
            // The setup matches the first constructor, including a BindingContext of its own so
            // the lists can be bound before the page is on a form.
            InitializeComponent();
            BindingContext = new BindingContext();

            // This family needs a different layout. The activation label is widened for the longer
            // threshold-2 text, and the activation, deactivation and text rows move down to make
            // room for the threshold-1 row that sits above them.
            ActivationLabel.Size = new Size(219, 13);
            ActivationLabel.Text = "Извещение при срабатывании  порога 2:";
            ActivationLabel0.Text = "Извещение при срабатывании порога 1:";
            ActivationComboBox.Location = new Point(178, 112);
            TypeActivationComboBox.Location = new Point(6, 112);
            DeactivationLabel.Location = new Point(6, 142);
            DeactivationComboBox.Location = new Point(178, 139);
            TextLabel.Location = new Point(6, 179);
            TextTextBox.Location = new Point(178, 176);

            // Storing typeU and clearing isHochikiType sends every property to its UNITESTDEVICES
            // branch. type keeps its default and is read only inside branches that isHochikiType
            // guards, so it plays no part on this page.
            typeU = _type;
            isHochikiType = false;
            try
            {
                Treshold1NumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
                Treshold2NumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);

                ActivationComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
                ActivationComboBox0.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
                DeactivationComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
                ControlZoneComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);

                Text = "Вход " + input.ToString();
                Array values;
                switch (_type)
                {
                    // For detector types, ActivationComboBox0 is bound to GetTresholdes(true) and
                    // ActivationComboBox to GetTresholdes1(true), and the deactivation row is
                    // hidden and disabled.
                    case UNITESTDEVICES.A16_Ipr:
                    case UNITESTDEVICES.Ip101:
                    case UNITESTDEVICES.Ip212:
                    case UNITESTDEVICES.Ip435:

                        // For Ip212 or Ip435 this box gets the F1 set and ActivationComboBox gets
                        // the ONE_F3 set. For A16_Ipr both boxes get UNITEST1, and for Ip101 both
                        // get ONE_F3, following the switches in GetTresholdes and GetTresholdes1.
                        ActivationComboBox0.DataSource = GetTresholdes(true);
                        ActivationComboBox0.DisplayMember = "Value";
                        ActivationComboBox0.ValueMember = "Key";
                        // The int 0 selects the entry whose int Key is 0. The boxed types match,
                        // so the lookup can find it.
                        ActivationComboBox0.SelectedValue = 0;
                        ActivationComboBox.DataSource = GetTresholdes1(true);
                        ActivationComboBox.DisplayMember = "Value";
                        ActivationComboBox.ValueMember = "Key";
                        ActivationComboBox.SelectedValue = 0;
                        DeactivationLabel.Visible = false;
                        DeactivationComboBox.Enabled = false;
                        DeactivationComboBox.Visible = false;
                        // A16_Ipr and Ip101 show a single activation row. The threshold-1 box is
                        // disabled and hidden, and the remaining label drops the threshold number.
                        if (_type == UNITESTDEVICES.A16_Ipr || _type == UNITESTDEVICES.Ip101)
                        {
                            Activation0Enabled = false;
                            ActivationComboBox0.Enabled = false;
                            ActivationComboBox0.Visible = false;
                            ActivationLabel.Text = "Извещение при срабатывании:";
                        }
                        break;
                    // These types have a fire/information selector. Both TypeActivation boxes are
                    // bound to GetTypesFiltr, whose entries are keyed by bool: false at index 0
                    // and true at index 1.
                    case UNITESTDEVICES.A16_Tk_3:
                    case UNITESTDEVICES.A16_Tk:
                    case UNITESTDEVICES.Makc_U:

                        TypeActivationComboBox.Enabled = true;
                        TypeActivationComboBox0.Enabled = true;

                        // ValueMember and DisplayMember are set before DataSource. Once a list is
                        // bound, a change of selection runs the SelectedIndexChanged handlers, and
                        // those cast SelectedItem to KeyValuePair<bool,string>.
                        TypeActivationComboBox.ValueMember = "Key";
                        TypeActivationComboBox.DisplayMember = "Value";
                        TypeActivationComboBox.DataSource = GetTypesFiltr();
                        // Only the threshold-1 selector is shown. TypeActivationComboBox stays
                        // hidden and follows it through
                        // TypeActivationComboBox0_SelectedIndexChanged.
                        TypeActivationComboBox0.Visible = true;
                        TypeActivationComboBox.Visible = false;

                        TypeActivationComboBox0.ValueMember = "Key";
                        TypeActivationComboBox0.DisplayMember = "Value";
                        TypeActivationComboBox0.DataSource = GetTypesFiltr();

                        // Makc_U is fixed to informational (false) and both selectors are hidden
                        // and disabled. The other types start as fire (true). Moving from index 0
                        // (false) to true runs the handlers, which rebuild the activation lists
                        // and enable TypeActivationComboBox, so it is disabled again right after.
                        if (_type == UNITESTDEVICES.Makc_U)
                        {
                            TypeActivationComboBox.SelectedValue = false;
                            TypeActivationComboBox0.SelectedValue = false;
                            TypeActivationComboBox0.Visible = false;
                            TypeActivationComboBox0.Enabled = false;
                            TypeActivationComboBox.Visible = false;
                            TypeActivationComboBox.Enabled = false;
                        }
                        else
                        {
                            TypeActivationComboBox.SelectedValue = true;
                            TypeActivationComboBox0.SelectedValue = true;
                            TypeActivationComboBox.Enabled = false;
                        }
                        // These bindings replace the lists the selector handlers built above. The
                        // pairing is the reverse of the detector branch: ActivationComboBox0 uses
                        // GetTresholdes1 and ActivationComboBox uses GetTresholdes. For A16_Tk
                        // both resolve to UNITEST1.
                        ActivationComboBox0.DataSource = GetTresholdes1(true);
                        ActivationComboBox0.DisplayMember = "Value";
                        ActivationComboBox0.ValueMember = "Key";
                        ActivationComboBox0.SelectedValue = 0;
                        ActivationComboBox.DataSource = GetTresholdes(true);
                        ActivationComboBox.DisplayMember = "Value";
                        ActivationComboBox.ValueMember = "Key";
                        ActivationComboBox.SelectedValue = 0;
                        // A16_Tk and Makc_U relabel the deactivation row as return to normal.
                        // AutoSize is off, so the fixed 137×26 size lets that text wrap onto two
                        // lines.
                        if (_type == UNITESTDEVICES.A16_Tk || _type == UNITESTDEVICES.Makc_U)
                        {
                            DeactivationLabel.AutoSize = false;
                            DeactivationLabel.Size = new Size(137, 26);
                            DeactivationLabel.Text = "Извещение при переходе в норму:";
                        }

                        if (_type == UNITESTDEVICES.Makc_U)
                        {
                            ActivationLabel.Text = "Извещение при срабатывании порога 2:";
                            ActivationLabel0.Text = "Извещение при срабатывании порога 1:";
                        }
                        break;
                    // Any other UNITESTDEVICES value binds the activation boxes the same way as
                    // the detector branch, but its deactivation row stays visible.
                    default:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_IN));

                        ActivationComboBox0.DataSource = GetTresholdes(true);
                        ActivationComboBox0.DisplayMember = "Value";
                        ActivationComboBox0.ValueMember = "Key";
                        ActivationComboBox0.SelectedValue = 0;
                        ActivationComboBox.DataSource = GetTresholdes1(true);
                        ActivationComboBox.DisplayMember = "Value";
                        ActivationComboBox.ValueMember = "Key";
                        ActivationComboBox.SelectedValue = 0;
                        break;
                }
                // The source of the deactivation list follows the same split as
                // DeactivationCondition. The selector types get int-keyed KCHU entries, and every
                // other type gets FireEventableNoticeItemIn objects.
                if (_type == UNITESTDEVICES.A16_Tk || _type == UNITESTDEVICES.Makc_U || _type == UNITESTDEVICES.A16_Tk_3)
                {
                    // With false, GetDTresholdes keeps every KCHU value, so this list is the full
                    // set whatever fire/information choice was made above.
                    List<KeyValuePair<int, string>> t = GetDTresholdes(false);

                    DeactivationComboBox.DataSource = t;
                    DeactivationComboBox.DisplayMember = "Value";
                    DeactivationComboBox.ValueMember = "Key";
                    // The KCHU NO_NOTICES code is cast to int so that it equals the int keys of
                    // this list.
                    DeactivationComboBox.SelectedValue = (int)INF_EVENTABLE_NOTICES_KCHU_IN.NO_NOTICES;

                    // A list with zero or one entry offers no choice, so both the combo box and
                    // its label are hidden. A one-entry list has Count 1, and !(1 > 1) is true.
                    if (!(t.Count > 1))
                    {
                        DeactivationComboBox.Visible = false;
                        DeactivationLabelVisible = false;
                    }
                }
                else
                {
                    // All non-selector types get the IN notice items sorted by text, with
                    // NO_NOTICES preselected. This is the class that the default branches of
                    // DeactivationCondition cast to.
                    values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_IN));
                    List<FireEventableNoticeItemIn> v = new List<FireEventableNoticeItemIn>();
                    for (int i = 0; i < values.Length; i++)
                    {
                        v.Add(new FireEventableNoticeItemIn((FIRE_EVENTABLE_NOTICES_IN)values.GetValue(i)));
                    }
                    v = v.OrderBy(a => a.Text).ToList();
                    DeactivationComboBox.DataSource = v;
                    DeactivationComboBox.DisplayMember = "Text";
                    DeactivationComboBox.ValueMember = "Notice";
                    DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the page is still created, the same as in the first
                // constructor.
                PelreVikMain.AddUserLogEntry(ex.ToString());
            }
        }

        #endregion

        #region Освобождение ресурсов

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing"><c>true</c> освобождение ресурсов; иначе, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only container-owned designer components. The page's child controls
            // are disposed by base.Dispose through the Controls collection.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Компоненты, сгенерированные конструктором

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputPage));
            ControlZoneLabel = new Label();
            ControlZoneComboBox = new ComboBox();
            ReaskLabel = new Label();
            ReaskYesRadioButton = new RadioButton();
            ReaskNoRadioButton = new RadioButton();
            ActivationLabel = new Label();
            ActivationComboBox = new ComboBox();
            ActivationLabel0 = new Label();
            ActivationComboBox0 = new ComboBox();
            TypeActivationComboBox0 = new ComboBox();
            TypeActivationComboBox = new ComboBox();
            TextTextBox = new EditTextKodeByte();
            TextLabel = new Label();
            DeactivationComboBox = new ComboBox();
            DeactivationLabel = new Label();
            TresholdLabel = new Label();
            Treshold1NumericUpDown = new NumericUpDown();
            Treshold2NumericUpDown = new NumericUpDown();
            Treshold1UnitLabel = new Label();
            Treshold2UnitLabel = new Label();
            AddZoneButton = new Button();
            lDbUnits = new Label();
            tbThresholdToDb = new EditTextKodeByte();
            ((ISupportInitialize)(Treshold1NumericUpDown)).BeginInit();
            ((ISupportInitialize)(Treshold2NumericUpDown)).BeginInit();
            SuspendLayout();
            // 
            // ControlZoneLabel
            // 
            ControlZoneLabel.AutoSize = true;
            ControlZoneLabel.Location = new Point(6, 9);
            ControlZoneLabel.Name = "ControlZoneLabel";
            ControlZoneLabel.Size = new Size(85, 13);
            ControlZoneLabel.TabIndex = 0;
            ControlZoneLabel.Text = "Зона контроля:";
            // 
            // ControlZoneComboBox
            // 
            ControlZoneComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            ControlZoneComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ControlZoneComboBox.FormattingEnabled = true;
            ControlZoneComboBox.Location = new Point(178, 6);
            ControlZoneComboBox.Name = "ControlZoneComboBox";
            ControlZoneComboBox.Size = new Size(184, 21);
            ControlZoneComboBox.TabIndex = 1;
            // 
            // ReaskLabel
            // 
            ReaskLabel.AutoSize = true;
            ReaskLabel.Location = new Point(6, 35);
            ReaskLabel.Name = "ReaskLabel";
            ReaskLabel.Size = new Size(160, 13);
            ReaskLabel.TabIndex = 2;
            ReaskLabel.Text = "Перепроверка срабатывания:";
            // 
            // ReaskYesRadioButton
            // 
            ReaskYesRadioButton.AutoSize = true;
            ReaskYesRadioButton.FlatStyle = FlatStyle.Flat;
            ReaskYesRadioButton.Location = new Point(178, 33);
            ReaskYesRadioButton.Name = "ReaskYesRadioButton";
            ReaskYesRadioButton.Size = new Size(48, 17);
            ReaskYesRadioButton.TabIndex = 3;
            ReaskYesRadioButton.Text = "Есть";
            ReaskYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReaskNoRadioButton
            // 
            ReaskNoRadioButton.AutoSize = true;
            ReaskNoRadioButton.Checked = true;
            ReaskNoRadioButton.FlatStyle = FlatStyle.Flat;
            ReaskNoRadioButton.Location = new Point(232, 33);
            ReaskNoRadioButton.Name = "ReaskNoRadioButton";
            ReaskNoRadioButton.Size = new Size(43, 17);
            ReaskNoRadioButton.TabIndex = 4;
            ReaskNoRadioButton.TabStop = true;
            ReaskNoRadioButton.Text = "Нет";
            ReaskNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // ActivationLabel
            // 
            ActivationLabel.AutoSize = true;
            ActivationLabel.Location = new Point(6, 85);
            ActivationLabel.Name = "ActivationLabel";
            ActivationLabel.Size = new Size(166, 13);
            ActivationLabel.TabIndex = 10;
            ActivationLabel.Text = "Извещение при срабатывании:";
            // 
            // ActivationComboBox
            // 
            ActivationComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            ActivationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ActivationComboBox.FormattingEnabled = true;
            ActivationComboBox.Location = new Point(178, 82);
            ActivationComboBox.Name = "ActivationComboBox";
            ActivationComboBox.Size = new Size(208, 21);
            ActivationComboBox.TabIndex = 11;
            // 
            // ActivationLabel0
            // 
            ActivationLabel0.AutoSize = true;
            ActivationLabel0.Location = new Point(6, 33);
            ActivationLabel0.Name = "ActivationLabel0";
            ActivationLabel0.Size = new Size(219, 13);
            ActivationLabel0.TabIndex = 5;
            ActivationLabel0.Text = "Извещение при срабатывании в порог 1 :";
            // 
            // ActivationComboBox0
            // 
            ActivationComboBox0.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            ActivationComboBox0.DropDownStyle = ComboBoxStyle.DropDownList;
            ActivationComboBox0.FormattingEnabled = true;
            ActivationComboBox0.Location = new Point(178, 54);
            ActivationComboBox0.Name = "ActivationComboBox0";
            ActivationComboBox0.Size = new Size(208, 21);
            ActivationComboBox0.TabIndex = 5;
            ActivationComboBox0.SelectedIndexChanged += new EventHandler(ActivationComboBox0_SelectedIndexChanged);
            // 
            // TypeActivationComboBox0
            // 
            TypeActivationComboBox0.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            TypeActivationComboBox0.DropDownStyle = ComboBoxStyle.DropDownList;
            TypeActivationComboBox0.Enabled = false;
            TypeActivationComboBox0.FormattingEnabled = true;
            TypeActivationComboBox0.Location = new Point(6, 54);
            TypeActivationComboBox0.Name = "TypeActivationComboBox0";
            TypeActivationComboBox0.Size = new Size(110, 21);
            TypeActivationComboBox0.TabIndex = 5;
            TypeActivationComboBox0.Visible = false;
            TypeActivationComboBox0.SelectedIndexChanged += new EventHandler(TypeActivationComboBox0_SelectedIndexChanged);
            // 
            // TypeActivationComboBox
            // 
            TypeActivationComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            TypeActivationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            TypeActivationComboBox.Enabled = false;
            TypeActivationComboBox.FormattingEnabled = true;
            TypeActivationComboBox.Location = new Point(6, 82);
            TypeActivationComboBox.Name = "TypeActivationComboBox";
            TypeActivationComboBox.Size = new Size(110, 21);
            TypeActivationComboBox.TabIndex = 11;
            TypeActivationComboBox.Visible = false;
            TypeActivationComboBox.SelectedIndexChanged += new EventHandler(TypeActivationComboBox_SelectedIndexChanged);
            // 
            // TextTextBox
            // 
            TextTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            TextTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            TextTextBox.Location = new Point(178, 136);
            TextTextBox.MaxLength = 20;
            TextTextBox.Name = "TextTextBox";
            TextTextBox.Size = new Size(208, 23);
            TextTextBox.TabIndex = 15;
            // 
            // TextLabel
            // 
            TextLabel.AutoSize = true;
            TextLabel.Location = new Point(6, 139);
            TextLabel.Name = "TextLabel";
            TextLabel.Size = new Size(115, 13);
            TextLabel.TabIndex = 14;
            TextLabel.Text = "Текстовое описание:";
            // 
            // DeactivationComboBox
            // 
            DeactivationComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            DeactivationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DeactivationComboBox.FormattingEnabled = true;
            DeactivationComboBox.Location = new Point(178, 109);
            DeactivationComboBox.Name = "DeactivationComboBox";
            DeactivationComboBox.Size = new Size(208, 21);
            DeactivationComboBox.TabIndex = 13;
            // 
            // DeactivationLabel
            // 
            DeactivationLabel.AutoSize = true;
            DeactivationLabel.Location = new Point(6, 112);
            DeactivationLabel.Name = "DeactivationLabel";
            DeactivationLabel.Size = new Size(137, 13);
            DeactivationLabel.TabIndex = 12;
            DeactivationLabel.Text = "Извещение деактивации:";
            // 
            // TresholdLabel
            // 
            TresholdLabel.AutoSize = true;
            TresholdLabel.Location = new Point(6, 58);
            TresholdLabel.Name = "TresholdLabel";
            TresholdLabel.Size = new Size(117, 13);
            TresholdLabel.TabIndex = 5;
            TresholdLabel.Text = "Порог срабатывания:";
            // 
            // Treshold1NumericUpDown
            // 
            Treshold1NumericUpDown.DecimalPlaces = 2;
            Treshold1NumericUpDown.Location = new Point(178, 56);
            Treshold1NumericUpDown.Name = "Treshold1NumericUpDown";
            Treshold1NumericUpDown.Size = new Size(64, 20);
            Treshold1NumericUpDown.TabIndex = 6;
            Treshold1NumericUpDown.ValueChanged += new EventHandler(Treshold1NumericUpDown_ValueChanged);
            // 
            // Treshold2NumericUpDown
            // 
            Treshold2NumericUpDown.DecimalPlaces = 2;
            Treshold2NumericUpDown.Location = new Point(280, 56);
            Treshold2NumericUpDown.Name = "Treshold2NumericUpDown";
            Treshold2NumericUpDown.Size = new Size(64, 20);
            Treshold2NumericUpDown.TabIndex = 8;
            // 
            // Treshold1UnitLabel
            // 
            Treshold1UnitLabel.AutoSize = true;
            Treshold1UnitLabel.Location = new Point(248, 58);
            Treshold1UnitLabel.Name = "Treshold1UnitLabel";
            Treshold1UnitLabel.Size = new Size(0, 13);
            Treshold1UnitLabel.TabIndex = 7;
            // 
            // Treshold2UnitLabel
            // 
            Treshold2UnitLabel.AutoSize = true;
            Treshold2UnitLabel.Location = new Point(350, 58);
            Treshold2UnitLabel.Name = "Treshold2UnitLabel";
            Treshold2UnitLabel.Size = new Size(0, 13);
            Treshold2UnitLabel.TabIndex = 9;
            // 
            // AddZoneButton
            // 
            AddZoneButton.BackColor = SystemColors.Control;
            AddZoneButton.FlatAppearance.BorderColor = Color.Black;
            AddZoneButton.FlatStyle = FlatStyle.Flat;
            AddZoneButton.Image = ((Image)(resources.GetObject("AddZoneButton.Image")));
            AddZoneButton.Location = new Point(390, 6);
            AddZoneButton.Name = "AddZoneButton";
            AddZoneButton.Size = new Size(30, 21);
            AddZoneButton.TabIndex = 25;
            AddZoneButton.TextImageRelation = TextImageRelation.ImageAboveText;
            AddZoneButton.UseVisualStyleBackColor = false;
            // 
            // lDbUnits
            // 
            lDbUnits.AutoSize = true;
            lDbUnits.Location = new Point(365, 60);
            lDbUnits.Name = "lDbUnits";
            lDbUnits.Size = new Size(33, 13);
            lDbUnits.TabIndex = 0;
            lDbUnits.Tag = "";
            lDbUnits.Text = "дБ/м";
            // 
            // tbThresholdToDb
            // 
            tbThresholdToDb.Enabled = false;
            tbThresholdToDb.Location = new Point(300, 56);
            tbThresholdToDb.Name = "tbThresholdToDb";
            tbThresholdToDb.Size = new Size(60, 20);
            tbThresholdToDb.TabIndex = 0;
            // 
            // InputPage
            // 
            Controls.Add(Treshold2UnitLabel);
            Controls.Add(Treshold1UnitLabel);
            Controls.Add(Treshold2NumericUpDown);
            Controls.Add(Treshold1NumericUpDown);
            Controls.Add(TresholdLabel);
            Controls.Add(DeactivationComboBox);
            Controls.Add(DeactivationLabel);
            Controls.Add(TextLabel);
            Controls.Add(TextTextBox);
            Controls.Add(ActivationComboBox0);
            Controls.Add(TypeActivationComboBox0);
            Controls.Add(ActivationLabel0);
            Controls.Add(ActivationComboBox);
            Controls.Add(TypeActivationComboBox);
            Controls.Add(ActivationLabel);
            Controls.Add(ReaskNoRadioButton);
            Controls.Add(ReaskYesRadioButton);
            Controls.Add(ReaskLabel);
            Controls.Add(ControlZoneComboBox);
            Controls.Add(ControlZoneLabel);
            Controls.Add(AddZoneButton);
            Controls.Add(tbThresholdToDb);
            Controls.Add(lDbUnits);
            Padding = new Padding(3);
            Size = new Size(392, 165);
            ((ISupportInitialize)(Treshold1NumericUpDown)).EndInit();
            ((ISupportInitialize)(Treshold2NumericUpDown)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label ControlZoneLabel;
        /// <summary>
        /// The items must be UInt16 values, and index 0 stands for no zone, because ControlZone
        /// unboxes SelectedItem and maps index 0 to 0.
        /// </summary>
        private ComboBox ControlZoneComboBox;
        private Label ReaskLabel;
        private RadioButton ReaskYesRadioButton;
        private RadioButton ReaskNoRadioButton;
        private Label ActivationLabel;
        /// <summary>
        /// This box holds the threshold-2 activation notice, or the only one. Its items are notice
        /// objects on Hochiki pages and KeyValuePair&lt;int,string&gt; entries on UNITESTDEVICES
        /// pages.
        /// </summary>
        private ComboBox ActivationComboBox;
        private ComboBox TypeActivationComboBox;
        private Label ActivationLabel0;
        /// <summary>
        /// This box holds the threshold-1 activation notice and is bound only on UNITESTDEVICES
        /// pages. ShowDbUnits hides it on Hochiki pages.
        /// </summary>
        private ComboBox ActivationComboBox0;
        /// <summary>
        /// This is the visible fire/information selector. Its handler pushes each change into
        /// TypeActivationComboBox.
        /// </summary>
        private ComboBox TypeActivationComboBox0;
        private EditTextKodeByte TextTextBox;
        private Label TextLabel;
        private ComboBox DeactivationComboBox;
        private Label DeactivationLabel;
        private Label TresholdLabel;
        /// <summary>
        /// The threshold input has two decimal places. Its ValueChanged handler keeps
        /// tbThresholdToDb up to date.
        /// </summary>
        private NumericUpDown Treshold1NumericUpDown;
        private NumericUpDown Treshold2NumericUpDown;
        private Label Treshold1UnitLabel;
        private Label Treshold2UnitLabel;
        private Button AddZoneButton;
        private Label lDbUnits;
        /// <summary>
        /// This box is disabled in the designer and only displays the dB value computed in
        /// Treshold1NumericUpDown_ValueChanged.
        /// </summary>
        private EditTextKodeByte tbThresholdToDb;

        #endregion

        #region Подпрограммы

        /// <summary>
        /// Устанавливает признак того, нужно ли показывать пользователю единицы измерения дБ
        /// </summary>
        /// <value><c>true</c> Показывать; <c>false</c> - не показывать .</value>
        public bool ShowDbUnits
        {
            // Setting true makes the threshold spin box read-only and shows the dB readout and its
            // unit label. What else changes depends on the device family.
            set
            {
                lDbUnits.Visible = value;
                tbThresholdToDb.Visible = value;
                Treshold1NumericUpDown.ReadOnly = value;

                // On Hochiki pages only the threshold caption changes, and the threshold-1
                // activation row is always hidden because it is never bound there.
                if (isHochikiType)
                {
                    TresholdLabel.Text = (value == true) ? "Чувствительность:" : "Порог срабатывания:";

                    ActivationComboBox0.Visible = false;
                    ActivationComboBox0.Enabled = false;
                    ActivationLabel0.Visible = false;
                }
                else
                {
                    // On UNITESTDEVICES pages the threshold caption is always hidden, and the
                    // threshold and gradient fields follow value. ActivationComboBox0 is shown and
                    // enabled, which overrides the hiding that the UNITESTDEVICES constructor
                    // applies for A16_Ipr and Ip101.
                    TresholdLabelVisible = false;

                    TresholdVisible = value;
                    TresholdUnitVisible = value;
                    GradientVisible = value;
                    GradientUnitVisible = value;

                    Treshold1UnitLabel.Visible = value;
                    Treshold1NumericUpDown.Enabled = value;

                    Treshold1NumericUpDown.Visible = value;
                    Treshold2UnitLabel.Visible = value;

                    ActivationComboBox0.Visible = true;
                    ActivationComboBox0.Enabled = true;
                    ActivationLabel0.Visible = true;
                }
            }
        }

        /// <summary>
        /// Устанавливает признак того, нужно ли показывать пользователю настройку перепроверки срабатывания
        /// </summary>
        /// <value><c>true</c> Показывать; <c>false</c> - не показывать .</value>
        public bool ShowRecalcUnits
        {
            // Shows or hides the reask radio pair and enables or disables it to match. It writes
            // the same threshold caption text as the Hochiki branch of ShowDbUnits, so whichever
            // of the two setters runs last decides that caption.
            set
            {
                ReaskLabel.Visible = value;

                ReaskYesRadioButton.Enabled = value;
                ReaskNoRadioButton.Enabled = value;

                ReaskYesRadioButton.Visible = value;
                ReaskNoRadioButton.Visible = value;

                TresholdLabel.Text = (value == true) ? "Чувствительность:" : "Порог срабатывания:";
            }
        }

        #endregion

        #region Параметры входа

        /// <summary>
        /// Получает или задаёт минимальное значение порога, дБ
        /// </summary>
        /// <value>Минимальное значение порога.</value>
        public decimal MinimumThreshold
        {
            get
            {
                return Treshold1NumericUpDown.Minimum;
            }
            set
            {
                // If the new Minimum is above the current Value, NumericUpDown raises Value to it.
                // That change fires Treshold1NumericUpDown_ValueChanged and refreshes the dB
                // readout.
                Treshold1NumericUpDown.Minimum = value;
            }
        }

        /// <summary>
        /// Получает или задаёт максимальное значение порога, дБ
        /// </summary>
        /// <value>Максимальное значение порога.</value>
        public decimal MaximumThreshold
        {
            get
            {
                return Treshold1NumericUpDown.Maximum;
            }
            set
            {
                Treshold1NumericUpDown.Maximum = value;
            }
        }

        /// <summary>
        /// Получает или задаёт шаг изменения порога
        /// </summary>
        /// <value>Шаг изменения порога.</value>
        public decimal StepThreshold
        {
            get
            {
                return Treshold1NumericUpDown.Increment;
            }
            set
            {
                // Increment only sets how far one arrow click or arrow key moves the value. It
                // does not round values assigned through ThresholdValue.
                Treshold1NumericUpDown.Increment = value;
            }
        }

        /// <summary>
        /// Получает или задаёт значение порога
        /// </summary>
        /// <value>Порог.</value>
        public decimal ThresholdValue
        {
            get
            {
                return Treshold1NumericUpDown.Value;
            }
            // NumericUpDown throws ArgumentOutOfRangeException for a Value outside
            // Minimum..Maximum, so set MinimumThreshold and MaximumThreshold before this.
            set
            {
                Treshold1NumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Получает или задаёт единицу измерения порога
        /// </summary>
        /// <value>Единица измерения порога.</value>
        public string ThresholdUnit
        {
            get
            {
                return Treshold1UnitLabel.Text;
            }
            // The unit is plain label text. The designer leaves the label empty, and AutoSize lets
            // it grow with the text.
            set
            {
                Treshold1UnitLabel.Text = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что порог виден на экране
        /// </summary>
        /// <value><c>true</c> - виден; <c>false</c> - невиден.</value>
        public bool TresholdVisible
        {
            get
            {
                return Treshold1NumericUpDown.Visible;
            }
            set
            {
                Treshold1NumericUpDown.Visible = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что единица измерения порога  видна на экране
        /// </summary>
        /// <value><c>true</c> - виден; <c>false</c> - невиден.</value>
        public bool TresholdUnitVisible
        {
            get
            {
                return Treshold1UnitLabel.Visible;
            }
            set
            {
                Treshold1UnitLabel.Visible = value;
            }
        }

        public bool TresholdLabelVisible
        {
            get
            {
                return TresholdLabel.Visible;
            }
            // ShowDbUnits forces this to false on UNITESTDEVICES pages.
            set
            {
                TresholdLabel.Visible = value;
            }
        }

        /// <summary>
        /// Получает или задаёт минимальное значение градиента, дБ
        /// </summary>
        /// <value>Минимальное значение градиента.</value>
        public decimal MinimumGradient
        {
            get
            {
                return Treshold2NumericUpDown.Minimum;
            }
            // The gradient properties mirror the threshold ones on Treshold2NumericUpDown. That
            // control has no ValueChanged handler, so changing it does not touch the dB readout.
            set
            {
                Treshold2NumericUpDown.Minimum = value;
            }
        }

        /// <summary>
        /// Получает или задаёт максимальное значение градиента, дБ
        /// </summary>
        /// <value>Максимальное значение градиента.</value>
        public decimal MaximumGradient
        {
            get
            {
                return Treshold2NumericUpDown.Maximum;
            }
            set
            {
                Treshold2NumericUpDown.Maximum = value;
            }
        }

        /// <summary>
        /// Получает или задаёт шаг изменения градиента
        /// </summary>
        /// <value>Шаг изменения градиента.</value>
        public decimal StepGradient
        {
            get
            {
                return Treshold2NumericUpDown.Increment;
            }
            set
            {
                Treshold2NumericUpDown.Increment = value;
            }
        }

        /// <summary>
        /// Получает или задаёт значение градиента
        /// </summary>
        /// <value>Градиент.</value>
        public decimal GradientValue
        {
            get
            {
                return Treshold2NumericUpDown.Value;
            }
            // As with the threshold, the gradient range has to be set first, because a Value
            // outside Minimum..Maximum throws.
            set
            {
                Treshold2NumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Получает или задаёт единицу измерения градиента
        /// </summary>
        /// <value>Единица измерения градиента.</value>
        public string GradientUnit
        {
            get
            {
                return Treshold2UnitLabel.Text;
            }
            set
            {
                Treshold2UnitLabel.Text = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что поле ввода градиента видно на экране
        /// </summary>
        /// <value><c>true</c> - видно; <c>false</c> - невидно.</value>
        public bool GradientVisible
        {
            get
            {
                return Treshold2NumericUpDown.Visible;
            }
            set
            {
                Treshold2NumericUpDown.Visible = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что единица изМерения градиента  видна на экране
        /// </summary>
        /// <value><c>true</c> - видно; <c>false</c> - невидно.</value>
        public bool GradientUnitVisible
        {
            get
            {
                return Treshold2UnitLabel.Visible;
            }
            set
            {
                Treshold2UnitLabel.Visible = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что поле ввода извещения включения видно на экране
        /// </summary>
        /// <value><c>true</c> - видно; <c>false</c> - невидно.</value>
        public bool ActivationLabel0Visible
        {
            get
            {
                return ActivationLabel0.Visible;
            }
            set
            {
                ActivationLabel0.Visible = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что бокс с извещением срабатывания порога 1 виден на экране
        /// </summary>
        /// <value><c>true</c> - виден; <c>false</c> - невиден.</value>
        public bool Activation0Visible
        {
            get
            {
                return ActivationComboBox0.Visible;
            }
            set
            {
                ActivationComboBox0.Visible = value;
            }
        }

        /// <summary>
        /// Разрешить ввод текста извещения срабатывания
        /// </summary>
        /// <value><c>true</c> разрешено; иначе, <c>false</c>.</value>
        public bool Activation0Enabled
        {
            get
            {
                return ActivationComboBox0.Enabled;
            }
            // Disabling only blocks user input. Visibility is controlled separately through
            // Activation0Visible.
            set
            {
                ActivationComboBox0.Enabled = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что поле ввода извещения отключения видно на экране
        /// </summary>
        /// <value><c>true</c> - видно; <c>false</c> - невидно.</value>
        public bool DeactivationLabelVisible
        {
            get
            {
                return DeactivationLabel.Visible;
            }
            // The constructor and TypeActivationComboBox0_SelectedIndexChanged set this together
            // with DeactivationComboBox.Visible whenever the list has fewer than two entries.
            set
            {
                DeactivationLabel.Visible = value;
            }
        }

        /// <summary>
        /// Устанавливает признак того, что бокс с извещением отключения
        /// видно на экране
        /// </summary>
        /// <value><c>true</c> - видно; <c>false</c> - невидно.</value>
        public bool DeactivationVisible
        {
            get
            {
                return DeactivationComboBox.Visible;
            }
            set
            {
                DeactivationComboBox.Visible = value;
            }
        }

        /// <summary>
        /// Reads and writes the deactivation notice as its display string. The cast is chosen by
        /// family and device type so that it matches the item class bound to DeactivationComboBox.
        /// </summary>
        public string DeactivationCondition
        {
            get
            {
                if (isHochikiType)
                {
                    switch (type)
                    {
                        case HOCHIKIDEVICES.CHQ_MZ:
                        case HOCHIKIDEVICES.CHQ_Z_IS:
                        case HOCHIKIDEVICES.ALG_E:
                        case HOCHIKIDEVICES.ACB_E_ATG_E:
                        case HOCHIKIDEVICES.ACA_E:
                            // Only this group checks for an empty or hidden selection and returns
                            // the fixed "not set" text. The other branches read SelectedItem
                            // directly.
                            if (DeactivationComboBox.SelectedItem != null && DeactivationVisible == true)
                            {
                                return (DeactivationComboBox.SelectedItem as FireEventableNoticeItemAMB).Text;
                            }
                            else
                            {
                                return "Извещение не задано";
                            }
                        default:
                            // This covers CHQ_CP_HCP_E and the remaining Hochiki types, whose
                            // deactivation list the first constructor builds from
                            // FireEventableNoticeItemIn.
                            return (DeactivationComboBox.SelectedItem as FireEventableNoticeItemIn).Text;
                    }
                }
                else
                {
                    switch (typeU)
                    {
                        case UNITESTDEVICES.A16_Tk_3:
                        case UNITESTDEVICES.A16_Tk:
                        case UNITESTDEVICES.Makc_U:
                            // Unboxing to KeyValuePair<int,string> matches the GetDTresholdes list
                            // bound for these three types.
                            return ((KeyValuePair<int, string>)DeactivationComboBox.SelectedItem).Value;
                        default:
                            return (DeactivationComboBox.SelectedItem as FireEventableNoticeItemIn).Text;
                    }
                }
            }
            // Each branch turns the string into a code with ZBUSBase.GetCodeByNoticeString and
            // casts it to the value type of the bound list, so SelectedValue can find the matching
            // item.
            set
            {
                if (isHochikiType)
                {
                    switch (type)
                    {
                        case HOCHIKIDEVICES.CHQ_MZ:
                        case HOCHIKIDEVICES.CHQ_Z_IS:
                        case HOCHIKIDEVICES.ALG_E:
                        case HOCHIKIDEVICES.ACB_E_ATG_E:
                        case HOCHIKIDEVICES.ACA_E:
                            try
                            {
                                // If the lookup or the cast throws, the catch selects NO_NOTICES.
                                // If the code has no item in the AMB list, the selection stays
                                // empty and SelectedValue reads null, so the check below also
                                // selects NO_NOTICES.
                                DeactivationComboBox.SelectedValue = (FIRE_EVENTABLE_NOTICES_AMB)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_AMB.NO_NOTICES;
                            }
                            if (DeactivationComboBox.SelectedValue == null)
                                DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_AMB.NO_NOTICES;
                            break;
                        default:
                            try
                            {
                                DeactivationComboBox.SelectedValue = (FIRE_EVENTABLE_NOTICES_IN)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                            }
                            if (DeactivationComboBox.SelectedValue == null)
                                DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                            break;
                    }
                }
                else
                {
                    switch (typeU)
                    {
                        case UNITESTDEVICES.A16_Tk_3:
                        case UNITESTDEVICES.A16_Tk:
                        case UNITESTDEVICES.Makc_U:
                            try
                            {
                                // The keys here are int, so the code is cast to int rather than to
                                // an enum. The fallback is the KCHU NO_NOTICES code, also as an
                                // int.
                                DeactivationComboBox.SelectedValue = (int)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                DeactivationComboBox.SelectedValue = (int)INF_EVENTABLE_NOTICES_KCHU_IN.NO_NOTICES;
                            }
                            if (DeactivationComboBox.SelectedValue == null)
                                DeactivationComboBox.SelectedValue = (int)INF_EVENTABLE_NOTICES_KCHU_IN.NO_NOTICES;
                            break;
                        default:
                            try
                            {
                                DeactivationComboBox.SelectedValue = (FIRE_EVENTABLE_NOTICES_IN)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                            }
                            if (DeactivationComboBox.SelectedValue == null)
                                DeactivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Получает или задаёт текст входа
        /// </summary>
        /// <value>Текст входа.</value>
        public string InputText
        {
            // The designer sets MaxLength 20 on TextTextBox.
            get
            {
                return TextTextBox.Text;
            }
            set
            {
                TextTextBox.Text = value;
            }
        }

        /// <summary>
        /// Получает или задаёт текст извещения срабатывания
        /// </summary>
        /// <value>Извещение срабатывания.</value>
        public string ActivationCondition0
        {
            // Returns the threshold-1 notice as display text. Every UNITESTDEVICES case unboxes
            // KeyValuePair<int,string> because all of them bind int-keyed lists to
            // ActivationComboBox0. Hochiki pages return an empty string because the box is not
            // used there.
            get
            {
                if (isHochikiType == false)
                {
                    switch (typeU)
                    {
                        case UNITESTDEVICES.A16_Ipr:
                        case UNITESTDEVICES.Ip101:
                        case UNITESTDEVICES.Ip212:
                        case UNITESTDEVICES.Ip435:
                            return ((KeyValuePair<int, string>)ActivationComboBox0.SelectedItem).Value;
                        case UNITESTDEVICES.A16_Tk_3:
                        case UNITESTDEVICES.A16_Tk:
                        case UNITESTDEVICES.Makc_U:
                            return ((KeyValuePair<int, string>)ActivationComboBox0.SelectedItem).Value;
                        default:
                            return ((KeyValuePair<int, string>)ActivationComboBox0.SelectedItem).Value;
                    }
                }
                else
                    return "";
            }
            // On Hochiki pages the value is ignored. Key 0 is selected only when the lookup or
            // cast throws, and unlike the other setters there is no follow-up check of
            // SelectedValue.
            set
            {
                if (isHochikiType == false)
                {
                    switch (typeU)
                    {
                        case UNITESTDEVICES.A16_Ipr:
                        case UNITESTDEVICES.Ip101:
                        case UNITESTDEVICES.Ip212:
                        case UNITESTDEVICES.Ip435:
                            try
                            {
                                ActivationComboBox0.SelectedValue = (int)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                ActivationComboBox0.SelectedValue = 0;
                            }
                            break;
                        case UNITESTDEVICES.A16_Tk_3:
                        case UNITESTDEVICES.A16_Tk:
                        case UNITESTDEVICES.Makc_U:
                            try
                            {
                                ActivationComboBox0.SelectedValue = (int)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                ActivationComboBox0.SelectedValue = 0;
                            }
                            break;
                        default:
                            try
                            {
                                ActivationComboBox0.SelectedValue = (int)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                ActivationComboBox0.SelectedValue = 0;
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the threshold-2 (or only) activation notice text. Hochiki pages cast to the item
        /// class bound for each device type, and UNITESTDEVICES pages unbox
        /// KeyValuePair&lt;int,string&gt; in every case.
        /// </summary>
        public string ActivationCondition
        {
            get
            {
                if (isHochikiType)
                {
                    switch (type)
                    {
                        case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                            // The as-cast matches the FireEventableNoticeHCP_EItemIn list built
                            // for CHQ_CP_HCP_E, and it yields null if the item is of any other
                            // class.
                            return (ActivationComboBox.SelectedItem as FireEventableNoticeHCP_EItemIn).Text;
                        case HOCHIKIDEVICES.CHQ_MZ:
                        case HOCHIKIDEVICES.CHQ_Z_IS:
                        case HOCHIKIDEVICES.ALG_E:
                        case HOCHIKIDEVICES.ACB_E_ATG_E:
                        case HOCHIKIDEVICES.ACA_E:
                            return (ActivationComboBox.SelectedItem as FireEventableNoticeItemHochiki).Text;
                        default:
                            return (ActivationComboBox.SelectedItem as FireEventableNoticeItemIn).Text;
                    }
                }
                else
                {
                    switch (typeU)
                    {
                        case UNITESTDEVICES.A16_Ipr:
                        case UNITESTDEVICES.Ip101:
                        case UNITESTDEVICES.Ip212:
                        case UNITESTDEVICES.Ip435:
                            return ((KeyValuePair<int, string>)ActivationComboBox.SelectedItem).Value;
                        case UNITESTDEVICES.A16_Tk_3:
                        case UNITESTDEVICES.A16_Tk:
                        case UNITESTDEVICES.Makc_U:
                            return ((KeyValuePair<int, string>)ActivationComboBox.SelectedItem).Value;
                        default:
                            return ((KeyValuePair<int, string>)ActivationComboBox.SelectedItem).Value;
                    }
                }
            }
            // Each branch follows the same pattern as DeactivationCondition: look up the code,
            // cast it to the list's value type, and fall back when an exception is thrown or
            // SelectedValue ends up null.
            set
            {
                if (isHochikiType)
                {
                    switch (type)
                    {
                        case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                            try
                            {
                                ActivationComboBox.SelectedValue = (FIRE_EVENTABLE_NOTICES_HCP_E)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_HCP_E.NO_NOTICES;
                            }
                            if (ActivationComboBox.SelectedValue == null)
                                ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_HCP_E.NO_NOTICES;
                            break;
                        case HOCHIKIDEVICES.CHQ_MZ:
                        case HOCHIKIDEVICES.CHQ_Z_IS:
                        case HOCHIKIDEVICES.ALG_E:
                        case HOCHIKIDEVICES.ACB_E_ATG_E:
                        case HOCHIKIDEVICES.ACA_E:
                            try
                            {
                                ActivationComboBox.SelectedValue = (FIRE_EVENTABLE_NOTICES_HOCHIKI)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                // The FIRE_1 fallback matches the first choice the constructor
                                // sets for these five types.
                                ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_HOCHIKI.FIRE_1;
                            }
                            if (ActivationComboBox.SelectedValue == null)
                                ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_HOCHIKI.FIRE_1;
                            break;
                        default:
                            try
                            {
                                ActivationComboBox.SelectedValue = (FIRE_EVENTABLE_NOTICES_IN)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                            }
                            if (ActivationComboBox.SelectedValue == null)
                                ActivationComboBox.SelectedValue = FIRE_EVENTABLE_NOTICES_IN.NO_NOTICES;
                            break;
                    }
                }
                else
                {
                    switch (typeU)
                    {
                        case UNITESTDEVICES.A16_Ipr:
                        case UNITESTDEVICES.Ip101:
                        case UNITESTDEVICES.Ip212:
                        case UNITESTDEVICES.Ip435:
                            try
                            {
                                ActivationComboBox.SelectedValue = (int)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                // For detector types the fallback key is 0xF2 rather than 0. That
                                // key has to exist in the bound list, or SelectedValue stays null
                                // after the check below.
                                ActivationComboBox.SelectedValue = 0xF2;
                            }
                            if (ActivationComboBox.SelectedValue == null)
                                ActivationComboBox.SelectedValue = 0xF2;
                            break;
                        case UNITESTDEVICES.A16_Tk_3:
                        case UNITESTDEVICES.A16_Tk:
                        case UNITESTDEVICES.Makc_U:
                            // There is no try or fallback here, so an exception from
                            // GetCodeByNoticeString or from the cast reaches the caller.
                            ActivationComboBox.SelectedValue = (int)(ZBUSBase.GetCodeByNoticeString(value));
                            break;
                        default:
                            try
                            {
                                ActivationComboBox.SelectedValue = (int)(ZBUSBase.GetCodeByNoticeString(value));
                            }
                            catch
                            {
                                // Other UNITESTDEVICES types fall back to key 0, both on an
                                // exception and when no item carries the code.
                                ActivationComboBox.SelectedValue = 0;
                            }
                            if (ActivationComboBox.SelectedValue == null)
                                ActivationComboBox.SelectedValue = 0;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Получает или задаёт контрольную зону
        /// </summary>
        /// <value>Контрольная зона.</value>
        public UInt16 ControlZone
        {
            // Index 0 reads as zone 0 whatever item sits there, and -1 (no selection) also gives
            // 0. Any other index is unboxed to UInt16, so with a list of 0, 3, 5, selecting index
            // 2 returns 5.
            get
            {
                if (ControlZoneComboBox.SelectedIndex > 0)
                    return (UInt16)(ControlZoneComboBox.SelectedItem);
                else
                    return 0;
            }
            set
            {
                // A positive value selects the item equal to it, compared as a boxed UInt16. Zero
                // selects index 0, which needs at least one item in the list.
                if (value > 0)
                    ControlZoneComboBox.SelectedItem = value;
                else
                    ControlZoneComboBox.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Получает или задаёт тип (признак пожарного)
        /// </summary>
        /// <value>Тип (признак пожарного)</value>
        public bool TypeActivation
        {
            // Returns the bool key of the selected entry: false means informational and true means
            // fire, as in GetTypesFiltr.
            get
            {
                return ((KeyValuePair<Boolean, string>)TypeActivationComboBox.SelectedItem).Key;
            }
            set
            {
                // If the index changes, TypeActivationComboBox_SelectedIndexChanged runs and sets
                // this property again. That second pass sees the same value, so no further event
                // fires, and the activation list ends up rebuilt from GetTresholdes with key 0
                // selected.
                TypeActivationComboBox.SelectedValue = value;
                List<KeyValuePair<int, string>> Tresholdes = GetTresholdes(value);
                ActivationComboBox.DataSource = Tresholdes;
                // List.Find returns default(KeyValuePair<int,string>), key 0 with null text, when
                // no entry has key 0.
                ActivationComboBox.SelectedItem = Tresholdes.Find(x => x.Key == 0);
            }
        }

        /// <summary>
        /// Получает или задаёт тип (признак пожарного)
        /// </summary>
        /// <value>Тип (признак пожарного)</value>
        public bool TypeActivation0
        {
            get
            {
                return ((KeyValuePair<Boolean, string>)TypeActivationComboBox0.SelectedItem).Key;
            }
            set
            {
                // Works like TypeActivation but for the threshold-1 pair, using GetTresholdes1. It
                // leaves the deactivation list alone; only the handler rebuilds that list.
                TypeActivationComboBox0.SelectedValue = value;
                List<KeyValuePair<int, string>> Tresholdes = GetTresholdes1(value);
                ActivationComboBox0.DataSource = Tresholdes;
                ActivationComboBox0.SelectedItem = Tresholdes.Find(x => x.Key == 0);
            }
        }
        /// <summary>
        /// Получает или задаёт признак перепроверки срабатывания
        /// </summary>
        /// <value>Признак перепроверки срабатывания</value>
        public bool DoReask
        {
            get
            {
                // Any state other than No checked reads as true, including neither button checked.
                // The designer starts with No checked, so a new page reads false.
                if (ReaskNoRadioButton.Checked)
                    return false;
                else
                    return true;
            }
            set
            {
                // Both buttons are set explicitly, so exactly one of them ends up checked.
                ReaskNoRadioButton.Checked = !value;
                ReaskYesRadioButton.Checked = value;
            }
        }

        #endregion

        #region Переменные уровня класса

        /// <summary>
        /// Device type on Hochiki pages. It stays at its default on UNITESTDEVICES pages and is
        /// read only when isHochikiType is true.
        /// </summary>
        HOCHIKIDEVICES type;

        /// <summary>
        /// Device type on UNITESTDEVICES pages. GetTresholdes and GetTresholdes1 also read it to
        /// choose the fire enum set.
        /// </summary>
        UNITESTDEVICES typeU;

        /// <summary>
        /// Starts true and is cleared only by the UNITESTDEVICES constructor. Every property that
        /// serves both families branches on this flag first.
        /// </summary>
        bool isHochikiType = true;

        /// <summary>
        /// Runs when the threshold-1 fire/information choice changes. It rebuilds
        /// ActivationComboBox0 from GetTresholdes1 and DeactivationComboBox from GetDTresholdes,
        /// then pushes the same choice into TypeActivationComboBox so that both thresholds use the
        /// same kind.
        /// </summary>
        public void TypeActivationComboBox0_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool val = ((KeyValuePair<Boolean, string>)TypeActivationComboBox0.SelectedItem).Key;
            List<KeyValuePair<int, string>> Tresholdes = GetTresholdes1(val);
            List<KeyValuePair<int, string>> dTresholdes = GetDTresholdes(val);
            ActivationComboBox0.DataSource = Tresholdes;
            ActivationComboBox0.SelectedItem = Tresholdes.Find(x => x.Key == 0);
            DeactivationComboBox.DataSource = dTresholdes;
            DeactivationComboBox.SelectedItem = dTresholdes.Find(x => x.Key == 0);
            // The box is enabled before its value is set. If its index changes, its own handler
            // runs, rebuilds ActivationComboBox and disables the box again.
            TypeActivationComboBox.Enabled = true;
            TypeActivationComboBox.SelectedValue = val;
            // This reselects the value already chosen, so no new event fires, and
            // ActivationComboBox0 is rebuilt a second time.
            TypeActivation0 = val;
            // Choosing fire (true) makes GetDTresholdes keep at most the key-0 entry, so Count is
            // below 2 and the deactivation row is hidden. Choosing informational brings back the
            // full KCHU list, which is shown if it has two or more entries.
            if (dTresholdes.Count < 2)
            {
                DeactivationComboBox.Visible = false;
                DeactivationLabelVisible = false;
            }
            else
            {
                DeactivationComboBox.Visible = true;
                DeactivationLabelVisible = true;
            }
        }

        /// <summary>
        /// Runs when the threshold-2 selector changes. It rebuilds ActivationComboBox from
        /// GetTresholdes for the chosen kind and then disables the selector, leaving
        /// TypeActivationComboBox0 as the one the user operates.
        /// </summary>
        public void TypeActivationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool val = ((KeyValuePair<Boolean, string>)TypeActivationComboBox.SelectedItem).Key;
            List<KeyValuePair<int, string>> Tresholdes = GetTresholdes(val);
            ActivationComboBox.DataSource = Tresholdes;
            ActivationComboBox.SelectedItem = Tresholdes.Find(x => x.Key == 0);
            TypeActivationComboBox.Enabled = false;
            // Assigning TypeActivation repeats the same SelectedValue, so this handler is not
            // entered again.
            TypeActivation = val;

        }

        private void ActivationComboBox0_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region Переменные уровня класса-КЧУ
        /// <summary>
        /// Builds the two selector entries in a fixed order: informational (false) at index 0 and
        /// fire (true) at index 1. Each call returns a new list, so each combo box binds its own
        /// instance.
        /// </summary>
        public List<KeyValuePair<bool, string>> GetTypesFiltr()
        {
            List<KeyValuePair<bool, string>> List = new List<KeyValuePair<bool, string>>();
            {
                List.Add(new KeyValuePair<bool, string>(false, "Информационный"));
                List.Add(new KeyValuePair<bool, string>(true, "Пожарный"));
            }
            return List;
        }

        /// <summary>
        /// Returns int-keyed notice entries, using the KCHU information set when TypeVar is false
        /// and a fire set chosen by typeU when it is true. Each enum value is unboxed to int, so
        /// each of these enums must have int as its underlying type. Display text comes from
        /// ZBUSBase.GetNoticeStringByCode.
        /// </summary>
        public List<KeyValuePair<int, string>> GetTresholdes(bool TypeVar)
        {
            List<KeyValuePair<int, string>> List = new List<KeyValuePair<int, string>>();

            Array values;//для прибора Макс U
            values = Enum.GetValues(typeof(INF_EVENTABLE_NOTICES_KCHU_IN));
            // With TypeVar true, Ip212 and Ip435 take the F1 set, Ip101 takes the ONE_F3 set, and
            // every other type, A16_Tk included, takes UNITEST1.
            if (TypeVar == true)
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.Ip212:
                    case UNITESTDEVICES.Ip435:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_UNITEST_F1));
                        break;

                    case UNITESTDEVICES.Ip101:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_UNITEST_ONE_F3));
                        break;

                    default:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_UNITEST1));
                        break;
                }
            }


            for (int i = 0; i < values.Length; i++)
            {
                int val = (int)values.GetValue(i);
                List.Add(new KeyValuePair<int, string>(val, ZBUSBase.GetNoticeStringByCode((NOTICES)val)));
            }

            // Sorting by text sets the display order only. Callers select by Key, so the order
            // does not change which item gets chosen.
            List = List.OrderBy(x => x.Value).ToList();
            return List;
        }

        /// <summary>
        /// Works like GetTresholdes except for the fire set: Ip101, Ip212 and Ip435 all take
        /// ONE_F3, and other types take UNITEST1.
        /// </summary>
        public List<KeyValuePair<int, string>> GetTresholdes1(bool TypeVar)
        {
            List<KeyValuePair<int, string>> List = new List<KeyValuePair<int, string>>();

            Array values;//для прибора Макс U
            values = Enum.GetValues(typeof(INF_EVENTABLE_NOTICES_KCHU_IN));
            if (TypeVar == true)
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.Ip101:
                    case UNITESTDEVICES.Ip212:
                    case UNITESTDEVICES.Ip435:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_UNITEST_ONE_F3));
                        break;

                    default:
                        values = Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_UNITEST1));
                        break;
                }
            }

            for (int i = 0; i < values.Length; i++)
            {
                int val = (int)values.GetValue(i);
                List.Add(new KeyValuePair<int, string>(val, ZBUSBase.GetNoticeStringByCode((NOTICES)val)));
            }

            List = List.OrderBy(x => x.Value).ToList();
            return List;
        }

        /// <summary>
        /// Builds deactivation entries from the KCHU information set. Both branches of the
        /// conditional read the same enum, so TypeVar acts only through the filter in the loop.
        /// </summary>
        public List<KeyValuePair<int, string>> GetDTresholdes(bool TypeVar)
        {
            List<KeyValuePair<int, string>> List = new List<KeyValuePair<int, string>>();

            Array values;//для прибора Макс U
            values = (TypeVar == false) ? Enum.GetValues(typeof(INF_EVENTABLE_NOTICES_KCHU_IN)) : Enum.GetValues(typeof(INF_EVENTABLE_NOTICES_KCHU_IN));

            for (int i = 0; i < values.Length; i++)
            {
                int val = (int)values.GetValue(i);
                // With TypeVar false every value is kept. With true only value 0 is kept, so the
                // list has one entry if the enum defines 0 and none otherwise, and callers then
                // hide the row.
                if (((TypeVar == true) && val == 0) || (TypeVar == false))
                {
                    List.Add(new KeyValuePair<int, string>(val, ZBUSBase.GetNoticeStringByCode((NOTICES)val)));
                }
            }

            List = List.OrderBy(x => x.Value).ToList();
            return List;
        }

        /// <summary>
        /// Обработчик события изменения значения порога по дБ/м
        /// </summary>
        /// <param name="sender">Объект, отославший сообщение</param>
        /// <param name="e">Параметр события</param>
        private void Treshold1NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Treats the threshold as a percentage p and computes 10·log10(1/(1 − p/100)). For
                // p = 10 that is 1/0.9 ≈ 1.1111, whose log10 is ≈ 0.045757, shown as 0.4576; p =
                // 50 gives 3.0103. At p = 100 the double division yields infinity rather than
                // throwing, and above 100 the logarithm of a negative number gives NaN.
                double res = 10 * Math.Log10(1.0 / (1 - (double)Treshold1NumericUpDown.Value / 100));
                // The result is formatted with four decimal places in the current culture's number
                // format.
                tbThresholdToDb.Text = res.ToString("0.0000");
            }
            catch
            {
            }
        }

        #endregion
    }
}
