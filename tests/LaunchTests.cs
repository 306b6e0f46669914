using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// Each program starts the other from its menu.
    /// </summary>
    [Collection("Windows")]
    public class LaunchTests
    {
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

        private static int[] Running(string exe)
        {
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(p => p.All(char.IsDigit))
                .Where(p => { try { return File.ReadAllText("/proc/" + p + "/cmdline").Contains(exe); } catch (IOException) { return false; } })
                .Select(int.Parse).ToArray();
        }

        /// <summary>
        /// Runs the menu handler and tells whether it started a new process of the exe, which is
        /// then ended.
        /// </summary>
        private static bool Starts(Form form, string handler, string exe)
        {
            // The program's start command sets these; the started program inherits them.
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            Environment.SetEnvironmentVariable("MONO_PATH", Output);
            int[] before = Running(exe);
            Ui.Raise(form, handler);
            for (int i = 0; i < 100; i++)
            {
                int[] started = Running(exe).Except(before).ToArray();
                foreach (int pid in started) Process.GetProcessById(pid).Kill();
                if (started.Length > 0) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void CompareFilesStartsValvitiaFromTheCurrentFolder()
        {
            string current = Environment.CurrentDirectory;
            Ui ui = Ui.Run(u =>
            {
                CalroDor.MainForm form = new CalroDor.MainForm();
                form.Show();
                Environment.CurrentDirectory = Output;
                Assert.True(Starts(form, "menuItem4_Click", "ValvitiaShow.exe"));
                Environment.CurrentDirectory = Path.GetTempPath();
                Ui.Raise(form, "menuItem4_Click");
                form.Close();
            });
            Environment.CurrentDirectory = current;
            Assert.Equal("Valvitia: ValvitiaShow.exe missing", ui.Dialogs.Last());
        }

        /// <summary>
        /// Under the test run, the program's folder is the test host's, which holds no CalroDor.exe.
        /// </summary>
        [Fact]
        public void CompareFoldersSaysWhereCalroDorIsMissing()
        {
            Ui ui = Ui.Run(u =>
            {
                ValvitiaShow.MainForm form = new ValvitiaShow.MainForm();
                form.Show();
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "CalroDor.exe")));
                Ui.Raise(form, "menuItem5_Click");
                form.Close();
            });
            Assert.Equal("Valvitia: CalroDor.exe missing", ui.Dialogs.Last());
        }
    }
}
