// Stand-in for HIDLib, the wrapper of USB HID button devices (foot switches, button boxes): no USB
// HID access here, so the devices "plugged in" are the lines of hidbuttons.txt in the program's
// folder. Written from the calls in this tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HIDLib
{
    /// <summary>
    /// Finds the button devices that are plugged in.
    /// </summary>
    public class HIDButtonManager
    {
        /// <summary>
        /// The devices of hidbuttons.txt in the program's folder; none when the file is missing.
        /// </summary>
        public HIDButtonDevice[] GetAvailableDevices()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hidbuttons.txt");
            if (!File.Exists(file))
            {
                return new HIDButtonDevice[0];
            }
            List<HIDButtonDevice> devices = new List<HIDButtonDevice>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(';');
                if (line.StartsWith("#") || parts.Length < 4)
                {
                    continue;
                }
                devices.Add(new HIDButtonDevice
                {
                    Name = parts[0],
                    VendorId = int.Parse(parts[1]),
                    ProductId = int.Parse(parts[2]),
                    ButtonList = parts[3].Split(',').Select(b => new HIDButtonConfig { Name = b.Trim() }).ToList()
                });
            }
            return devices.ToArray();
        }
    }

    /// <summary>
    /// One plugged-in device and its buttons.
    /// </summary>
    public class HIDButtonDevice
    {
        public string Name { get; set; }
        public int VendorId { get; set; }
        public int ProductId { get; set; }
        public List<HIDButtonConfig> ButtonList { get; set; }
    }

    /// <summary>
    /// One button of a device.
    /// </summary>
    public class HIDButtonConfig
    {
        public string Name { get; set; }
    }
}
