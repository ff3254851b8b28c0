/*
 * Declares FemForm as an empty subclass of PHEForm, adding nothing.
 */
using System.Windows.Forms;

namespace PelreVik
{
    public class FemForm : PHEForm
    {
      




    }
}
