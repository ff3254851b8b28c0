using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;


/// <summary>
/// Удалённое устройство
/// </summary>
public class EthernetDev
{
    /// <summary>
    /// Empty by default so a device with no TID read yet still compares and prints as a string
    /// rather than null.
    /// </summary>
    public string TID = "";
    public IPAddress IP;
    public string name;
    public string place;
    public string idtype;
    public string eos;
    public string firmware;
    public string Vobj;
}

public class SerialDev
{
    public string com = "";
    public string TID = "";
    public string TIDD_nam = "";
    public string rzs = "";
    public string barE = "";
    public string uzo = "";
    public string placement = "";
}

public class UpdFile
{
    public string path;
    public string name;
}

public class CRC16
{
    /// <summary>
    /// Nibble lookup table: each byte is processed as two 4-bit halves, so the table holds 16
    /// entries indexed 0..15.
    /// </summary>
    private UInt16[] lo_table = {0x0000, 0xCC01, 0xD801, 0x1400,
    0xF001, 0x3C00, 0x2800, 0xE401,
    0xA001, 0x6C00, 0x7800, 0xB401,
    0x5000, 0x9C01, 0x8801, 0x4400};

    /// <summary>
    /// Folds one byte into the running value; the byte is XORed into the value and then two 4-bit
    /// steps each shift right by four and XOR in the lo_table entry for the shifted-out nibble.
    /// </summary>
    private int crc16(UInt16 data, int prevCRC)
    {   // prevCRC - результат работы crc16 от предыдущей порции данных
        // data-очередной байт для обсчета

        int crc = prevCRC ^ data;
        // First 4-bit step: the low nibble is shifted out and folded back through lo_table.
        crc = (crc >> 4) ^ lo_table[crc & 0x0F];
        // Second 4-bit step for the byte's high nibble; the result stays within 16 bits.
        crc = (crc >> 4) ^ lo_table[crc & 0x0F];

        return crc;
    }


    /// <summary>
    /// Pass the result of an earlier call as prevCrc to continue over data split into chunks;
    /// numBytes must not exceed data.Length or indexing throws. With numBytes 0 the prevCrc value
    /// comes back unchanged.
    /// </summary>
    public int calcCRC(byte[] data, int numBytes, int prevCrc = 0)
    {
        int crc = prevCrc;
        int i = 0;

        while (i < numBytes)
        {
            crc = crc16(data[i], crc);
            i++;
        }
        return crc;
    }
}

public class ScreenZone
{
    /// <summary>
    /// Устройство, на котором располагаются данные
    /// </summary>
    public ushort Adr;
    /// <summary>
    /// Номер модуля ввода-вывода
    /// </summary>
    public Int16 Modul;
    /// <summary>
    /// Номер выхода модуля  ввода-вывода
    /// Если отрицательное число, то прибор (в т.ч. ОУО)
    /// </summary>
    public Int16 Output;
    /// <summary>
    /// Номер устройства
    /// </summary>
    public ushort Index;

    /// <summary>
    /// Index is not compared, so two zones on the same device, module and output are equal whatever
    /// their Index.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
        if (obj == null)
        {
            return false;
        }

        ScreenZone P = obj as ScreenZone;
        if ((System.Object)P == null)
        {
            return false;
        }

        // Return true if the fields match:
        return (Adr == P.Adr) && (Modul == P.Modul) && (Output == P.Output);
    }

    public override int GetHashCode()
    {
        // Modul is shifted only 16 and Output 19, so their bits overlap; a negative Output
        // sign-extends over the high bits. Equal objects still get equal hashes, but collisions
        // are frequent.
        return (int)((uint)Adr | ((uint)Modul << 16) | ((uint)Output << 19));
    }
}


public class ChainList
{
    /// <summary>
    /// Интерфейс устройства
    /// </summary>
    public const ushort DeviceInterface = 0;
    public const ushort Zone = 1;
    public const ushort DeviceModule = 2;
    public const ushort DevicePort = 3;
    public const ushort BunsPort = 4;
    public const ushort LCLevel = 5;
    public const ushort Device = 6;
    public const ushort Main = 7;
    public const ushort MainLoopInterface = 8;
    public const ushort Amin = 9;
    public const ushort AminCD = 11;

    public ushort Level;
    public UInt32 Flags;
    public UInt16[] Info;


    /// <summary>
    /// Info must be non-null on both sides or the length check throws; Flags takes no part in
    /// equality.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
        if (obj == null)
        {
            return false;
        }

        ChainList P = obj as ChainList;
        if ((System.Object)P == null)
        {
            return false;
        }

        // Return true if the fields match:
        if (Info.Length != P.Info.Length)
        {
            return false;
        }

        for (int i = 0; i < Info.Length; i++)
        {
            if (Info[i] != P.Info[i])
            {
                return false;
            }
        }

        return Level == P.Level;
    }

    public override int GetHashCode()
    {
        // Hash uses only Level, which Equals also compares, so equal lists always hash alike.
        return Level * 123;
    }
}


/// <summary>
/// Шлейфное устройство Може-4
/// </summary>
public class DLoop
{
    public ushort Adr;
    public ushort Type;
    /// <summary>
    /// Список форматируемых устройств.
    /// Необходим для хранения адреса головы блока,
    /// сумма потребления и потребление пк-150.
    /// </summary>
    public List<SendDevice> List = new List<SendDevice>();
    /// <summary>
    /// Equality is by Adr alone while the hash multiplies Adr by Type; two DLoops with equal Adr
    /// but different Type compare equal yet hash differently, so hashed collections may keep both.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
        if (obj == null)
        {
            return false;
        }

        DLoop P = obj as DLoop;
        return P == null ? false : Adr == P.Adr;

    }
    public override int GetHashCode()
    {
        return Adr * Type;
    }
}

/// <summary>
/// Класс устройства можо-4
/// </summary>
public class SendDevice : IComparable
{
    public ushort Type;
    public ushort Adr;
    public ushort Modul;
    public ushort Port;
    public ushort Current;
    public ushort Nz;
    public ushort FirstAdr;
    public ushort Lev;
    /// <summary>
    /// Старший бит - привязка к модулю ПК1500
    /// Остальное - привязка к выходу (рассчётного IO)
    /// Если инверсно - то в ПК1500
    /// </summary>
    public ushort OutPort_PK1500;
    public ushort WG_Mode;
    public ushort[] AddInfo = new ushort[8];
    public string StrInfo = "";
    public int pos;
    public int nn;

    /// <summary>
    /// At level 1 a device is matched by module and port alone, ignoring address; at other levels
    /// address, level, module and port must all agree.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
        if (obj == null)
        {
            return false;
        }

        SendDevice P = obj as SendDevice;
        if (P == null)
        {
            return false;
        }

        // Return true if the fields match:
        if ((Adr == P.Adr) && (Lev == P.Lev) && (Modul == P.Modul) && (Port == P.Port))
        {
            return true;
        }
        // Only this object's Lev is tested here, so a.Equals(b) can be true while b.Equals(a) is
        // false when the two have different Lev.
        if ((Lev == 1) && ((Modul == P.Modul) && (Port == P.Port)))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Mirrors Equals: level-1 devices hash on module and port only, so devices treated as equal
    /// there share a hash.
    /// </summary>
    public override int GetHashCode()
    {
        if (Lev == 1)
        {
            return Modul ^ Port;
        }
        else
        {
            return (int)Adr | ((int)Lev << 16);
        }
    }

    /// <summary>
    /// Devices on different levels are ordered by level, and items with equal keys on the same
    /// level compare as 0. Throws if obj is not a SendDevice.
    /// </summary>
    int IComparable.CompareTo(object obj)
    {
        SendDevice P = (SendDevice)obj;
        if (Lev != P.Lev)
        {
            return Lev.CompareTo(P.Lev);
        }
        if (Lev == 1)
        {
            // Level-1 items are ordered by module, then by port; for example module 2 port 5 sorts
            // before module 2 port 7.
            return (Modul != P.Modul) ? Modul.CompareTo(P.Modul) : Port.CompareTo(P.Port);
        }
        return Adr.CompareTo(P.Adr);
    }
}

/// <summary>
/// Входящее сообщение
/// </summary>
public class IncomMsg
{
    /// <summary>
    /// Адрес устройства отправителя
    /// </summary>
    public ushort TID;
    /// <summary>
    /// Текст сообщения
    /// </summary>
    public string Text;
}

public class modbus_func
{
    public const Int32 MODBUS_RTU = 0;
    public const Int32 MODBUS_ASCII = 1;




}
