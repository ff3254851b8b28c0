/*
 * Declares only private delegate types nested in ReadWriteForm, so any declaration of that partial
 * class can store and call methods whose signatures match them exactly.
 */
using System.Windows.Forms;
using CynoVio;

namespace PelreVik
{
	public partial class ReadWriteForm : BaseForm
	{
        private delegate void stringintparamdelegate(string param1, int param2);
		private delegate void string2ushortarrstringbool(string param1, string param2, ushort[] param3, string param4, bool param5);
		private delegate void intboolparamedelegate(int param1, bool param2);
        private delegate void stringparamdelegate(string param);
        private delegate void voidparamdelegate();
        private delegate byte[] bytearrdelegate();
        private delegate int intreturndelegate();
        private delegate string stringreturndelegate();
        /// <summary>
        /// TreeNode is the Windows Forms type imported at the top of the file.
        /// </summary>
        private delegate TreeNode treenodevoiddelegate();
	}
}
