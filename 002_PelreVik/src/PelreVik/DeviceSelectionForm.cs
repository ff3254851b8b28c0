/*
 * Shows a modal device picker and turns the selected list items into ZBUS device types, which the
 * caller reads from SelectedDevice after the dialog returns OK. The OK button starts disabled, and
 * the selection handler enables it only while at least one item is selected. Either an OK click or
 * a double-click with a selection fills the result array through SetSelDevice and then sets
 * DialogResult to OK, which closes the modal form. Each conversion is also written to the user
 * log.
 */
using System;
using System.Windows.Forms;
using ZBUS;


namespace PelreVik
{
	public partial class DeviceSelectionForm : Form
	{

		/// <summary>
		/// Stays null until SetSelDevice runs, so after a cancelled dialog SelectedDevice returns
		/// null.
		/// </summary>
		private ZBUS.DEVICES[] seldevice;
		
		public ZBUS.DEVICES[] SelectedDevice
		{
			get { return seldevice; }
		}

		public DeviceSelectionForm()
		{
			InitializeComponent();
		}

		void DeviceSelectionListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView lv = (ListView)sender;
			// Keeping OK enabled only while something is selected means OKBtn_Click normally finds
			// at least one selected item.
			if (lv.SelectedIndices.Count > 0)
				OKBtn.Enabled = true;
			else
				OKBtn.Enabled = false;
		}

		void DeviceSelectionListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListView lv = (ListView)sender;
			// Without a selection the double-click does nothing and the dialog stays open.
			if (lv.SelectedIndices.Count > 0)
			{
				SetSelDevice(lv); 
				DialogResult = DialogResult.OK;
			}
		}

		void OKBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the double-click path, so an empty selection never produces an empty
			// result array or closes the dialog as OK.
			if (DeviceSelectionListView.SelectedIndices.Count > 0)
			{
				SetSelDevice(DeviceSelectionListView);
				DialogResult = DialogResult.OK;
			}
		}

        private void SetSelDevice(ListView lv)
        {
            try
            {
                // One entry per selected item, in SelectedIndices order; with two items selected
                // the array has length 2.
                seldevice = new ZBUS.DEVICES[lv.SelectedIndices.Count];
                // Each device name is appended followed by ", ", so the logged line always ends
                // with a trailing comma and space.
                string txt = "DeviceSelectionForm: Для создания выбраны устройства: ";

                for (int i = 0; i < lv.SelectedIndices.Count; i++)
                {
                    // The case values are list item positions, not image indexes, so reordering or
                    // inserting designer items changes which device each item creates. Position 12
                    // is not listed and maps to UNKNOWN. For example, selecting the eleventh item
                    // (position 10) yields PH_ROUTER.
                    switch (lv.SelectedIndices[i])
                    {
                        case 0:
                            seldevice[i] = ZBUS.DEVICES.HOCHIKI_LC;
                            break;
                        case 1:
                            seldevice[i] = ZBUS.DEVICES.PH_OUTPUT_VOLTAGE;
                            break;
                        case 2:
                            seldevice[i] = ZBUS.DEVICES.PH_OUTPUT_RELAY;
                            break;
                        case 3:
                            seldevice[i] = ZBUS.DEVICES.PH_INPUT;
                            break;
                        case 4:
                            seldevice[i] = ZBUS.DEVICES.REMOTE_TABLE;
                            break;
                        case 5:
                            seldevice[i] = ZBUS.DEVICES.FEM_GAS;
                            break;
                        case 6:
                            seldevice[i] = ZBUS.DEVICES.FEM_WATER;
                            break;
                        case 7:
                            seldevice[i] = ZBUS.DEVICES.FEM_FOAM;
                            break;
                        case 8:
                            seldevice[i] = ZBUS.DEVICES.FEM_STORY;
                            break;
                        case 9:
                            seldevice[i] = ZBUS.DEVICES.PUMP_STATION_6;
                            break;
                        case 10:
                            seldevice[i] = ZBUS.DEVICES.PH_ROUTER;
                            break;
                        case 11:
                            seldevice[i] = ZBUS.DEVICES.PH_E_ROUTER;
                            break;
                        // Positions 4 and 13 both yield REMOTE_TABLE.
                        case 13:
                            seldevice[i] = ZBUS.DEVICES.REMOTE_TABLE;
                            break;
                        default:
                            seldevice[i] = ZBUS.DEVICES.UNKNOWN;
                            break;
                    }
                    txt += ZBUS.ZBUSBase.GetTypeStringByCodeP(seldevice[i]) + ", ";
                }
                PelreVikMain.AddUserLogEntry(txt);
            }
            catch (Exception e)
            {
                // If anything throws, the error is logged and seldevice keeps what was filled so
                // far; entries after the failing one hold the enum's default value.
                PelreVikMain.AddException(e);
            }
        }
        

    }
}
