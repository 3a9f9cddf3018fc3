using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ConsoleApp1.Tests
{
    public class ProgramTests
    {
        // Runs the program's own Main with WMI_DMI_DIR at dir and returns what it printed.
        private static string Run(string dir)
        {
            Environment.SetEnvironmentVariable("WMI_DMI_DIR", dir);
            StringWriter output = new StringWriter();
            // Console output and the environment variable are process-wide, so these tests rely on
            // xUnit running one class's tests in sequence.
            Console.SetOut(output);
            Assembly.Load("ConsoleApp1").EntryPoint.Invoke(null, new object[] { new string[0] });
            return output.ToString();
        }

        [Theory]
        [InlineData("Microsoft Corporation", "Virtual Machine", "True|microsoft corporation,Virtual Machine")]
        [InlineData("VMware, Inc.", "VMware Virtual Platform", "True|vmware, inc.,VMware Virtual Platform")]
        [InlineData("innotek GmbH", "VirtualBox", "True|innotek gmbh,VirtualBox")]
        [InlineData("Apple Inc.", "Parallels ARM Virtual Machine", "True|apple inc.,Parallels ARM Virtual Machine")]
        [InlineData("Parallels International GmbH.", "Virtual Platform", "True|parallels international gmbh.,Virtual Platform")]
        [InlineData("Microsoft Corporation", "Surface Pro", "False|microsoft corporation,Surface Pro")]
        [InlineData("innotek GmbH", "virtualbox", "False|innotek gmbh,virtualbox")]
        [InlineData("Dell Inc.", "OptiPlex 7090", "False|dell inc.,OptiPlex 7090")]
        public void PrintsVerdictAndName(string vendor, string product, string expected)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            // The expected strings lack this newline, so the program must trim it.
            File.WriteAllText(Path.Combine(dir, "sys_vendor"), vendor + "\n");
            File.WriteAllText(Path.Combine(dir, "product_name"), product + "\n");
            Assert.Equal(expected, Run(dir));
        }

        [Fact]
        public void NoInstancePrintsFalseAndEmptyName()
        {
            // This random directory is never created, so no DMI files exist.
            Assert.Equal("False|", Run(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        }
    }
}
