/*
 * Holds one bus command record behind properties that each lock on the instance: its send, receive
 * and wait codes, repeat count, state, owner flag, addresses and a payload buffer. The buffer
 * holds at least 32 bytes, KolByte records how many of them are meaningful, and Data copies out
 * only those. Records are created fresh or copied with InitCopy, matched against incoming replies
 * with Compare or CompareIO, and reset with ClearStatus once their state is neither waiting nor an
 * error answer.
 */
using System;

namespace PelreVik
{
    public class CommandSend
    {
        private PH_DRV_STATE_CONF_SIZE state;
        private ZBUS_NOTICES_OWN stateOwn;

        private bool owner;
        public bool Owner 
        { 
            get 
            {
                bool tmp;
                // Every accessor takes the instance's own monitor. Because Monitor locks are
                // reentrant, the constructor and InitCopy can call these setters while they
                // already hold the same lock.
                lock (this)
                {
                    tmp = owner;
                }
                return tmp; 
            } 
            set 
            {
                lock (this)
                {
                     owner = value;
                }
            }
        }

        private bool send_adr;
        public bool Send_adr
        {
            get
            {
                bool tmp;
                lock (this)
                {
                    tmp = send_adr;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    send_adr = value;
                }
            }
        }

        private byte numberInList = 0;
        public byte NumberInList
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = numberInList;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    numberInList = value;
                }
            }
        }

        private byte kodSend;
        public byte KodSend
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = kodSend;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    kodSend = value;
                }
            }
        }

        private byte kodReceive;
        public byte KodReceive
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = kodReceive;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    kodReceive = value;
                }
            }
        }
        
        private byte kol_repeat;
        public byte Kol_repeat
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = kol_repeat;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    kol_repeat = value;
                }
            }
        }

        private byte kodWait;
        public byte KodWait
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = kodWait;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    kodWait = value;
                }
            }
        }

        public ZBUS_NOTICES_OWN StateOwn
        {
            get
            {
                ZBUS_NOTICES_OWN tmp;
                lock (this)
                {
                    tmp = stateOwn;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    stateOwn = value;
                }
            }
        }

        public PH_DRV_STATE_CONF_SIZE State
        {
            get
            {
                PH_DRV_STATE_CONF_SIZE tmp;
                lock (this)
                {
                    tmp = state;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    state = value;
                }
            }
        }

        private byte a1;
        public byte A1
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = a1;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    a1 = value;
                }
            }
        }
        private byte a0;
        public byte A0
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = a0;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    a0 = value;
                }
            }
        }

        private byte kolByte = 0;
        public byte KolByte
        {
            get
            {
                byte tmp;
                lock (this)
                {
                    tmp = kolByte;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    kolByte = value;
                }
            }
        }

        private byte[] data;
        public byte[] Data
        {
            // Returns a fresh copy of the first KolByte bytes, cut to the buffer length if KolByte
            // is larger, or null when no buffer exists; changing the result does not touch the
            // stored bytes.
            get
            {
                int kol;
                byte[] tmp = null;
                lock (this)
                {
                    if (data != null)
                    {
                        kol = (kolByte <= data.Length)?kolByte:data.Length;
                        tmp = new byte[kol];
                        Array.Copy(data, tmp, kol);
                    }
                }
                return tmp;
            }
            set
            {
                // A value of up to 32 bytes goes into a new zero-filled 32-byte buffer. For
                // example, setting 5 bytes leaves KolByte at 5 and bytes 5 to 31 at zero, and Data
                // then returns just the 5.
                int kol = value.Length;
                if (data == null || kol <= 32)
                    data = new byte[32];
                else
                    data = new byte[kol];
                lock (this)
                {
                    Array.Copy(value, data, kol);
                    kolByte = (byte)kol;
                }
            }
        }

        /// <summary>
        /// Here data starts as null, so InitCopy allocates a fresh buffer and the copy shares no
        /// array with init.
        /// </summary>
        public CommandSend(CommandSend init)
        {
            InitCopy(init);
        }

        /// <summary>
        /// Fills all 32 buffer bytes with full while KolByte is set to kol, so for kol up to 32
        /// Data returns kol copies of full; kol 4 and full 0xFF give four 0xFF bytes. The record
        /// starts with Send_adr true, no repeats, zero addresses and owner state UNKNOWN.
        /// </summary>
        public CommandSend(bool p_owner, PH_DRV_STATE_CONF_SIZE p_state, byte p_Send, byte p_Receive, byte p_Wait, byte kol, byte full)
        {
            byte ind;
            lock (this)
            {
                data = new byte[32];
                KolByte = kol;
                state = p_state;
                send_adr = true;
                KodSend = p_Send;
                KodReceive = p_Receive;
                KodWait = p_Wait;
                stateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                owner = p_owner;
                kol_repeat = 0;
                A0 = 0;
                A1 = 0;
                for (ind = 0; ind < 32; ind++)
                {
                    data[ind] = full;
                }
            }
        }

        /// <summary>
        /// Copies every field of target under this record's lock, then resizes the buffer to
        /// exactly KolByte bytes and copies that many from target. Padding beyond KolByte is
        /// therefore not carried over, and a KolByte of 0 leaves an empty buffer.
        /// </summary>
        public void InitCopy(CommandSend target)
        {
            byte ind;
            lock (this)
            {
                owner = target.owner;
                send_adr = target.send_adr;
                KolByte = target.KolByte;
                state = target.state;
                numberInList = target.NumberInList;
                stateOwn = target.stateOwn;
                KodSend = target.KodSend;
                KodReceive = target.KodReceive;
                Kol_repeat = target.Kol_repeat;
                KodWait = target.KodWait;
                A0 = target.A0;
                A1 = target.A1;
                if (data == null || data.Length != KolByte)
                    data = new byte[KolByte];
                for (ind = 0; ind < KolByte; ind++)
                {
                    data[ind] = target.data[ind];
                }
            }
        }
        /// <summary>
        /// Matches only when p_A1 equals KodSend and p_A0 equals KodReceive. The bytes are then
        /// checked with ZBUS.StaticFunction.CompareBytearrays against the whole stored buffer,
        /// including any padding past KolByte, not against the trimmed Data copy.
        /// </summary>
        public bool Compare(byte p_A1, byte p_A0, byte[] p_date)
        {
            if (p_A1 != KodSend || p_A0 != KodReceive)
                return false;

            return ZBUS.StaticFunction.CompareBytearrays(p_date, data, (byte)0);
        }

        /// <summary>
        /// Stricter than Compare: the send code, receive code, A0 and A1 must all equal the stored
        /// values before the payload is checked in the same way.
        /// </summary>
        public bool CompareIO(byte p_S, byte p_R, byte p_A0, byte p_A1, byte[] p_date)
        {
            if (p_A1 != this.A1 || p_S != KodSend || p_A0 != this.A0 || p_R != KodReceive)
                return false;

            return ZBUS.StaticFunction.CompareBytearrays(p_date, data, (byte)0);
        }

        /// <summary>
        /// Returns the current state when the record gets reset or its owner state is UNKNOWN, and
        /// S_WAIT otherwise. A record in S_WAIT or S_ERROR_ANSWER is left untouched. Any other
        /// state resets every field except NumberInList, zeroes the buffer in place while keeping
        /// its length, and restores owner false and Send_adr true. For example, S_ERROR_ANSWER with
        /// owner state UNKNOWN returns S_ERROR_ANSWER with nothing changed, while a record in any
        /// other state returns that state and ends as S_UNKNOWN.
        /// </summary>
        public PH_DRV_STATE_CONF_SIZE ClearStatus(BaseDevice dev)
        {
            PH_DRV_STATE_CONF_SIZE tmp = PH_DRV_STATE_CONF_SIZE.S_WAIT;

            if (stateOwn == ZBUS_NOTICES_OWN.UNKNOWN)
            {
                lock (this)
                {
                    tmp = state;
                }
            }

            if (this.state != PH_DRV_STATE_CONF_SIZE.S_WAIT && this.state != PH_DRV_STATE_CONF_SIZE.S_ERROR_ANSWER)
            {
                lock (this)
                {
                    tmp = state;
                    state = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                    stateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                    KolByte = 0;
                    KodReceive = 0;
                    KodSend = 0;
                    KodWait = 0;
                    Kol_repeat = 0;
                    owner = false;
                    send_adr = true;
                    A0 = 0;
                    A1 = 0;
                    if (data != null)
                    {
                        for (int ind = 0; ind < data.Length; ind++)
                        {
                            data[ind] = 0;
                        }
                    }
                }
            }
            return tmp;
        }
    }

}
