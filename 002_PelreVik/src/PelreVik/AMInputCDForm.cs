using System;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
  /// <summary>
  /// Окно модуля входов «сухие контакты»: входы как у модуля входов (10 шт.)
  /// и параметры контроля ph_aminCD_param
  /// </summary>
  public partial class AMInputCDForm : AMInputForm
  {
    // Пока поля заполняются из данных, изменения не переносятся в строку
    private bool cdLoading = false;

    public AMInputCDForm(ulong fadr, bool independent, bool conc_dev)
      : base(fadr, independent, conc_dev)
    {
      InitializeComponent();
      ioCount = 10;
      devType = DEVICES.PH_INPUT_CD;
    }

    /// <summary>
    /// Кроме входов создает строку параметров (значения по умолчанию как при копировании в BaseDevice)
    /// </summary>
    public override void UpdateData()
    {
      base.UpdateData();
      CfgDataSet.ph_aminCD_paramRow pr = amdata.ph_aminCD_param.FindByaddress(fulladr);
      if (pr == null)
      {
        pr = amdata.ph_aminCD_param.Newph_aminCD_paramRow();
        pr.address = fulladr;
        pr.typ_controlData = 1;
        pr.notice = 38;
        pr.minute = 59;
        pr.hour = 23;
        amdata.ph_aminCD_param.Addph_aminCD_paramRow(pr);
      }
      cdLoading = true;
      TypControlNumericUpDown.Value = pr.typ_controlData;
      NoticeNumericUpDown.Value = pr.notice;
      HourNumericUpDown.Value = pr.hour;
      MinuteNumericUpDown.Value = pr.minute;
      cdLoading = false;
    }

    private void CDParam_ValueChanged(object sender, EventArgs e)
    {
      if (cdLoading) return;
      CfgDataSet.ph_aminCD_paramRow pr = amdata.ph_aminCD_param.FindByaddress(fulladr);
      if (pr == null) return;
      pr.typ_controlData = (int)TypControlNumericUpDown.Value;
      pr.notice = (int)NoticeNumericUpDown.Value;
      pr.hour = (int)HourNumericUpDown.Value;
      pr.minute = (int)MinuteNumericUpDown.Value;
      SetChanges();
    }
  }
}
