/*
 * Stores one configured section addressed by the bytes A1 and A0. It holds a comparison mode
 * (Typ), a state, a data buffer and KolByte, the count of bytes that matter. The constructor
 * creates a 32-byte buffer filled with one byte value. Data returns only the first KolByte bytes.
 * SetDataSize replaces the buffer and KolByte together. Compare first checks the address, then the
 * first data byte according to Typ, and then the remaining KolByte - 1 bytes against an incoming
 * array starting at an offset. Most members lock on the instance.
 */
using System;

namespace PelreVik
{
    public class SizeConf
    {
        PH_DRV_TYPE_CONF_SIZE typ = PH_DRV_TYPE_CONF_SIZE.ALL_BIT;
        PH_DRV_STATE_CONF_SIZE state = PH_DRV_STATE_CONF_SIZE.USED;
        byte a1 = 0;
        byte a0 = 0;

        /// <summary>
        /// непосредственно данные сконфигурированного участка
        /// </summary>
        byte[] data;
        /// <summary>
        /// количество реальных данных, остальное - заполнение до 32 байтов
        /// включая байты адреса
        /// </summary>
        byte kolByte = 0;


        public PH_DRV_TYPE_CONF_SIZE Typ
        {
            get { lock (this) { return this.typ; } }
            set { lock (this) { this.typ = value; } }
        }
        public PH_DRV_STATE_CONF_SIZE State
        {
            get { lock (this) { return this.state; } }
            set { lock (this) { this.state = value; } }
        }
        public byte A1
        {
            get { lock (this) { return this.a1; } }
            set { lock (this) { this.a1 = value; } }
        }
        public byte A0
        {
            get { lock (this) { return this.a0; } }
            set { lock (this) { this.a0 = value; } }
        }

        public byte KolByte
        {
            get { lock (this) { return this.kolByte; } }
            set { lock (this) { this.kolByte = value; } }
        }

        /// <summary>
        /// The getter returns a copy of min(KolByte, buffer length) bytes. For example, KolByte 10
        /// with the 32-byte buffer returns 10 bytes.
        /// </summary>
        public byte[] Data
        {
            get
            {
                lock (this)
                {
                    int len = kolByte <= data.Length ? kolByte : data.Length;
                    byte[] ret = new byte[len];
                    Array.Copy(data, ret, len);
                    return ret;
                }
            }
            // The setter replaces the buffer with a new zeroed 32-byte one when the buffer is null
            // or has any other length, then copies value in from index 0. KolByte is not changed.
            // Value must not be longer than 32 bytes, or Array.Copy throws.
            set
            {
                int len = value.Length;
                if (data == null || data.Length != 32)
                    data = new byte[32];
                lock (this)
                {
                    Array.Copy(value, data, len);
                }
            }
        }

        /// <summary>
        /// Every one of the 32 bytes is set to full, and Typ starts as ALL_BIT. The value of kol is
        /// not checked against 32.
        /// </summary>
        public SizeConf(PH_DRV_STATE_CONF_SIZE p_state, byte p_A1, byte p_A0, byte kol, byte full)
        {
            data = new byte[32];
            kolByte = kol;
            this.state = p_state;
            this.a1 = p_A1;
            this.a0 = p_A0;
            this.typ = PH_DRV_TYPE_CONF_SIZE.ALL_BIT;
            for (byte i = 0; i < 32; i++)
            {
                data[i] = full;
            }

        }

        public void SetTyp(PH_DRV_TYPE_CONF_SIZE typ_s)
        {
            lock (this)
            {
                this.typ = typ_s;
            }

        }

        /// <summary>
        /// Returns the buffer length, not KolByte, cast to a byte. It returns 0 when there is no
        /// buffer.
        /// </summary>
        public byte GetDataLenght()
        {

            byte ret = 0;
            lock (this)
            {
                if (data != null)
                    ret = (byte)data.Length;
            }
            return ret;
        }

        /// <summary>
        /// An index at or past the end is ignored. The index must not be negative.
        /// </summary>
        public void SetDataByte(int ind, byte val)
        {
            lock (this)
            {
                if (data != null && ind < data.Length)
                    data[ind] = val;
            }
        }

        /// <summary>
        /// Returns 0 for an index at or past the end of the buffer.
        /// </summary>
        public byte GetDataByte(int ind)
        {
            byte ret = 0;
            lock (this)
            {
                if (data != null && ind < data.Length)
                    ret = data[ind];
            }
            return ret;

        }

        /// <summary>
        /// The buffer becomes an exact copy of val and KolByte its length, which wraps above 255. A
        /// null or empty val changes nothing and only posts a message.
        /// </summary>
        public void SetDataSize(byte[] val)
        {
            if (val != null && val.Length>0)
            {
                lock (this)
                {
                    kolByte = (byte)val.Length;
                    data = new byte[val.Length];
                    Array.Copy(val, data, val.Length);
                }
            }
            else
                PelreVikMain.AddMessage("страница не можеь быть пустой");

        }

        /// <summary>
        /// Copies the whole buffer whatever KolByte is, and returns null when there is no data.
        /// </summary>
        public byte[] GetDataSize()
        {
            byte[] data_ = null;
            lock (this)
            {
                if (data != null && data.Length > 0)
                {
                    data_ = new byte[data.Length];
                    Array.Copy(data, data_, data.Length);
                }
            }
            return data_;

        }

        /// <summary>
        /// сравнение
        /// </summary>
        public bool Compare(byte p_A1, byte p_A0, byte[] p_date)
        {
            return Compare(p_A1, p_A0, p_date, 0);
        }

        /// <summary>
        /// After the address bytes match, a null p_date or an empty buffer returns true. The first
        /// data byte is compared only for ALL_BIT and ONE_NULL, so any other Typ skips it.
        /// </summary>
        public bool Compare(byte p_A1, byte p_A0, byte[] p_date,int indBeg)
        {
            ///если адреса не совпали - выход
            if (p_A1 != this.A1 || p_A0 != this.A0)
                return false;
            else
            {
                ///если данные не пусты
                if (p_date != null && GetDataLenght() > 0)
                {
                    // The mode byte is read from p_date[indBeg]. For example, under ONE_NULL a
                    // stored 0x05 and an incoming 0x04 both mask to 0x04 and pass, while under
                    // ALL_BIT they fail.
                    if (p_date.Length > indBeg)
                    {
                        byte tst = GetDataByte(0);

                        /// сравнение байта режимов
                        if (this.Typ == PH_DRV_TYPE_CONF_SIZE.ALL_BIT)
                            ///сравнение всего байта, бит состояний не важен
                            if (p_date[indBeg] != tst)
                                return false;

                        if (this.Typ == PH_DRV_TYPE_CONF_SIZE.ONE_NULL)
                            ///сравнение состояние режимов без бита состояний,
                            ///чтобы узнать есть расхождения в коде
                            if ((p_date[indBeg] & 0xfe) != (tst & 0xfe))
                                return false;
                    }
                    ///сравнениек к остальных данных если указанно специальным полем
                    if (p_date.Length > 1 + indBeg)
                    {
                        // This runs only when p_date has more bytes than the mode byte. It returns
                        // false when KolByte exceeds the buffer or when p_date is too short.
                        // Otherwise it passes the KolByte - 1 bytes from p_date[1 + indBeg] and
                        // Data[1] to CompareByteArraysLen and returns its result.
                        if (GetDataLenght() < KolByte || p_date.Length < KolByte + indBeg)
                            return false;
                        else
                            return ZBUS.StaticFunction.CompareByteArraysLen(p_date, 1+indBeg, Data, 1, KolByte - 1);
                    }
                }
                /// если всего массива
                return true;
            }
        }

    }
}
