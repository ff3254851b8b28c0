// Замена библиотеки элемента управления Ribbon: перечисления, которые задает конструктор формы.
namespace System.Windows.Forms
{
    /// <summary>
    /// Размер элемента на панели (заменитель рисует все элементы одинаково: картинка и текст рядом)
    /// </summary>
    public enum RibbonElementSizeMode
    {
        Medium,
    }

    /// <summary>
    /// Вид кнопки меню (orb) - в заменителе кнопка меню не показывается
    /// </summary>
    public enum RibbonOrbStyle
    {
        Office_2013,
    }

    /// <summary>
    /// Цветовая тема ленты
    /// </summary>
    public enum RibbonTheme
    {
        Blue,
    }
}
