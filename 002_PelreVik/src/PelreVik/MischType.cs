/*
 * Pairs a ulong offset, set by the constructor, with two lists of ulong and uint values that each
 * instance creates empty.
 */
using System.Collections.Generic;

namespace PelreVik
{
    public class MischType
    {
        public ulong offset = 0;
        public List<ulong> numberT1;
        public List<uint> numberT2;

        public MischType(ulong adr)
        {
            this.offset = adr;
            numberT1 = new List<ulong>();
            numberT2 = new List<uint>();
        }

    }
}
