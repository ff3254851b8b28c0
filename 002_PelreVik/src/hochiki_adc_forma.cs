/*
 * HOCHIKI_EX_SAVE bundles four configuration tables. Its Clear leaves every one of them allocated
 * and empty: it creates any that are null and clears the rest. The form keeps the device data and
 * tree node passed to its constructor, and cur_dev is public so code that finds the open form can
 * read it.
 */
using System;
using System.Windows.Forms;
using PelreVik;
using PelreVik.CfgDataSetTableAdapters;
using System.Xml.Serialization;

[Serializable]
public struct HOCHIKI_EX_SAVE
{
    public CfgDataSet.pu_lcDataTable PU_LC;
    public CfgDataSet.unitest_deviceDataTable UNITEST_DEVICE;
    public CfgDataSet.unitest_ioDataTable UNITEST_IO;
    public CfgDataSet.unitest_zonesDataTable UNITEST_ZONES;

    /// <summary>
    /// td_data and ver are marked [NonSerialized], so runtime serialization of the struct skips
    /// them.
    /// </summary>
    [NonSerialized]
    public ushort td_data;
    [NonSerialized]
    public int ver;


    /// <summary>
    /// This is a struct method, so calling it on a copy allocates tables only in that copy, not in
    /// the HS field.
    /// </summary>
    public void Clear()
    {
        if (PU_LC == null)
        {
            PU_LC = new CfgDataSet.pu_lcDataTable();
        }
        else
        {
            PU_LC.Clear();
        }
        if (UNITEST_DEVICE == null)
        {
            UNITEST_DEVICE = new CfgDataSet.unitest_deviceDataTable();
        }
        else
        {
            UNITEST_DEVICE.Clear();
        }
        if (UNITEST_IO == null)
        {
            UNITEST_IO = new CfgDataSet.unitest_ioDataTable();
        }
        else
        {
            UNITEST_IO.Clear();
        }
        if (UNITEST_ZONES == null)
        {
            UNITEST_ZONES = new CfgDataSet.unitest_zonesDataTable();
        }
        else
        {
            UNITEST_ZONES.Clear();
        }

    }
}

public partial class hochiki_adc_forma : Form
{
    HOCHIKI_EX_SAVE HS;
    // Текущие данные для дерева и для того, кто будет сохранять
    public TableDevices.DevicesData cur_dev;
    // Ссылка на устройство в дереве устройств
    TreeNode tv;
    public hochiki_adc_forma(TableDevices.DevicesData cdev, TreeNode tn)
    {
        InitializeComponent();
        cur_dev = cdev;
        tv = tn;
    }
}
