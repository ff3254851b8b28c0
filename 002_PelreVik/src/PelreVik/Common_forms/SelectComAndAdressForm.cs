using System;
using System.Windows.Forms;

using ZBUSServer;

namespace PelreVik.Common_forms
{
    /// <summary>
    /// Диалог соединения: порт основной и резервной платы (COM-порт или IP-адрес с портами приема и передачи),
    /// устройство верхнего уровня (файл конфигурации или адрес) и файл истории работы.
    /// Настройки читаются из connectParam.xml при открытии и записываются в него по OK.
    /// </summary>
    public partial class SelectComAndAdressForm : Form
    {
        public SelectComAndAdressForm()
        {
            InitializeComponent();
            // адрес по умолчанию, если в файле настроек его нет
            ipOsn.IPSetString(127, 0, 0, 1);
            ipRez.IPSetString(127, 0, 0, 1);
            XMLFiles.ReadSettingsFile(this);
            UpdateEnabled();
        }

        #region Выбор пользователя

        /// <summary>
        /// Номер порта основной платы: номер COM-порта или порт приема
        /// </summary>
        public int port
        {
            get { return rbComOsn.Checked ? (int)nudComOsn.Value : (int)nudPortPOsn.Value; }
        }

        /// <summary>
        /// Номер порта резервной платы: номер COM-порта или порт приема
        /// </summary>
        public int portRes
        {
            get { return rbComRez.Checked ? (int)nudComRez.Value : (int)nudPortPRez.Value; }
        }

        /// <summary>
        /// Выбран файл конфигурации
        /// </summary>
        public bool isSelectFile
        {
            get { return rbFile.Checked; }
        }

        public string filename
        {
            get { return txtFile.Text; }
        }

        /// <summary>
        /// Выбран адрес устройства верхнего уровня (без файла)
        /// </summary>
        public bool isSelectAddres
        {
            get { return rbAdres.Checked; }
        }

        public ulong adres
        {
            get { return (ulong)nudAdres.Value; }
        }

        /// <summary>
        /// Вести историю работы в файле
        /// </summary>
        public bool isSelectFileSave
        {
            get { return chkHistory.Checked && txtHistory.Text.Length > 0; }
        }

        public string filenameForJurnal
        {
            get { return txtHistory.Text; }
        }

        /// <summary>
        /// Резервная плата работает через свой порт
        /// </summary>
        public bool IsSelectComRez()
        {
            return chkRez.Checked;
        }

        /// <summary>
        /// Параметры порта основной (main = true) или резервной платы
        /// </summary>
        public PortPropertie SetProperty(bool main)
        {
            PortPropertie pp = new PortPropertie();
            if (RbCom(main).Checked)
            {
                pp.CType = ConnectType.Serial;
                pp.PortName = (int)NudPort(main, 1).Value;
            }
            else
            {
                pp.CType = ConnectType.UDP;
                pp.IPName = Ip(main).IPGetString();
                pp.PortName = (int)NudPort(main, 2).Value;
                pp.PortSendName = (int)NudPort(main, 3).Value;
            }
            return pp;
        }

        #endregion

        #region Чтение и запись настроек (XMLFiles)

        public bool isRezExist()
        {
            return chkRez.Checked;
        }

        public void setRezExist(bool exist)
        {
            chkRez.Checked = exist;
        }

        public bool isCheckHistory()
        {
            return chkHistory.Checked;
        }

        public void setCheckHistory(bool check)
        {
            chkHistory.Checked = check;
        }

        /// <summary>
        /// Файл конфигурации, если он выбран (пустое имя - при следующем открытии выбран не файл)
        /// </summary>
        public string GetFileName()
        {
            return rbFile.Checked ? txtFile.Text : "";
        }

        /// <summary>
        /// Имя файла конфигурации; непустое имя - выбран файл
        /// </summary>
        public void SetFileName(string name)
        {
            txtFile.Text = name;
            if (name.Length > 0) rbFile.Checked = true;
        }

        public string GetHistoryFileName()
        {
            return txtHistory.Text;
        }

        public void SetHistoryFileName(string name)
        {
            txtHistory.Text = name;
        }

        public string GetCType(bool main)
        {
            return (RbCom(main).Checked ? ConnectType.Serial : ConnectType.UDP).ToString();
        }

        public void SetCType(bool main, ConnectType ct)
        {
            if (ct == ConnectType.Serial) RbCom(main).Checked = true;
            else RbIP(main).Checked = true;
        }

        /// <summary>
        /// Номер порта: kind 1 - COM-порт, 2 - порт приема, 3 - порт передачи
        /// </summary>
        public string GetNumPOrt(bool main, int kind)
        {
            return ((int)NudPort(main, kind).Value).ToString();
        }

        public void SetNumPOrt(bool main, int kind, uint value)
        {
            NudPort(main, kind).Value = value;
        }

        /// <summary>
        /// IP-адрес числом (первый байт адреса - старший)
        /// </summary>
        public string GetIPAdr(bool main)
        {
            byte[] b = Ip(main).GetAddressBytes();
            uint value = ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
            return value.ToString();
        }

        public void SetIPAdr(bool main, uint value)
        {
            Ip(main).IPSetString(value);
        }

        #endregion

        private RadioButton RbCom(bool main)
        {
            return main ? rbComOsn : rbComRez;
        }

        private RadioButton RbIP(bool main)
        {
            return main ? rbIPOsn : rbIPRez;
        }

        private CynoVio.IPAddressControlOld Ip(bool main)
        {
            return main ? ipOsn : ipRez;
        }

        private NumericUpDown NudPort(bool main, int kind)
        {
            switch (kind)
            {
                case 1: return main ? nudComOsn : nudComRez;
                case 2: return main ? nudPortPOsn : nudPortPRez;
                default: return main ? nudPortOOsn : nudPortORez;
            }
        }

        /// <summary>
        /// Доступны только поля выбранных вариантов
        /// </summary>
        private void UpdateEnabled()
        {
            nudComOsn.Enabled = rbComOsn.Checked;
            ipOsn.Enabled = nudPortPOsn.Enabled = nudPortOOsn.Enabled = rbIPOsn.Checked;
            grpRez.Enabled = chkRez.Checked;
            nudComRez.Enabled = rbComRez.Checked;
            ipRez.Enabled = nudPortPRez.Enabled = nudPortORez.Enabled = rbIPRez.Checked;
            txtFile.Enabled = btnFile.Enabled = rbFile.Checked;
            nudAdres.Enabled = rbAdres.Checked;
            txtHistory.Enabled = btnHistory.Enabled = chkHistory.Checked;
        }

        private void Selection_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            string name = MainForm.GetSourceFileNameFromUser();
            if (name != null) txtFile.Text = name;
        }

        private void btnHistory_Click(object sender, EventArgs e)
        {
            string name = GetString.GetTargetFileNameFromReport(SELECTED_REPORT.History);
            if (name != null) txtHistory.Text = name;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            XMLFiles.UpdateSettingsFile(this);
            DialogResult = DialogResult.OK;
        }
    }
}
