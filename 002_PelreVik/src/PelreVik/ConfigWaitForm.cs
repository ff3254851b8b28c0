/*
 * Shows a topmost dialog that counts elapsed seconds and closes itself. It returns DialogResult.OK
 * once the count passes MAX_SECONDS, or Abort if the stop flag was set. Load shows the zero time
 * and starts the one-second WinForms timer. Each Tick adds a second, redraws the label, then
 * checks the flag and the limit. The stop button only sets the flag, so the dialog closes on the
 * next tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace PelreVik
{
    /// <summary>
    /// Сообщение прерывания, что устройство работает в резервном режиме
    /// </summary>
    public class ConfigWaitForm : Form
    {
        private const int MAX_SECONDS = 15;
        private IContainer components = null;
        private System.Windows.Forms.Timer WaitTimer;
        private Label BasicDeviceStateLabel;
        private Label BasicStateDeviceLabel;
        private Label RestartTimeLabel;
        private Button StopButton;
        private Button button1;
        private TimeSpan time = new TimeSpan(0, 0, 0);

        public bool stop = false;
        public ManualResetEvent timermre = null;

        public ConfigWaitForm()
        {
            InitializeComponent();
        }

        

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.WaitTimer = new System.Windows.Forms.Timer(this.components);
            this.BasicDeviceStateLabel = new System.Windows.Forms.Label();
            this.BasicStateDeviceLabel = new System.Windows.Forms.Label();
            this.RestartTimeLabel = new System.Windows.Forms.Label();
            this.StopButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // WaitTimer
            // 
            this.WaitTimer.Interval = 1000;
            this.WaitTimer.Tick += new System.EventHandler(this.WaitTimer_Tick);
            // 
            // BasicDeviceStateLabel
            // 
            this.BasicDeviceStateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BasicDeviceStateLabel.Location = new System.Drawing.Point(12, 9);
            this.BasicDeviceStateLabel.Name = "BasicDeviceStateLabel";
            this.BasicDeviceStateLabel.Size = new System.Drawing.Size(340, 34);
            this.BasicDeviceStateLabel.TabIndex = 0;
            this.BasicDeviceStateLabel.Text = "Основное устройство работает в резервном режиме. Повторный запрос будет выполнен " +
                "через 15 сек.";
            // 
            // BasicStateDeviceLabel
            // 
            this.BasicStateDeviceLabel.AutoSize = true;
            this.BasicStateDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BasicStateDeviceLabel.Location = new System.Drawing.Point(12, 58);
            this.BasicStateDeviceLabel.Name = "BasicStateDeviceLabel";
            this.BasicStateDeviceLabel.Size = new System.Drawing.Size(106, 13);
            this.BasicStateDeviceLabel.TabIndex = 1;
            this.BasicStateDeviceLabel.Text = "Пройдено (сек.):";
            // 
            // RestartTimeLabel
            // 
            this.RestartTimeLabel.AutoSize = true;
            this.RestartTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RestartTimeLabel.Location = new System.Drawing.Point(124, 58);
            this.RestartTimeLabel.Name = "RestartTimeLabel";
            this.RestartTimeLabel.Size = new System.Drawing.Size(75, 13);
            this.RestartTimeLabel.TabIndex = 2;
            this.RestartTimeLabel.Text = "RestartTime";
            // 
            // StopButton
            // 
            this.StopButton.Location = new System.Drawing.Point(260, 53);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(75, 23);
            this.StopButton.TabIndex = 3;
            this.StopButton.Text = "Прервать";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // ConfigWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 91);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.RestartTimeLabel);
            this.Controls.Add(this.BasicStateDeviceLabel);
            this.Controls.Add(this.BasicDeviceStateLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigWaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ConfigWaitForm_Load);
            this.Shown += new System.EventHandler(this.ConfigWaitForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void ConfigWaitForm_Shown(object sender, EventArgs e)
        {
           
        }

        private void WaitTimer_Tick(object sender, EventArgs e)
        {
            time += new TimeSpan(0, 0, 1);
            RestartTimeLabel.Text = time.ToString();
            // time.Seconds is only the seconds component. At one second per tick it first exceeds
            // 15 on the sixteenth tick, so the dialog closes about 16 seconds after Load.
            if (stop || time.Seconds > MAX_SECONDS)
            {
                WaitTimer.Stop();
                if (stop)
                    DialogResult = DialogResult.Abort;
                else
                    DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            // This only raises the flag, and the next tick, up to a second later, closes the
            // dialog with Abort. Once the button is disabled it cannot be clicked again.
            stop = true;
            StopButton.Enabled = false;
        }

        private void ConfigWaitForm_Load(object sender, EventArgs e)
        {
            RestartTimeLabel.Text = time.ToString();
            // Update repaints the form at once, so the zero time is visible before the first tick.
            this.Update();
            WaitTimer.Start();
        }
    }
}
