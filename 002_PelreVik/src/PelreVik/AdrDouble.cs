/*
 * Groups 64-bit values under one 32-bit value; the constructor stores the first, and AddDouble
 * appends later ones.
 */
using System;
using System.Collections.Generic;

namespace PelreVik
{
    public class AdrDouble
    {
        public UInt32 Ipvalue;
        public List<UInt64> AdrF = new List<UInt64>();
        public AdrDouble(UInt32 ip, UInt64 ad)
        {
            AdrF.Add(ad);
            Ipvalue = ip;
        }
        public void AddDouble(UInt64 ad)
        {
            // Duplicates are kept, and the list preserves insertion order.
            AdrF.Add(ad);
        }
    }
}
