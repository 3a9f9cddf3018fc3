// Stand-in for System.Management off Windows, where there is no WMI: a query of
// Win32_ComputerSystem is answered from this machine's DMI files, sys_vendor as "Manufacturer"
// and product_name as "Model", in /sys/class/dmi/id or the folder that WMI_DMI_DIR names.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection items = new ManagementObjectCollection();
            string dir = Environment.GetEnvironmentVariable("WMI_DMI_DIR") ?? "/sys/class/dmi/id";
            if (queryString.Contains("Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase) && Directory.Exists(dir))
            {
                items.Add(new ManagementObject
                {
                    ["Manufacturer"] = Read(Path.Combine(dir, "sys_vendor")),
                    ["Model"] = Read(Path.Combine(dir, "product_name"))
                });
            }
            return items;
        }

        private static string Read(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose() { }
    }

    public class ManagementObject : Dictionary<string, object>
    {
    }
}
