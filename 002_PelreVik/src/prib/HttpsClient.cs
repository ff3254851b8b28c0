/*
 * Finds open device forms whose device address equals a given IPv4 value. IsThisADCLoaded walks
 * Application.OpenForms and picks forms by their Name property. For each, it reads the cur_dev
 * field by reflection, parses the address part of netid and compares it with the argument. On a
 * match it stores the form in fx or fadc and calls get_var on it.
 */
using Log;
using System;
using System.Data;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using TableDevices;
using System.Security.Cryptography.X509Certificates;
using PelreVik.CfgDataSetTableAdapters;
using InitTableAdapters;
using System.ComponentModel.Design;

namespace prib
{
    /// <summary>
    /// Each successful lookup overwrites one of the two static form references, so they hold the
    /// last form of each kind that matched.
    /// </summary>
    public static class HttpsClient
    {
        // Глобальная переменная, передающая информацию с формы АДС-исполнительного
        private static hochiki_adc_forma fx;
        // Глобальная переменная для той же цели для АДС-основного
        private static tabADS_forma fadc;

        /// <summary>
        /// Проверяет, загружена ли форма с АДС с ip = ADC_ip списка запущенных форм.
        /// </summary>
        /// <param name="ip">IP адрес АДС</param>
        private static bool IsThisADCLoaded(UInt32 ip)
        {
            ls.LogMessage("In IsThisADCLoaded");
            bool result = false;
            // Only forms open in this process are checked, so a closed form is never found even if
            // its device matches.
            FormCollection fc = Application.OpenForms;
            ls.LogMessage(string.Format("foreach started"));
            foreach (Form frm in fc)
            {
                ls.LogMessage(string.Format("In foreach"));
                //iterate through
                if (frm.Name == "hochiki_adc_forma")
                {
                    ls.LogMessage(string.Format("{0}", frm.GetType().GetField("cur_dev").GetValue(frm)));
                    string ttt = "Unicode ИСП";
                    bool found1 = ttt.StartsWith("Unicode ИСП");
                    if (found1 == true)
                    {
                        ls.LogMessage("Unicode find");
                        hochiki_adc_forma hf = (hochiki_adc_forma)frm;

                        int pos = ((TableDevices.DevicesData)frm.GetType().GetField("cur_dev").GetValue(hf)).netid.IndexOf(":");
                        UInt32 ip1 = 0;
                        if (pos != -1)
                        {
                            string ips2 = ((TableDevices.DevicesData)frm.GetType().GetField("cur_dev").GetValue(hf)).netid.Substring(0, pos);
                            // IPAddress.Parse throws on text that is not an address, and because
                            // this is outside the try block, such an exception leaves the method.
                            // The mask keeps the low 32 bits of Address for the comparison with
                            // ip.
                            ip1 = (UInt32)(IPAddress.Parse(ips2).Address) & 0xFFFFFFFF;
                        }
                        else
                        {
                            ip1 = (UInt32)(IPAddress.Parse(((TableDevices.DevicesData)frm.GetType().GetField("cur_dev").GetValue(hf)).netid).Address) & 0xFFFFFFFF;
                        }
                        // Several open forms can match, and each match overwrites fx, so the last
                        // one in OpenForms order remains.
                        if (ip == ip1)
                        {
                            result = true;
                            ls.LogMessage("Next try catch");
                            // The try covers only storing the form and calling get_var. An
                            // exception there is caught, the loop continues, and result stays
                            // true.
                            try
                            {
                                fx = hf;
                                ls.LogMessage("First var");
                                fx.get_var();
                            }
                            catch (Exception exc)
                            {
                                ls.LogMessage("Error:" + exc.ToString());
                            }
                        }
                    }
                    else
                    {
                        ls.LogMessage("Unicode dont find");
                        ls.LogMessage(string.Format("tname: {0}", ttt));
                    }
                    // This skips the tabADS_forma test, since one form has only one Name.
                    continue;
                }
                if (frm.Name == "tabADS_forma")
                {
                    string ttt = "Unicode АДС";
                    bool found2 = ttt.StartsWith("Unicode АДС");
                    if (found2 == true)
                    {
                        ls.LogMessage("Unicode ADScontrol find");
                        tabADS_forma tf = (tabADS_forma)frm;

                        int pos = ((TableDevices.DevicesData)frm.GetType().GetField("cur_dev").GetValue(tf)).netid.IndexOf(":");
                        UInt32 ip1;
                        if (pos != -1)
                        {
                            string ips4 = ((TableDevices.DevicesData)frm.GetType().GetField("cur_dev").GetValue(tf)).netid.Substring(0, pos);
                            ip1 = (UInt32)(IPAddress.Parse(ips4).Address) & 0xFFFFFFFF;
                        }
                        else
                        {
                            ip1 = (UInt32)(IPAddress.Parse(((TableDevices.DevicesData)frm.GetType().GetField("cur_dev").GetValue(tf)).netid).Address) & 0xFFFFFFFF;

                        }
                        if (ip == ip1)
                        {
                            result = true;
                            ls.LogMessage("Second try catch");
                            try
                            {
                                fadc = tf;
                                ls.LogMessage("Second var");
                                fadc.get_var();
                            }
                            catch (Exception excwpt)
                            {
                                ls.LogMessage("Error:" + excwpt.ToString());
                            }
                        }
                    }
                    else
                    {
                        ls.LogMessage("Unicode dont find");
                        ls.LogMessage(string.Format("tname: {0}", ttt));
                    }
                    continue;
                }
            }
            ls.LogMessage(string.Format("Foreach ended(IsThisADCLoaded), res:{0}", result));
            // True means at least one open form of either kind has its device at ip, even if
            // get_var then threw.
            return result;
        }
    }
}
