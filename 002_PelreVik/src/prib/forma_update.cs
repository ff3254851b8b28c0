/*
 * A form holding a thread, a files table, a preferences table, a properties adapter and a list of
 * UpdFile arrays. Its load, dispose and close handlers have empty bodies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using InitTableAdapters;
using PelreVik.CfgDataSetTableAdapters;
using TableDevices;
using TableSentDevices;
using TableSentZones;

namespace prib
{
    public partial class forma_update : Form
    {
        private Thread Progress;
 
        // Таблица файлов
        private DataTable FilesTable;
        private DataTable PreferencesTable;

        /// <summary>
        /// fl is static, so its arrays are shared by all instances and outlive any one form.
        /// </summary>
        static List<UpdFile[]> fl = new List<UpdFile[]>();


        TableAdapters.propertiesTableAdapter tt = new TableAdapters.propertiesTableAdapter();


        public forma_update()
        {
            InitializeComponent();

        }

        private void forma_update_Load(object sender, EventArgs e)
        {
        }

        private void forma_update_Disposed(object sender, EventArgs e)
        {

        }

        private void forma_update_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
    }
}
