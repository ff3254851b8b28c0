/*
 * Holds one device message: its kind, an error code, an address byte and a type byte. Each
 * property takes a lock on the instance. IsMortError combines type and address as type * 256 +
 * address, so it returns true only for type 0 with address 121, 122 or 40. For example, type 1
 * with address 40 gives 296, which returns false. It reads the fields without the lock.
 */
using System;

namespace PelreVik
{
    #region InfoErrorMessage
    public class InfoErrorMessage
    {
        TypeMessage typMes;
        uint err = 0;
        byte address = 0;
        byte type = 0;

        public TypeMessage TypMes
        {
            get { lock (this) { return this.typMes; } }
            set { lock (this) { this.typMes = value; } }
        }

        public byte Address
        {
            get { lock (this) { return this.address; } }
            set { lock (this) { this.address = value; } }
        }

        public byte Type
        {
            get { lock (this) { return this.type; } }
            set { lock (this) { this.type = value; } }
        }

        public uint Err
        {
            get { lock (this) { return this.err; } }
            set { lock (this) { this.err = value; } }
        }

        public bool IsMortError()
        {
            switch (type * 256 + address)
            {
                case 121:
                case 122:
                case 40:
                    return true;
                default:
                    return false;
            }
        }

    }
    #endregion InfoErrorMessage
}
