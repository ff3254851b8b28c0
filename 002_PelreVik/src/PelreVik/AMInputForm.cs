using ZBS.ControlBase;
using ZBS.AddConfig;
using System.Windows.Forms;
using ZBase.Controls;
using PhysicKAU;
using ZBSrv;

namespace PelreVik
{
  /// <summary>
  /// Класс Окна ввода типа Амии
  /// </summary>
  public class AMInputForm : PHEForm
  {
    //! Конструктор класса
    public AMInputForm()
    {

    }

  

   

  }
}
