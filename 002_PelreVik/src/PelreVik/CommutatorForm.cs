/*
 * Edits one remote commutator held in a CfgDataSet: its IP address, community bytes and three SNMP
 * identifiers with five events each. On Shown the form finds the commutator row by its two keys,
 * creates any missing identifier and event rows with zeroed defaults, and wraps them in OneIDSNMP
 * and OneEventSNMP objects kept in idList. Selecting an identifier row swaps the lower grid to
 * that identifier's events, writing the previous grid back first. OK copies both grids into the
 * wrappers, saves them, writes the IP and community, and accepts all changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Удаленный коммутатор ЦУС: IP адрес, community и до трех идентификаторов SNMP
    /// (ph_CommutatorID), у каждого до пяти событий (ph_CommutatorEvent).
    /// </summary>
    public partial class CommutatorForm : PHEForm
    {
        /// <summary>
        /// Число идентификаторов коммутатора (страница тома: строка коммутатора и по две строки на идентификатор)
        /// </summary>
        private const int ID_COUNT = 3;
        /// <summary>
        /// Число событий идентификатора (строка событий 26 байт: параметр и 5 событий по 5 байт)
        /// </summary>
        private const int EVENT_COUNT = 5;

        /// <summary>
        /// Exposed through DeviceData; it must already hold the matching commutator row when the
        /// form is shown, and Shown adds rows to it.
        /// </summary>
        private CfgDataSet cdata = new CfgDataSet();
        /// <summary>
        /// Only the keys are kept from the constructor's row, so all later reads and writes go to
        /// the row found in cdata.
        /// </summary>
        private ulong address;
        private byte commutator_address;
        private CfgDataSet.ph_CommutatorRow crow;
        private List<OneIDSNMP> idList = new List<OneIDSNMP>();
        /// <summary>
        /// Index into idList of the identifier shown in the event grid; -1 means none yet, so the
        /// first SaveEvents call returns early.
        /// </summary>
        private int curID = -1;

        public CommutatorForm(CfgDataSet.ph_CommutatorRow row)
        {
            InitializeComponent();
            address = row.address;
            commutator_address = row.commutator_address;
            CommutatorAddressNumericUpDown.Value = commutator_address;
        }

        public CfgDataSet DeviceData
        {
            get { return cdata; }
        }

        public string TargetFile
        {
            set
            {
                Text = "Коммутатор: " + value;
            }
        }

        public void DenyAddressEdit()
        {
            CommutatorAddressNumericUpDown.Enabled = false;
        }

        private void CommutatorForm_Shown(object sender, EventArgs e)
        {
            CfgDataSet.ph_CommutatorRow[] arr = (CfgDataSet.ph_CommutatorRow[])cdata.ph_Commutator.Select(string.Format("address={0} AND commutator_address={1}", address, commutator_address));
            // Takes the first match without a length check, so a missing row raises an exception
            // here.
            crow = arr[0];
            if (!crow.IsNull("IPAdres")) ipAddressControl1.IPSetString(crow.IPAdres);
            // Trailing NUL bytes are trimmed because OK stores the community zero-padded to 10
            // bytes.
            if (!crow.IsNull("Community")) CommunityTextBox.Text = StaticFunction.SetTextString(crow.Community).TrimEnd('\0');

            // numberID runs 1..3, and the identifier's list index is i - 1.
            for (byte i = 1; i <= ID_COUNT; i++)
            {
                CfgDataSet.ph_CommutatorIDRow[] ida = (CfgDataSet.ph_CommutatorIDRow[])cdata.ph_CommutatorID.Select(string.Format("address={0} AND commutator_address={1} AND numberID={2}", address, commutator_address, i));
                CfgDataSet.ph_CommutatorIDRow idr;
                if (ida.Length > 0) idr = ida[0];
                else
                {
                    // A missing identifier gets IdParam 0 and a 32-byte zero ObjectID, so the
                    // first argument to OneIDSNMP below is false.
                    idr = cdata.ph_CommutatorID.Newph_CommutatorIDRow();
                    idr.address = address;
                    idr.commutator_address = commutator_address;
                    idr.numberID = i;
                    idr.IdParam = 0;
                    idr.ObjectID = new byte[32];
                    cdata.ph_CommutatorID.Addph_CommutatorIDRow(idr);
                }
                OneIDSNMP one = new OneIDSNMP(idr.IdParam != 0, (byte)(i - 1), idr);
                for (byte j = 1; j <= EVENT_COUNT; j++)
                {
                    CfgDataSet.ph_CommutatorEventRow[] eva = (CfgDataSet.ph_CommutatorEventRow[])cdata.ph_CommutatorEvent.Select(string.Format("address={0} AND commutator_address={1} AND numberID={2} AND numberEvent={3}", address, commutator_address, i, j));
                    CfgDataSet.ph_CommutatorEventRow evr;
                    if (eva.Length > 0) evr = eva[0];
                    else
                    {
                        // A missing event gets Event 0 and a 4-byte zero SNMPEvent.
                        evr = cdata.ph_CommutatorEvent.Newph_CommutatorEventRow();
                        evr.address = address;
                        evr.commutator_address = commutator_address;
                        evr.numberID = i;
                        evr.numberEvent = j;
                        evr.Event = 0;
                        evr.SNMPEvent = new byte[4];
                        cdata.ph_CommutatorEvent.Addph_CommutatorEventRow(evr);
                    }
                    one.AddInLst(new OneEventSNMP(evr.Event != 0, (byte)(j - 1), evr));
                }
                idList.Add(one);
            }
            // The combo lists come from the first identifier and its first event and serve every
            // row of both grids.
            IdParamColumn.DataSource = idList[0].GetIDZbus();
            IdParamColumn.ValueMember = "Key";
            IdParamColumn.DisplayMember = "Value";
            EventColumn.DataSource = idList[0].GetOne(0).GetEventZbus();
            EventColumn.ValueMember = "Key";
            EventColumn.DisplayMember = "Value";
            foreach (OneIDSNMP one in idList)
                IDDataGridView.Rows.Add(one.NumberID, one.NumVariant, one.SNMPID);
            ShowEvents(0);
            PelreVikMain.AddUserLogEntry(string.Format("CommutatorForm: показ, прибор {0} коммутатор {1}", address, commutator_address));
        }

        /// <summary>
        /// События выбранного идентификатора показываются в нижней таблице
        /// </summary>
        private void ShowEvents(int ind)
        {
            // Saving before curID changes makes the pending edits go to the identifier that was
            // shown, not the new one.
            SaveEvents();
            curID = ind;
            EventsDataGridView.Rows.Clear();
            for (int j = 0; j < idList[ind].GetCount(); j++)
            {
                OneEventSNMP ev = idList[ind].GetOne(j);
                EventsDataGridView.Rows.Add(ev.Ind + 1, ev.Event, ev.SNMPEvent.ToString());
            }
            EventsGroupBox.Text = "События идентификатора " + idList[ind].NumberID.ToString();
        }

        private void SaveEvents()
        {
            if (curID < 0)
                return;
            // Commits a cell still in edit mode so its value is read below.
            EventsDataGridView.EndEdit();
            for (int j = 0; j < EventsDataGridView.Rows.Count && j < idList[curID].GetCount(); j++)
            {
                OneEventSNMP ev = idList[curID].GetOne(j);
                ev.Event = Convert.ToByte(EventsDataGridView.Rows[j].Cells[1].Value);
                int code;
                // Text that is not an integer leaves the previous SNMPEvent unchanged.
                if (int.TryParse(Convert.ToString(EventsDataGridView.Rows[j].Cells[2].Value), out code))
                    ev.SNMPEvent = code;
                ev.Exist = ev.Event != 0;
            }
        }

        private void IDDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Skips the rebuild when the selection stays on the shown identifier, which would
            // otherwise save and redraw the same rows.
            if (IDDataGridView.CurrentRow != null && IDDataGridView.CurrentRow.Index < idList.Count && IDDataGridView.CurrentRow.Index != curID)
                ShowEvents(IDDataGridView.CurrentRow.Index);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // The open event grid must be written to its wrappers before the Save calls below.
            SaveEvents();
            IDDataGridView.EndEdit();
            for (int i = 0; i < idList.Count; i++)
            {
                idList[i].NumVariant = Convert.ToByte(IDDataGridView.Rows[i].Cells[1].Value);
                idList[i].SNMPID = Convert.ToString(IDDataGridView.Rows[i].Cells[2].Value);
                idList[i].Save();
            }
            crow.IPAdres = ipAddressControl1.IPGetString();
            crow.IPValur = MainForm.GetUintIP(crow.IPAdres);
            // community - 10 байт, остаток заполняется нулями
            byte[] community = new byte[10];
            byte[] text = StaticFunction.GetTextString(CommunityTextBox.Text);
            if (text != null)
                Array.Copy(text, community, Math.Min(text.Length, 10));
            crow.Community = community;
            // Marks every added and edited row as unchanged; the caller then reads the result
            // through DeviceData.
            cdata.AcceptChanges();
            PelreVikMain.AddUserLogEntry(string.Format("CommutatorForm: сохранены настройки коммутатора {0} IP {1}", commutator_address, crow.IPAdres));
            DialogResult = DialogResult.OK;
        }
    }
}
