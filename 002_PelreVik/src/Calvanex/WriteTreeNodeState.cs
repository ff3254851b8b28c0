/*
 * Holds four mutable values behind plain get/set properties with no checks: a counter, a first-use
 * flag, a device type from ZBUS and a further flag, each given a starting value in the
 * constructor.
 */
namespace Calvanex
{
    using ZBUS;

    public sealed class WriteTreeNodeState
    {
        private bool firstTime;
        /// <summary>
        /// No range is enforced, so any int, including a negative one, is stored as given.
        /// </summary>
        private int numCheck;
        private ZBUS.DEVICES devType;
        private bool isNotConSave;

        public WriteTreeNodeState()
        {
            this.NumCheck = 0;
            // A bool field would start false, so setting it true here makes a fresh instance
            // report first use until a caller clears it.
            this.FirstTime = true;
            this.DevType = ZBUS.DEVICES.UNKNOWN;
            this.IsNotConSave = false;
        }

        public bool FirstTime
        {
            get
            {
                return this.firstTime;
            }
            set
            {
                this.firstTime = value;
            }
        }

        public int NumCheck
        {
            get
            {
                return this.numCheck;
            }
            set
            {
                this.numCheck = value;
            }
        }

        public ZBUS.DEVICES DevType
        {
            get
            {
                return this.devType;
            }
            set
            {
                this.devType = value;
            }
        }

        public bool IsNotConSave
        {
            get
            {
                return this.isNotConSave;
            }
            set
            {
                this.isNotConSave = value;
            }
        }
    }
}
