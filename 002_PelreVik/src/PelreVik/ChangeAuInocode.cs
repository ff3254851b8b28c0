using PelreVik.Classes;

namespace PelreVik
{
    /// <summary>
    /// Изменение одного АУ при загрузке конфигурации КШ-Ю: oldAU == null - добавление,
    /// newAU == null - удаление, оба заданы - изменение.
    /// </summary>
    public class ChangeAuInocode
    {
        public AUUnicodDataItem newAU = null;
        public AUUnicodDataItem oldAU = null;
    }
}
