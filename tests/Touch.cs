using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// Windows Forms under Mono wants one form at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Sends a finger's mouse events to a control, through the control's own handlers.</summary>
    static class Touch
    {
        static void Send(Control control, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        public static void Tap(Control control, int x, int y)
        {
            Drag(control, x, y, x, y);
        }

        /// <summary>With hold the finger rests before it lifts, so the list does not glide on.</summary>
        public static void Drag(Control control, int x, int y, int toX, int toY, bool hold = false)
        {
            Send(control, "OnMouseDown", x, y);
            if (toX != x || toY != y) Send(control, "OnMouseMove", toX, toY);
            if (hold) Send(control, "OnMouseMove", toX, toY);
            Send(control, "OnMouseUp", toX, toY);
        }
    }

    /// <summary>The data connections key in a registry of the tests' own, under a temporary MONO_REGISTRY_PATH.</summary>
    sealed class TestRegistry : IDisposable
    {
        public const string Connections = @"Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections";
        static readonly string Root = Path.Combine(Path.GetTempPath(), "DataController.Tests." + Guid.NewGuid());

        static TestRegistry()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Root);
        }

        /// <summary>Adds a connection subkey; Enabled is left out when null.</summary>
        public void Seed(string name, object enabled)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Connections + "\\" + name))
                if (enabled != null) key.SetValue("Enabled", enabled);
        }

        public object Enabled(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Connections + "\\" + name))
                return key.GetValue("Enabled");
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree("Comm", false);
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
        }
    }
}
