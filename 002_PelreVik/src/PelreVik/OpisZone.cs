/*
 * Pairs a zone number with its text and builds either from a zones_fRow or from the two values.
 * The properties lock on the instance, but InLog reads the fields directly. For example, number 5
 * with text "Hall" gives "[5 Hall ]".
 */
using System;

namespace PelreVik
{
    public class OpisZone
    {


        ushort number = 0;
        string text = "";

        public ushort Number
        {
            get { lock (this) { return this.number; } }
            set { lock (this) { this.number = value; } }
        }
        public string Text
        {
            get { lock (this) { return this.text; } }
            set { lock (this) { this.text = value; } }
        }
        /// <summary>
        /// формирует выделенную строку текста для будующей генерации записи в лог файл
        /// </summary>
        public string InLog()
        {
            return String.Format("[{0} {1} ]", this.number, this.text);
        }

        public OpisZone(CfgDataSet.zones_fRow z_f)
        {
            this.number = z_f.number;
            this.text = z_f.text;
        }

        public OpisZone(ushort n, string t)
        {
            this.number = n;
            this.text = t;
        }
    }
}
