/*
 * Builds a tab page for editing one output's settings: location zone, activation and deactivation
 * conditions with their notices, a text description, a switch-on delay and a duration. The
 * two-argument constructor builds the designer controls and renames labels for some UNITESTDEVICES
 * types. It then binds the four condition combo boxes to code/text lists that GetActivationsM and
 * GetAllActivationsM build from enum values through GetEnemList. Callers read and write settings
 * through string and numeric properties. The condition setters turn a notice string into its code
 * with ZBUSBase, select the list entry with that key, and fall back to key 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// A tab page whose public properties are the only way callers reach its controls. The string
    /// properties work in notice text, while the combo boxes themselves are keyed by integer notice
    /// code.
    /// </summary>
    public class OutputUPage : TabPage
    {
        #region Components
        private System.Windows.Forms.ComboBox DeactivationComboBox;
        private System.Windows.Forms.Label DeactivationLabel;
        private System.Windows.Forms.Label TextLabel;
        /// <summary>
        /// Editable text box for the output's description; its type comes from CynoVio, and only
        /// its Text, Font and MaxLength are used here.
        /// </summary>
        private CynoVio.EditTextKodeByte TextTextBox;
        private System.Windows.Forms.ComboBox ActivationComboBox;
        private System.Windows.Forms.Label ActivationLabel;
        private System.Windows.Forms.ComboBox ControlZoneComboBox;
        private System.Windows.Forms.Label ControlZoneLabel;
        private System.Windows.Forms.NumericUpDown DelayNumericUpDown;
        private System.Windows.Forms.NumericUpDown DurationNumericUpDown;
        private System.Windows.Forms.Label DelayLabel;
        private System.Windows.Forms.Label DurationLabel;
        private System.Windows.Forms.Label UnitLabel;
        /// <summary>
        /// Second "сек" label, placed after the delay box; hidden by the designer and made visible
        /// by the constructor only for A16_UOP_B, A16_Uop and Makc_U.
        /// </summary>
        private System.Windows.Forms.Label UnitLabel1;
        /// <summary>
        /// Anchored bottom-right, and the one control the single-argument constructor leaves in
        /// place when it moves rows up.
        /// </summary>
        private System.Windows.Forms.Button ZonesButton;
        private System.Windows.Forms.Button AddZoneButton;
        private System.Windows.Forms.Label ActivationILabel;
        private System.Windows.Forms.ComboBox ActivationIComboBox;
        private System.Windows.Forms.Label DeactivationILabel;
        private System.Windows.Forms.ComboBox DeactivationIComboBox;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Child controls added to Controls are disposed by base.Dispose; the components container
        /// is disposed first when it exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the controls out in rows at Y = 6, 30, 63, 90, 123, 150 and 180. The
        /// single-argument constructor shifts them by testing these positions. Delay is capped at
        /// 255 to fit a byte. Duration steps by 5 up to 600, and its ValueChanged handler is wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputUPage));
            this.DeactivationComboBox = new System.Windows.Forms.ComboBox();
            this.DeactivationLabel = new System.Windows.Forms.Label();
            this.TextLabel = new System.Windows.Forms.Label();
            this.TextTextBox = new CynoVio.EditTextKodeByte();
            this.ActivationComboBox = new System.Windows.Forms.ComboBox();
            this.ActivationLabel = new System.Windows.Forms.Label();
            this.ControlZoneComboBox = new System.Windows.Forms.ComboBox();
            this.ControlZoneLabel = new System.Windows.Forms.Label();
            this.DelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DurationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelayLabel = new System.Windows.Forms.Label();
            this.DurationLabel = new System.Windows.Forms.Label();
            this.UnitLabel = new System.Windows.Forms.Label();
            this.UnitLabel1 = new System.Windows.Forms.Label();
            this.ZonesButton = new System.Windows.Forms.Button();
            this.AddZoneButton = new System.Windows.Forms.Button();
            this.ActivationILabel = new System.Windows.Forms.Label();
            this.ActivationIComboBox = new System.Windows.Forms.ComboBox();
            this.DeactivationILabel = new System.Windows.Forms.Label();
            this.DeactivationIComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DurationNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // DeactivationComboBox
            // 
            this.DeactivationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DeactivationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DeactivationComboBox.FormattingEnabled = true;
            this.DeactivationComboBox.Location = new System.Drawing.Point(178, 90);
            this.DeactivationComboBox.Name = "DeactivationComboBox";
            this.DeactivationComboBox.Size = new System.Drawing.Size(208, 21);
            this.DeactivationComboBox.TabIndex = 5;
            // 
            // DeactivationLabel
            // 
            this.DeactivationLabel.AutoSize = true;
            this.DeactivationLabel.Location = new System.Drawing.Point(3, 93);
            this.DeactivationLabel.Name = "DeactivationLabel";
            this.DeactivationLabel.Size = new System.Drawing.Size(122, 13);
            this.DeactivationLabel.TabIndex = 0;
            this.DeactivationLabel.Text = "Условие деактивации:";
            // 
            // TextLabel
            // 
            this.TextLabel.AutoSize = true;
            this.TextLabel.Location = new System.Drawing.Point(3, 153);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(115, 13);
            this.TextLabel.TabIndex = 0;
            this.TextLabel.Text = "Текстовое описание:";
            // 
            // TextTextBox
            // 
            this.TextTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TextTextBox.Location = new System.Drawing.Point(133, 150);
            this.TextTextBox.MaxLength = 20;
            this.TextTextBox.Name = "TextTextBox";
            this.TextTextBox.Size = new System.Drawing.Size(256, 23);
            this.TextTextBox.TabIndex = 7;
            // 
            // ActivationComboBox
            // 
            this.ActivationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActivationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ActivationComboBox.FormattingEnabled = true;
            this.ActivationComboBox.Location = new System.Drawing.Point(178, 30);
            this.ActivationComboBox.Name = "ActivationComboBox";
            this.ActivationComboBox.Size = new System.Drawing.Size(208, 21);
            this.ActivationComboBox.TabIndex = 3;
            // 
            // ActivationLabel
            // 
            this.ActivationLabel.AutoSize = true;
            this.ActivationLabel.Location = new System.Drawing.Point(3, 33);
            this.ActivationLabel.Name = "ActivationLabel";
            this.ActivationLabel.Size = new System.Drawing.Size(110, 13);
            this.ActivationLabel.TabIndex = 0;
            this.ActivationLabel.Text = "Условие активации:";
            // 
            // ControlZoneComboBox
            // 
            this.ControlZoneComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ControlZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ControlZoneComboBox.FormattingEnabled = true;
            this.ControlZoneComboBox.Location = new System.Drawing.Point(178, 6);
            this.ControlZoneComboBox.Name = "ControlZoneComboBox";
            this.ControlZoneComboBox.Size = new System.Drawing.Size(184, 21);
            this.ControlZoneComboBox.TabIndex = 1;
            // 
            // ControlZoneLabel
            // 
            this.ControlZoneLabel.AutoSize = true;
            this.ControlZoneLabel.Location = new System.Drawing.Point(6, 9);
            this.ControlZoneLabel.Name = "ControlZoneLabel";
            this.ControlZoneLabel.Size = new System.Drawing.Size(112, 13);
            this.ControlZoneLabel.TabIndex = 0;
            this.ControlZoneLabel.Text = "Зона расположения:";
            // 
            // DelayNumericUpDown
            // 
            this.DelayNumericUpDown.Location = new System.Drawing.Point(70, 180);
            this.DelayNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.DelayNumericUpDown.Name = "DelayNumericUpDown";
            this.DelayNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.DelayNumericUpDown.TabIndex = 8;
            // 
            // DurationNumericUpDown
            // 
            this.DurationNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.DurationNumericUpDown.Location = new System.Drawing.Point(210, 180);
            this.DurationNumericUpDown.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.DurationNumericUpDown.Name = "DurationNumericUpDown";
            this.DurationNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.DurationNumericUpDown.TabIndex = 9;
            this.DurationNumericUpDown.ValueChanged += new System.EventHandler(this.DurationNumericUpDown_ValueChanged);
            // 
            // DelayLabel
            // 
            this.DelayLabel.Location = new System.Drawing.Point(3, 180);
            this.DelayLabel.Name = "DelayLabel";
            this.DelayLabel.Size = new System.Drawing.Size(65, 26);
            this.DelayLabel.TabIndex = 0;
            this.DelayLabel.Text = "Включить с задержкой";
            // 
            // DurationLabel
            // 
            this.DurationLabel.Location = new System.Drawing.Point(145, 180);
            this.DurationLabel.Name = "DurationLabel";
            this.DurationLabel.Size = new System.Drawing.Size(65, 26);
            this.DurationLabel.TabIndex = 0;
            this.DurationLabel.Text = " на время";
            // 
            // UnitLabel
            // 
            this.UnitLabel.AutoSize = true;
            this.UnitLabel.Location = new System.Drawing.Point(260, 180);
            this.UnitLabel.Name = "UnitLabel";
            this.UnitLabel.Size = new System.Drawing.Size(25, 13);
            this.UnitLabel.TabIndex = 0;
            this.UnitLabel.Text = "сек";
            // 
            // UnitLabel1
            // 
            this.UnitLabel1.Location = new System.Drawing.Point(115, 180);
            this.UnitLabel1.Name = "UnitLabel1";
            this.UnitLabel1.Size = new System.Drawing.Size(25, 13);
            this.UnitLabel1.TabIndex = 0;
            this.UnitLabel1.Text = "сек";
            this.UnitLabel1.Visible = false;
            // 
            // ZonesButton
            // 
            this.ZonesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ZonesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZonesButton.Location = new System.Drawing.Point(278, 180);
            this.ZonesButton.Name = "ZonesButton";
            this.ZonesButton.Size = new System.Drawing.Size(121, 23);
            this.ZonesButton.TabIndex = 10;
            this.ZonesButton.Text = "Зоны срабатывания";
            this.ZonesButton.UseVisualStyleBackColor = false;
            // 
            // AddZoneButton
            // 
            this.AddZoneButton.BackColor = System.Drawing.SystemColors.Control;
            this.AddZoneButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.AddZoneButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddZoneButton.Image = ((System.Drawing.Image)(resources.GetObject("AddZoneButton.Image")));
            this.AddZoneButton.Location = new System.Drawing.Point(390, 6);
            this.AddZoneButton.Name = "AddZoneButton";
            this.AddZoneButton.Size = new System.Drawing.Size(30, 21);
            this.AddZoneButton.TabIndex = 2;
            this.AddZoneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddZoneButton.UseVisualStyleBackColor = false;
            // 
            // ActivationILabel
            // 
            this.ActivationILabel.AutoSize = true;
            this.ActivationILabel.Location = new System.Drawing.Point(6, 60);
            this.ActivationILabel.Name = "ActivationILabel";
            this.ActivationILabel.Size = new System.Drawing.Size(166, 13);
            this.ActivationILabel.TabIndex = 0;
            this.ActivationILabel.Text = "Извещение при срабатывании:";
            // 
            // ActivationIComboBox
            // 
            this.ActivationIComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActivationIComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ActivationIComboBox.FormattingEnabled = true;
            this.ActivationIComboBox.Location = new System.Drawing.Point(178, 63);
            this.ActivationIComboBox.Name = "ActivationIComboBox";
            this.ActivationIComboBox.Size = new System.Drawing.Size(208, 21);
            this.ActivationIComboBox.TabIndex = 4;
            // 
            // DeactivationILabel
            // 
            this.DeactivationILabel.AutoSize = true;
            this.DeactivationILabel.Location = new System.Drawing.Point(6, 120);
            this.DeactivationILabel.Name = "DeactivationILabel";
            this.DeactivationILabel.Size = new System.Drawing.Size(137, 13);
            this.DeactivationILabel.TabIndex = 0;
            this.DeactivationILabel.Text = "Извещение деактивации:";
            // 
            // DeactivationIComboBox
            // 
            this.DeactivationIComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DeactivationIComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DeactivationIComboBox.FormattingEnabled = true;
            this.DeactivationIComboBox.Location = new System.Drawing.Point(178, 123);
            this.DeactivationIComboBox.Name = "DeactivationIComboBox";
            this.DeactivationIComboBox.Size = new System.Drawing.Size(208, 21);
            this.DeactivationIComboBox.TabIndex = 6;
            // 
            // OutputUPage
            // 
            this.Controls.Add(this.ZonesButton);
            this.Controls.Add(this.UnitLabel);
            this.Controls.Add(this.UnitLabel1);
            this.Controls.Add(this.DurationLabel);
            this.Controls.Add(this.DelayLabel);
            this.Controls.Add(this.DurationNumericUpDown);
            this.Controls.Add(this.DelayNumericUpDown);
            this.Controls.Add(this.DeactivationComboBox);
            this.Controls.Add(this.DeactivationLabel);
            this.Controls.Add(this.DeactivationIComboBox);
            this.Controls.Add(this.DeactivationILabel);
            this.Controls.Add(this.TextLabel);
            this.Controls.Add(this.TextTextBox);
            this.Controls.Add(this.ActivationIComboBox);
            this.Controls.Add(this.ActivationILabel);
            this.Controls.Add(this.ActivationComboBox);
            this.Controls.Add(this.ActivationLabel);
            this.Controls.Add(this.ControlZoneComboBox);
            this.Controls.Add(this.ControlZoneLabel);
            this.Controls.Add(this.AddZoneButton);
            this.Size = new System.Drawing.Size(392, 210);
            ((System.ComponentModel.ISupportInitialize)(this.DelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DurationNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        

        /// <summary>
        /// Device type that the condition properties switch on; every case of those switches does
        /// the same work, so their results do not depend on its value.
        /// </summary>
        UNITESTDEVICES typeU;

        /// <summary>
        /// Выход устройства HOCHIKI: списки условий пожарного выхода, извещения не используются.
        /// </summary>
        public OutputUPage(Int32 output) : this(output, UNITESTDEVICES.UNKNOWN)
        {
            // Runs after the chained constructor has built and bound every control. Rows from Y 90
            // to 149 move up 30 and rows from 150 down move up 60. For example,
            // DeactivationComboBox goes 90→60, DeactivationIComboBox 123→93, TextTextBox 150→90
            // and DelayNumericUpDown 180→120, while ZonesButton stays at 180.
            ActivationILabel.Visible = ActivationIComboBox.Visible = DeactivationILabel.Visible = DeactivationIComboBox.Visible = false;
            // строки извещений скрыты: нижние строки поднимаются на их место, чтобы задержка и время были видны
            foreach (Control c in Controls)
                if (c != ZonesButton && c.Top >= 90) c.Top -= c.Top >= 150 ? 60 : 30;
        }

        public OutputUPage(Int32 output, UNITESTDEVICES typeU)
        {
            // Must come first: every later line touches controls that only exist once
            // InitializeComponent has run.
            InitializeComponent();
            // свой контекст привязки: списки заполняются сразу, до помещения вкладки на форму (Mono)
            BindingContext = new BindingContext();
            // Tab caption is the output number, e.g. output 3 gives "Выход 3".
            Text = "Выход " + output.ToString();

            // These two types use switch-on/switch-off wording instead of activation/deactivation,
            // and also show the second seconds label.
            if (typeU == UNITESTDEVICES.A16_UOP_B || typeU == UNITESTDEVICES.Makc_U)
            {
                ActivationLabel.Text = "Условие включения:";
                ActivationILabel.Text = "Извещение при включении:";
                DeactivationLabel.Text = "Условие выключения:";
                DeactivationILabel.Text = "Извещение при выключении:";
                DelayLabel.Text = "задержка включения";
                DurationLabel.Text = "время включения";
                DurationLabel.Location = new System.Drawing.Point(145, 180);
                UnitLabel1.Visible = true;

            }

            // A16_Uop keeps the default wording but still shows the seconds label after the delay.
            if (typeU == UNITESTDEVICES.A16_Uop || typeU == UNITESTDEVICES.Makc_U)
            {
                UnitLabel1.Visible = true;

            }

            // Attaches MainForm.DisableAddresMouseWheel to the MouseWheel event of all seven value
            // controls on the page.
            ActivationComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            ActivationIComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            DeactivationComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            DeactivationIComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            ControlZoneComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            DurationNumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            DelayNumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);

            // Each list holds (notice code, notice text) pairs. DisplayMember shows the text, and
            // ValueMember makes SelectedValue the integer code that the property setters assign.
            // The initial selection is the entry with code 0, the same code the setters fall back
            // to.
            var allInputNotices = GetActivationsM(typeU);
            ActivationIComboBox.DataSource = allInputNotices;
            ActivationIComboBox.DisplayMember = "Value";             // subscribe to text of ComboBox
            ActivationIComboBox.ValueMember = "Key";
            ActivationIComboBox.SelectedItem = allInputNotices.Find(x => x.Key == 0);

            var allMainNotices = GetAllActivationsM(typeU);
            ActivationComboBox.DataSource = allMainNotices;
            ActivationComboBox.DisplayMember = "Value";             // subscribe to text of ComboBox
            ActivationComboBox.ValueMember = "Key";
            ActivationComboBox.SelectedItem = allMainNotices.Find(x => x.Key == 0);

            // A fresh list is built instead of reusing allMainNotices. Two combo boxes bound to
            // one list object in the same BindingContext share a CurrencyManager, so picking an
            // item in one would change the other.
            var allMainDNotices = GetAllActivationsM(typeU);
            DeactivationComboBox.DataSource = allMainDNotices;
            DeactivationComboBox.DisplayMember = "Value";             // subscribe to text of ComboBox
            DeactivationComboBox.ValueMember = "Key";
            DeactivationComboBox.SelectedItem = allMainDNotices.Find(x => x.Key == 0);

            var allDInputNotices = GetActivationsM(typeU);
            DeactivationIComboBox.DataSource = allDInputNotices;
            DeactivationIComboBox.DisplayMember = "Value";             // subscribe to text of ComboBox
            DeactivationIComboBox.ValueMember = "Key";
            DeactivationIComboBox.SelectedItem = allDInputNotices.Find(x => x.Key == 0);
        }
       
        /// <summary>
        /// Forwards subscriptions straight to ZonesButton.Click, so handlers receive the button,
        /// not the page, as sender.
        /// </summary>
        public event EventHandler ZonesButtonClick
        {
            add { ZonesButton.Click += value; }
            remove { ZonesButton.Click -= value; }
        }
        
        /// <summary>
        /// The byte cast always fits, because the box's range is 0–255, and any byte assigned is
        /// also within that range.
        /// </summary>
        public byte Delay
        {
            get { return (byte)DelayNumericUpDown.Value; }
            set { DelayNumericUpDown.Value = (Decimal)value; }
        }
        
        /// <summary>
        /// Setting a value above the box's Maximum of 600 throws ArgumentOutOfRangeException from
        /// NumericUpDown. A value in range but not a multiple of 5 is rounded down by the
        /// ValueChanged handler, e.g. 598 becomes 595.
        /// </summary>
        public UInt16 Duration
        {
            get { return (UInt16)DurationNumericUpDown.Value; }
            set { DurationNumericUpDown.Value = (Decimal)value; }
        }
        
        /// <summary>
        /// The getter returns the display text of the selected (code, text) pair. With no
        /// selection, unboxing the null SelectedItem throws.
        /// </summary>
        public String DeactivationCondition
        {
            get
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.A16_Uop:
                        return ((KeyValuePair<int, string>)DeactivationComboBox.SelectedItem).Value;

                    case UNITESTDEVICES.A16_UOP_B:
                        return ((KeyValuePair<int, string>)DeactivationComboBox.SelectedItem).Value;

                    case UNITESTDEVICES.Makc_U:
                        return ((KeyValuePair<int, string>)DeactivationComboBox.SelectedItem).Value;
                }
                return ((KeyValuePair<int, string>)DeactivationComboBox.SelectedItem).Value;
             }
             // Converts the notice text to its code and selects by that code. If no entry has it,
             // SelectedValue reads null and the code 0 entry is chosen instead.
             set 
             {
                 switch (typeU)
                 {
                     case UNITESTDEVICES.A16_Uop:
                         DeactivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                         break;
                     case UNITESTDEVICES.A16_UOP_B:
                         DeactivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                         break;
                     case UNITESTDEVICES.Makc_U:
                         DeactivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                         break;
                     default:
                         DeactivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                         break;
                 }
                 // если выбрали какое-то значение, которого нет в этом устройстве - пишем Нет извещения
                 if (DeactivationComboBox.SelectedValue == null)
                     DeactivationComboBox.SelectedValue = 0;
             }
        }

        // извещение деактивации
        public String DeactivationICondition
        {
            get
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.A16_Uop:
                        return ((KeyValuePair<int, string>)DeactivationIComboBox.SelectedItem).Value;

                    case UNITESTDEVICES.A16_UOP_B:
                        return ((KeyValuePair<int, string>)DeactivationIComboBox.SelectedItem).Value;

                    case UNITESTDEVICES.Makc_U:
                        return ((KeyValuePair<int, string>)DeactivationIComboBox.SelectedItem).Value;
                }
                return ((KeyValuePair<int, string>)DeactivationIComboBox.SelectedItem).Value;
                
            }
            set 
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.A16_Uop:
                        DeactivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    case UNITESTDEVICES.A16_UOP_B:
                        DeactivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    case UNITESTDEVICES.Makc_U:
                        DeactivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    default:
                        DeactivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                }
                // если выбрали какое-то значение, которого нет в этом устройстве - пишем Нет извещения
                if (DeactivationIComboBox.SelectedValue == null)
                    DeactivationIComboBox.SelectedValue = 0;
            }
        }

        /// <summary>
        /// Index 0 always means zone 0, whatever that item holds. Every other item must be a boxed
        /// UInt16, or the unboxing cast throws InvalidCastException.
        /// </summary>
        public UInt16 ControlZone
        {
            get
            {
                if (ControlZoneComboBox.SelectedIndex == 0)
                    return 0;
                else
                    return (UInt16)ControlZoneComboBox.SelectedItem;
            }
            set
            {
                // Zone 0 selects the first entry by position. Any other value is boxed as UInt16
                // and matched against the items by Equals, so the items must be boxed UInt16 too.
                if (value == 0)
                    ControlZoneComboBox.SelectedIndex = 0;
                else
                    ControlZoneComboBox.SelectedItem = (Object)value;
            }
        }
        
        /// <summary>
        /// Every branch, including default, returns the display text of the selected pair, so the
        /// result is the same whatever typeU holds.
        /// </summary>
        public String ActivationCondition
        {
            get 
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.A16_UOP_B:
                        return ((KeyValuePair<int, string>)ActivationComboBox.SelectedItem).Value;

                    case UNITESTDEVICES.Makc_U:
                        return ((KeyValuePair<int, string>)ActivationComboBox.SelectedItem).Value;

                    case UNITESTDEVICES.A16_Uop:
                        return ((KeyValuePair<int, string>)ActivationComboBox.SelectedItem).Value;

                    default:
                        return ((KeyValuePair<int, string>)ActivationComboBox.SelectedItem).Value;
                }                
            }
            // Selects by notice code as in DeactivationCondition, including the fallback to code 0
            // when the code is not in this list.
            set
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.A16_Uop:
                        ActivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    case UNITESTDEVICES.A16_UOP_B:
                        ActivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    case UNITESTDEVICES.Makc_U:
                        ActivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    default:
                        ActivationComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                }
                // если выбрали какое-то значение, которого нет в этом устройстве - пишем Нет извещения
                if (ActivationComboBox.SelectedValue == null)
                    ActivationComboBox.SelectedValue = 0;
            }
        }

        // извещение срабатывания
        public String ActivationICondition
        {
            // Only this getter guards against a failed read. An empty selection makes the unboxing
            // cast throw, and the catch turns that, or any other exception, into the text for
            // NOTICES.NO_NOTICES.
            get
            {
                try
                {  switch (typeU)
                    {
                        case UNITESTDEVICES.A16_Uop:
                            return ((KeyValuePair<int, string>)ActivationIComboBox.SelectedItem).Value;

                        case UNITESTDEVICES.A16_UOP_B:
                            return ((KeyValuePair<int, string>)ActivationIComboBox.SelectedItem).Value;

                        case UNITESTDEVICES.Makc_U:
                            return ((KeyValuePair<int, string>)ActivationIComboBox.SelectedItem).Value;
                    }
                    return ((KeyValuePair<int, string>)ActivationIComboBox.SelectedItem).Value;                
                }
                catch (Exception)
                {
                    return ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                }
            }
            // Maps the text to a code with ZBUSBase.GetCodeByNoticeString, then falls back to code
            // 0 if the list has no entry for it.
            set
            {
                switch (typeU)
                {
                    case UNITESTDEVICES.A16_Uop:
                        ActivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    case UNITESTDEVICES.A16_UOP_B:
                            ActivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    case UNITESTDEVICES.Makc_U:
                        ActivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                    default:
                        ActivationIComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(value);
                        break;
                }
                // если выбрали какое-то значение, которого нет в этом устройстве - пишем Нет извещения
                if (ActivationIComboBox.SelectedValue == null)
                    ActivationIComboBox.SelectedValue = 0;
            }
        }

        /// <summary>
        /// Passes text straight through TextTextBox, whose designer MaxLength is 20.
        /// </summary>
        public String OutputText
        {
            get { return TextTextBox.Text; }
            set { TextTextBox.Text = value; }
        }

        /// <summary>
        /// Snaps typed values down to a multiple of 5, e.g. 17 → 17 % 5 = 2 → 15. Assigning Value
        /// raises ValueChanged again, but 15 % 5 is 0, so the second call does nothing.
        /// </summary>
        private void DurationNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if ((Int32)DurationNumericUpDown.Value % 5 != 0)
            {
                DurationNumericUpDown.Value -= (Decimal)((Int32)DurationNumericUpDown.Value % 5);     
            }
        }

        /// <summary>
        /// Builds the notice list for the notice combo boxes. A16_Uop, A16_UOP_B and Makc_U get the
        /// INF_EVENTABLE_NOTICES_AMB codes, and any other type gets FIRE_EVENTABLE_NOTICES_OUT.
        /// </summary>
        public List<KeyValuePair<int, string>> GetActivationsM(UNITESTDEVICES typeU)
        {
           List<KeyValuePair<int, string>> e;
           switch (typeU)
           {
               case UNITESTDEVICES.A16_Uop:
                   e = GetEnemList(System.Enum.GetValues(typeof(INF_EVENTABLE_NOTICES_AMB)));
                   // Sorting by display text puts the list in alphabetical order rather than code
                   // order. Binding selects by Key, so positions never need to match codes.
                   e = e.OrderBy(x => x.Value).ToList();
                   return e;

               case UNITESTDEVICES.A16_UOP_B:
                   e = GetEnemList(System.Enum.GetValues(typeof(INF_EVENTABLE_NOTICES_AMB)));
                   e = e.OrderBy(x => x.Value).ToList();
                   return e;

               case UNITESTDEVICES.Makc_U:
                   e = GetEnemList(System.Enum.GetValues(typeof(INF_EVENTABLE_NOTICES_AMB)));
                   e = e.OrderBy(x => x.Value).ToList();
                   return e;
                   
               default:
                   e = GetEnemList(System.Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_OUT)));
                   e = e.OrderBy(x => x.Value).ToList();
                   return e;
           }
        }

        /// <summary>
        /// Builds the condition list for the activation and deactivation condition boxes. The three
        /// listed types get ALL_EVENTABLE_NOTICES_UNITEST, and any other type gets the same
        /// FIRE_EVENTABLE_NOTICES_OUT list that GetActivationsM gives it.
        /// </summary>
        public List<KeyValuePair<int, string>> GetAllActivationsM(UNITESTDEVICES typeU)
        {
            List<KeyValuePair<int, string>> e;

            switch (typeU)
            {
                case UNITESTDEVICES.A16_Uop:
                    e = GetEnemList(System.Enum.GetValues(typeof(ALL_EVENTABLE_NOTICES_UNITEST)));
                    e = e.OrderBy(x => x.Value).ToList();
                    return e;

                case UNITESTDEVICES.A16_UOP_B:
                    e = GetEnemList(System.Enum.GetValues(typeof(ALL_EVENTABLE_NOTICES_UNITEST)));
                    e = e.OrderBy(x => x.Value).ToList();
                    return e;

                case UNITESTDEVICES.Makc_U:
                    e = GetEnemList(System.Enum.GetValues(typeof(ALL_EVENTABLE_NOTICES_UNITEST)));
                    e = e.OrderBy(x => x.Value).ToList();
                    return e;
                    
                default:
                    e = GetEnemList(System.Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_OUT)));
                    e = e.OrderBy(x => x.Value).ToList();
                    return e;
            }
        }

        /// <summary>
        /// Turns an array of enum values into (code, text) pairs in array order. The text for each
        /// code comes from ZBUSBase, so every enum passed here must share its numeric codes with
        /// NOTICES.
        /// </summary>
        public List<KeyValuePair<int, string>> GetEnemList(Array ar)
        {
            List<KeyValuePair<int, string>> res = new List<KeyValuePair<int, string>>();
            for (int i = 0; i < ar.Length; i++)
            {
                // Unboxing a boxed enum straight to Int32 works only when the enum's underlying
                // type is int; any other underlying type throws InvalidCastException.
                Int32 buf = (Int32)ar.GetValue(i);
                // The code is recast to NOTICES so ZBUSBase.GetNoticeStringByCode can look up the
                // display text that the combo boxes show and the property getters return.
                res.Add(new KeyValuePair<int, string>(buf, ZBUSBase.GetNoticeStringByCode((NOTICES)buf)));
            }

            return res;
        }
    }
}
