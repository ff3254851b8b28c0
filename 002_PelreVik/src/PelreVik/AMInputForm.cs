using System.Windows.Forms;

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
