using System.Collections.Generic;
using System.Management;

namespace Fireworks.FireKit
{
    /// <summary>
    /// Egy soros port neve ("COM27") és rövid leírása, ahogy a Windows eszközkezelője mutatja.
    /// </summary>
    public class COMPortInfo
    {
        public string Name { get; private set; }
        public string ShortDescription { get; private set; }

        /// <summary>
        /// A WMI Win32_PnPEntity felirataiból, pl. "Fireworks Device Port (COM27)", gyűjti ki a soros portokat.
        /// </summary>
        public static List<COMPortInfo> GetCOMPortsInfo()
        {
            List<COMPortInfo> Ports = new List<COMPortInfo>();

            using (ManagementObjectSearcher Searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_PnPEntity WHERE Caption LIKE '%(COM%)'"))
            {
                foreach (ManagementBaseObject Entity in Searcher.Get())
                {
                    string Caption = (string)Entity["Caption"];
                    int Start = Caption.LastIndexOf("(COM");

                    COMPortInfo Port = new COMPortInfo();
                    Port.Name = Caption.Substring(Start + 1, Caption.Length - Start - 2);
                    Port.ShortDescription = Caption.Substring(0, Start).Trim();
                    Ports.Add(Port);
                }
            }
            return Ports;
        }
    }
}
