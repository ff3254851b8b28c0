/*
 * Draws a timing diagram of three pulse trains stacked on one time axis: two start pulses and one
 * equipment-control pulse. The four properties hold the durations in seconds, and each setter
 * repaints. OnPaint works out a pixel scale from the control's size and a seconds scale from the
 * longest pulse sequence. It then draws the grid and faint trace names, draws each trace through
 * DrawPulse, and labels the edge times. All geometry fields are recomputed on every paint, so
 * nothing carries over between paints.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoVio
{
    ///<summary>
    ///Represents the FEM extinguish control
    ///</summary>
    [ToolboxBitmap(typeof(FEMExtinguishControl), "FEMExtinguishToolboxImage")]
    public class FEMExtinguishControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The horizontal and vertical axes are each split into 100 units, and the pixel size of
        /// one unit follows the control's size.
        /// </summary>
        private const int MAX_X_UNIT = 100;
        private const int MAX_Y_UNIT = 100;
        private const int MIN_X = 50;
        private const int MIN_Y = 50;
        private const int DEFAULT_X = 597;
        private const int DEFAULT_Y = 248;
        /// <summary>
        /// The origin sits 3% in from the left and 97% down, and the axes span 94% of each
        /// dimension, so a small margin is left around the plot.
        /// </summary>
        private const double XZERO_MULTIPLIER = 0.03;
        private const double YZERO_MULTIPLIER = 0.97;
        private const double XORT_MULTIPLIER = 0.94;
        private const double YORT_MULTIPLIER = 0.94;
        /// <summary>
        /// A raised pulse is 20% of the control height above its baseline.
        /// </summary>
        private const double PULSE_HEIGHT_MULTIPLIER = 0.2;


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Durations in seconds. The byte fields cap their properties at 0–255.
        /// </summary>
        private byte eqDuration;
        private byte evTime;
        private byte stimpDuration;
        private int stimpInterval;


        /// <summary>
        /// Rising (r) and falling (f) edge x positions in pixels for each trace.
        /// </summary>
        private float xredge_pt1;
        private float xfedge_pt1;

        private float xredge_pt2;
        private float xfedge_pt2;

        private float xredge_to;
        private float xfedge_to;

        /// <summary>
        /// Baseline y positions of the three traces.
        /// </summary>
        private float yzero_pt1;
        private float yzero_pt2;
        private float yzero_to;

        /// <summary>
        /// Pixels per axis unit, filled in by OnPaint.
        /// </summary>
        private float xort;
        private float yort;

        private float xzero;
        private float yzero;

        /// <summary>
        /// Seconds per axis unit, filled in by OnPaint.
        /// </summary>
        private float tort;

        /// <summary>
        /// Constructs new control
        /// </summary>
        public FEMExtinguishControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Assigning the size raises OnSizeChanged, which clamps it to the minimum and
            // repaints.
            Width = DEFAULT_X;
            Height = DEFAULT_Y;
            BackColor = Color.WhiteSmoke;
            eqDuration = 60;
            evTime = 10;
            stimpDuration = 5;
            stimpInterval = 15;
        }
        /// <summary>
        /// Custom drawing
        /// </summary>
        /// <param name="e">PaintEventArgs instanse that contains information about this event</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            xzero = (float)(Width * XZERO_MULTIPLIER);
            yzero = (float)(Height * YZERO_MULTIPLIER);
            xort = (float)(Width * XORT_MULTIPLIER / MAX_X_UNIT);
            yort = (float)(Height * YORT_MULTIPLIER / MAX_Y_UNIT);

            // Full axis lengths in pixels, equal to 94% of Width and Height.
            float xortf = xort * MAX_X_UNIT;
            float yortf = yort * MAX_Y_UNIT;

            // The baselines sit at the bottom, one third and two thirds of the axis height, so
            // each trace gets its own band.
            yzero_pt1 = yzero;
            yzero_pt2 = (float)(yzero - yortf * 0.33);
            yzero_to = (float)(yzero - yortf * 0.67);
            gr.DrawLine(new Pen(Color.Red, 2), xzero, yzero, xzero, yzero - yortf);
            gr.DrawLine(new Pen(Color.Black, 2), xzero, yzero_pt1, xzero + xortf, yzero_pt1);
            gr.DrawLine(new Pen(Color.Black, 2), xzero, yzero_pt2, xzero + xortf, yzero_pt2);
            gr.DrawLine(new Pen(Color.Black, 2), xzero, yzero_to, xzero + xortf, yzero_to);

            for (int i = 1; i < 11; i++)
                gr.DrawLine(Pens.Silver, (float)(xzero + xortf*0.1*(float)i), yzero, (float)(xzero + xortf * 0.1 * (float)i), yzero-yortf);

            // Each name is drawn large in a pale colour, centred in the band above its baseline.
            DrawGraphName("ПТ1", xzero, yzero_pt1, gr);
            DrawGraphName("ПТ2", xzero, yzero_pt2, gr);
            DrawGraphName("Реле ТО", xzero, yzero_to, gr);  



            // The time span is the longer of the equipment pulse and the end of the second start
            // pulse, plus 10% headroom. With the defaults, max(60, 10+2·5+15=35)·1.1 = 66 s, so
            // tort = 0.66 s per unit.
            decimal tortd = System.Math.Max(eqDuration,(evTime+2*stimpDuration+stimpInterval));
            tortd *= 1.1M;
            tort = (float)((float)decimal.Divide(tortd, 100));
            // tort is zero only when every duration is zero. Returning here avoids dividing by
            // zero, but it also skips the pulses, the labels and base.OnPaint.
            if (tort == 0)
                return;
            // A time t in seconds maps to xzero + xort·t/tort. With Width 597 and the defaults,
            // xort ≈ 5.61, so the rise at 10 s lands about 85 px right of the origin.
            xredge_pt1 = (float)((decimal)xzero+decimal.Divide((decimal)(xort * evTime), (decimal)tort));
            xfedge_pt1 = (float)((decimal)xredge_pt1+decimal.Divide((decimal)(xort*stimpDuration), (decimal)tort));
            xredge_pt2 = (float)((decimal)xzero+decimal.Divide((decimal)(xort * (evTime+stimpDuration+stimpInterval)), (decimal)tort));
            xfedge_pt2 = (float)((decimal)xredge_pt2+decimal.Divide((decimal)(xort*stimpDuration), (decimal)tort));
            // The equipment pulse rises at time zero and falls after eqDuration.
            xredge_to = xzero;
            xfedge_to = (float)((decimal)xredge_to+decimal.Divide((decimal)(xort*eqDuration), (decimal)tort));

            DrawPulse(xzero, yzero_pt1, xredge_pt1, xfedge_pt1, gr);
            DrawPulse(xzero, yzero_pt2, xredge_pt2, xfedge_pt2, gr);
            DrawPulse(xzero, yzero_to, xredge_to, xfedge_to, gr);

            // Each label is the edge time in seconds followed by the suffix "сек".
            string strparam = evTime.ToString()+"сек";
            Size textsize = TextRenderer.MeasureText(strparam, Font);
            // Rising-edge labels hang just under the pulse top. Falling-edge labels are raised by
            // their own text height so they sit above it.
            float ybase = (float)(Height * PULSE_HEIGHT_MULTIPLIER);
            gr.DrawString(strparam, Font, new SolidBrush(ForeColor), xredge_pt1, yzero_pt1-ybase);
            strparam = (evTime + stimpDuration).ToString() + "сек";
            textsize = TextRenderer.MeasureText(strparam, Font);
            gr.DrawString(strparam, Font, new SolidBrush(ForeColor), xfedge_pt1, yzero_pt1 - ybase-textsize.Height);
            strparam = (evTime+stimpDuration+stimpInterval).ToString() + "сек";
            textsize = TextRenderer.MeasureText(strparam, Font);
            gr.DrawString(strparam, Font, new SolidBrush(ForeColor), xredge_pt2, yzero_pt2 - ybase);
            strparam = (evTime + 2*stimpDuration + stimpInterval).ToString() + "сек";
            textsize = TextRenderer.MeasureText(strparam, Font);
            gr.DrawString(strparam, Font, new SolidBrush(ForeColor), xfedge_pt2, yzero_pt2-2 - ybase-textsize.Height);
            // The equipment pulse gets a falling-edge label only when it has a nonzero width.
            if(xredge_to != xfedge_to)
            {
                strparam = eqDuration + "сек";
                textsize = TextRenderer.MeasureText(strparam, Font);
                gr.DrawString(strparam, Font, new SolidBrush(ForeColor), xfedge_to, yzero_to-2 - ybase-textsize.Height);
            }
            base.OnPaint(e);
        }

        ///<summary>
        /// Performs limitation of control size
        /// </summary>
        /// <param name="e">EventArgs instanse that contins information about this event.</param>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            // Setting Width or Height here raises this handler again. On that second pass the
            // value is already at the minimum, so the recursion stops.
            if (Width < MIN_X)
                Width = MIN_X;
            if (Height < MIN_Y)
                Height = MIN_Y;
            // Every coordinate is proportional to the size, so the whole control has to be
            // repainted.
            Invalidate();
            base.OnSizeChanged(e);
        }

        private void DrawGraphName(string name, float xbase, float ybase, Graphics gr)
        {
            Font fnt = new Font("Comic Sans MS", 36);
            Size textsize = TextRenderer.MeasureText(name,fnt);
            // The half-axis offset centres the text horizontally. The 0.165 factor is half of one
            // 0.33 band, which centres the text vertically in that band.
            float xcoordinate = (float)(xbase + Width*0.94*0.5-textsize.Width/2);
            float ycoordinate = (float)(ybase - Height * 0.94 * 0.165-textsize.Height/2);
            gr.DrawString(name, fnt, new SolidBrush(Color.Gainsboro), (float)xcoordinate, (float)ycoordinate);
        }
        /// <summary>
        /// Draws one trace 2 px above its baseline so it clears the 2-px black line. The trace runs
        /// low up to xredge, rises by ybasepoint, runs high to xfedge, then falls and stays low to
        /// the axis end.
        /// </summary>
        private void DrawPulse(float xbase, float ybase, float xredge, float xfedge, Graphics gr)
        {
            float ybasepoint = (float)(Height * PULSE_HEIGHT_MULTIPLIER);
            Pen param = new Pen(Color.Green, 2);
            // When the rise is at the origin, the leading low segment is left out.
            if(xbase != xredge)
                gr.DrawLine(param,  xbase, ybase-2, xredge, ybase-2);
            gr.DrawLine(param, xredge, ybase-2, xredge, ybase - ybasepoint-2);
            if (xredge != xfedge)
            {
                gr.DrawLine(param, xredge, ybase - ybasepoint-2, xfedge, ybase - ybasepoint-2);
                gr.DrawLine(param, xfedge, ybase - ybasepoint-2, xfedge, ybase-2);
                gr.DrawLine(param, xfedge, ybase-2, (float)(xbase+(Width * XORT_MULTIPLIER)), ybase-2);
            }
            else
            {
                // A zero-width pulse is drawn as a rise that stays high to the axis end.
                gr.DrawLine(param, xredge, ybase-2 - ybasepoint, (float)(xbase + (Width * XORT_MULTIPLIER)), ybase-2 - ybasepoint);
            }
        }
        /// <summary>
        /// Draws a blue vertical marker rising from yzero by 94% of the height, with an 8-px dot
        /// centred on its top.
        /// </summary>
        private void DrawParam(float xvalue, float yzero, Graphics gr)
        {
            Pen param = new Pen(Color.Blue, 1);
            gr.DrawLine(param, xvalue, yzero, xvalue, (float)(yzero - Height * YORT_MULTIPLIER));
            gr.FillEllipse(new SolidBrush(Color.Blue), xvalue - 4, (float)(yzero - Height * YORT_MULTIPLIER) - 4, 8, 8);
            
        }

        /// <summary>
        /// Disposes the resources, used by this instance
        /// </summary>
        /// <param name="disposing">If "true", all the object resources have to be disposed</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }
        
        #region Properties

        ///<summary>
        /// Impulse duration time property.
        /// </summary>
        [Category("Behavior"),Description("Equipment control impulse duration time")]
        public byte EquipmentImpulseDuration 
        {
            get{return eqDuration;}
            set{eqDuration = value;this.Invalidate();}
        }

        ///<summary>
        /// Evacuation time delay property
        /// </summary>
        [Category("Behavior"), Description("Evacuation time delay")]
        public byte EvacuationTime 
        {
            get{return evTime;}
            set{evTime = value;this.Invalidate();}
        }

        ///<summary>
        /// Start impulse duration time property
        /// </summary>
        [Category("Behavior"), Description("Start pulses duration")]
        public byte StartImpulseDuration 
        {
            get{return stimpDuration;}
            set{ stimpDuration = value;this.Invalidate();}
        }

        ///<summary>
        /// Start pulses interval property
        /// </summary>
        [Category("Behavior"), Description("Start pulses interval")]
        public int StartPulsesInterval 
        {
            // An int, unlike the other durations, so it is not capped at 255.
            get{return stimpInterval;}
            set{stimpInterval = value;this.Invalidate();}
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
