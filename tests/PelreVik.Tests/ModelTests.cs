using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;
using ZBUS;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    public class ModelTests
    {
        // Том сетевых настроек (file[6]) из tcp_ip: открытка 0 - IP, маска, шлюз нижнего уровня
        // и порты младшим байтом вперед; далее по два элемента по 15 байт (младший байт адреса,
        // IP, маска, шлюз), незанятый элемент заполнен 0xff до байта 30.
        [Fact]
        public void AddIPOpisTom_WritesRouterNetworkCards()
        {
            CfgDataSet ds = new CfgDataSet();
            AddDevice(ds, 5, DEVICES.PH_E_ROUTER);
            CfgDataSet.devicesRow child = AddDevice(ds, 0x503, DEVICES.PHE_E_PANEL);
            CfgDataSet.tcp_ipRow r = ds.tcp_ip.Newtcp_ipRow();
            r.address = 5;
            r.IpAdresDown = "192.168.1.10";
            r.MaskaDown = "255.255.255.0";
            r.ShlusDown = "192.168.1.1";
            r.PortIn = 0x1234;
            r.PortOut = 0x0102;
            ds.tcp_ip.Addtcp_ipRow(r);
            CfgDataSet.tcp_ipRow c = ds.tcp_ip.Newtcp_ipRow();
            c.address = 0x503;
            c.IPAdres = "10.0.0.3";
            c.Maska = "255.0.0.0";
            c.Shlus = "10.0.0.1";
            ds.tcp_ip.Addtcp_ipRow(c);

            byte[][][] file = new byte[8][][];
            string errors = "";
            bool isError = ZBUSBase.AddIPOpisTom(ds, 5, file, new List<CfgDataSet.devicesRow> { child }, ref errors);

            Assert.False(isError);
            Assert.Equal(new byte[] { 192, 168, 1, 10, 255, 255, 255, 0, 192, 168, 1, 1, 0x34, 0x12, 0x02, 0x01 }, file[6][0]);
            Assert.Equal(new byte[] { 3, 10, 0, 0, 3, 255, 0, 0, 0, 10, 0, 0, 1 }, file[6][1].Take(13).ToArray());
            for (int i = 15; i < 30; i++) Assert.Equal(0xff, file[6][1][i]);
            Assert.Null(file[6][2]);
        }

        // Чтение СБ с прибора: том 4 - по байту на зону, 32 зоны на открытку, открытка 2 начинается
        // с зоны 32. Пропускается только байт 0 открытки 1 (зоны 0 нет).
        [Fact]
        public void FormTableDown_Mapt_KeepsZone32FromByte0OfPage2()
        {
            CfgDataSet ds = new CfgDataSet();
            AddZone(ds, 32);
            AddZone(ds, 33);
            BaseDevice dev = new BaseDevice(0x105) { DevType = DEVICES.FEM_GAS };
            dev.ReadSizeConfChange(0x201, new byte[40]);
            byte[] page2 = new byte[32];
            page2[0] = page2[1] = (byte)NOTICES.FIRE_1;
            dev.ReadSizeConfChange(0x402, page2);

            dev.FormTableDown_Mapt(ds, 0, false);

            Assert.NotNull(ds.mapt_zones.FindBymapt_addresszone_number(0x105, 32));
            Assert.NotNull(ds.mapt_zones.FindBymapt_addresszone_number(0x105, 33));
        }

        // Текст извещения по коду и код по тексту - одна и та же пара
        [Fact]
        public void NoticeStringByCode_GivesTextOfSameCode()
        {
            foreach (NOTICES n in new[] { NOTICES.FAULT_POWER_FAIL, NOTICES.FAULT_WATER_GO })
                Assert.Equal(n, ZBUSBase.GetCodeByNoticeString(ZBUSBase.GetNoticeStringByCode(n)));
        }

        // Чтение адаптера RTU: открытка 0x302 битовой карты - устройства 33..64, тома устройства 33 с (4 + 32) * 256
        [Fact]
        public void FormTableDown_AdpRTU_TakesDeviceAddressFromBitmapPage()
        {
            CfgDataSet ds = new CfgDataSet();
            BaseDevice dev = new BaseDevice(0x602) { DevType = DEVICES.MODBUS_ADAPTER_RTU };
            byte[] map = new byte[32];
            map[0] = 1;
            dev.ReadSizeConfChange(0x302, map);
            byte[] head = new byte[32];
            head[0] = 7;
            dev.ReadSizeConfChange(0x2401, head);
            dev.ReadSizeConfChange(0x201, new byte[32]);

            dev.FormTableDown_AdpRTU(ds, 0, false);

            Assert.Equal(7, ds.modbus_rtu_devices.FindByaddressadapter_address(33, 0x602).zone);
            // зона устройства попадает в зоны, сохраняемые с прочитанным
            dev.SaveZoneFInStructFromReadSize(new StringBuilder(), 6, ds, ds);
            Assert.NotNull(ds.zones_f.FindBynumber(7));
            // прочитанный адаптер снова собирается в конфигурацию для записи
            Assert.NotNull(ZBUSBase.GetConfigAdapterRTU(ds, 0x602));
        }

        // Подключенные к концентратору: открытка 0x401 - тип устройства по младшему байту его адреса
        [Fact]
        public void GetChildrnList_RouterChildAddressIsItsSlot()
        {
            BaseDevice router = new BaseDevice(0x503) { DevType = DEVICES.PH_E_ROUTER };
            byte[] page = new byte[32];
            page[5] = (byte)DEVICES.PH_INPUT;
            router.ReadSizeConfChange(0x401, page);

            Assert.Equal(5, Assert.Single(router.GetChildrnList(false)).Adress);
        }

        // Копирование платы 5 из файла: сетевые строки платы 6 в целевых данных остаются
        [Fact]
        public void CopyOneDeviceData_Plat_KeepsIPRowsOfOtherPanel()
        {
            CfgDataSet source = new CfgDataSet();
            AddPanelC(source, 5);
            CfgDataSet target = new CfgDataSet();
            AddPanelC(target, 5);
            AddPanelC(target, 6);
            CfgDataSet.tcp_ipRow ip = target.tcp_ip.Newtcp_ipRow();
            ip.address = 6;
            target.tcp_ip.Addtcp_ipRow(ip);
            CfgDataSet.GroupSendIPRow grp = target.GroupSendIP.NewGroupSendIPRow();
            grp.address = 6;
            grp.IPValue = 1;
            target.GroupSendIP.AddGroupSendIPRow(grp);

            new BaseDevice(5) { DevType = DEVICES.PHE_C_PANEL }.CopyOneDeviceData_Plat(source, target);

            Assert.NotNull(target.tcp_ip.FindByaddress(6));
            Assert.Single(target.GroupSendIP.Select("address = 6"));
        }

        // Чтение АМ(в) с прибора: контрольная запись 0x301 - флаг, зона (2 байта), байт 3, текст с байта 4.
        [Fact]
        public void FormTableDown_AMI_ReadsControlTextAndAllInputs()
        {
            CfgDataSet ds = new CfgDataSet();
            BaseDevice dev = new BaseDevice(0x105) { DevType = DEVICES.PH_INPUT };
            for (uint k = 0x201; k <= 0x208; k++) if (k != 0x204) dev.ReadSizeConfChange(k, new byte[32]);
            dev.ReadSizeConfChange(0x301, new byte[] { 0, 5, 0, 0, (byte)'A', (byte)'B' });
            // вход 1 включен, зона 1, без текста
            dev.ReadSizeConfChange(0x201, new byte[] { 1, 0, 0, 0, 1, 0 });
            // вход 3 прибора версии 2: бит 5 - режим перегрузки, как его пишет GetConfigAmInput
            dev.ver = new VersijaPR { VersijaPrefix = 2 };
            dev.ReadSizeConfChange(0x203, new byte[] { 0x21, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0 });

            dev.FormTableDown_AMI(ds, 0, false);

            Assert.Equal("AB", ds.ph_amin.FindByaddress(0x105).textZone);
            Assert.Equal("", ds.ph_amin_io.Single(r => r.io_num == 1).text);
            Assert.True(ds.ph_amin_io.Single(r => r.io_num == 3).rejim_overload);
            // вход 4 не прочитан - выключен, остальные входы на месте
            Assert.Equal(8, ds.ph_amin_io.Count);
        }

        // Чтение АМ(сд) с прибора: 10 входов 0x201..0x20A и контрольная запись 0x301.
        [Fact]
        public void FormTableDown_AMI_CD_ReadsAllInputs()
        {
            CfgDataSet ds = new CfgDataSet();
            BaseDevice dev = new BaseDevice(0x105) { DevType = DEVICES.PH_INPUT_CD };
            for (uint k = 0x201; k <= 0x20A; k++) if (k != 0x204) dev.ReadSizeConfChange(k, new byte[32]);
            // короткая контрольная запись: флаг и тип контроля, без времени
            dev.ReadSizeConfChange(0x301, new byte[] { 1, 2, 38, 30 });
            // вход 1 с текстом "X", вход 2 без текста (зона с байта 10, текст с байта 12)
            dev.ReadSizeConfChange(0x201, new byte[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, (byte)'X' });
            dev.ReadSizeConfChange(0x202, new byte[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 0 });

            dev.FormTableDown_AMI_CD(ds, 0, false);

            Assert.Equal(2, ds.ph_aminCD_param.FindByaddress(0x105).typ_controlData);
            Assert.Equal("", ds.ph_amin_io.Single(r => r.io_num == 2).text);
            // вход 4 не прочитан - выключен, остальные входы на месте
            Assert.Equal(10, ds.ph_amin_io.Count);
        }

        // Чтение АМ(р) с прибора: выходы 1..8 в ключах 513..520, 32 байта, текст с байта 12.
        [Fact]
        public void FormTableDown_AMO_ReadsOutputs()
        {
            CfgDataSet ds = new CfgDataSet();
            BaseDevice dev = new BaseDevice(0x105) { DevType = DEVICES.PH_OUTPUT_RELAY };
            // выход 1 - запись короче разбираемых 11 байт
            dev.ReadSizeConfChange(513, new byte[] { 0, 0, (byte)NOTICES.FIRE_1 });
            // выход 2 - без текста, после текста модуля (ключ 1025, текст с байта 4)
            byte[] out2 = new byte[12];
            out2[2] = (byte)NOTICES.FIRE_1;
            dev.ReadSizeConfChange(514, out2);
            dev.ReadSizeConfChange(1025, new byte[] { 1, 0, 0, 0, (byte)'M' });

            dev.FormTableDown_AMO(ds, 0, false);

            Assert.Null(ds.ph_amout_io.FindByaddressio_num(0x105, 1));
            Assert.Equal("", ds.ph_amout_io.FindByaddressio_num(0x105, 2).text);
        }
    }
}
