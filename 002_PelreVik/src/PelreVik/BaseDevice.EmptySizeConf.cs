/*
 * Builds the per-device table SizeOpisKonf of SizeConf entries, one per configuration page, and
 * maintains the companion maps readConfSize and errorVerifiConfSize. Each FormAllEmptySizeConf_*
 * variant, and FormUartSize, fills SizeOpisKonf with S_WAIT entries for one family of device,
 * using a fixed layout of counts and lengths. The fourth SizeConf argument is the length:
 * FormAllWriteSizeConf fills it with each page's data length after calling SizeOpisKonfClear and
 * adds S_UNKNOWN entries from GetInitConfigData. Every key equals the second SizeConf argument
 * times 0x100 plus the third, so key 0x203 pairs 2 with 3. The FormAllEmptySizeConf_* methods and
 * FormUartSize take lockList once per inserted entry, readConfSize and errorVerifiConfSize are
 * both guarded by lockReadList, and ReadSizeConfChangeAll copies the data of S_SUCCESS entries
 * from SizeOpisKonf into readConfSize.
 */
namespace PelreVik
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class BaseDevice
    {
/// <summary>
/// Registers S_WAIT entries with length 30 starting at key 0x201, one per index. The count starts
/// at 4 and is passed through MaxStrBt, so that call decides how many entries are added. An
/// exception from any step goes to PelreVikMain.AddException and stops the loop, and entries
/// already added stay in place.
/// </summary>
public void FormAllEmptySizeConf_BT()
{
    // Only the first base is used. The key for index i is 0x200 + i + 1, which matches second
    // argument 2 and third argument i + 1.
    uint[] baseAddr = new uint[] { 0x200 };
    try
    {
                byte count = 4;
        // MaxStrBt receives 4 and its return value replaces it. A returned 0 adds no entries.
        count = MaxStrBt(count);
        for (byte i = 0; i < count; i++)
        {
            // A new SizeConf is created on each pass, so each key gets its own instance. The third
            // argument i + 1 is the low byte of the key.
            SizeConf conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(i + 1), 30, 0);
            object lockObj = null;
            uint key = baseAddr[0] + i + 1;
            bool hasLock = false;
            try
            {
                // Monitor.Enter with the ref flag sets hasLock only once the lock is actually
                // held, and the finally block exits only in that case. This is the shape a C# lock
                // statement expands to. Calling Monitor.Exit without owning the lock would throw
                // SynchronizationLockException.
                Monitor.Enter(lockObj = this.lockList, ref hasLock);
                // The remove-then-add pair replaces an existing entry. Add alone would throw
                // ArgumentException on a duplicate key, so running the method again overwrites
                // earlier entries instead of failing.
                if (this.SizeOpisKonf.ContainsKey(key))
                {
                    this.SizeOpisKonf.Remove(key);
                }
                this.SizeOpisKonf.Add(key, conf);
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }
    }
    catch (Exception exception)
    {
        // The exception is logged and not rethrown, so the caller gets no signal that the table
        // may be incomplete.
        PelreVikMain.AddException(exception);
    }
}

/// <summary>
/// Fills block 0x200 with 98 entries. Key 0x201 gets length 11, 0x202 gets length 5, and 0x203
/// through 0x262 get length 0x20 each. Failures are written as formatted text through
/// AddUserLogEntry instead of AddException.
/// </summary>
public void FormAllEmptySizeConf_Bunc()
{
    uint[] baseAddr = new uint[] { 0x200, 0x400 };
    try
    {
        SizeConf conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, 1, 11, 0);
        object firstLock = null;
        object secondLock = null;
        object pageLock = null;
        uint key = baseAddr[0] + 1;
        bool firstTaken = false;
        try
        {
            Monitor.Enter(firstLock = this.lockList, ref firstTaken);
            if (this.SizeOpisKonf.ContainsKey(key))
            {
                this.SizeOpisKonf.Remove(key);
            }
            this.SizeOpisKonf.Add(key, conf);
        }
        finally
        {
            if (firstTaken)
            {
                Monitor.Exit(firstLock);
            }
        }
        // The variable is reused, but a fresh SizeConf is created, so keys 0x201 and 0x202 hold
        // different instances.
        conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, 2, 5, 0);
        key = baseAddr[0] + 2;
        bool lockTaken = false;
        try
        {
            Monitor.Enter(secondLock = this.lockList, ref lockTaken);
            if (this.SizeOpisKonf.ContainsKey(key))
            {
                this.SizeOpisKonf.Remove(key);
            }
            this.SizeOpisKonf.Add(key, conf);
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(secondLock);
            }
        }
        // The bound is inclusive: i runs from 3 to 0x62 (98), so this loop adds 96 entries ending
        // at key 0x262. The byte counter stays far below 255, so it cannot wrap.
        for (byte i = 3; i <= 0x62; i = (byte)(i + 1))
        {
            conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, i, 0x20, 0);
            key = baseAddr[0] + i;
            bool pageTaken = false;
            try
            {
                Monitor.Enter(pageLock = this.lockList, ref pageTaken);
                if (this.SizeOpisKonf.ContainsKey(key))
                {
                    this.SizeOpisKonf.Remove(key);
                }
                this.SizeOpisKonf.Add(key, conf);
            }
            finally
            {
                if (pageTaken)
                {
                    Monitor.Exit(pageLock);
                }
            }
        }
    }
    catch (Exception exception)
    {
        StringBuilder builder = new StringBuilder();
        // The message starts with two fixed marker strings. The next line appends the target site,
        // message, source, declaring type and stack trace. Placeholder {3} follows {0}, so the
        // declaring type prints next to the method.
        builder.AppendFormat("{0}{1}FormAllEmptySizeConf (BUNC)->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
        builder.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", new object[] { exception.TargetSite, exception.Message, exception.Source, exception.TargetSite.DeclaringType, exception.StackTrace });
        PelreVikMain.AddUserLogEntry(builder.ToString());
    }
}

/// <summary>
/// Builds two layouts. First, blocks 0x200, 0x300 and 0x400 each get 127 entries of length 0x20,
/// with SetDataByte(0, 0xff) applied to each. Second, eight further blocks of 127 entries are
/// added, one for each pair of i in 0..1 and k in 1..4. On success that makes 11 * 127 = 1397
/// entries.
/// </summary>
public void FormAllEmptySizeConf_LC()
{
    uint[] baseAddr = new uint[] { 0x200, 0x300, 0x400, 0x500, 0x600 };
    try
    {
        SizeConf conf;
        // i selects baseAddr[0..2] together with second argument i + 2, so i = 1 uses base 0x300
        // and argument 3.
        for (byte i = 0; i < 3; i = (byte)(i + 1))
        {
            for (int j = 0; j < 0x7f; j++)
            {
                conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)(i + 2), (byte)(j + 1), 0x20, 0);
                // Only first-layout entries get this call; the second layout below leaves it out.
                conf.SetDataByte(0, 0xff);
                object lockObj = null;
                // j runs from 0 to 0x7e, so keys span base + 1 to base + 0x7f, for example
                // 0x301..0x37f when i = 1. Widening to long and casting back to uint gives the
                // same value as plain uint addition for these small numbers.
                uint key = (uint)(((long)baseAddr[i]) + ((long)(j + 1)));
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, conf);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
        }
        // The second argument is i + 5 + k * 0x10, which puts k in the high nibble: i = 1 and k =
        // 2 give 0x26.
        for (byte i = 0; i < 2; i = (byte)(i + 1))
        {
            for (byte k = 1; k <= 4; k = (byte)(k + 1))
            {
                for (int j = 1; j <= 0x7f; j++)
                {
                    conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)(i + 5 + (k * 0x10)), (byte)j, 0x20, 0);
                    object lockObj = null;
                    // k << 12 adds k * 0x1000 to base 0x500 or 0x600, so the key is still the
                    // second argument * 0x100 + j. For i = 1, k = 2, j = 3 this is 0x600 + 0x2000
                    // + 3 = 0x2603, which matches argument 0x26. Here j runs from 1 to 0x7f
                    // inclusive, so it is used without + 1.
                    uint key = (uint)(((long)baseAddr[i + 3]) + (k << 12) + ((long)j));
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                        if (this.SizeOpisKonf.ContainsKey(key))
                        {
                            this.SizeOpisKonf.Remove(key);
                        }
                        this.SizeOpisKonf.Add(key, conf);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(lockObj);
                        }
                    }
                }
            }
        }
    }
    catch (Exception exception)
    {
        PelreVikMain.AddException(exception);
    }
}

/// <summary>
/// Adds 27 entries in block 0x200 and one in block 0x300. Keys 0x201..0x21a get length 30, key
/// 0x21b gets length 2, and key 0x301 gets length 4.
/// </summary>
public void FormAllEmptySizeConf_UNICOD_LC()
{
    uint[] baseAddr = new uint[] { 0x200, 0x300, 0x400, 0x500, 0x600, 0x700, 0x800 };
    try
    {
        int page = 0;
        while (page < 0x1b)
        {
            // page runs from 0 to 0x1a. Only the last pass (page 0x1a, key 0x21b) gets length 2.
            byte size = (byte)((page != 0x1a) ? 30 : 2);
            SizeConf conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(page + 1), size, 0);
            object pageLock = null;
            uint pageKey = (uint)(baseAddr[0] + page + 1);
            bool pageTaken = false;
            try
            {
                Monitor.Enter(pageLock = this.lockList, ref pageTaken);
                if (this.SizeOpisKonf.ContainsKey(pageKey))
                {
                    this.SizeOpisKonf.Remove(pageKey);
                }
                this.SizeOpisKonf.Add(pageKey, conf);
            }
            finally
            {
                if (pageTaken)
                {
                    Monitor.Exit(pageLock);
                }
            }
            page++;
        }
        // page is reset to 1 and reused as the third argument of the single block-0x300 entry, key
        // 0x301.
        page = 1;
        SizeConf lastConf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, (byte)page, 4, 0);
        object lastLock = null;
        uint key = baseAddr[1] + ((uint)page);
        bool lockTaken = false;
        try
        {
            Monitor.Enter(lastLock = this.lockList, ref lockTaken);
            if (this.SizeOpisKonf.ContainsKey(key))
            {
                this.SizeOpisKonf.Remove(key);
            }
            this.SizeOpisKonf.Add(key, lastConf);
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(lastLock);
            }
        }
    }
    catch (Exception exception)
    {
        PelreVikMain.AddException(exception);
    }
}

/// <summary>
/// The layout depends on DevType. Every device gets key 0x201. FEM_STORY also gets keys
/// 0x202..0x209 with length 20, plus 0x401..0x408 and 0x501..0x508 with length 0x20. Any other
/// device ends with only the one entry.
/// </summary>
public void FormAllEmptySizeConf_MAPT()
{
    uint[] baseAddr = new uint[] { 0x200, 0x400, 0x500, 0x300 };
    try
    {
        // FEM_STORY gets length 18 for key 0x201; any other device gets 0x15 (21).
        byte size = (DevType == ZBUS.DEVICES.FEM_STORY) ? ((byte)18) : ((byte)0x15);
        SizeConf conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, 1, size, 0);
        object firstLock = null;
        uint key = baseAddr[0] + 1;
        bool firstTaken = false;
        try
        {
            Monitor.Enter(firstLock = this.lockList, ref firstTaken);
            if (this.SizeOpisKonf.ContainsKey(key))
            {
                this.SizeOpisKonf.Remove(key);
            }
            this.SizeOpisKonf.Add(key, conf);
        }
        finally
        {
            if (firstTaken)
            {
                Monitor.Exit(firstLock);
            }
        }
        // lastPage is read only inside the FEM_STORY branch, where it is 7.
        byte lastPage = (DevType == ZBUS.DEVICES.FEM_STORY) ? ((byte)7) : ((byte)0);
        if (DevType == ZBUS.DEVICES.FEM_STORY)
        {
            // The bound is inclusive, so i runs from 0 to 7 and the third arguments 2..9 follow
            // key 0x201.
            for (int i = 0; i <= lastPage; i++)
            {
                conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(2 + i), 20, 0);
                object lockObj = null;
                key = (uint)(baseAddr[0] + (2 + i));
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, conf);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
        }
        if (DevType == ZBUS.DEVICES.FEM_STORY)
        {
            // Inside this branch DevType is FEM_STORY, so the conditional yields 8 and the loop
            // adds keys 0x401..0x408 with second argument 4.
            byte pageCount = (DevType == ZBUS.DEVICES.FEM_STORY) ? ((byte)8) : ((byte)0x18);
            for (int i = 0; i < pageCount; i++)
            {
                conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 4, (byte)(i + 1), 0x20, 0);
                key = (uint)(baseAddr[1] + ((long)(i + 1)));
                object lockObj = null;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, conf);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
            // Block 0x500 uses the same count of 8, with second argument 5, giving keys
            // 0x501..0x508.
            pageCount = 8;
            for (int i = 0; i < pageCount; i++)
            {
                conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 5, (byte)(i + 1), 0x20, 0);
                key = (uint)(baseAddr[2] + ((long)(i + 1)));
                object lockObj = null;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, conf);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
        }
    }
    catch (Exception exception)
    {
        PelreVikMain.AddException(exception);
    }
}

/// <summary>
/// Adds key 0x201 with length 3 and key 0x301 with length 0x20. This method has no try/catch, so an
/// exception from SizeConf, the lock or the table reaches the caller.
/// </summary>
public void FormAllEmptySizeConf_AdpRtu()
{
    uint[] baseAddr = new uint[] { 0x200, 0x300, 0x400 };
    uint key = 0;
    byte pageCount = 0;
    // Each stage fills confs first and then inserts from it in a second loop. With pageCount 1,
    // only confs[0] is used.
    SizeConf[] confs = new SizeConf[0x42];
    pageCount = 1;
    for (int i = 0; i < pageCount; i++)
    {
        confs[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(i + 1), 3, 0);
    }
    for (int i = 0; i < pageCount; i++)
    {
        key = (uint)(baseAddr[0] + ((long)(i + 1)));
        object lockObj = null;
        bool lockTaken = false;
        try
        {
            Monitor.Enter(lockObj = this.lockList, ref lockTaken);
            if (this.SizeOpisKonf.ContainsKey(key))
            {
                this.SizeOpisKonf.Remove(key);
            }
            this.SizeOpisKonf.Add(key, confs[i]);
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(lockObj);
            }
        }
    }
    // pageCount is set to 1 again for block 0x300. confs[0] is reassigned below, and the object
    // already inserted under 0x201 stays in the table.
    pageCount = 1;
    for (int i = 0; i < pageCount; i++)
    {
        confs[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, (byte)(i + 1), 0x20, 0);
    }
    for (int i = 0; i < pageCount; i++)
    {
        key = (uint)(baseAddr[1] + ((long)(i + 1)));
        object lockObj = null;
        bool lockTaken = false;
        try
        {
            Monitor.Enter(lockObj = this.lockList, ref lockTaken);
            if (this.SizeOpisKonf.ContainsKey(key))
            {
                this.SizeOpisKonf.Remove(key);
            }
            this.SizeOpisKonf.Add(key, confs[i]);
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(lockObj);
            }
        }
    }
}

/// <summary>
/// Adds entries only when DevType is MODBUS_ADAPTER_RO: keys 0x201 and 0x202 with length 0x20. Any
/// other device type leaves SizeOpisKonf unchanged. Failures are logged as formatted text through
/// AddUserLogEntry.
/// </summary>
public void FormAllEmptySizeConf_Adp()
{
    uint[] baseAddr = new uint[] { 0x200, 0x300, 0x400, 0x500 };
    uint key = 0;
    byte pageCount = 0;
    SizeConf[] confs = new SizeConf[0xfe];
    try
    {
        if (DevType == ZBUS.DEVICES.MODBUS_ADAPTER_RO)
        {
            pageCount = 2;
            for (int i = 0; i < pageCount; i++)
            {
                confs[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(i + 1), 0x20, 0);
            }
            for (int i = 0; i < pageCount; i++)
            {
                key = (uint)(baseAddr[0] + ((long)(i + 1)));
                object lockObj = null;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, confs[i]);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
        }
    }
    catch (Exception exception)
    {
        // Same formatted log layout as the BUNC variant, with the ADP tag in the header.
        StringBuilder builder = new StringBuilder();
        builder.AppendFormat("{0}{1}FormEmptySizeConf(ADP)->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
        builder.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", new object[] { exception.TargetSite, exception.Message, exception.Source, exception.TargetSite.DeclaringType, exception.StackTrace });
        PelreVikMain.AddUserLogEntry(builder.ToString());
    }
}

/// <summary>
/// Adds keys 0x201..0x205 with length 0x20, but keeps any entry already present for a key instead
/// of replacing it. Called after another layout, it therefore only fills gaps. There is no
/// try/catch, so exceptions reach the caller.
/// </summary>
public void FormUartSize()
{
    uint key = 0;
    uint baseAddr = 0x200;
    byte pageCount = 0;
    SizeConf[] confs = new SizeConf[5];
    pageCount = 5;
    for (int i = 0; i < pageCount; i++)
    {
        confs[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(i + 1), 0x20, 0);
    }
    for (int i = 0; i < pageCount; i++)
    {
        key = (uint)(baseAddr + ((long)(i + 1)));
        object lockObj = null;
        bool lockTaken = false;
        try
        {
            Monitor.Enter(lockObj = this.lockList, ref lockTaken);
            // Add happens only when the key is absent, so an existing entry under 0x203, for
            // example, keeps its state and length.
            if (!this.SizeOpisKonf.ContainsKey(key))
            {
                this.SizeOpisKonf.Add(key, confs[i]);
            }
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(lockObj);
            }
        }
    }
}

/// <summary>
/// Builds the platform layout in stages chosen by DevType, flag and lstByteLastStateDev, and each
/// stage replaces existing keys in SizeOpisKonf. confData is a scratch array of 0xab slots, the
/// largest count any stage uses. It is refilled for each stage before that stage's insert loop. The
/// table size is logged before the last stage and again at the end, and failures are logged as
/// formatted text.
/// </summary>
public void FormAllEmptySizeConf_Plat(byte flag)
{
    uint[] baseAddr = new uint[] { 0x200, 0x300, 0x400, 0x500, 0x700, 0x800, 0xb00, 0x1f00, 0x2200, 0x2300 };
    byte pageCount = 0;
    byte stateConfSys = 0;
    int index = 0;
    SizeConf[] confData = new SizeConf[0xab];
    try
    {
        // flag is logged before any work. Only flag == 1 enables the 0x1f00..0x2100 stage below.
        PelreVikMain.AddUserLogEntry(string.Format("FormAllEmptySizeConf_Plat-> flagDo {0}", flag));
        // Block 0x400 stage: it runs for devices that GetString.isPoType or isCuType accepts, and
        // the switch below picks the entry count and length.
        if (GetString.isPoType(DevType) || GetString.isCuType(DevType))
        {
            pageCount = 0;
            switch (DevType)
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    pageCount = 30;
                    stateConfSys = 30;
                    break;

                case ZBUS.DEVICES.PH_ROUTER:
                case ZBUS.DEVICES.PH_E_ROUTER:
                    // In this case a router that is also a Po type gets three entries, otherwise
                    // one; both use length 0x20.
                    if (!GetString.isPoType(DevType))
                    {
                        pageCount = 1;
                    }
                    else
                    {
                        pageCount = 3;
                    }
                    stateConfSys = 0x20;
                    break;

                // ARIADNA_PANEL and any unlisted device leave pageCount at 0, so both loops below
                // add nothing.
                case ZBUS.DEVICES.ARIADNA_PANEL:
                    break;

                default:
                    break;
            }
            // Entries use second argument 4 and keys 0x400 + i + 1, so the 30 panel entries span
            // 0x401..0x41e.
            for (int i = 0; i < pageCount; i++)
            {
                confData[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 4, (byte)(i + 1), stateConfSys, 0);
            }
            for (int i = 0; i < pageCount; i++)
            {
                object lockObj = null;
                uint key = (uint)(baseAddr[2] + ((long)(i + 1)));
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, confData[i]);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
        }
        // Block 0x500 stage: only a PHE_C_PANEL that is a Po type gets key 0x501, with length
        // 0x20.
        if (GetString.isPoType(DevType))
        {
            ZBUS.DEVICES devices = DevType;
            if (devices == ZBUS.DEVICES.PHE_C_PANEL)
            {
                index = 1;
                for (byte j = 0; j < index; j = (byte)(j + 1))
                {
                    confData[j] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 5, (byte)(j + 1), 0x20, 0);
                }
                for (byte j = 0; j < index; j = (byte)(j + 1))
                {
                    object lockObj = null;
                    uint key = baseAddr[3] + j + 1;
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                        if (this.SizeOpisKonf.ContainsKey(key))
                        {
                            this.SizeOpisKonf.Remove(key);
                        }
                        this.SizeOpisKonf.Add(key, confData[j]);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(lockObj);
                        }
                    }
                }
            }
        }
        // Blocks 0x700, 0x800 and 0xb00..0x1e00 are built only for PH_E_ROUTER.
        if (DevType == ZBUS.DEVICES.PH_E_ROUTER)
        {
                        stateConfSys = 30;
            // DevType is PH_E_ROUTER here, so this switch sets index to 0x10, giving 16 entries
            // with keys 0x701..0x710.
            switch (DevType)
            {
                case ZBUS.DEVICES.PH_E_ROUTER:
                    index = 0x10;
                    break;

                case ZBUS.DEVICES.PHE_E_PANEL:
                    index = 0x22;
                    break;
            }
            for (int i = 0; i < index; i++)
            {
                // The first entry, key 0x701, gets length 0x10; the others get stateConfSys, which
                // is 30.
                if (i != 0)
                {
                    confData[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 7, (byte)(i + 1), stateConfSys, 0);
                }
                else
                {
                    confData[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 7, (byte)(i + 1), 0x10, 0);
                }
            }
            for (int i = 0; i < index; i++)
            {
                object lockObj = null;
                uint key = (uint)(baseAddr[4] + ((long)(i + 1)));
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, confData[i]);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
            // The switch sets index to 1 and the length to 0x18, so block 0x800 holds only key
            // 0x801.
            switch (DevType)
            {
                case ZBUS.DEVICES.PHE_E_PANEL:
                case ZBUS.DEVICES.PH_E_ROUTER:
                    index = 1;
                    stateConfSys = 0x18;
                    break;
            }
            for (int i = 0; i < index; i++)
            {
                confData[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 8, (byte)(i + 1), stateConfSys, 0);
            }
            for (int i = 0; i < index; i++)
            {
                object lockObj = null;
                uint key = baseAddr[5] + ((uint)i) + 1;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, confData[i]);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
            // Twenty blocks with second argument 11 + k, from 0x0b to 0x1e, each holding 17
            // entries. The key is 0xb00 + k * 0x100 + i + 1, so k = 3 gives keys 0xe01..0xe11.
            for (byte k = 0; k < 20; k = (byte)(k + 1))
            {
                index = 0x11;
                for (int i = 0; i < index; i++)
                {
                    // Length by index i: i = 0 (third argument 1) gets 15; an even i such as 2
                    // (third argument 3) gets 0x1a; an odd i such as 1 (third argument 2) gets
                    // 0x20.
                    if (i == 0)
                    {
                        stateConfSys = 15;
                    }
                    else if ((i % 2) == 0)
                    {
                        stateConfSys = 0x1a;
                    }
                    else
                    {
                        stateConfSys = 0x20;
                    }
                    confData[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)(11 + k), (byte)(i + 1), stateConfSys, 0);
                }
                for (int i = 0; i < index; i++)
                {
                    object lockObj = null;
                    uint key = (uint)((baseAddr[6] + (k * 0x100)) + ((long)(i + 1)));
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                        if (this.SizeOpisKonf.ContainsKey(key))
                        {
                            this.SizeOpisKonf.Remove(key);
                        }
                        this.SizeOpisKonf.Add(key, confData[i]);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(lockObj);
                        }
                    }
                }
            }
        }
        // Three blocks 0x1f00, 0x2000 and 0x2100, with second arguments 0x1f..0x21 and length
        // 0x20. The first two hold 170 entries and the last holds 171, which fills confData
        // exactly.
        if (flag == 1)
        {
            for (int k = 0; k < 3; k++)
            {
                if (k == 2)
                {
                    index = 0xab;
                }
                else
                {
                    index = 170;
                }
                for (int i = 0; i < index; i++)
                {
                    stateConfSys = 0x20;
                    confData[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)(0x1f + ((byte)k)), (byte)(i + 1), stateConfSys, 0);
                }
                for (int i = 0; i < index; i++)
                {
                    object lockObj = null;
                    // With k = 2 and i = 170, the key is 0x1f00 + 0x200 + 171 = 0x21ab. The third
                    // argument (byte)(i + 1) is at most 171, within byte range.
                    uint key = (uint)(baseAddr[7] + (k * 0x100) + ((long)(i + 1)));
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                        if (this.SizeOpisKonf.ContainsKey(key))
                        {
                            this.SizeOpisKonf.Remove(key);
                        }
                        this.SizeOpisKonf.Add(key, confData[i]);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(lockObj);
                        }
                    }
                }
            }
        }
        // Logs the table size from SizeConfSizeCount before the last stage.
        PelreVikMain.AddUserLogEntry(string.Format("Сформировано страиц for 34 том {0}", this.SizeConfSizeCount()));
        if (this.lstByteLastStateDev == null)
        {
            PelreVikMain.AddUserLogEntry(string.Format("FormAllEmptySizeConf_Plat-> lstByteLastStateDev.Count null", new object[0]));
        }
        else
        {
            PelreVikMain.AddUserLogEntry(string.Format("FormAllEmptySizeConf_Plat-> lstByteLastStateDev.Count {0}", this.lstByteLastStateDev.Count));
        }
        // The last stage runs when lstByteLastStateDev is null, is empty, or holds at least 7
        // items. A count from 1 to 6 skips it.
        if (((this.lstByteLastStateDev == null) || ((this.lstByteLastStateDev != null) && ((this.lstByteLastStateDev.Count >= 7) || (this.lstByteLastStateDev.Count == 0)))))
        {
            for (index = 0; index < 1; index++)
            {
                // This loop runs once and adds key 0x2201, with second argument 0x22 and length
                // 14.
                confData[index] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 0x22, (byte)(index + 1), 14, 0);
                object lockObj = null;
                uint key = (uint)(baseAddr[8] + ((long)(index + 1)));
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, confData[index]);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
            }
            index = 0;
            // Block 0x2300 gets 64 entries, keys 0x2301..0x2340 with length 0x20. They are built
            // here and inserted in the following loop.
            while (index < 0x40)
            {
                confData[index] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 0x23, (byte)(index + 1), 0x20, 0);
                index++;
            }
            index = 0;
            while (index < 0x40)
            {
                object lockObj = null;
                uint key = baseAddr[9] + ((uint)index) + 1;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObj = this.lockList, ref lockTaken);
                    if (this.SizeOpisKonf.ContainsKey(key))
                    {
                        this.SizeOpisKonf.Remove(key);
                    }
                    this.SizeOpisKonf.Add(key, confData[index]);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObj);
                    }
                }
                index++;
            }
        }
        PelreVikMain.AddUserLogEntry(string.Format("Сформировано страиц {0}", this.SizeConfSizeCount()));
    }
    catch (Exception exception)
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendFormat("{0}{1}FormAllEmptySizeConf(PU)->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
        builder.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", new object[] { exception.TargetSite, exception.Message, exception.Source, exception.TargetSite.DeclaringType, exception.StackTrace });
        PelreVikMain.AddUserLogEntry(builder.ToString());
    }
}

        /// <summary>
        /// Fills SizeOpisKonf from configuration data instead of placeholders, after calling
        /// SizeOpisKonfClear. If initConfSize is null or empty, it shows a message box, logs the
        /// same text and adds nothing. Otherwise each non-empty arrayInitConfigData[i][j] becomes
        /// an S_UNKNOWN entry with second argument i + 1 and third argument j + 1. srvdata,
        /// datetime, filename, AdrStrickedDevice and flagDo are only passed on to
        /// GetInitConfigData, and AdapterAdress is used only in the warning text.
        /// </summary>
        public void FormAllWriteSizeConf(CfgDataSet srvdata, string datetime, string filename, SortedList<ulong, List<byte>> AdrStrickedDevice, byte flagDo, ulong AdapterAdress)
        {
            // This call runs before the initConfSize check, so it has already run even when the
            // method exits early with a warning.
            this.SizeOpisKonfClear();
            try
            {
                if ((this.initConfSize == null) || (this.initConfSize.Count <= 0))
                {
                    String str = String.Format("Для устройства {0} не получены страницы конфигурации", GetString.FormingNameForNode(AdapterAdress, this.fullAddress, DevType));
                    // MessageBox.Show is modal and blocks the calling thread until the user
                    // presses OK.
                    MessageBox.Show(str, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    PelreVikMain.AddMessage(str);
                }
                else
                {
                    byte[][][] arrayInitConfigData = this.GetInitConfigData(srvdata, datetime, filename, AdrStrickedDevice, flagDo);
                    // A null result adds nothing. Null rows and null or zero-length page arrays
                    // are skipped one by one.
                    if (arrayInitConfigData != null)
                    {
                        for (int i = 0; i < arrayInitConfigData.Length; i++)
                        {
                            if (arrayInitConfigData[i] != null)
                            {
                                for (int j = 0; j < arrayInitConfigData[i].Length; j++)
                                {
                                    if ((arrayInitConfigData[i][j] != null) && (arrayInitConfigData[i][j].Length > 0))
                                    {
                                        // For example, i = 0 and j = 4 give key 0x105. Distinct
                                        // (i, j) pairs give distinct keys while j + 1 stays below
                                        // 0x100.
                                        uint key = (uint)(((i + 1) * 0x100) + (j + 1));
                                        // The length argument is the page array's length cast to
                                        // byte. A 40-byte page gives 40, but a length above 255
                                        // keeps only its low byte.
                                        SizeConf conf = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_UNKNOWN, (byte)(i + 1), (byte)(j + 1), (byte)arrayInitConfigData[i][j].Length, 0);
                                        conf.SetDataSize(arrayInitConfigData[i][j]);
                                        // Add is used without a prior removal. A duplicate key
                                        // would throw ArgumentException, which the catch below
                                        // logs, ending the loop at that point.
                                        this.SizeOpisKonf.Add(key, conf);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                PelreVikMain.AddException(exception);
            }
        }
        /// <summary>
        /// Метод возвращает длину листа SortedList[ulong, List[ChildrnDeviceFind]] testPoChildrt
        /// </summary>
        /// <returns>int</returns>
        public int TestPoChildrtCount()
        {
            // The count is read while holding lockTestPoChildrt and returned after the lock is
            // released, so it can change before the caller uses it.
            int count = 0;
            object lockObj = null;
            bool hasLock = false;
            try
            {
                Monitor.Enter(lockObj = this.lockTestPoChildrt, ref hasLock);
                count = this.testPoChildrt.Count();
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            return count;
        }
        /// <summary>
        /// Метод возвращает список по одному ключу
        /// </summary>
        /// <param name="key">ulong</param>
        /// <returns>List[ChildrnDeviceFind]</returns>
        public List<ChildrnDeviceFind> GetOneTestPoChildrt(ulong key)
        {
            // result stays null when the key is absent, so callers must handle null as no entry.
            List<ChildrnDeviceFind> result = null;
            object lockObj = null;
            bool hasLock = false;
            try
            {
                Monitor.Enter(lockObj = this.lockTestPoChildrt, ref hasLock);
                if (this.testPoChildrt.ContainsKey(key))
                {
                    this.testPoChildrt.TryGetValue(key, out result);
                }
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            return result;
        }
        /// <summary>
        /// Метод очищает лист SortedList[uint, byte[]] readConfSize 
        /// </summary>
        public void ReadSizeConfClear()
        {
            object lockObj = null;
            bool hasLock = false;
            try
            {
                // readConfSize shares lockReadList with errorVerifiConfSize, so this clear waits
                // for any operation on either map.
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                this.readConfSize.Clear();
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }
        /// <summary>
        /// Метод возвращает длину листа SortedList[uint, byte[]] readConfSize 
        /// </summary>
        /// <returns>int</returns>
        public int ReadSizeConfCount()
        {
            int count = 0;
            object lockObj = null;
            bool hasLock = false;
            try
            {
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                count = this.readConfSize.Count();
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            return count;
        }
        /// <summary>
        /// Метод добавляет или заменяет одну запись в SortedList[uint, byte[]] readConfSize
        /// </summary>
        /// <param name="key">uint</param>
        /// <param name="data">byte[]</param>
        public void ReadSizeConfChange(uint key, byte[] data)
        {
            object lockObj = null;
            bool hasLock = false;
            try
            {
                // Remove then add, so the latest data for a key replaces the earlier one.
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                if (this.readConfSize.ContainsKey(key))
                {
                    this.readConfSize.Remove(key);
                }
                this.readConfSize.Add(key, data);
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            // The log is written after the lock is released and shows the key in lowercase hex;
            // key 0x201 prints as 0x201.
            PelreVikMain.AddMessage(String.Format("ReadSizeConfChange (readConfSize) key 0x{0:x} ", key, ZBUS.StaticFunction.getDataText(data)));
        }

        /// <summary>
        /// Метод перезаписывает SortedList[uint, byte[]] readConfSize
        /// данными из SizeConfSize
        /// </summary>
        public void ReadSizeConfChangeAll()
        {
            // Rebuilds readConfSize as a copy of those SizeOpisKonf entries that are in state
            // S_SUCCESS with non-empty Data, under the same keys. The clear and each insertion
            // take lockReadList separately, not as one step. A null key array from GetKeyAll
            // leaves readConfSize empty.
            this.ReadSizeConfClear();
            uint[] keys = this.GetKeyAll();
            if (keys != null)
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    SizeConf ur = this.GetOneSizeConf(keys[i]);
                    // Entries in S_WAIT, S_UNKNOWN or any other state are skipped, as are
                    // successful entries whose Data is null or empty.
                    if ((ur != null) && (ur.State == PH_DRV_STATE_CONF_SIZE.S_SUCCESS))
                    {
                        if ((ur.Data != null) && (ur.Data.Length > 0))
                        {
                            this.ReadSizeConfChange(keys[i], ur.Data);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Метод возвращает одну запись из SortedList[uint, byte[]] readConfSize 
        /// </summary>
        /// <param name="key">uint</param>
        /// <returns>byte[]</returns>
        public byte[] GetOneReadConfSize(uint key)
        {
            // Returns null when the key is absent.
            byte[] result = null;
            object lockObj = null;
            bool hasLock = false;
            try
            {
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                if (this.readConfSize.ContainsKey(key))
                {
                    this.readConfSize.TryGetValue(key, out result);
                }
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            return result;
        }
        /// <summary>
        /// Метод возвращает все ключи из SortedList[uint, byte[]] readConfSize
        /// </summary>
        /// <returns>uint[]</returns>
        public uint[] GetReadConfKeyAll()
        {
            uint[] keys = null;
            uint count;
            object lockObj = null;
            bool hasLock = false;
            try
            {
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                // The count and the copy happen within one hold of the lock, so the array size
                // matches the keys copied. An empty map yields a zero-length array, not null.
                count = (uint)this.readConfSize.Count;
                keys = new uint[count];
                this.readConfSize.Keys.CopyTo(keys, 0);
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            return keys;
        }
        /// <summary>
        /// Метод очищает лист SortedList[uint, byte[]] errorVerifiConfSize 
        /// </summary>
        public void ErrorVerifiSizeConfClear()
        {
            object lockObj = null;
            bool hasLock = false;
            try
            {
                // errorVerifiConfSize is guarded by lockReadList, the same lock as readConfSize,
                // not by a lock of its own.
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                this.errorVerifiConfSize.Clear();
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }
        /// <summary>
        /// Метод возвращает длину листа SortedList[uint, byte[]] errorVerifiConfSize 
        /// </summary>
        /// <returns>int</returns>
        public int ErrorVerifiSizeConfCount()
        {
            int count = 0;
            object lockObj = null;
            bool hasLock = false;
            try
            {
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                count = this.errorVerifiConfSize.Count();
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            return count;
        }
        /// <summary>
        /// Метод добавляет или заменяет одну запись в SortedList[uint, byte[]] errorVerifiConfSize
        /// </summary>
        /// <param name="key">uint</param>
        /// <param name="data">byte[]</param>
        public void ErrorVerifiSizeConfChange(uint key, byte[] data)
        {
            // Replaces any existing entry for the key, like ReadSizeConfChange but without writing
            // a log message.
            object lockObj = null;
            bool hasLock = false;
            try
            {
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                if (this.errorVerifiConfSize.ContainsKey(key))
                {
                    this.errorVerifiConfSize.Remove(key);
                }
                this.errorVerifiConfSize.Add(key, data);
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }
        /// <summary>
        /// Метод возвращает все ключи из SortedList[uint, byte[]] errorVerifiConfSize
        /// </summary>
        /// <returns>uint[]</returns>
        public uint[] GetErrorVerifiConfSizeKeyAll()
        {
            uint[] keys = null;
            uint count;
            object lockObj = null;
            bool hasLock = false;
            try
            {
                // Same snapshot as GetReadConfKeyAll: the array is sized and filled within one
                // hold of the lock, and it has zero length when the map is empty.
                Monitor.Enter(lockObj = this.lockReadList, ref hasLock);
                count = (uint)this.errorVerifiConfSize.Count;
                keys = new uint[count];
                this.errorVerifiConfSize.Keys.CopyTo(keys, 0);
            }
            finally
            {
                if (hasLock)
                {
                    Monitor.Exit(lockObj);
                }
            }
            return keys;
        }

    }
}
