/*
 * Reads WMI's Win32_ComputerSystem rows twice: once to test whether any row's manufacturer or
 * model matches a known virtualization product, and once to join every row's manufacturer and
 * model into one string, then prints both as "bool|names".
 */
using System;
using System.Linq;


namespace ConsoleApp1
{
    class Program
    {
        static void Main(string[] args)
        {
            Program program = new Program();
            // For one row with manufacturer ABC and model x1 that matches nothing, this prints
            // False|abc,x1.
            Console.Write(program.IsRunningInVM().ToString() + "|" + program.GetEnvironmentName());
        }

        private bool IsRunningInVM()
        {
            using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
            {
                    using (System.Management.ManagementObjectCollection items = searcher.Get())
                    {
                        foreach (System.Management.ManagementObject item in items)
                        {                           
                            string manufacturer = item["Manufacturer"].ToString().ToLower();
                            // Returns on the first matching row; the VirtualBox test is exact and
                            // case-sensitive, unlike the other model checks.
                            if ((manufacturer == "microsoft corporation" && item["Model"].ToString().ToUpperInvariant().Contains("VIRTUAL"))
                            || manufacturer.Contains("vmware")
                            || item["Model"].ToString() == "VirtualBox"
                            || item["Model"].ToString().ToLower().Contains("parallels")
                            || manufacturer.Contains("parallels"))
                                return true;
                        }
                    }
            }
            // Also reached when the query returns no rows.
            return false;
        }

        private string GetEnvironmentName()
        {
            using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
            {
                using (System.Management.ManagementObjectCollection items = searcher.Get())
                {
                    string allnames = "";
                    foreach (System.Management.ManagementObject item in items)
                    {
                        string oneName = item["Manufacturer"].ToString().ToLower() + "," + item["Model"].ToString();
                        // Pairs and their parts share the comma separator, so two rows give
                        // a,m1,b,m2.
                        if (allnames == "") { allnames = oneName; }
                        else { allnames = allnames + "," + oneName; }
                    }
                    // Empty when no rows came back.
                    return allnames;
                }
            }  
        }
    }
}
