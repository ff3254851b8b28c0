using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik.Tests
{
    /// <summary>
    /// Общие помощники тестов: закрытые поля и обработчики окон, строки конфигурации, свободный порт, ответ окну-диалогу
    /// </summary>
    static class TestHelpers
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Поле окна (может быть объявлено в базовом окне)
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            Type t = o.GetType();
            FieldInfo fi = null;
            while (fi == null && t != null) { fi = t.GetField(name, Any); t = t.BaseType; }
            return (T)fi.GetValue(o);
        }

        /// <summary>
        /// Метод окна (может быть объявлен в базовом окне); без args - обработчик события (o, EventArgs.Empty)
        /// </summary>
        public static void Call(object o, string method, params object[] args)
        {
            if (args.Length == 0) args = new object[] { o, EventArgs.Empty };
            Type t = o.GetType();
            MethodInfo mi = null;
            while (mi == null && t != null)
            {
                mi = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                t = t.BaseType;
            }
            mi.Invoke(o, args);
        }

        public static CfgDataSet.devicesRow AddDevice(CfgDataSet data, ulong address, DEVICES type)
        {
            CfgDataSet.devicesRow dr = data.devices.NewdevicesRow();
            dr.address = address;
            dr.type = ZBUSBase.GetTypeStringByCodeP(type);
            dr.level_id = "";
            dr.NumPR = 0;
            dr.adapter_address = 0;
            dr.Description = "";
            data.devices.AdddevicesRow(dr);
            return dr;
        }

        /// <summary>
        /// Зона number с текстом "Зона number"
        /// </summary>
        public static void AddZone(CfgDataSet data, ushort number)
        {
            CfgDataSet.zones_fRow z = data.zones_f.Newzones_fRow();
            z.number = number;
            z.text = "Зона " + number;
            data.zones_f.Addzones_fRow(z);
        }

        /// <summary>
        /// Панель C (PHE0_C) по адресу address: строка devices и строка ph_panel с параметрами порта 1
        /// </summary>
        public static void AddPanelC(CfgDataSet data, ulong address)
        {
            AddDevice(data, address, DEVICES.PHE_C_PANEL);
            CfgDataSet.ph_panelRow pr = data.ph_panel.Newph_panelRow();
            pr.address = address;
            pr.modification = ZBUSBase.GetPHCBStringByTypeCode(PH_CB_TYPE.PHE0_C);
            pr.portNum1 = 0xFF; pr.modbusAdres1 = 1; pr.parity1 = 1; pr.rateFlag1 = 2; pr.stopBit1 = 0;
            pr.id1 = 0; pr.flagAnswer1 = 0; pr.offsetDataMaster1 = 10; pr.offsetDataSlave1 = 0;
            data.ph_panel.Addph_panelRow(pr);
        }

        public static int FreeUdpPort()
        {
            using (UdpClient u = new UdpClient(0))
                return ((IPEndPoint)u.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// Таймер: когда открыто окно, подходящее под match, вызывает act (once - только в первый раз)
        /// </summary>
        public static Timer WhenFormOpens(Func<Form, bool> match, Action<Form> act, bool once = true)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (f == null) return;
                if (once) t.Stop();
                act(f);
            };
            t.Start();
            return t;
        }
    }
}
