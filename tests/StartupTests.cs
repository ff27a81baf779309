/*
 * Runs Main on an STA thread and records the forms it opens, both normally and while the named
 * mutex is already held. A registry test checks that only a DWORD value of 1 makes
 * IsPolicyDisabled true.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Tests
{
    using Xunit;

    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, so the mutex and registry tests cannot
    /// overlap.
    /// </summary>
    [Collection("Startup")]
    public class StartupTests
    {
        // Main runs on an STA thread of its own: under Mono the mutex it closes stays held until that thread ends.
        private static List<Form> RunMain()
        {
            var opened = new List<Form>();
            // On idle, the handler records every open form and exits the message loop, letting
            // Main return.
            EventHandler idle = (s, e) => { foreach(Form form in Application.OpenForms) opened.Add(form); Application.Exit(); };
            Application.Idle += idle;
            // Invoke with a null target and null arguments requires Main to be static and
            // parameterless.
            var thread = new Thread(() => typeof(Startup).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Application.Idle -= idle;
            return opened;
        }

        [Fact]
        public void MainOpensTheMainForm()
        {
            Assert.IsType<MainForm>(Assert.Single(RunMain()));
        }

        [Fact]
        public void MainOpensNothingWhileAnotherInstanceHoldsTheMutex()
        {
            // The mutex is created already owned by this thread, and ReleaseMutex in the finally
            // must run on this same thread.
            var mutex = new Mutex(true, Strings.Decrypt(-1814391168));
            try { Assert.Empty(RunMain()); }
            finally { mutex.ReleaseMutex(); mutex.Close(); }
        }

        [Fact]
        public void PolicyDisablesOnlyForDword1()
        {
            string path = Strings.Decrypt(-1814390927), name = Strings.Decrypt(-1814391147);
            // This holds only while the key is absent; the finally deletes the key again.
            Assert.False(Startup.IsPolicyDisabled());
            try
            {
                using(RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                {
                    key.SetValue(name, 1, RegistryValueKind.DWord);
                    Assert.True(Startup.IsPolicyDisabled());
                    key.SetValue(name, 0, RegistryValueKind.DWord);
                    Assert.False(Startup.IsPolicyDisabled());
                    // A string "1" is not a DWORD, so it does not disable.
                    key.SetValue(name, "1");
                    Assert.False(Startup.IsPolicyDisabled());
                }
            }
            finally { Registry.LocalMachine.DeleteSubKeyTree(path); }
        }
    }
}
