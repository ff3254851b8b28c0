namespace Calvanex
{
    /// <summary>
    /// Holds only a first-use flag; unlike WriteTreeNodeState, a new instance starts with it false.
    /// </summary>
    public sealed class S
    {
        private bool firstTime;

        public S()
        {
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
    }
}
