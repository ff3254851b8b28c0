/*
 * Wraps one ph_CommutatorIDRow, together with its position in a list, a flag for whether it was
 * read from the device, and the OneEventSNMP events attached to it. Most getters catch exceptions,
 * log them through PelreVikMain.AddException and return 0 or an empty string. Setting NumVariant
 * also updates the exist flag. SNMPID converts between text and the row's 32-byte ObjectID buffer
 * using ZBUS.StaticFunction. The static and instance lists supply code/label pairs for selection
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZBUS;

namespace PelreVik
{
  /// <summary>
  /// Класс одного события влючения по SNMP
  /// </summary>
  class OneIDSNMP
  {
    /// <summary>
    /// The backing row. Every property except Ind and Exist reads from or writes to it.
    /// </summary>
    CfgDataSet.ph_CommutatorIDRow row;
    /// <summary>
    /// порядоковый номер ID
    /// </summary>
    byte ind;
    /// <summary>
    /// если сиг загрузили с устройства задал true
    /// </summary>
    bool exist;
    //! Список событий ID
    public List<OneEventSNMP> numberEventLst;

    /// <summary>
    /// Истина, если при загрузки есть сообщение об ошибки, которое видел пользователь
    /// </summary>
    public  bool HaveLoadErrors
    {
        get; 
        set;
    }

    public OneIDSNMP(bool _exist, byte _ind, CfgDataSet.ph_CommutatorIDRow _row)
    {
      exist = _exist;
      ind = _ind;
      row = _row;
      numberEventLst = new List<OneEventSNMP>();
      HaveLoadErrors = false;
    }

    public byte NumberID
    {
      get
      {
        byte res;
        try
        {
          // With no row the number is 0 rather than an exception.
          res = row != null ? row.numberID : (byte)0;
        }
        catch (Exception ex)
        {
          PelreVikMain.AddException(ex);
          res = 0;
        }
        return res;
      }
    }

    public byte NumVariant
    {
      get
      {
        byte res = 0;
        try
        {
            // Read failures, such as a null row, are logged and yield 0.
            res = row.IdParam; 
          }
        catch (Exception ex)
        {
          PelreVikMain.AddException(ex);
        }
        return res;
      }
      set
      {
          row.IdParam = value;
          // Any non-zero variant marks the ID as present; for example, 2 sets exist to true and 0
          // sets it to false.
          if (value == 0)
              exist = false;
          else
              exist = true;
      }
    }
    public string SNMPID
    {
        get
        {
            string res = "";
            try
            {
                // Returns an empty string when the first byte is 0. A null ObjectID throws inside
                // the try, is logged, and also yields "".
                if ((row.ObjectID.Length > 0) && (row.ObjectID[0] != 0))
                {
                    res = ZBUS.StaticFunction.SetTextString(row.ObjectID);
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
            return res;
        }
        set
        {
            if (row.ObjectID == null)
            {
                // Allocates a 32-byte zeroed buffer the first time a value is written.
                row.ObjectID = new byte[32];
                for (int i = 0; i < 32; i++) row.ObjectID[i] = 0;
            }
            byte[] data;
            data = ZBUS.StaticFunction.GetTextString(value);
            if ((data != null) && (data.Length > 0))
            {
                // Copies at most 32 bytes, so a 40-byte encoding keeps only its first 32.
                int maxL = (data.Length >= 32) ? 32 : data.Length;
                Array.Copy(data, row.ObjectID, maxL);
            }
        }
    }

            /// <summary>
            /// порядоковый номер строки в запросе
            /// </summary>
    public byte Ind
    {
      get
      {
        return ind;
      }
      set
      {
        ind = value;
      }
    }

    /// <summary>
    /// Прочитан ли сигнал  с устройства
    /// </summary>
    public bool  Exist
    {
      get
      {
        return exist;
      }
      set
      {
        exist = value;
      }
    }



    //! Количество событий
    public int GetCount()
    {
      return numberEventLst.Count();
    }

    //! Возвращает одно событие
    public OneEventSNMP GetOne(int ind)
    {
      // Throws ArgumentOutOfRangeException unless ind is between 0 and GetCount()-1.
      return numberEventLst[ind];
    }


    //! Добавить в список одно событие
    public void AddInLst(OneEventSNMP one)
    {
      numberEventLst.Add(one);
    }



    public string AddInLog()
    {
      // Builds one bracketed log line: the ID's flags first, then one fragment per event.
      StringBuilder sb = new StringBuilder(string.Format("[{0} in deteset {1} in list {2} event:", exist, NumberID, ind));

      for (int i = 0; i < numberEventLst.Count; i++)
        sb.AppendFormat("i {0} exist {1} in Dt {2} in Lst {3}", i, numberEventLst[i].Exist, numberEventLst[i], NumberID, numberEventLst[i].Ind);

      sb.AppendFormat("]");
      return sb.ToString();
    }


    



    public bool CanEdit()
    {
      // Uses the same non-zero IdParam test that the NumVariant setter uses for exist.
      return ((row.IdParam != 0));
    }
    /// <summary>
    /// Возвращает список дотсупных параметров для SNMP_ID ZBUS
    /// </summary>
    /// <returns></returns>
    public List<KeyValuePair<byte, string>> GetIDZbus()
    {
        return new List<KeyValuePair<byte, string>>()
        {
          new KeyValuePair<byte, string>(0,"Не задано"),
          new KeyValuePair<byte, string>(1,"состояние БП №1 (основного)"),
          new KeyValuePair<byte, string>(2,"состояние БП №2 (резервного)"),
          new KeyValuePair<byte, string>(3,"состояние блоков питания ")
        };
    }
    /// <summary>
    /// Static list of event codes with their labels, separate from the instance list GetIDZbus.
    /// </summary>
    public static List<KeyValuePair<byte, string>> GetEventZbusAll()
    {
        return new List<KeyValuePair<byte, string>>()
        {
          new KeyValuePair<byte, string>(0, "Не задано"),
          new KeyValuePair<byte, string>(8, "Неисправнгость основного питания"),
          new KeyValuePair<byte, string>(11, "Неисправность резервного питания"),
          new KeyValuePair<byte, string>(34, "Неисправность источника питания"),
          new KeyValuePair<byte, string>(35, "Неисправность блока питания")
        };



    }

    public void Save()
    {
      // Writes a user log entry describing the ID; the raw ObjectID bytes appear only when exist
      // is true, otherwise "null" is logged.
      PelreVikMain.AddUserLogEntry(string.Format("Save:exist {0}  Ind {1}, NumberID {2}, SNMPI {3} {4:x}", exist, Ind, NumberID, SNMPID, exist ? StaticFunction.getDataText(row.ObjectID) : "null"));
      }
  }
}
