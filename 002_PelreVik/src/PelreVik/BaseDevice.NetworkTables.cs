using System;
using System.Collections.Generic;
using ZBUS;

namespace PelreVik
{
    public partial class BaseDevice
    {
        /// <summary>
        /// Перегрузка прочитанной конфигурации концентратора (ЦУ) в таблицы: запись устройства.
        /// Старая запись удаляется вызывающим (ReadWriteForm.FormTableDown).
        /// </summary>
        public void FormTableDown_Cu(CfgDataSet target, byte adapterAdres, bool fromSizeConf)
        {
            try
            {
                CreateNewDevice(target, adapterAdres, ver, null);
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }

        /// <summary>
        /// Сетевые настройки платы (ПО) и устройств ее сети из тома 7, после того как все
        /// устройства devList размещены в target
        /// </summary>
        public void FormTableDownPlat(CfgDataSet target, byte adapterAdres, bool fromSizeConf, List<BaseDevice> devList)
        {
            FormTableDownIP(target, devList);
        }

        /// <summary>
        /// Сетевые настройки концентратора (ЦУ) и подключенных к нему устройств из тома 7
        /// </summary>
        public void FormTableDownCu(CfgDataSet target, bool fromSizeConf, List<BaseDevice> devList)
        {
            FormTableDownIP(target, devList);
        }

        /// <summary>
        /// Том 7 (обратно ZBUSBase.AddIPOpisTom): страница 1 - IP, маска, шлюз нижнего уровня и
        /// порты (младший байт первый) самого устройства; страницы 2.. - по два элемента по 15
        /// байт: младший байт адреса, IP, маска, шлюз, порт; страница 34 - сервисный и смежный IP.
        /// Строки tcp_ip создаются только для устройств, запись которых уже есть в target.
        /// </summary>
        private void FormTableDownIP(CfgDataSet target, List<BaseDevice> devList)
        {
            try
            {
                CfgDataSet.tcp_ipRow tcprow;
                byte[] data = GetOneReadConfSize(7 * 256 + 1);
                if (data != null && data.Length >= 16 && target.devices.FindByaddress(FullAdress) != null)
                {
                    tcprow = GetTcpIpRow(target, FullAdress);
                    tcprow.IpAdresDown = IPText(data, 0);
                    tcprow.MaskaDown = IPText(data, 4);
                    tcprow.ShlusDown = IPText(data, 8);
                    tcprow.PortIn = data[12] + data[13] * 256;
                    tcprow.PortOut = (ulong)(data[14] + data[15] * 256);
                    data = GetOneReadConfSize(7 * 256 + 34);
                    if (data != null && data.Length >= 8)
                    {
                        tcprow.IPServiseAdres = IPText(data, 0);
                        tcprow.AdjacentIP = IPText(data, 4);
                    }
                    target.tcp_ip.AcceptChanges();
                }
                // адреса устройств в элементах - младший байт под данным концентратором, для
                // платы - адрес верхнего уровня
                ulong baseAdr = GetString.isCuType(DevType) ? FullAdress << 8 : 0;
                for (uint page = 2; page < 34; page++)
                {
                    data = GetOneReadConfSize(7 * 256 + page);
                    if (data == null) continue;
                    for (int k = 0; k + 15 <= data.Length; k += 15)
                    {
                        if (data[k] == 0xff) continue;
                        ulong adr = baseAdr + data[k];
                        if (devList == null || !devList.Exists(x => x.FullAdress == adr) || target.devices.FindByaddress(adr) == null)
                            continue;
                        tcprow = GetTcpIpRow(target, adr);
                        tcprow.IPAdres = IPText(data, k + 1);
                        tcprow.Maska = IPText(data, k + 5);
                        tcprow.Shlus = IPText(data, k + 9);
                        tcprow.PortIn = data[k + 13] + data[k + 14] * 256;
                        target.tcp_ip.AcceptChanges();
                    }
                }
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }

        private static CfgDataSet.tcp_ipRow GetTcpIpRow(CfgDataSet target, ulong adr)
        {
            CfgDataSet.tcp_ipRow row = target.tcp_ip.FindByaddress(adr);
            if (row == null)
            {
                row = target.tcp_ip.Newtcp_ipRow();
                row.address = adr;
                target.tcp_ip.Addtcp_ipRow(row);
            }
            return row;
        }

        private static string IPText(byte[] data, int index)
        {
            return string.Format("{0}.{1}.{2}.{3}", data[index], data[index + 1], data[index + 2], data[index + 3]);
        }
    }
}
