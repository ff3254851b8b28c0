/*
 * A PictureBox shows one bus device: the device picture comes from its device-type setters, and
 * its paint override writes the device number in the top-right corner, with optional extra lines
 * at the bottom. Each setter stores its enum, replaces Image with a resource chosen by a switch
 * (null for any value without a case) and invalidates the control. DeviceType reads the stored
 * MBDeviceType for Modbus adapters, so the Modbus type must be set first. Extra lines arrive
 * through SetDopText and are read under lockDop_list while painting, and mouse enter and leave
 * force a repaint so the hover highlight follows the cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace PelreVik
{
    class DevicePictureBox : PictureBox
    {
        /// <summary>
        /// Backing fields for the four device-type properties; the constructor sets them all to
        /// UNKNOWN directly, without the setters, so Image stays unset until a setter runs.
        /// </summary>
        ZBUS.DEVICES _type;
        ZBUS.HOCHIKIDEVICES _htype;
        ZBUS.UNITESTDEVICES _utype;
        MODBUS.MODBUSDEVICES _mbtype;
        /// <summary>
        /// Backing stores for Address and AddressBase; their sum is the number drawn on the
        /// control.
        /// </summary>
        byte fc;
        byte fd;
        /// <summary>
        /// Backing stores for FontColor, used for the number, and FontColorTcp, used for the extra
        /// lines.
        /// </summary>
        Color fe;
        Color ff;
        /// <summary>
        /// Guards dop_text between SetDopText and OnPaint. It is public, and SetDopText keeps a
        /// reference to the caller's list rather than a copy, so any code that later edits that
        /// list can take this lock to keep a paint from reading it mid-change.
        /// </summary>
        public object lockDop_list = new object();
        /// <summary>
        /// Extra text lines drawn at the bottom right; null or an empty list means none are drawn.
        /// </summary>
        List<string> dop_text = null;
        uint errorOneIP = 0;
        /// <summary>
        /// Swaps the list reference under the lock but does not invalidate, so the new lines appear
        /// only on the next repaint.
        /// </summary>
        public void SetDopText(List<string> _dop_text)
        {
            lock (lockDop_list)
            {
                dop_text = _dop_text;
            }
        }
        public byte Address
        {
            get { return fc; }
            set { fc = value; }
        }
        public byte AddressBase
        {
            get { return fd; }
            set { fd = value; }
        }
        public ZBUS.DEVICES DeviceType
        {
            get { return _type; }
            // Each device-type setter overwrites Image, so whichever of DeviceType, HDeviceType,
            // UDeviceType or MBDeviceType was set last decides the picture.
            set
            {
                _type = value;
                switch (_type)
                {
                    case ZBUS.DEVICES.FEM_FOAM:
                        this.Image = Properties.Resources.FoamFEM;
                        break;
                    case ZBUS.DEVICES.FEM_GAS:
                        this.Image = Properties.Resources.GasFEM;
                        break;
                    case ZBUS.DEVICES.FEM_STORY:
                        this.Image = Properties.Resources.StoryFEM;
                        break;
                    case ZBUS.DEVICES.FEM_WATER:
                        this.Image = Properties.Resources.WaterFEM;
                        break;
                    case ZBUS.DEVICES.HOCHIKI_LC:
                        this.Image = Properties.Resources.HOCHIKI_LC;
                        break;
                    case ZBUS.DEVICES.UNITEST_LC:
                        this.Image = Properties.Resources.ksh_u_2;
                        break;
                    case ZBUS.DEVICES.PH_INPUT:
                        this.Image = Properties.Resources.InputModule;
                        break;
                    case ZBUS.DEVICES.PH_INPUT_CD:
                        this.Image = Properties.Resources.InputModule_CD;
                        break;
                    case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                        this.Image = Properties.Resources.OutputRelayModule;
                        break;
                    case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                        this.Image = Properties.Resources.OutputVoltageModule;
                        break;
                    // Several device values share one picture; both panel variants show
                    // PoseidonHFP, and both routers and both pump stations likewise share one
                    // each.
                    case ZBUS.DEVICES.PHE_C_PANEL:
                    case ZBUS.DEVICES.PHE_E_PANEL:
                        this.Image = Properties.Resources.PoseidonHFP;
                        break;
                    case ZBUS.DEVICES.PH_ROUTER:
                    case ZBUS.DEVICES.PH_E_ROUTER:
                        this.Image = Properties.Resources.K;
                        break;
                    case ZBUS.DEVICES.PUMP_STATION_6:
                    case ZBUS.DEVICES.PUMP_STATION_3:
                        this.Image = Properties.Resources.BUNS;
                        break;
                    case ZBUS.DEVICES.REMOTE_TABLE:
                        this.Image = Properties.Resources.VT;
                        break;
                    case ZBUS.DEVICES.ARIADNA_PANEL:
                        this.Image = Properties.Resources.ARIADNA;
                        break;
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RTU:
                        this.Image = Properties.Resources.modbusRTU;
                        break;
                    // The three Modbus adapter types take their picture from the stored
                    // MBDeviceType, so it has to be set before DeviceType. Setting MBDeviceType
                    // afterwards replaces the picture through that setter's own mapping.
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RO:
					case ZBUS.DEVICES.MODBUS_ADAPTERMB_RW:
                        switch (MBDeviceType)
                        {
                            case MODBUS.MODBUSDEVICES.ADAPTER:
                                this.Image = Properties.Resources.DeviceModBus;
                                break;
                            case MODBUS.MODBUSDEVICES.ADAPTER_S:
                                this.Image = Properties.Resources.Adapter;
                                break;
                            case MODBUS.MODBUSDEVICES.FIRE_ALERT:
                                this.Image = Properties.Resources.APPKP;
                                break;
                            case MODBUS.MODBUSDEVICES.ASUTP:
                                this.Image = Properties.Resources.ACYTP;
                                break;
                            case MODBUS.MODBUSDEVICES.SMIS:
                                this.Image = Properties.Resources.Smis;
                                break;
                            // This inner switch has a case for EP4 but none for AUMA, while the
                            // MBDeviceType setter has AUMA but not EP4, so each of these two
                            // values gets a picture from one setter and null from the other.
                            case MODBUS.MODBUSDEVICES.EP4:
                                this.Image = Properties.Resources.Asutp;
                                break;
                            // With an UNKNOWN Modbus type the picture follows the adapter type:
                            // read-only gets modbus_nk, read-write gets modbus, and
                            // MODBUS_ADAPTERMB_RW falls through to modbus_mb.
                            case MODBUS.MODBUSDEVICES.UNKNOWN:
                                if (_type == ZBUS.DEVICES.MODBUS_ADAPTER_RO)
                                    this.Image = Properties.Resources.modbus_nk;
                                else if (_type == ZBUS.DEVICES.MODBUS_ADAPTER_RW)
                                    this.Image = Properties.Resources.modbus;
                                else
                                    this.Image = Properties.Resources.modbus_mb;
                                break;
                            default:
                                this.Image = null;
                                break;
                        }
                        break;
                    default:
                        this.Image = null;
                        break;
                }
                // Queues a repaint so the number and extra lines are drawn again over the new
                // image.
                Invalidate();
            }
        }
        public ZBUS.HOCHIKIDEVICES HDeviceType
        {
            get { return _htype; }
            set
            {
                _htype = value;
                switch (_htype)
                {
                    case ZBUS.HOCHIKIDEVICES.ALG_E:
                        this.Image = Properties.Resources.ALG_E;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_AB:
                        this.Image = Properties.Resources.CHQ_AB;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_B:
                        this.Image = Properties.Resources.CHQ_B;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_BS_WS:
                        this.Image = Properties.Resources.CHQ_BS_WS;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_CP_HCP_E:
                        this.Image = Properties.Resources.HCP_E;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_MZ:
                        this.Image = Properties.Resources.CHQ_MZ;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_R:
                        this.Image = Properties.Resources.CHQ_R;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_S:
                        this.Image = Properties.Resources.CHQ_S;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_SIO:
                        this.Image = Properties.Resources.CHQ_SIO;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_Z_IS:
                        this.Image = Properties.Resources.CHQ_Z;
                        break;
                    case ZBUS.HOCHIKIDEVICES.ACA_E:
                        this.Image = Properties.Resources.ACA_E;
                        break;
                    case ZBUS.HOCHIKIDEVICES.ACB_E_ATG_E:
                        this.Image = Properties.Resources.ACB_E;
                        break;
                    case ZBUS.HOCHIKIDEVICES.AIE_E:
                        this.Image = Properties.Resources.AIE_E;
                        break;
                    default:
                        this.Image = null;
                        break;
                }
                Invalidate();
            }
        }
        public ZBUS.UNITESTDEVICES UDeviceType
        {
            get { return _utype; }
            set
            {
                _utype = value;
                switch (_utype)
                {
                    case ZBUS.UNITESTDEVICES.A16_Ipr:
                        this.Image = Properties.Resources.ipr_2;
                        break;
                    case ZBUS.UNITESTDEVICES.A16_Tk:
                        this.Image = Properties.Resources.tk_2;
                        break;
                    case ZBUS.UNITESTDEVICES.A16_Tk_3:
                        this.Image = Properties.Resources.tk_3_2;
                        break;
                    case ZBUS.UNITESTDEVICES.A16_Uop:
                        this.Image = Properties.Resources.yop_2;
                        break;
                    case ZBUS.UNITESTDEVICES.A16_UOP_B:
                        this.Image = Properties.Resources.yop_v_2;
                        break;
                    case ZBUS.UNITESTDEVICES.Ip101:
                        this.Image = Properties.Resources.ipt_2;
                        break;
                    case ZBUS.UNITESTDEVICES.Ip212:
                        this.Image = Properties.Resources.dip_2;
                        break;
                    case ZBUS.UNITESTDEVICES.Ip435:
                        this.Image = Properties.Resources.ipg_2;
                        break;
                    case ZBUS.UNITESTDEVICES.Makc_U:
                        this.Image = Properties.Resources.mau_2;
                        break;
                    default:
                        this.Image = null;
                        break;
                }
                Invalidate();
            }
        }
        public MODBUS.MODBUSDEVICES MBDeviceType
        {
            get { return _mbtype; }
            set
            {
                _mbtype = value;
                switch (_mbtype)
                {
                    case MODBUS.MODBUSDEVICES.ADAPTER:
                        this.Image = Properties.Resources.DeviceModBus;
                        break;
                    case MODBUS.MODBUSDEVICES.ADAPTER_S:
                        this.Image = Properties.Resources.Adapter;
                        break;
                    case MODBUS.MODBUSDEVICES.FIRE_ALERT:
                        this.Image = Properties.Resources.APPKP;
                        break;
                    case MODBUS.MODBUSDEVICES.ASUTP:
                        this.Image = Properties.Resources.ACYTP;
                        break;
                    case MODBUS.MODBUSDEVICES.SMIS:
                        this.Image = Properties.Resources.Smis;
                        break;
                    // Here UNKNOWN always shows the Adapter picture, unlike the UNKNOWN branch
                    // inside DeviceType, which chooses by adapter type.
                    case MODBUS.MODBUSDEVICES.UNKNOWN:
                        this.Image = Properties.Resources.Adapter;
                        break;
                    case MODBUS.MODBUSDEVICES.AUMA:
                        this.Image = Properties.Resources.Asutp;
                        break;
                    default:
                        this.Image = null;
                        break;
                }
                Invalidate();
            }
        }
        public Color FontColor 
        {
            get { return fe; }
            set { fe = value; } 
        }
        public Color FontColorTcp
        {
            get { return ff; }
            set { ff = value; }
        }
        public uint ErrorOneIP
        {
            get { return errorOneIP; }
            set { errorOneIP = value; }
        }
        /// <summary>
        /// The control fills its parent and zooms the image to fit. It starts with no picture
        /// because the type fields are assigned directly instead of through the setters.
        /// </summary>
        public DevicePictureBox(byte address)
        {
            FontColor = Color.Black;
            FontColorTcp = Color.Green;
            Address = address;
            _type = ZBUS.DEVICES.UNKNOWN;
            _htype = ZBUS.HOCHIKIDEVICES.UNKNOWN;
            _mbtype = MODBUS.MODBUSDEVICES.UNKNOWN;
            _utype = ZBUS.UNITESTDEVICES.UNKNOWN;
            this.Dock = DockStyle.Fill;
            this.SizeMode = PictureBoxSizeMode.Zoom;
            this.BackColor = System.Drawing.SystemColors.Control;
            AddressBase = 0;
            errorOneIP = 0;
        }
        

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Nothing is drawn over the image when the control is disabled or when Address is 248
            // or higher.
            if ((this.Enabled) && (Address < 248))
            {
                Graphics g = pe.Graphics;
                bool is_bold = false;
                // The hover test converts the global cursor position to client coordinates at
                // paint time. When the cursor is inside, the number is drawn red, bold and at 10
                // points; otherwise it uses FontColor, regular, at 8 points.
                if (this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
                    is_bold = true;
                SolidBrush sb = new SolidBrush((is_bold) ? System.Drawing.Color.Red : FontColor);
                SolidBrush sb_dop = new SolidBrush(FontColorTcp);
                // The same font serves the extra lines, so hovering also enlarges them, although
                // they keep FontColorTcp.
                Font font = new Font("Comic Sans MS", (is_bold) ? 10 : 8, (is_bold) ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                // Address and AddressBase are bytes promoted to int before adding, so the sum does
                // not wrap: 200 + 100 shows 300. The measured width right-aligns the number
                // against the top edge.
                Size s = TextRenderer.MeasureText(string.Format("{0}", (Address + AddressBase)), font);
                float x = this.Width - s.Width;
                float y = 0;

                g.DrawString(string.Format("{0}", (Address + AddressBase)), font, sb, x, y);
                // Held while the list is enumerated so SetDopText cannot swap it mid-loop.
                lock (lockDop_list)
                {
                    if (dop_text != null)
                    {
                        int kol = dop_text.Count;
                        if (kol > 0)
                        {
                            // The block is bottom-aligned using the number's measured height for
                            // every line. With Height 100, three lines and a height of 15, drawing
                            // starts at y 55. Each line is then right-aligned by its own width and
                            // advances y by its own measured height.
                            y = this.Height - kol * s.Height;
                            foreach (string s_t in dop_text)
                            {
                                s = TextRenderer.MeasureText(s_t, font);
                                x = this.Width - s.Width;
                                g.DrawString(s_t, font, sb_dop, x, y);
                                y += s.Height;
                            }
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Repainting on enter and leave lets OnPaint switch the number between its normal and
        /// highlighted look.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Invalidate();
            base.OnMouseLeave(e);
        }
    }
}
