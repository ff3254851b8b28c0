/*
 * Holds the designer-built half of DevicePanel: InitializeComponent creates one six-item context
 * menu inside the components container and hooks its Opening and Closed events, and Dispose
 * releases that container.
 */
namespace PelreVik
{
    partial class DevicePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent runs, and it is released only on an
            // explicit Dispose(true), not during finalization.
            if (disposing && (components != null))
            {
               // Disposing the container also disposes the context menu created with it.
               components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePanel));
            this.DevicesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SaveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeAdresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangePRNumerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DevicesContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // DevicesContextMenuStrip
            // 
            this.DevicesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveToFileToolStripMenuItem,
            this.LoadFromFileToolStripMenuItem,
            this.DeleteDeviceToolStripMenuItem,
            this.ResetSelectionToolStripMenuItem,
            this.ChangeAdresToolStripMenuItem,
            this.ChangePRNumerToolStripMenuItem});
            this.DevicesContextMenuStrip.Name = "DevicesContextMenuStrip";
            this.DevicesContextMenuStrip.Size = new System.Drawing.Size(237, 136);
            this.DevicesContextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.DevicesContextMenuStrip_Closed);
            this.DevicesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.DevicesContextMenuStrip_Opening);
            // 
            // SaveToFileToolStripMenuItem
            // 
            this.SaveToFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("SaveToFileToolStripMenuItem.Image")));
            this.SaveToFileToolStripMenuItem.Name = "SaveToFileToolStripMenuItem";
            this.SaveToFileToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.SaveToFileToolStripMenuItem.Text = "Копировать ";
            this.SaveToFileToolStripMenuItem.ToolTipText = "Сохранить или скопировать";
            // 
            // LoadFromFileToolStripMenuItem
            // 
            this.LoadFromFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("LoadFromFileToolStripMenuItem.Image")));
            this.LoadFromFileToolStripMenuItem.Name = "LoadFromFileToolStripMenuItem";
            this.LoadFromFileToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.LoadFromFileToolStripMenuItem.Text = "Вставить ";
            this.LoadFromFileToolStripMenuItem.ToolTipText = "Загрузить  или вставить ";
            // 
            // DeleteDeviceToolStripMenuItem
            // 
            this.DeleteDeviceToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("DeleteDeviceToolStripMenuItem.Image")));
            this.DeleteDeviceToolStripMenuItem.Name = "DeleteDeviceToolStripMenuItem";
            this.DeleteDeviceToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.DeleteDeviceToolStripMenuItem.Text = "Удалить устройство";
            this.DeleteDeviceToolStripMenuItem.ToolTipText = "Удалить устройство";
            // 
            // ResetSelectionToolStripMenuItem
            // 
            this.ResetSelectionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ResetSelectionToolStripMenuItem.Image")));
            this.ResetSelectionToolStripMenuItem.Name = "ResetSelectionToolStripMenuItem";
            this.ResetSelectionToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.ResetSelectionToolStripMenuItem.Text = "Сбросить выделение";
            this.ResetSelectionToolStripMenuItem.ToolTipText = "Сбросить выделение";
            // 
            // ChangeAdresToolStripMenuItem
            // 
            this.ChangeAdresToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ChangeAdresToolStripMenuItem.Image")));
            this.ChangeAdresToolStripMenuItem.Name = "ChangeAdresToolStripMenuItem";
            this.ChangeAdresToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.ChangeAdresToolStripMenuItem.Text = "Изменить адрес устройства";
            this.ChangeAdresToolStripMenuItem.ToolTipText = "Изменить адрес устройства";
            // 
            // ChangePRNumerToolStripMenuItem
            // 
            this.ChangePRNumerToolStripMenuItem.Image = global::PelreVik.Properties.Resources.Smis;
            this.ChangePRNumerToolStripMenuItem.Name = "ChangePRNumerToolStripMenuItem";
            this.ChangePRNumerToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.ChangePRNumerToolStripMenuItem.Text = "Выбрать вариант прошивки";
            // 
            // DevicePanel
            // 
            this.DevicesContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The panel's constructor assigns this one menu to every cell, so its item handlers read
        /// SourceControl to tell which cell was clicked.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip DevicesContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem SaveToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LoadFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ResetSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChangeAdresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChangePRNumerToolStripMenuItem;
    }
}
