using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZBUS;

namespace PelreVik
{
  //! Класс одного события включения ID
  class OneEventSNMP
  {
    CfgDataSet.ph_CommutatorEventRow row;
    /// <summary>
    /// порядоковый номер события конкретного ID
    /// </summary>
    byte ind;
    /// <summary>
    /// если сиг загрузили с устройства задал true
    /// </summary>
    bool exist;

    /// <summary>
    /// Истина, если при загрузки есть сообщение об ошибки, которое видел пользователь
    /// </summary>
    public bool HaveLoadErrors
    {
        get;
        set;
    }


    public OneEventSNMP(bool _exist, byte _ind, CfgDataSet.ph_CommutatorEventRow _row)
    {
      exist = _exist;
      ind = _ind;
      row = _row;
      HaveLoadErrors = false;
    }

     /// <summary>
    /// Номер измерения
    /// </summary>
    public byte NumberID
    {
      get
      {
        return row.numberID;
      }
    }

    /// <summary>
    /// порядоковый номер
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
    public bool Exist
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


   

    /// <summary>
    /// POwerSNMPEvent код события, который формирует ID
    /// для  устройства-приемника  SNMP
    /// </summary>
    public int SNMPEvent
    {
        get
        {
            int res = 0;

            if ((this.row.SNMPEvent != null) && (row.SNMPEvent.Length > 0))
            {
                // Reads four bytes little-endian, lowest first: bytes {0x22,0x01,0,0} give 34 +
                // 256*1 = 290. A non-empty array shorter than four bytes throws here.
                res = row.SNMPEvent[0] + 256 * (row.SNMPEvent[1] + 256 * (row.SNMPEvent[2] + 256 * row.SNMPEvent[3]));
            }





            return res;
        }
        set
        {
            if (row.SNMPEvent == null)
            {
                row.SNMPEvent = new byte[4];
                for (int i = 0; i < 4; i++)  row.SNMPEvent[i] = 0;
            }
            // Splits the value into four bytes, lowest first, matching the getter: 290 becomes
            // {34, 1, 0, 0}, and 0 (not set) clears them.
            row.SNMPEvent[0] =(byte) ( value % 256);
            row.SNMPEvent[1] = (byte)((value / 256) % 256);
            row.SNMPEvent[2] = (byte)((value / 256 / 256) % 256);
            row.SNMPEvent[3] = (byte)(value / 256 / 256 / 256);
        }
    }

    /// <summary>
    /// код события, которое ждет компонент ID
    /// от ядра
    /// </summary>
    public byte Event
    {
        get
        {
            return row.Event;
        }
        set
        {
            row.Event = value;
        }
    }



    /// <summary>
    /// Editing is allowed only when a non-zero event code is set, because 0 means "not set".
    /// </summary>
    public bool  CanEdit()
    {
      return ((row.Event != 0));
    }

       /// <summary>
    /// Возвращает список дотсупных параметров для Ключей
    /// </summary>
    /// <returns></returns>
    public List<KeyValuePair<byte, string>> GetEventZbus()
    {
        return new List<KeyValuePair<byte, string>>()
        {
          new KeyValuePair<byte, string>(0, "Не задано"),
          new KeyValuePair<byte, string>(1,"Внутренняя неисправность"),
          new KeyValuePair<byte, string>(8,"Неисправность основного питания"),
          new KeyValuePair<byte, string>(11, "Неисправность резервного питания"),
          new KeyValuePair<byte, string>(34,"Неисправность источника питания"),
          new KeyValuePair<byte, string>(35,"Неисправность блока питания"),
          new KeyValuePair<byte, string>(63,"Требуется техническое обслуживание"),
          new KeyValuePair<byte, string>(74,"Восстановление источника питания"),
          new KeyValuePair<byte, string>(217, "Восстановление основного  питания"),
          new KeyValuePair<byte, string>(218, "Восстановление резервного питания")
        };
    
    }

  }

}
