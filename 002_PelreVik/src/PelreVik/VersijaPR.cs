/*
 * Stores a firmware version as an integer prefix and a byte number, each read and written under
 * the instance lock, and formats them as text.
 */
namespace PelreVik
{
    public class VersijaPR
    {
        private int versijaPrefix = 0;
        public int VersijaPrefix
        {
            get
            {
                int tmp;
                lock (this)
                {
                    tmp = versijaPrefix;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    versijaPrefix = value;
                }
            }

        }


        private byte versija = 0;
        public byte Versija
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = versija;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    versija = value;
                }
            }

        }

        public VersijaPR()
        {
            versijaPrefix = 0;
            versija = 0;
        }

        /// <summary>
        /// The byte limits the version to 0 through 255, while the prefix takes any int.
        /// </summary>
        public VersijaPR(int pr, byte val)
        {
            versijaPrefix = pr;
            versija = val;
        }

        /// <summary>
        /// Joins the two parts with a dot after a fixed Russian label, so prefix 3 and version 7
        /// end in 3.7.
        /// </summary>
        public string Ver()
        {
            return string.Format("Версия прошивки {0}.{1}", versijaPrefix, versija);
        }
    }
}
