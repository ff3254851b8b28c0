/*
 * Same holder as ModifiTreeNod, but without a message code and with just one constructor, which
 * takes the lock object and list from the caller. The list is kept by reference, so changes made
 * here show up in the caller's list, and both sides must lock lockdevList. ModifyCurrent and
 * DevCurrentForModifi are read under a lock on the instance, while every list method locks
 * lockdevList and does nothing when it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace PelreVik
{
    public class ModifiWTreeNod
    {
        bool modifyCurrent = true;
        private BaseDevice devCurrentForModifi;
        /// <summary>
        /// Public, so code outside the class can lock the same object around the shared list.
        /// </summary>
        public object lockdevList;
        private List<BaseDevice> devLst;

        /// <summary>
        /// Locks the instance, not lockdevList, so the flag and the list are guarded separately.
        /// </summary>
        public bool ModifyCurrent
        {
            get
            {
                bool res;
                bool LockTookRef = false;
                ModifiWTreeNod __lockObj = this;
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
                ModifiWTreeNod __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    modifyCurrent=value;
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
                ModifiWTreeNod __lockObj = this;
                try
                {
                    System.Threading.Monitor.Enter(__lockObj, ref LockTookRef);
                    res = devCurrentForModifi ;
                }
                finally
                {
                    if (LockTookRef) System.Threading.Monitor.Exit(__lockObj);
                }; 
                
                return res;
            }
            set { devCurrentForModifi = value; }
        }

       

        /// <summary>
        /// Keeps l and LstDev by reference. A null l turns every list method into a no-op, and a
        /// null LstDev is replaced by a new list on the first AddInDevList.
        /// </summary>
        public ModifiWTreeNod(bool m, BaseDevice decC, object l, List<BaseDevice> LstDev)
        {
            modifyCurrent = m;
            devCurrentForModifi = decC;
            lockdevList = l;
            devLst = LstDev;
        }
        /// <summary>
        /// Empties the list shared with the caller, not a copy of it.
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
        /// The list entry is not replaced: InitCopy is called with dev on the device already at
        /// ind, so holders of the list keep the same object. An index at or beyond Count does
        /// nothing.
        /// </summary>
        public void SetDevInList(BaseDevice dev, int ind)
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
                    if (element  != null)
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
        /// Only flag 1 produces the address dump; any other value returns "---". With flag 1 and a
        /// null list it also returns "---".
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
        
    }//ModifiWTreeNod
}
