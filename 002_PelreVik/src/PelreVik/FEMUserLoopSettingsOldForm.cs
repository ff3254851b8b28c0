/*
 * A fixed-size dialog with four drop-down lists picks the notice used for a loop's open circuit,
 * threshold 1, threshold 2 and short circuit. The constructor fills each list with one item per
 * FIRE_EVENTABLE_NOTICES_IN value, shows each item's Text, uses its Notice as the value, and
 * preselects defaults. A caller can then set the SL8 properties, which store a notice and select
 * its item, show the dialog, and read the properties back. Only OK copies the selections into the
 * fields; Cancel closes through its DialogResult and leaves the fields as they were.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelreVik
{
	public class FEMUserLoopSettingsOldForm : Form
    {
		private Label OpenCircuitLabel;
		private Label Threshold1Label;
		private ComboBox OpenCircuitComboBox;
		private ComboBox Threshold1ComboBox;
		private ComboBox Threshold2ComboBox;
		private ComboBox ShortCircuitComboBox;
		private Label Threshold2Label;
		private Label ShortCircuitLabel;
		private Button OKBtn;
		private Button CancelBtn;
        /// <summary>
        /// Values returned by the SL8 properties; they change only through the setters or
        /// OKBtn_Click.
        /// </summary>
        private ZBUS.NOTICES sl8OpenCircuitEvent;
        private ZBUS.NOTICES sl8Threshold1Event;
        private ZBUS.NOTICES sl8Threshold2Event;
        private ZBUS.NOTICES sl8ShortCircuitEvent;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Labels sit at x 12 and the combo boxes at x 155, in rows 27 pixels apart, with OK and
		/// Cancel on the bottom row. Cancel has no click handler and closes the dialog through its
		/// DialogResult alone.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEMUserLoopSettingsForm));
			this.OpenCircuitLabel = new System.Windows.Forms.Label();
			this.Threshold1Label = new System.Windows.Forms.Label();
			this.OpenCircuitComboBox = new System.Windows.Forms.ComboBox();
			this.Threshold1ComboBox = new System.Windows.Forms.ComboBox();
			this.Threshold2ComboBox = new System.Windows.Forms.ComboBox();
			this.ShortCircuitComboBox = new System.Windows.Forms.ComboBox();
			this.Threshold2Label = new System.Windows.Forms.Label();
			this.ShortCircuitLabel = new System.Windows.Forms.Label();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.OpenCircuitLabel.AutoSize = true;
			this.OpenCircuitLabel.Location = new System.Drawing.Point(12, 15);
			this.OpenCircuitLabel.Name = "OpenCircuitLabel";
			this.OpenCircuitLabel.Size = new System.Drawing.Size(131, 13);
			this.OpenCircuitLabel.TabIndex = 0;
			this.OpenCircuitLabel.Text = "Извещение при обрыве:";
			this.Threshold1Label.AutoSize = true;
			this.Threshold1Label.Location = new System.Drawing.Point(12, 42);
			this.Threshold1Label.Name = "Threshold1Label";
			this.Threshold1Label.Size = new System.Drawing.Size(137, 13);
			this.Threshold1Label.TabIndex = 1;
			this.Threshold1Label.Text = "Извещение при пороге 1:";
			this.OpenCircuitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OpenCircuitComboBox.FormattingEnabled = true;
			this.OpenCircuitComboBox.Location = new System.Drawing.Point(155, 12);
			this.OpenCircuitComboBox.MaxDropDownItems = 16;
			this.OpenCircuitComboBox.Name = "OpenCircuitComboBox";
			this.OpenCircuitComboBox.Size = new System.Drawing.Size(214, 21);
			this.OpenCircuitComboBox.TabIndex = 2;
			this.Threshold1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Threshold1ComboBox.FormattingEnabled = true;
			this.Threshold1ComboBox.Location = new System.Drawing.Point(155, 39);
			this.Threshold1ComboBox.MaxDropDownItems = 16;
			this.Threshold1ComboBox.Name = "Threshold1ComboBox";
			this.Threshold1ComboBox.Size = new System.Drawing.Size(214, 21);
			this.Threshold1ComboBox.TabIndex = 3;
			this.Threshold2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Threshold2ComboBox.FormattingEnabled = true;
			this.Threshold2ComboBox.Location = new System.Drawing.Point(155, 66);
			this.Threshold2ComboBox.MaxDropDownItems = 16;
			this.Threshold2ComboBox.Name = "Threshold2ComboBox";
			this.Threshold2ComboBox.Size = new System.Drawing.Size(214, 21);
			this.Threshold2ComboBox.TabIndex = 4;
			this.ShortCircuitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ShortCircuitComboBox.FormattingEnabled = true;
			this.ShortCircuitComboBox.Location = new System.Drawing.Point(155, 93);
			this.ShortCircuitComboBox.MaxDropDownItems = 16;
			this.ShortCircuitComboBox.Name = "ShortCircuitComboBox";
			this.ShortCircuitComboBox.Size = new System.Drawing.Size(214, 21);
			this.ShortCircuitComboBox.TabIndex = 5;
			this.Threshold2Label.AutoSize = true;
			this.Threshold2Label.Location = new System.Drawing.Point(12, 69);
			this.Threshold2Label.Name = "Threshold2Label";
			this.Threshold2Label.Size = new System.Drawing.Size(137, 13);
			this.Threshold2Label.TabIndex = 6;
			this.Threshold2Label.Text = "Извещение при пороге 2:";
			this.ShortCircuitLabel.AutoSize = true;
			this.ShortCircuitLabel.Location = new System.Drawing.Point(12, 96);
			this.ShortCircuitLabel.Name = "ShortCircuitLabel";
			this.ShortCircuitLabel.Size = new System.Drawing.Size(107, 13);
			this.ShortCircuitLabel.TabIndex = 7;
			this.ShortCircuitLabel.Text = "Извещение при КЗ:";
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(213, 120);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 8;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(OKBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(294, 120);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 9;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(381, 155);
			base.Controls.Add(this.CancelBtn);
			base.Controls.Add(this.OKBtn);
			base.Controls.Add(this.ShortCircuitLabel);
			base.Controls.Add(this.Threshold2Label);
			base.Controls.Add(this.ShortCircuitComboBox);
			base.Controls.Add(this.Threshold2ComboBox);
			base.Controls.Add(this.Threshold1ComboBox);
			base.Controls.Add(this.OpenCircuitComboBox);
			base.Controls.Add(this.Threshold1Label);
			base.Controls.Add(this.OpenCircuitLabel);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			base.MaximizeBox = false;
			base.Name = "FEMUserLoopSettingsForm";
			base.ShowInTaskbar = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Пользовательский шлейф";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public ZBUS.NOTICES SL8OpenCircuitEvent
		{
			get { return sl8OpenCircuitEvent; }
			set
			{
				sl8OpenCircuitEvent = value;
				// SelectedValue is given the FIRE_EVENTABLE_NOTICES_IN cast so that it matches the
				// boxed Notice values in the list. If value has no match in the list, the combo
				// box cannot show it while the field still holds value.
				OpenCircuitComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_IN)value;
			}
		}

		public ZBUS.NOTICES SL8Threshold1Event
		{
			get { return sl8Threshold1Event; }
			set
			{
				sl8Threshold1Event = value;
				Threshold1ComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_IN)value;
			}
		}

		public ZBUS.NOTICES SL8Threshold2Event
		{
			get { return sl8Threshold2Event; }
			set
			{
				sl8Threshold2Event = value;
				Threshold2ComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_IN)value;
			}
		}

		public ZBUS.NOTICES SL8ShortCircuitEvent
		{
			get { return sl8ShortCircuitEvent; }
			set
			{
				sl8ShortCircuitEvent = value;
				ShortCircuitComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_IN)value;
			}
		}

		private IContainer components = null;

		public FEMUserLoopSettingsOldForm()
		{
			InitializeComponent();
			var values = Enum.GetValues(typeof(ZBUS.FIRE_EVENTABLE_NOTICES_IN));
			// Each combo box gets its own list, because boxes bound to the same list object in one
			// BindingContext share a current position, so a pick in one would move the others.
			var items1 = new System.Collections.Generic.List<PelreVik.FireEventableNoticeItemIn>();
			var items2 = new System.Collections.Generic.List<PelreVik.FireEventableNoticeItemIn>();
			var items3 = new System.Collections.Generic.List<PelreVik.FireEventableNoticeItemIn>();
			var items4 = new System.Collections.Generic.List<PelreVik.FireEventableNoticeItemIn>();
			for (var i = 0; i < values.Length; ++i)
			{
				items1.Add(new PelreVik.FireEventableNoticeItemIn((ZBUS.FIRE_EVENTABLE_NOTICES_IN)values.GetValue(i)));
				items2.Add(new PelreVik.FireEventableNoticeItemIn((ZBUS.FIRE_EVENTABLE_NOTICES_IN)values.GetValue(i)));
				items3.Add(new PelreVik.FireEventableNoticeItemIn((ZBUS.FIRE_EVENTABLE_NOTICES_IN)values.GetValue(i)));
				items4.Add(new PelreVik.FireEventableNoticeItemIn((ZBUS.FIRE_EVENTABLE_NOTICES_IN)values.GetValue(i)));
			}
			OpenCircuitComboBox.DataSource = items1;
			OpenCircuitComboBox.DisplayMember = "Text";
			OpenCircuitComboBox.ValueMember = "Notice";
			Threshold1ComboBox.DataSource = items2;
			Threshold1ComboBox.DisplayMember = "Text";
			Threshold1ComboBox.ValueMember = "Notice";
			Threshold2ComboBox.DataSource = items3;
			Threshold2ComboBox.DisplayMember = "Text";
			Threshold2ComboBox.ValueMember = "Notice";
			ShortCircuitComboBox.DataSource = items4;
			ShortCircuitComboBox.DisplayMember = "Text";
			ShortCircuitComboBox.ValueMember = "Notice";
			// These defaults are passed as FIRE_EVENTABLE_NOTICES_IN, as in the property setters.
			// The backing fields stay at their own defaults until a setter or OK assigns them.
			OpenCircuitComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_IN.FAULT_OPEN_CIRCUIT;
			Threshold1ComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_IN.EVENT_INPUT_ACTIVE;
			Threshold2ComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_IN.EVENT_INPUT_ACTIVE;
			ShortCircuitComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_IN.FAULT_SHORT_CIRCUIT;
			OpenCircuitComboBox.MouseWheel += PelreVik.MainForm.DisableAddresMouseWheel;
			Threshold1ComboBox.MouseWheel += PelreVik.MainForm.DisableAddresMouseWheel;
			Threshold2ComboBox.MouseWheel += PelreVik.MainForm.DisableAddresMouseWheel;
			ShortCircuitComboBox.MouseWheel += PelreVik.MainForm.DisableAddresMouseWheel;
            PelreVikMain.AddUserLogEntry("FEMUserLoopSettingsForm: создание");
		}
		
		private void OKBtn_Click(object sender, EventArgs e)
		{
			// The fields are written directly, bypassing the setters, so the combo boxes are not
			// re-selected. A box with no selection leaves its field as the setter gave it.
			if (OpenCircuitComboBox.SelectedValue != null) sl8OpenCircuitEvent = (ZBUS.NOTICES)OpenCircuitComboBox.SelectedValue;
			if (Threshold1ComboBox.SelectedValue != null) sl8Threshold1Event = (ZBUS.NOTICES)Threshold1ComboBox.SelectedValue;
			if (Threshold2ComboBox.SelectedValue != null) sl8Threshold2Event = (ZBUS.NOTICES)Threshold2ComboBox.SelectedValue;
			if (ShortCircuitComboBox.SelectedValue != null) sl8ShortCircuitEvent = (ZBUS.NOTICES)ShortCircuitComboBox.SelectedValue;
			// Setting DialogResult closes a dialog shown with ShowDialog and returns OK to the
			// caller, which can then read the SL8 properties.
			DialogResult = DialogResult.OK;
            PelreVikMain.AddUserLogEntry("FEMUserLoopSettingsForm: данные сохранены");
		}
	}
}
