namespace PelreVik {
	partial class ModBusAdapterRTUForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.AddAumaButton = new System.Windows.Forms.ToolStripButton();
			this.SuspendLayout();
			// 
			// AddAumaButton
			// 
			this.AddAumaButton.CheckOnClick = true;
			this.AddAumaButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AddAumaButton.Name = "AddAumaButton";
			this.AddAumaButton.Size = new System.Drawing.Size(90, 22);
			this.AddAumaButton.Text = "Привод AUMA";
			this.AddAumaButton.Click += new System.EventHandler(this.AddAumaButton_Click);
			// 
			// ModBusAdapterRTUForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Name = "ModBusAdapterRTUForm";
			this.Text = "Модуль сопряжения ModBus RTU";
			this.Load += new System.EventHandler(this.ModBusAdapterRTUForm_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolStripButton AddAumaButton;
	}
}
