using System;
using System.IO;
using System.Reflection;

namespace ElleDex.Tests
{
    // Runs xunit's console runner inside this exe: mono ElleDex.Tests.exe ElleDex.Tests.exe -noappdomain
    public static class RunTests
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Assembly runner = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xunit.console.exe"));
            return (int)runner.EntryPoint.Invoke(null, new object[] { args });
        }
    }
}
