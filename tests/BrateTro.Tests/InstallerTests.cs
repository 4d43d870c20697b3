/*
 * Tests the uninstall step of InstallComponent's MyInstaller end to end. Each test builds a
 * temporary install folder with a nested subfolder and writes its path to the Path value under
 * HKEY_CLASSES_ROOT\BrateTro.PlatForm. It then runs installutil /u under Mono and answers the
 * confirmation dialog through xdotool. The assertions check which items remain at both levels.
 * Dispose clears the immutable flag first, since a chattr +i file would make the recursive delete
 * fail.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using InstallComponent;
using Microsoft.Win32;
using Xunit;

namespace BrateTro.Tests
{
    /// <summary>
    /// Runs Mono's installutil /u on InstallComponent.dll, as its host runs it, and answers the
    /// dialog with xdotool; needs the test command's Xvfb display, and root for chattr, which
    /// makes a listed file undeletable.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own GUID-named
        /// folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "install-" + Guid.NewGuid().ToString("N"));
        private readonly string sub;

        public InstallerTests()
        {
            sub = Path.Combine(root, "学习云");
            // Both levels get the same listed items, while notes.txt is added only at the root as
            // an item the uninstall is expected to keep.
            foreach (string dir in new[] { root, sub })
            {
                Directory.CreateDirectory(Path.Combine(dir, "main", "res"));
                File.WriteAllText(Path.Combine(dir, "main", "res", "a.txt"), "a");
                Directory.CreateDirectory(Path.Combine(dir, "plantimg"));
                File.WriteAllText(Path.Combine(dir, "Common.dll"), "x");
                File.WriteAllText(Path.Combine(dir, "stdole.dll"), "x");
            }
            File.WriteAllText(Path.Combine(root, "notes.txt"), "kept");
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("BrateTro.PlatForm"))
            {
                key.SetValue("Path", root);
            }
        }

        public void Dispose()
        {
            Run("chattr", "-R -i \"" + root + "\"");
            Registry.ClassesRoot.DeleteSubKeyTree("BrateTro.PlatForm", false);
            Directory.Delete(root, true);
        }

        private static string Run(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// Runs the uninstall and presses the dialog's Yes (Return) or clicks its No.
        /// </summary>
        private void Uninstall(bool yes)
        {
            // MONO_IOMAP=all makes Mono's file access ignore case and accept backslash separators.
            ProcessStartInfo info = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe /u \"" + typeof(MyInstaller).Assembly.Location + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetTempPath()
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process installutil = Process.Start(info))
            {
                string button = "";
                // Polls up to 60 times at 500 ms, about 30 seconds, for a visible window named
                // exactly Yes or No; empty output means none has appeared yet.
                for (int i = 0; i < 60 && button == ""; i++)
                {
                    Thread.Sleep(500);
                    button = Run("xdotool", "search --onlyvisible --name " + (yes ? "^Yes$" : "^No$"));
                }
                Assert.NotEqual("", button);
                // Yes is answered with Return, which relies on Yes having focus; No is clicked at
                // offset 5,5 inside the first window id found.
                Run("xdotool", yes ? "key Return" : "mousemove --window " + button.Split('\n')[0] + " 5 5 click 1");
                // WaitForExit(60000) returns false on timeout, so a hung installutil fails the
                // test instead of blocking it.
                Assert.True(installutil.WaitForExit(60000));
            }
        }

        [Fact]
        public void Yes_removes_the_listed_items_at_both_levels_and_keeps_the_rest()
        {
            // A listed file that cannot be deleted stays, and the items after it still go.
            string locked = Path.Combine(root, "Interop.WMPLib.dll");
            // The immutable flag makes deletion of this listed file fail even as root.
            File.WriteAllText(locked, "x");
            Run("chattr", "+i \"" + locked + "\"");
            Uninstall(true);
            Assert.True(File.Exists(locked));
            foreach (string dir in new[] { root, sub })
            {
                Assert.False(Directory.Exists(Path.Combine(dir, "main")));
                Assert.False(Directory.Exists(Path.Combine(dir, "plantimg")));
                Assert.False(File.Exists(Path.Combine(dir, "Common.dll")));
                Assert.False(File.Exists(Path.Combine(dir, "stdole.dll")));
            }
            Assert.True(File.Exists(Path.Combine(root, "notes.txt")));
        }

        [Fact]
        public void No_removes_nothing()
        {
            Uninstall(false);
            Assert.True(File.Exists(Path.Combine(root, "main", "res", "a.txt")));
            Assert.True(File.Exists(Path.Combine(sub, "Common.dll")));
            Assert.True(Directory.Exists(Path.Combine(sub, "plantimg")));
        }
    }
}
