/*
 * Holds the machines the program knows about. Each machine is built from one comma-separated text
 * record and identified by that record's first field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class MachineItem
    {

        /// <summary>
        /// This is the only way to set a machine's data, because every property is read-only.
        /// Calling it again overwrites every field.
        /// </summary>
        public void Machineexecute(string machine_id, string machine_name, string soft_ver, int country_type, string adr, int key_type, int sd_card, deviceoption option, string port_name)
        {
            portname = port_name;
            mc = machine_id;
            name = machine_name;
            softver = soft_ver;
            countrytype = country_type;
            address = adr;
            keyboardtype = key_type;
            sdcard = sd_card;
            mode = option;
        }

        public string PortName
        {
            get { return portname; }
        }

        public string Mc
        {
            get { return mc; }
        }

        public string Name
        {
            get { return name; }
        }

        public string SoftVer
        {
            get { return softver; }
        }

        public int CountryType
        {
            get { return countrytype; }
        }

        public string Address
        {
            get { return address; }
        }

        public int KeyBoardType
        {
            get { return keyboardtype; }
        }

        public int SdCard
        {
            get { return sdcard; }
        }
        public deviceoption Mode
        {
            get { return mode; }
        }

        string mc = "";
        string name = "";
        string softver = "";
        int countrytype = 0;
        string address = "";
        int keyboardtype = 0;
        int sdcard = 0;
        string portname = "";
        /// <summary>
        /// Mode stays doUDP until Machineexecute sets it.
        /// </summary>
        deviceoption mode = deviceoption.doUDP;
    }

    public class Machines : List<MachineItem>
    {
        /// <summary>
        /// Expects at least nine fields in this order: id, name, software version, country type,
        /// address, keyboard type, SD card, mode and port name. The fourth, sixth, seventh and
        /// eighth fields are parsed as base-10 integers, the eighth is cast to deviceoption, and
        /// any extra fields are ignored.
        /// </summary>
        public void AddMachine(string value)
        {
            string[] items = value.Split(',');
            MachineItem mc = IndexOf(items[0]);
            // A record whose id is already present is dropped, and the existing machine keeps its
            // old values.
            if (mc == null)
            {
                mc = new MachineItem();
                mc.Machineexecute(items[0], items[1], items[2], Convert.ToInt32(items[3], 10),
                    items[4], Convert.ToInt32(items[5], 10), Convert.ToInt32(items[6], 10),
                (deviceoption)Convert.ToInt32(items[7], 10), items[8]);
                base.Add(mc);
            }
        }

        /// <summary>
        /// Uses an exact, case-sensitive match on Mc and returns null when nothing matches.
        /// </summary>
        public MachineItem IndexOf(string mc)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Mc == mc)
                {
                    return this[i];
                }
            }
            return null;
        }
    }
}
