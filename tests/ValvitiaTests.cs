/*
 * Drives the file comparison window through its menus and text boxes while Ui.Run answers each
 * dialog on a separate thread, then checks the shown sizes, dates, hashes and recorded dialog
 * texts. Start builds and activates the form the way the tests need, NewFile writes temporary
 * inputs, and Digest computes the expected hash text independently of the program.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using CSCryptoLib;
using ValvitiaShow;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// Sharing the Windows collection keeps these tests from running alongside the launch tests,
    /// and the Trial fixture puts back the stored trial date once they end.
    /// </summary>
    [Collection("Windows")]
    public class ValvitiaTests
    {
        /// <summary>
        /// Each call creates a new file with a random name in the temporary folder, so several
        /// files may hold identical content and still be told apart.
        /// </summary>
        private static string NewFile(string content)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// BitConverter writes bytes as upper-case pairs joined by hyphens; each hyphen becomes the
        /// divisor and the result is lowered, so bytes AB CD with divisor " " give "ab cd".
        /// </summary>
        private static string Digest(HashAlgorithm algo, string path, string divisor)
        {
            return BitConverter.ToString(algo.ComputeHash(File.ReadAllBytes(path))).Replace("-", divisor).ToLowerInvariant();
        }

        /// <summary>
        /// Starts the window as Main does with the given files, past the trial check, and
        /// activates it as the system does once it is shown.
        /// </summary>
        private static MainForm Start(string file1, string file2)
        {
            MainForm form = new MainForm();
            if (file1 != null) form.File1 = file1;
            if (file2 != null) form.File2 = file2;
            form.Show();
            // OnActivated is not public, so it is reached by reflection.
            Ui.Call(form, "OnActivated", EventArgs.Empty);
            return form;
        }

        private static string Text(Form form, string name) { return Ui.Find<TextBox>(form, name).Text; }

        private static bool Green(Form form, string name) { return Ui.Find<TextBox>(form, name).ForeColor == Color.LimeGreen; }

        [Fact]
        public void StartWithTwoFilesShowsPropertiesAndHashes()
        {
            // Each content is 11 characters long, so all three files have the same size while only
            // one and same have the same bytes.
            string one = NewFile("same size 1");
            string same = NewFile("same size 1");
            string two = NewFile("same size 2");
            Ui.Run(ui =>
            {
                MainForm form = Start(one, same);
                Assert.Equal(one, Text(form, "txtFileName"));
                Assert.Equal("11", Text(form, "txtFileSize"));
                Assert.Equal(File.GetLastWriteTime(same).ToString(), Text(form, "txtLastModifiedVS"));
                Assert.Equal(Digest(MD5.Create(), one, " "), Text(form, "txtPrimaryHash"));
                // The hash boxes are green only when both files hash alike, which holds for one
                // and same.
                Assert.True(Green(form, "txtPrimaryHashVS") && Green(form, "txtAltHash"));

                // Another content of the same size: only the equal size stays green.
                Ui.Find<TextBox>(form, "txtFileNameVS").Text = two;
                // Setting Text alone does not load the file; running the Leave handler does, as
                // when the user moves focus out of the box.
                Ui.Raise(form, "txtFileNameVS_Leave");
                Assert.Equal(Digest(SHA256.Create(), two, " "), Text(form, "txtAltHashVS"));
                Assert.True(Green(form, "txtFileSize") && Green(form, "txtFileSizeVS"));
                Assert.False(Green(form, "txtPrimaryHash") || Green(form, "txtAltHashVS"));
                form.Close();
            });
        }

        [Fact]
        public void TrialFirstUseStaysAndExpiredCloses()
        {
            // With no stored date the program treats this as the first day and writes today's
            // date.
            Trial.Start(null);
            Ui ui = Ui.Run(u =>
            {
                MainForm form = Start(null, null);
                Assert.True(form.Visible);
                form.Close();
            });
            Assert.Equal("Valvitia: This is the first day of a 14 days evaluation period. Please consider registering VALVITIA at http://www.software-vendor.example/valvitia/", ui.Dialogs.Single());
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Trial.Stored);

            // Twenty days back lies beyond the 14-day period named in the first-use message, so
            // the form must close itself while loading.
            Trial.Start(20);
            MainForm closed = new MainForm();
            // Mono throws from Show once Load has disposed the form; the program has ended by then.
            ui = Ui.Run(u => Record.Exception(() => closed.Show()));
            Assert.True(closed.IsDisposed);
            Assert.Contains("Evaluation period is expired", ui.Dialogs.Single());
            // Clearing the date again lets later tests start at first use.
            Trial.Start(null);
        }

        [Fact]
        public void TypedFileShowsItsPropertiesAndAMissingOneClearsThem()
        {
            // Three characters give a size of 3.
            string one = NewFile("abc");
            Ui ui = Ui.Run(u =>
            {
                MainForm form = Start(null, null);
                Ui.Find<TextBox>(form, "txtFileNameVS").Text = one;
                Ui.Raise(form, "txtFileNameVS_Leave");
                Assert.Equal("3", Text(form, "txtFileSizeVS"));
                Assert.Equal(Digest(MD5.Create(), one, " "), Text(form, "txtPrimaryHashVS"));
                // The missing name must clear all five properties and raise an error dialog.
                Ui.Find<TextBox>(form, "txtFileNameVS").Text = one + ".missing";
                Ui.Raise(form, "txtFileNameVS_Leave");
                Assert.Equal(new[] { "", "", "", "", "" }, new[] { "txtFileNameVS", "txtFileSizeVS", "txtLastAccessVS", "txtLastModifiedVS", "txtCreationDateVS" }
                    .Select(n => Text(form, n)));
                form.Close();
            });
            Assert.Equal("Valvitia: Specified file does not exist!", ui.Dialogs.Last());
        }

        [Fact]
        public void OptionsChangeAlgorithmsAndSeparatorAndCancelChangesNothing()
        {
            string one = NewFile("abc");
            string two = NewFile("abc");
            Ui.Run(ui =>
            {
                // The answer edits only the options dialog; other dialogs are answered unchanged.
                ui.Answer = d =>
                {
                    if (!(d is OptionsForm)) return;
                    Ui.Find<ComboBox>(d, "cmbPrimary").SelectedItem = SupportedHashAlgo.SHA1;
                    Ui.Find<ComboBox>(d, "cmbAlternative").SelectedItem = SupportedHashAlgo.None;
                    Ui.Find<RadioButton>(d, "rbBacktick").Checked = true;
                };
                MainForm form = Start(one, two);
                // Cancel makes Ui press the dialog's Cancel button, so the MD5 and SHA256 choices
                // and the space divisor must stay.
                ui.Cancel = true;
                Ui.Raise(form, "menuOptions_Click");
                Assert.Equal("MD5", Ui.Find<Label>(form, "lblPrimaryVS").Text);
                Assert.Equal(Digest(SHA256.Create(), two, " "), Text(form, "txtAltHashVS"));

                // Now the default button confirms SHA1, no alternative hash and the backtick
                // divisor.
                ui.Cancel = false;
                Ui.Raise(form, "menuOptions_Click");
                Assert.Equal(new[] { "SHA1", "SHA1", "None", "None" }, new[] { "lblPrimary", "lblPrimaryVS", "lblAltHash", "lblAltHashVS" }
                    .Select(n => Ui.Find<Label>(form, n).Text));
                Assert.Equal(Digest(SHA1.Create(), one, "`"), Text(form, "txtPrimaryHash"));
                Assert.Equal(Digest(SHA1.Create(), two, "`"), Text(form, "txtPrimaryHashVS"));
                Assert.Equal("", Text(form, "txtAltHash"));
                Assert.Equal("", Text(form, "txtAltHashVS"));
                form.Close();
            });
        }

        [Fact]
        public void RegisterRefusesATypedKey()
        {
            Ui ui = Ui.Run(u =>
            {
                // The typed key should be refused, and that refusal is the last dialog recorded.
                u.Answer = d => { if (d is LiteLock.RegisterForm) Ui.Find<TextBox>(d, "txtKey").Text = "1234-5678"; };
                MainForm form = Start(null, null);
                Ui.Raise(form, "menuHelpRegister_Click");
                form.Close();
            });
            Assert.Equal("Valvitia: The registration key is not valid.", ui.Dialogs.Last());
        }

        [Fact]
        public void AboutOpensAndExitEndsTheProgram()
        {
            Ui ui = Ui.Run(u =>
            {
                MainForm form = Start(null, null);
                // The About dialog is answered by the timer and recorded before Exit runs.
                Ui.Raise(form, "menuItem4_Click");
                Ui.Raise(form, "menuExit_Click");
                Assert.True(form.IsDisposed);
            });
            Assert.StartsWith("About Valvitia: ", ui.Dialogs.Last());
        }
    }
}
