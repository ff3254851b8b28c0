/*
 * Carries one change notice about a device: a flag, the current device, a message code and a
 * device list guarded by a separate lock object. The four- and five-argument constructors keep the
 * caller's lock object and list by reference, so this object and the caller share one list and
 * must use the same lock. The single-device constructors instead create a private lock and a list
 * holding just that device. ModifyCurrent and DevCurrentForModifi are read under a lock on the
 * instance, while every list method locks lockdevList and does nothing when it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace PelreVik
{
    public class ModifiTreeNod
    {
        bool modifyCurrent = true;
        private BaseDevice devCurrentForModifi;
        /// <summary>
        /// Public, so code outside the class can take this same lock around the shared list.
        /// </summary>
        public object lockdevList;
        /// <summary>
        /// Zero unless a constructor that takes cod_m sets it.
        /// </summary>
        public byte codMessage;
        private List<BaseDevice> devLst;

        /// <summary>
        /// Locks the instance, not lockdevList, so this flag and the device list are guarded by
        /// different locks.
        /// </summary>
        public bool ModifyCurrent
        {
            get
            {
                bool res;
                bool LockTookRef = false;
                ModifiTreeNod __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    res = modifyCurrent;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };    
                
                return res;
            }
            set
            {
                bool LockTookRef = false;
                ModifiTreeNod __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    modifyCurrent = value;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 
            }
        }

        public BaseDevice DevCurrentForModifi
        {
            get
            {
                BaseDevice res;
                bool LockTookRef = false;
                ModifiTreeNod __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    res = devCurrentForModifi;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 
                return res ;
            }
            set { devCurrentForModifi = value; }
        }

       
        /// <summary>
        /// Keeps l and LstDev by reference. A null l turns every list method into a no-op, and a
        /// null LstDev is replaced by a new list on the first AddInDevList.
        /// </summary>
        public ModifiTreeNod(bool m, byte cod_m, BaseDevice decC, object l, List<BaseDevice> LstDev)
        {
            modifyCurrent = m;
            devCurrentForModifi = decC;
            lockdevList = l;
            devLst = LstDev;
            codMessage = cod_m;

        }

        public ModifiTreeNod( bool m, BaseDevice decC, object l, List<BaseDevice> LstDev)
        {
            modifyCurrent = m;
            devCurrentForModifi = decC;
            lockdevList = l;
            codMessage = 0;
            devLst = LstDev;
        }

        /// <summary>
        /// Сообщение об одном устройстве: свой список из этого устройства и свой объект блокировки
        /// </summary>
        public ModifiTreeNod(bool m, BaseDevice decC) : this(m, 0, decC)
        {
        }

        /// <summary>
        /// Chains to the five-argument constructor with a new lock object and an empty list, then
        /// adds decC; a null decC leaves the list empty.
        /// </summary>
        public ModifiTreeNod(bool m, byte cod_m, BaseDevice decC) : this(m, cod_m, decC, new object(), new List<BaseDevice>())
        {
            AddInDevList(decC);
        }
        /// <summary>
        /// With the four- or five-argument constructors this empties the caller's list too, because
        /// the list object is shared.
        /// </summary>
        public void CleadDevList()
        {
            bool LockTookRef = false;
            if (lockdevList != null)
            {
                object __lockObj = lockdevList;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    if (devLst != null)
                        devLst.Clear();
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 
            }
        }//CleadDevList

        /// <summary>
        /// Creates the list on first use if none was given, ignores a null device and does not
        /// check for duplicates.
        /// </summary>
        public bool AddInDevList(BaseDevice dev)
        {
            bool res = false;
            bool LockTookRef = false;
            if (lockdevList != null)
            {
                object __lockObj = lockdevList;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    if (devLst == null)
                        devLst = new List<BaseDevice>();
                    if (dev != null)
                        devLst.Add(dev);
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                };                    
            }
            return res;
        }//AddInDevList
        /// <summary>
        /// узнать количество устройств для регистрации при установке
        /// </summary>
        public int GetDevCount()
        {
                // Returns 0 when the lock object or the list is null.
                int res = 0;
                bool LockTookRef = false;
                if (lockdevList != null)
                {
                    object __lockObj = lockdevList;
                    try
                    {
                        System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                        if (devLst != null)
                            res = devLst.Count();
                    }
                    finally
                    {
                        if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                    }; 
                }
            return res;
        }//GetDevCount

        /// <summary>
        /// Returns null for an index at or beyond Count; otherwise it returns the stored device
        /// object itself.
        /// </summary>
        public BaseDevice GetRefDevFromList(int ind)
        {
            BaseDevice res = null;
            bool LockTookRef = false;
            if (lockdevList != null)
            {
                object __lockObj = lockdevList;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    if (devLst != null && devLst.Count > ind)
                        res = devLst[ind];
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 
            }
            return res;
        }//GetRefDevFromList

        /// <summary>
        /// The list entry is not replaced: InitCopy is called with dev on the device already stored
        /// at ind, so every holder of the list keeps the same object. An index at or beyond Count
        /// does nothing.
        /// </summary>
        public void SetDevInList(BaseDevice dev,int ind)
        {
            BaseDevice element = null;
            bool LockTookRef = false;
            if (lockdevList != null)
            {
                object __lockObj = lockdevList;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    if (devLst != null && devLst.Count > ind)
                        element = devLst[ind];
                    if (element != null)
                    {
                        element.InitCopy(dev);
                    }
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 
            }
        }//SetDevInList

        /// <summary>
        /// Dumps addresses only when flag is 1, otherwise returns "---"; with flag 1 and no list
        /// it also returns "---".
        /// </summary>
        public string ListAdrInLog(int flag)        
        {
            // With flag 1, each device is appended after the leading "---" as " [i n adr a typ t
            // ]", with FullAdress written using the x (hexadecimal) format.
            StringBuilder sb = new StringBuilder("---");
            int i;
            bool LockTookRef = false;
            if (flag == 1)
            {
                if (lockdevList != null)
                {
                    object __lockObj = lockdevList;
                    try
                    {
                        System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                        for (i = 0; devLst != null && i < devLst.Count; i++)
                        {
                            sb.AppendFormat(" [i {0} adr {1:x} typ {2} ]", i, devLst[i].FullAdress, devLst[i].DevType);
                        }
                    }
                    finally
                    {
                        if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                    }; 
                }
            }
            return sb.ToString();
        }//ListAdrInLog
        
    }//ModifiTreeNod
}
