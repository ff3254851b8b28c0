/*
 * Keeps one device journal as a list of page rows and reads it from the device one page at a time.
 * TimeJur starts a read: it clears the list, adds a row for page number KolPage and sends a
 * request for it. The caller then polls AllSizeJurReseived, which takes the task status. On
 * success it asks NotFindRecord whether to go on, then adds a row for the page number one lower
 * (wrapping through MAX_SIZE_JUR) and sends that request. waitAnswerPage holds the list index of
 * the awaited row, and a read counts as finished once that index equals the row count. ChangeRow
 * fills or appends rows from byte buffers, and the Find, Select and GetJurRow methods query them,
 * most under a lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ZBUS;
using System.Threading;


namespace PelreVik
{
    /// <summary>
    /// класс для хранения журналв
    /// </summary>
    public class ActiveStateJur
    {
        /// <summary>
        /// Тип нашего журнала
        /// </summary>
        private Type_Active_Jurnal tJur = Type_Active_Jurnal.Moult;
        /// <summary>
        /// Gates KolPage: while this is NotCanRead or Unknown, KolPage reports -1 and no page row
        /// is created. The constructor and Clear both set it to Unknown, so Can_read must be set to
        /// another value before TimeJur can request anything.
        /// </summary>
        private TypeReadJur can_read;
        /// <summary>
        /// Флаг определяю тчитка журнала безошибочная
        /// </summary>
        private FlagReadJur readFlag;
        /// <summary>
        /// Количество страниц журнала
        /// </summary>
        private int kol_page;
        /// <summary>
        /// Upper bound for KolPage and the wrap-around amount for page numbers in
        /// AddNewSizeInSizeJur and NotFindRecord; set to 1999 in the constructor and left alone by
        /// Clear.
        /// </summary>
        private ushort mAX_SIZE_JUR;
        /// <summary>
        /// защита от циклических запросов 
        /// если нет первой запрошенной страницы
        /// </summary>
        private bool error_read_jur;
        /// <summary>
        /// количество запрошенных страниц из устройства
        /// если количество ответа совпадает со страницами = читаем все страницы
        /// </summary>
        protected int waitAnswerPage;
        /// <summary>
        /// True while a page sequence is running. TimeJur sets it; it is cleared when TimeJur
        /// cannot make a first row, or when AllSizeJurReseived gets a final status other than
        /// S_SUCCESS or S_NOT_. isAllPageRead uses it instead of the page count for AutomaticAll
        /// and Common journals.
        /// </summary>
        protected bool statusAnswerPage;
        /// <summary>
        /// страницы одного журнала 
        /// </summary>
        private List<ActiveStateJurRow> lstPage = new List<ActiveStateJurRow>();


        /// <summary>
        /// конструктор
        /// </summary>
        public ActiveStateJur(Type_Active_Jurnal typ_j)
        {
            // Only the journal type comes from the caller; every other field starts at its reset
            // value, so KolPage stays -1 until Can_read is changed.
            tJur =typ_j;
            error_read_jur = false;
            kol_page = 0;
            can_read = TypeReadJur.Unknown;
            readFlag = FlagReadJur.Unknown;
            // With 1999, NotFindRecord stops at list position 1998, and AddNewSizeInSizeJur turns
            // a page difference d that is zero or below into d + 1999.
            mAX_SIZE_JUR = 1999;


        }//ActiveStateJur
          
        
        /// <summary>
        /// The row number is taken from the first two bytes of data with BitConverter, in the
        /// platform byte order: on a little-endian host, bytes 05 00 give 5. data must hold at
        /// least two bytes, or BitConverter throws. A row that already has that N_str is refilled
        /// in place by FormRowFromData; otherwise a new row is built from data and appended.
        /// </summary>
        public void ChangeRow(byte[] data)
        {
           ActiveStateJurRow st=null;
           int num = BitConverter.ToUInt16(data, 0);
           st=FindNumStr(num);
           if (st != null)
           {
                st.FormRowFromData(data);
           }
           else
           {   
           st = new ActiveStateJurRow(data);
           lstPage.Add(st);
           }
        }//ChangeRow

        
       /// <summary>
       /// Appends without looking for a row with the same N_str, unlike ChangeRow;
       /// AddNewSizeInSizeJur uses it for placeholder rows.
       /// </summary>
       public void AddRow(ActiveStateJurRow r)
        {
            lstPage.Add(r);
        }
        /// <summary>
        /// Сбрасывает структуру нажурнала
        /// </summary>
        public void Clear()
        {
            /*безусловный цикл удаления всех записей журнала 
             * и обнуление всех счетчиков*/
            if (lstPage != null) 
                lstPage.Clear();
           PelreVikMain.AddUserLogEntry("ActiveStateJur:Clear для "+this.tJur);
           // statusAnswerPage, waitAnswerPage and MAX_SIZE_JUR keep their values; only the rows,
           // the error flag, the page count and both read flags are reset.
           error_read_jur = false;
           kol_page = 0;
           can_read = TypeReadJur.Unknown;
           readFlag = FlagReadJur.Unknown;
        }//Clear

        /// <summary>
        /// The type is also stored in the A1 byte of each placeholder row, which SendPageJurRead
        /// puts into the page request, and isAllPageRead uses it to choose its completion test.
        /// </summary>
        public Type_Active_Jurnal TJur
        {
            get { return this.tJur; }
            set { tJur = value; }
        }//TJur

        /// <summary>
        /// Данные о статусе чтения странниц журанала
        /// </summary>
        public FlagReadJur ReadFlag
        {
            get { return this.readFlag; }
            set { readFlag = value; } 
        }
        /// <summary>
        /// флаг указывает на необходимость читать из журнала
        /// </summary>
        public TypeReadJur Can_read
        {
            get
            {
                return this.can_read;
            }
            set { can_read = value; } 
        }//Can_read

        /// <summary>
        /// Counts every row in lstPage, placeholders included; isAllPageRead compares it with
        /// KolPage for ordinary journals.
        /// </summary>
        public int KolRow
        {
            get
            {   int res=0;
                return lstPage.Count;
            }
        }

        /// <summary>
        /// Reports -1 whenever Can_read is NotCanRead or Unknown, whatever kol_page holds, and
        /// returns kol_page otherwise. AddNewSizeInSizeJur accepts only 1..MAX_SIZE_JUR, so -1 also
        /// means no row gets created.
        /// </summary>
        public int KolPage 
        {
            get 
            {
                int res=-1;
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    // Monitor.Enter sets LockTookRef only once the lock is held, so the finally
                    // block releases the lock only in that case; the class repeats this pattern
                    // throughout.
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    if (can_read != TypeReadJur.NotCanRead && can_read != TypeReadJur.Unknown)
                        res = kol_page;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };          
                return res;
            }
            set { kol_page = value; }
        }//KolPage

        /// <summary>
        /// True when no more page requests should be made: after a read error, when KolPage is -1,
        /// when the row count has reached KolPage for ordinary journals, or when statusAnswerPage
        /// is false for AutomaticAll and Common journals. Example: an ordinary journal with KolPage
        /// 3 and three rows gives true.
        /// </summary>
        public bool isAllPageRead()
        {
            bool res = false;
            if (error_read_jur) res = true;//остановка запросов истории из-за ошибок чтения
            else
                if (KolPage == -1) res = true;//если журнал недоступен для доступа функция не выполняет запрос
                else
                {
                    //у общих журналов может много не быть страниц в устройстве
                    //а на экране истории может быть много страниц за счет бюора данных
                    if (TJur != Type_Active_Jurnal.AutomaticAll && TJur != Type_Active_Jurnal.Common)
                    {
                        if (KolPage == KolRow)
                            res = true;    //закончилось запрос истории с устройства
                    }
                    else
                    {
                        if (statusAnswerPage == false)
                            res = true;    //закончилось запрос истории с устройства
                    }
                }

            return res;
        }//isAllPageRead

        /// <summary>
        /// Both AllSizeJurReseived and AllSizeJurErrorReseived count as received, so a read that
        /// ended with errors also returns true; readFlag is read under the instance lock.
        /// </summary>
        public bool isJurReseived()
        {
            bool res = false;
           
            bool LockTookRef = false;
            ActiveStateJur __lockObj = this;
            try
            {
                System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                if (readFlag == FlagReadJur.AllSizeJurReseived )
                    res = true;
                if (readFlag == FlagReadJur.AllSizeJurErrorReseived )
                    res = true;
            }
            finally
            {
                if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
            };  
            
            return res;
        }//isJurReseived

        /// <summary>
        /// найдем страницу в журнале по номеру
        /// </summary>
        /// <param name="_n">номер страницы</param>
        /// <returns>указатель на запись журнала</returns>
        public ActiveStateJurRow FindNumStr(int _n)
        {
            ActiveStateJurRow res = null;
            bool LockTookRef = false;
            ActiveStateJur __lockObj = this;
            try
            {
                System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                // A linear scan that returns the first row whose N_str equals _n, or null;
                // ChangeRow relies on the null result to decide whether to append.
                foreach (ActiveStateJurRow asj in lstPage)
                {
                    if (asj.N_str == _n)
                    {
                        res = asj;
                        break;
                    }
                }
            }
            finally
            {
                if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
            };
            
            return res;
        }//FindNumStr

        /// <summary>
        /// True if any row matches all four address bytes (CU against bu, then A2, A1, A0) and also
        /// Event_kod. An empty list returns false without taking the lock.
        /// </summary>
        public Boolean FindAdrKod(byte bu, byte A2, byte A1, byte A0, byte kod)
        {
            Boolean res =false;
            if (KolRow > 0)
            {
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    foreach (ActiveStateJurRow jr in lstPage)
                    {
                        if (jr.Event_kod == kod && jr.CU == bu && jr.A2 == A2 && jr.A1 == A1 && jr.A0 == A0)
                        {
                            res=true;
                            break;
                        }
                    }
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };      
               
            }
            return res;
        }//FindAdrKod

        /// <summary>
        /// Same scan as FindAdrKod but without Event_kod, so any event at that address counts as a
        /// match.
        /// </summary>
        public Boolean Find(byte bu, byte A2, byte A1, byte A0)
        {
            Boolean res =false;
            if (KolRow > 0)
            {
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    foreach (ActiveStateJurRow jr in lstPage)
                    {
                        if (jr.CU == bu && jr.A2 == A2 && jr.A1 == A1 && jr.A0 == A0)
                        {
                            res=true;
                            break;
                        }
                    }
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };              

            }
            return res;
        }//Find

        /// <summary>
        /// Builds a new list of every row with the given address, in list order. The result is
        /// empty, never null, when nothing matches, and the rows in it are the same objects held in
        /// lstPage.
        /// </summary>
        public List<ActiveStateJurRow> SelectAllRow(byte bu, byte A2, byte A1, byte A0)
        {
            List<ActiveStateJurRow> lst = new List<ActiveStateJurRow>();
            if (KolRow > 0)
            {
                foreach (ActiveStateJurRow jr in lstPage)
                {
                    if (jr.CU == bu && jr.A2 == A2 && jr.A1 == A1 && jr.A0 == A0)
                        lst.Add(jr);
                }
            }
          
            return lst;
        }//SelectAllRow

        /// <summary>
        /// Возвращает указатель на заданную запись журнала
        /// </summary>
        /// <param name="num_str">
        /// номер записи в таблице журнала
        /// </param>
        /// <returns>
        /// указатель на запись в Ram журнала
        /// </returns>
        public ActiveStateJurRow GetJurRow(int num_str)
        {
            ActiveStateJurRow res = null;

            bool LockTookRef = false;
            ActiveStateJur __lockObj = this;
            try
            {
                System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                // num_str is 1-based: 1 returns lstPage[0], while 0, negative values or values
                // above Count return null instead of throwing.
                if (num_str > 0 && num_str <= lstPage.Count)
                    res = lstPage[num_str-1];
            }
            finally
            {
                if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
            };  
            return res;
        }//GetJurRow

        /// <summary>
        /// Changing this moves the wrap point for page numbers in AddNewSizeInSizeJur and the stop
        /// position in NotFindRecord. The getter returns from inside try, and the finally block
        /// still releases the lock.
        /// </summary>
        public UInt16 MAX_SIZE_JUR
        {
            get
            {   
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    return mAX_SIZE_JUR;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };            
            }
            set
            {
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    mAX_SIZE_JUR=value;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };  
            }
        }//MAX_SIZE_JUR



        /// <summary>
        /// Writes the flag under the instance lock; an exception is logged with its method,
        /// message, source and stack instead of reaching the caller.
        /// </summary>
        public void SetStatusAnswerPage(bool num)
        {

            try
            {
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    statusAnswerPage = num;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };  

            }
            catch (Exception exc)
            {
                PelreVikMain.AddUserLogEntry(" _DRV_EXCEPTION_ " + " _F:" + "JurnalInfo.SetStatusAnswerPage-> Ошибка");
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", exc.TargetSite, exc.Message, exc.Source, exc.TargetSite.DeclaringType, exc.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }

        }

        /// <summary>
        /// Returns the flag read under the lock; if an exception is caught it is logged and false
        /// is returned, the same value a finished sequence has.
        /// </summary>
        public bool GetStatusAnswerPage()
        {
            bool res = true;
            try
            {
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    res = statusAnswerPage;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };  

            }
            catch (Exception exc)
            {
                PelreVikMain.AddUserLogEntry(" _DRV_EXCEPTION_ " + " _F:" + "JurnalInfo.GetStatusAnswerPage-> Ошибка");
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", exc.TargetSite, exc.Message, exc.Source, exc.TargetSite.DeclaringType, exc.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Stores the list index of the row whose answer is awaited; setting it to lstPage.Count
        /// marks the sequence as finished for AllSizeJurReseived.
        /// </summary>
        public void SetWaitAnswerPage(int num)
        {
            try
            {
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    waitAnswerPage = num;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };  

            }
            catch (Exception exc)
            {
                PelreVikMain.AddUserLogEntry(" _DRV_EXCEPTION_ " + " _F:" + "JurnalInfo.SetWaitAnswerPage-> Ошибка");
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", exc.TargetSite, exc.Message, exc.Source, exc.TargetSite.DeclaringType, exc.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
        }

        /// <summary>
        /// Returns the stored index, or -1 after an exception has been caught and logged.
        /// </summary>
        public int GetWaitAnswerPage()
        {
            int res = 0;
            try
            {
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    res = waitAnswerPage;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 


            }
            catch (Exception exc)
            {
                PelreVikMain.AddUserLogEntry(string.Format("{1}{2}JurnalInfo.GetWaitAnswerPage-> Ошибка", " _DRV_EXCEPTION_ ", " _F:"));
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", exc.TargetSite, exc.Message, exc.Source, exc.TargetSite.DeclaringType, exc.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
                res = -1;
            }
            return res;
        }
        /// <summary>
        /// Tests a raw page buffer. It counts as empty when it is null or shorter than 18 bytes,
        /// when bytes 0 and 1 are zero and byte 2 is 2, or when byte 2 or byte 3 is 255. Example:
        /// {0,0,2,…} is empty but {1,0,2,…} is not. The method is virtual, so a derived journal can
        /// apply its own test.
        /// </summary>
        public virtual bool IsEmptyPageJurD(byte[] data)
        {
            bool res = false;
            if (data == null)
                return true;
            if (data.Length < 18)
                return true;
            //0xFFFF-- idel 255,255
            if ((data[0] == 0) && (data[1] == 0) && (data[2] == 2))
                return true;
            if ((data[3] == 255) || (data[2] == 255))
                return true;

            return res;
        }//IsEmptyPage
        /// <summary>
        /// Row form of the emptiness test, used by NotFindRecord to find where the journal ends. A
        /// row counts as empty when it is null, when N_str and Event_kod are both zero, or when
        /// Typ_dev cast to a byte or Event_kod equals 255. Overriding it changes where reading
        /// stops.
        /// </summary>
        public virtual bool IsEmptyPageJur(ActiveStateJurRow data)
        {
            bool res = false;
            if (data == null)
                return true;
            if ((data.N_str == 0) && (data.Event_kod == 0))
                return true;
            //0xFFFF-- idel 255,255
            if (((byte)data.Typ_dev == 255) || (data.Event_kod == 255))
                return true;

            return res;
        }//IsEmptyPage
        /// <summary>
        /// чтение журнала работы с драйвера
        /// </summary>
        public void TimeJur(BaseAction task)
        {
            // Reading starts only when the device is neither OFFLINE nor NOT_ANSWER; otherwise the
            // task status becomes ERROR_INITCOMPLETE. With no device set, the method only logs and
            // leaves the task status as it was.
            BaseDevice devC;
            if (task.DevCurrent != null)
            {
                devC = task.DevCurrent;
                StringBuilder sb = new StringBuilder();
                if (devC.StatDev != StateDev.OFFLINE && devC.StatDev != StateDev.NOT_ANSWER)
                {
                    try
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("Модуль TimeJur-> ход алгоритма формирование  1 страницы запроса журнала {0} {1} позиция {2:x}", task.StatOwnbaseAction, StaticFunction.getAddressText(devC.FullAdress), KolPage));
                        
                        //инициализация страниц в журнале по нулям
                        bool LockTookRef = false;
                        ActiveStateJur __lockObj = this;
                        try
                        {
                            System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                            // Earlier rows are dropped so the new sequence starts at list index 0,
                            // which the waitAnswerPage value of 0 set below refers to.
                            lstPage.Clear();
                        }
                        finally
                        {
                            if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                        };
                        // Adds the first placeholder, whose N_str equals KolPage; it adds nothing
                        // when KolPage is -1, 0 or above MAX_SIZE_JUR, which leads to the else
                        // branch.
                        AddNewSizeInSizeJur(0);
                        
                        // Marks the sequence as running and the awaited row as index 0 before the
                        // request is sent.
                        SetStatusAnswerPage(true);
                        SetWaitAnswerPage(0);
                        if (lstPage.Count > 0)
                        {
                            SendPageJurRead(task, 0);
                        }
                        else
                        {
                            PelreVikMain.AddUserLogEntry(string.Format("Модуль TimeJur->строка не добавлена"));
                            // With no row, waitAnswerPage becomes 0, which equals Count, so
                            // AllSizeJurReseived returns true at once; statusAnswerPage false ends
                            // the sequence for AutomaticAll and Common journals.
                            SetWaitAnswerPage(lstPage.Count);
                            SetStatusAnswerPage(false);
                            
                        }

                    }
                    catch (Exception exc)
                    {
                        PelreVikMain.AddUserLogEntry(" _DRV_EXCEPTION_ " + " _F:" + "JurnalInfo.TimeJur-> Ошибка");
                        StringBuilder sbb = new StringBuilder();
                        sbb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", exc.TargetSite, exc.Message, exc.Source, exc.TargetSite.DeclaringType, exc.StackTrace);
                        PelreVikMain.AddUserLogEntry(sbb.ToString());
                    }
                }
                else
                {
                    PelreVikMain.AddUserLogEntry("TimeJur->потеря связи с платой ERROR_INITCOMPLETE");
                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;

                }
            }
            else
            {
                PelreVikMain.AddUserLogEntry("TimeJur->Не  задано устройство для чтения страниц     ERROR_INITCOMPLETE");
                
            }

        }//TimeJur

        /// <summary>
        /// создаем одну страницуся 
        /// </summary>
        private void AddNewSizeInSizeJur(int ind_zap)
        {

            byte id_jur;            
            short kol_j;
            // Page number = KolPage - ind_zap, plus MAX_SIZE_JUR when that difference is zero or
            // below. With KolPage 5: ind_zap 0 gives 5, ind_zap 4 gives 1, ind_zap 5 gives 0 +
            // 1999 = 1999, and ind_zap 7 gives 1997.
            kol_j = (short)KolPage;

            // Nothing is added when KolPage is -1, 0 or above MAX_SIZE_JUR. TimeJur checks
            // lstPage.Count afterwards, and SendPageJurRead skips any index the list does not
            // reach.
            if (kol_j > 0 && kol_j <= MAX_SIZE_JUR)
            {
                id_jur = (byte)TJur;
                
                //ind_zap==0 журнал передается PageJur=0 
                //иначе начинаем с самого старого из журнала и переходим к самому нуовому
                short nn_str= (short)((kol_j - ind_zap) <= 0 ? (kol_j - ind_zap + MAX_SIZE_JUR) : (kol_j - ind_zap));
                ActiveStateJurRow r = new ActiveStateJurRow();
                r.N_str = nn_str;
                // A0 zero and A1 set to the journal type are the values SendPageJurRead passes to
                // FormWaitCommand for this row.
                r.A0 = 0;
                r.A1 = (byte)TJur;
                AddRow(r);

            }//if(kol_j>0&kol_j<=MAX_SIZE_JUR)
        }//AddNewSizeInSizeJur

        /// <summary>
        /// удаляем одну страницуся если устройство не прочитало ее
        /// </summary>
        public void RemoveSizeJur()
        {

            try
            {                
                // Drops the last row; in AllSizeJurReseived this is the row whose request got
                // S_NOT_. On an empty list, RemoveAt(-1) throws ArgumentOutOfRangeException, which
                // the outer catch logs.
                int s = 0;
                bool LockTookRef = false;
                ActiveStateJur __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    s= lstPage.Count;
                    lstPage.RemoveAt(s-1);

                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 
                PelreVikMain.AddUserLogEntry(string.Format("RemoveSizeJur-> размер списка до {0} после {1} удаления", s, lstPage.Count));               
                                

            }
            catch (Exception exc)
            {
                PelreVikMain.AddUserLogEntry(" _DRV_EXCEPTION_ " + " _F:" + "JurnalInfo.RemoveSizeJur-> Ошибка");
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", exc.TargetSite, exc.Message, exc.Source, exc.TargetSite.DeclaringType, exc.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }

        }//RemoveSizeJur

         /// <summary>
        /// получен размер журнала с устройства
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public bool AllSizeJurReseived(BaseAction task)
        {
            // Polled after each page request. It returns true once waitAnswerPage equals the row
            // count, meaning no request is outstanding. Otherwise it takes the task status and
            // acts only when that status is final, that is, neither S_WAIT nor S_UNKNOWN.
            bool res = false;
            PH_DRV_STATE_CONF_SIZE prStat = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;          
            byte temKod = 0;
            int indOld = 0;
            int indExList = 0;
            byte A1_ = 0;
            int indNewStrJur = 0;
            if (task.DevCurrent != null)
            {
                try
                {

                    // indOld is the list index of the awaited row; an index at or past Count means
                    // the sequence has already ended.
                    indOld = GetWaitAnswerPage();
                    //если устройство прочитало последнюю страниу то счетчик = счетчик страниц
                    if (indOld >= lstPage.Count)
                        return true;
                    A1_ = lstPage[indOld].A1;
                    bool LockTookRef = false;
                    BaseAction __lockObj = task;
                    try
                    {
                        System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                        // The status and the send code are read in one lock on the task, so
                        // nothing else holding that lock can change them between the two calls.
                        prStat = task.ClearStatus();
                        temKod=task.GetKodSend();
                    }
                    finally
                    {
                        if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                    }; 

                    // S_WAIT and S_UNKNOWN leave everything unchanged, so the caller keeps polling
                    // with the same awaited index.
                    if (prStat != PH_DRV_STATE_CONF_SIZE.S_WAIT && prStat != PH_DRV_STATE_CONF_SIZE.S_UNKNOWN)
                    {
                        if (prStat == PH_DRV_STATE_CONF_SIZE.S_SUCCESS)
                        {
                            // NotFindRecord decides whether another page exists; on true it
                            // supplies the offset for the new row and the next list index. The row
                            // must be added before SendPageJurRead, which sends only for an index
                            // below Count. Example: with three rows and waitAnswerPage 2, the new
                            // index is 3, which exists only after the add.
                            if (this.NotFindRecord(indOld, ref indNewStrJur, ref indExList))
                            {
                                //нашли                                
                                this.AddNewSizeInSizeJur(indNewStrJur);
                                this.SendPageJurRead(task, indExList);
                                this.SetWaitAnswerPage(indExList);
                            }//нашли конец списка
                            else
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("AllSizeJurReseived->NotFindRecord=false"));                                
                                // An awaited index equal to Count ends the sequence, so the check
                                // below returns true.
                                this.SetWaitAnswerPage(lstPage.Count);
                            }
                        }
                        else if (prStat == PH_DRV_STATE_CONF_SIZE.S_NOT_)
                        {
                            PelreVikMain.AddUserLogEntry(string.Format("AllSizeJurReseived->temp_state != PH_DRV_STATE_CONF_SIZE.S_SUCCESS"));                            
                            // пустая запись - конец журнала: ее строка не прочитана
                            this.RemoveSizeJur();
                            this.SetWaitAnswerPage(lstPage.Count);
                           
                        }
                        else
                        {
                            // Any other final status also ends the sequence and clears
                            // statusAnswerPage, which isAllPageRead uses for AutomaticAll and
                            // Common journals.
                            this.SetWaitAnswerPage(lstPage.Count);
                            this.SetStatusAnswerPage(false);
                           
                        }
                    }
                    // After a new request the awaited index is below Count again, so true comes
                    // only when the sequence has ended.
                    if (this.GetWaitAnswerPage() == lstPage.Count)
                        res = true;

                }
                catch (Exception exc)
                {
                    PelreVikMain.AddUserLogEntry(" _DRV_EXCEPTION_ " + " _F:" + "JurnalInfo.AllSizeJurReseived-> Ошибка");
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", exc.TargetSite, exc.Message, exc.Source, exc.TargetSite.DeclaringType, exc.StackTrace);
                    PelreVikMain.AddUserLogEntry(sb.ToString());
                }
            }
            else
            {
                PelreVikMain.AddUserLogEntry("TimeJur->Не  задано устройство для чтения страниц     ERROR_INITCOMPLETE");
                 
            }
            return res;

        }//AllSizeJurReseived

        /// <summary>
        /// чтение структурь журнала из устройства
        /// </summary>
        /// <returns>
        /// индекс переменной прочитана ли вся структура..как устройство ..все ок?
        /// </returns>
        public bool NotFindRecord(int ind_old, ref int ind_str_new, ref  int ind_new)
        {
            // Returns true when another page should be requested. It sets ind_new to
            // waitAnswerPage + 1, the list index for the next row, and ind_str_new to the offset
            // for AddNewSizeInSizeJur. Example with KolPage 5: the row at index 0 has N_str 5, so
            // ind_j is 0, ind_str_new is 1 and the next row gets N_str 4. The row at index 1 with
            // N_str 4 then leads to a row with N_str 3, and so on.
            bool res = true;
            bool b = false;
            ind_new = this.GetWaitAnswerPage() + 1;
            ActiveStateJurRow old = null;
            old = lstPage[ind_old];
            int str_ = old.N_str;
            int kol_j = (short)KolPage;
            // Recovers the list position from the page number, wrapping the same way
            // AddNewSizeInSizeJur does. Example: KolPage 5 with N_str 1999 gives 5 - 1999 + 1999 =
            // 5, the position of the row built with ind_zap 5.
            int ind_j = kol_j - str_ < 0 ? kol_j - str_ + MAX_SIZE_JUR : kol_j - str_;

            //номер страницы журнала
            ind_str_new =ind_j + 1;
            // next is the row at that position, normally the same row as old, and its content
            // decides whether the journal has ended.
            ActiveStateJurRow next = lstPage[ind_j];

            // With MAX_SIZE_JUR at 1999 this stops at position 1998, so at most 1999 rows are
            // requested in one sequence.
            if (ind_j == MAX_SIZE_JUR-1)
            {
                res = false;
                PelreVikMain.AddUserLogEntry(string.Format("NotFindRecord-> Прочитан полностью MaxReadJur {0} ", MAX_SIZE_JUR));
                
            }            
            else if (this.IsEmptyPageJur(next))
            {
                PelreVikMain.AddUserLogEntry(string.Format("NotFindRecord-> Пустая запись"));
                // ind_new goes back to the old index; res false makes the caller skip both the add
                // and the send.
                ind_new = ind_old;
                res = false;

            }
            // Ending the sequence here makes the final check in AllSizeJurReseived return true.
            if(res ==false)
                 this.SetWaitAnswerPage(lstPage.Count);

            return res;
        }//NotFindRecord

        private void SendPageJurRead(BaseAction task, int ind)
        {

            // Sends the request for the row at list index ind, and sends nothing when ind is not
            // below Count; a missing device sets ERROR_INITCOMPLETE.
            if (task.DevCurrent!=null)
            {
                BaseDevice devC = task.DevCurrent;
                byte[] mas_add=new byte[2];
                if (ind < lstPage.Count)
                {
                    // The task is in WAIT_QUERY while the command is being formed and moves to
                    // WAIT_SEND_BLOK afterwards, the same state passed to FormWaitCommand.
                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_QUERY;
                    // The page number goes out as two bytes from BitConverter in platform byte
                    // order: on a little-endian host, N_str 300 becomes 2C 01.
                    BitConverter.GetBytes((short)lstPage[ind].N_str).CopyTo(mas_add, 0);
                    task.FormWaitCommand(devC, false, (byte)8, (byte)180, (byte)0xff, lstPage[ind].A0, lstPage[ind].A1, mas_add, ZBUS_NOTICES_OWN.WAIT_SEND_BLOK);
                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_SEND_BLOK;

                }
            }
            else 
            {
                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                PelreVikMain.AddUserLogEntry("TimeJur->Не  задано устройство для чтения страниц     ERROR_INITCOMPLETE");
            }
        }

    }//ActiveStateJur
}
