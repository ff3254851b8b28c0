/*
 * Adds a Graphics extension method that fills and outlines a rectangle with rounded corners.
 * Exceptions go to PelreVikMain.AddException instead of reaching the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PelreVik
{
    public static class GraphicExtensions
    {
       public static void DrawRoundRect(this Graphics gr, Pen pen, float radius, Rectangle rect, Color backcolor)
        {
            try
            {
                GraphicsPath gp = new GraphicsPath();
                // Each corner arc sits in a 2*radius square at that corner. With radius 5 on rect
                // (0,0,100,40), the upper-left arc box is (0,0,10,10), and the upper-right box
                // starts at x 90.
                gp.AddArc((float)(rect.X), (float)(rect.Y), 2 * radius, 2 * radius, 180, 90);//left/up 
                gp.AddLine(rect.X + radius, (float)(rect.Y), rect.X + (rect.Width) - radius, (float)(rect.Y));//u
                gp.AddArc(rect.X + (rect.Width) - 2 * radius, (float)(rect.Y), 2 * radius, 2 * radius, 270, 90);//right/up
                gp.AddLine((float)(rect.X + (rect.Width)), rect.Y + radius, (float)(rect.X + (rect.Width)), rect.Y + rect.Height - radius);//r
                gp.AddArc(rect.X + (rect.Width) - 2 * radius, rect.Y + (rect.Height) - 2 * radius, 2 * radius, 2 * radius, 0, 90);//right/down 
                gp.AddLine(rect.X + radius, (float)(rect.Y + (rect.Height)), rect.X + (rect.Width) - radius, (float)(rect.Y + (rect.Height)));//d
                gp.AddArc(rect.X, rect.Y + (rect.Height) - 2 * radius, 2 * radius, 2 * radius, 90, 90);//left/down
                gp.AddLine((float)(rect.X), rect.Y + radius, (float)(rect.X), rect.Y + rect.Height - radius);//l

                // The path is filled before it is outlined, so the pen stroke is drawn on top of
                // the background colour.
                gr.FillPath(new SolidBrush(backcolor), gp);
                gr.DrawPath(pen, gp);
            }
            catch (Exception exp)
            {
                PelreVikMain.AddException(exp);
            }
        }

    }
}
