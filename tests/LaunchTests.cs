using System;
using System.IO;
using System.Linq;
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

        /// <summary>
        /// Under the test run, the program's folder is the test host's, which holds no
        /// ValvitiaShow.exe; the current folder, which holds one, is not searched.
        /// </summary>
        [Fact]
        public void CompareFilesLooksForValvitiaInTheProgramsFolder()
        {
            string current = Environment.CurrentDirectory;
            Ui ui = Ui.Run(u =>
            {
                CalroDor.MainForm form = new CalroDor.MainForm();
                form.Show();
                Environment.CurrentDirectory = Output;
                Assert.True(File.Exists(Path.Combine(Output, "ValvitiaShow.exe")));
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "ValvitiaShow.exe")));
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
                Ui.Raise(form, "menuCompareFolders_Click");
                form.Close();
            });
            Assert.Equal("Valvitia: CalroDor.exe missing", ui.Dialogs.Last());
        }
    }
}
