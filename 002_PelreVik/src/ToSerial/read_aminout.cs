using System.Windows.Forms;
using System.Data;

using PelreVik;
using PelreVik.CfgDataSetTableAdapters;
using InitTableAdapters;
using TableDevices;
using prib;
using Log;

using MapRastr;
using ToSerial;

namespace ToSerial
{
    /// <summary>
    /// Класс для работы с сущностью "Выход" прибора "АМИ-01" (первое устройство с которым мы режем по результатам выбора в дереве устройств - первый выход АМИ-01)
    /// </summary>
    public partial class read_aminout
    {

        ToSerial.read_device Ins;
        SentDevices Sdev;
        SentZones Szon;
        DataTable TableAminSD;
        DataTable TableAminSZ;

        TableDevices.DevicesData cur_dev;
        // Ссылка на устройство в дереве устройств
        TreeNode tv;

        /// <summary>
        /// Adapter and table are created per instance, so each reader has its own copy of the
        /// module-zone data.
        /// </summary>
        TableAdapters.modules_zonesTableAdapter tmz_adap = new TableAdapters.modules_zonesTableAdapter();
        CfgDataSet.modules_zonesDataTable tmz = new CfgDataSet.modules_zonesDataTable();

        //-------------Tables----------------------------//
        // Таблица выходов с настройками для АМИ
        public CfgDataSet.ph_amout_ioDataTable tai;

        // Таблица зон, привязанных к выходам АМИ-о1
        public CfgDataSet.modules_zonesDataTable tmz1;

    }
}
