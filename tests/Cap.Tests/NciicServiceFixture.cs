using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Cap.Business.Components.NCIIC;

namespace Cap.Tests
{
    /// <summary>
    /// Runs the NCIIC stand-in (stubs/NciicService, built beside the tests) with its registry on
    /// port 18089, which App.config's NCIICServiceURL names, while the tests of a class run.
    /// </summary>
    public class NciicServiceFixture : IDisposable
    {
        private readonly Process service;

        public NciicServiceFixture()
        {
            // Under Mono the first call into System.Web's runtime (NciicInterface.LicenceFilePath
            // calls HostingEnvironment.MapPath) swaps in System.Web's configuration system, which
            // in the test AppDomain no longer reads App.config (mono/mono#20196): make that call
            // once here and put the previous systems back.
            FieldInfo manager = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo settings = typeof(ConfigurationSettings).GetField("config", BindingFlags.Static | BindingFlags.NonPublic);
            object managerSystem = manager.GetValue(null), settingsSystem = settings.GetValue(null);
            _ = new NciicInterface().LicenceFilePath;
            manager.SetValue(null, managerSystem);
            settings.SetValue(null, settingsSystem);

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            service = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "NciicService.exe") + "\" 18089 \"" + Path.Combine(dir, "registry.txt") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            service.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            service.Kill();
            service.Dispose();
        }
    }
}
