/*
 * Looks up the port name Windows records for a plug-and-play device and returns it without its
 * first three characters.
 */
using System;
using Microsoft.Win32;

namespace USB_COM
{
    class usb232info
    {
        public string get_info(string pnpid)
        {
            RegistryKey lm = Registry.LocalMachine;
            RegistryKey usb = lm.OpenSubKey("SYSTEM");
            usb = usb.OpenSubKey("CurrentControlSet");
            usb = usb.OpenSubKey("Enum");
            usb = usb.OpenSubKey(pnpid);
            usb = usb.OpenSubKey("Device Parameters");
            string s1 = (string)usb.GetValue("PortName");
            // For "COM12" this gives "12". A name shorter than four characters yields "?".
            if (s1.Length >= 4)
            {
                s1 = s1.Substring(3, s1.Length - 3);
            }
            else
            {
                s1 = "?";
            }
            return s1;
        }
    }
}
