/*
 * xUnit tests that drive CalroDor's MainForm through its controls and handlers, and that also test
 * FolderComparer directly. Each test builds fresh temporary folders with Folder and opens the
 * window through Start. It then checks file counts, traffic lights, progress, the summary and the
 * dialogs that appear. The expected dialog text is the application name, a colon and the message.
 * The trial tests set a stored first-run date before starting, and the expected day numbers follow
 * Lock's arithmetic on its 14-day trial.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalroDor;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// xUnit runs the tests of one named collection one after another, so tests that change the
    /// trial state never overlap.
    /// </summary>
    [Collection("Windows")]
    public class CalroDorTests
    {
        /// <summary>
        /// Makes a folder with the given files (relative path, content) and empty subfolders.
        /// </summary>
        private static string Folder(string[][] files, params string[] dirs)
        {
            // A random name under the temp folder gives each call a new, empty root, so two
            // folders never share files.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            // Empty subfolders still count as subfolders, as the count of 3 in
            // StartWithTwoFoldersShowsTheirCounts shows.
            foreach (string dir in dirs) Directory.CreateDirectory(Path.Combine(root, dir));
            foreach (string[] file in files)
            {
                // This creates the parent folder so that paths like "s/a.txt" can be written. For
                // a top-level file the parent is the root, which already exists, so the call does
                // nothing.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, file[0])));
                File.WriteAllText(Path.Combine(root, file[0]), file[1]);
            }
            return root;
        }

        private static string Same() { return Folder(new[] { new[] { "a.txt", "one" }, new[] { "b.txt", "two" } }); }

        /// <summary>
        /// Starts the window as Main does with two folders, past the trial check.
        /// </summary>
        private static MainForm Start(string folder1, string folder2)
        {
            MainForm form = new MainForm();
            form.Folder1 = folder1;
            form.Folder2 = folder2;
            Ui.Call(form, "CompareRefresh");
            form.Show();
            return form;
        }

        private static string Light(Form form, string what)
        {
            // Single throws unless exactly one of the three lights is visible, so every call also
            // checks that the lights are exclusive.
            return new[] { "Red", "Yellow", "Green" }.Single(c => Ui.Find<PictureBox>(form, "pict" + what + c).Visible);
        }

        [Fact]
        public void StartWithTwoFoldersShowsTheirCounts()
        {
            string one = Folder(new[] { new[] { "s/a.txt", "1" }, new[] { "b.txt", "2" } });
            string two = Folder(new[] { new[] { "s/a.txt", "1" }, new[] { "b.txt", "2" } }, "t", "u");
            Ui.Run(ui =>
            {
                MainForm form = Start(one, two);
                // Folder one has a.txt inside s plus b.txt, giving 2 files and 1 subfolder. Folder
                // two adds the empty t and u, giving 2 files and 3 subfolders. Files inside
                // subfolders are therefore counted.
                Assert.Equal(new[] { "2", "1", "2", "3" }, new[] { "txtNrFiles1", "txtNrSubDirs1", "txtNrFiles2", "txtNrSubDirs2" }
                    .Select(n => Ui.Find<TextBox>(form, n).Text));
                // The button stays enabled although the subfolder counts differ, 1 against 3,
                // because the file counts are both 2.
                Assert.True(Ui.Find<Button>(form, "btnCompareNow").Enabled);
                form.Close();
            });
        }

        [Fact]
        public void FolderThatDoesNotExistGivesTheComparersMessage()
        {
            string missing = Path.Combine(Path.GetTempPath(), "missing-" + Path.GetRandomFileName());
            Ui ui = Ui.Run(u => Start(Same(), missing).Close());
            Assert.Contains(ui.Dialogs, d => d.StartsWith("CalroDor Comparison: ") && d.Contains(Path.GetFileName(missing)));
            // Same() makes a new first folder, but the missing folder is the same one. The dialog
            // text after the prefix must equal the comparer's own ErrorMessage.
            Assert.Equal(new FolderComparer(Same(), missing).ErrorMessage, ui.Dialogs[0].Substring("CalroDor Comparison: ".Length));
        }

        [Fact]
        public void TrialFirstRunAndEvaluationKeepTheProgramOpen()
        {
            Trial.Start(null);
            Ui ui = Ui.Run(u =>
            {
                MainForm form = Start(Same(), Same());
                Assert.True(form.Visible);
                form.Close();
            });
            // The stored date must be today in yyyy-MM-dd, the format Lock.SaveFirstRunDate
            // writes.
            Assert.Contains("first day of a 14 days evaluation", ui.Dialogs.Single());
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Trial.Stored);

            Trial.Start(3);
            ui = Ui.Run(u =>
            {
                MainForm form = Start(Same(), Same());
                Assert.True(form.Visible);
                Assert.True(Ui.Find<Button>(form, "btnCompareNow").Enabled);
                form.Close();
            });
            // With a first-run date three days back, TrialRemaining is 14 - 3 = 11, and RegState
            // is Evaluation because 3 < 14.
            Assert.Contains("You are on day 11 of evaluation period", ui.Dialogs.Single());

            // A first-run date ahead of the clock, as after setting the clock back, keeps its date.
            Trial.Start(-3);
            string ahead = Trial.Stored;
            ui = Ui.Run(u => Start(Same(), Same()).Close());
            // DaysUsed is -3 here. TrialRemaining clamps it to 0 and gives 14, and RegState stays
            // Evaluation because -3 < 14.
            Assert.Contains("You are on day 14 of evaluation period", ui.Dialogs.Single());
            Assert.Equal(ahead, Trial.Stored);
        }

        [Fact]
        public void TrialExpiredClosesTheProgram()
        {
            // Fourteen days used is not below TrialDays, so RegState is FirstRunLimit, which the
            // program treats as expired.
            Trial.Start(14);
            MainForm form = new MainForm();
            // Mono throws from Show once Load has disposed the form; the program has ended by then.
            Ui ui = Ui.Run(u => Record.Exception(() => form.Show()));
            Assert.True(form.IsDisposed);
            Assert.Contains("Evaluation period is expired", ui.Dialogs.Single());
            // This puts the trial back to a first run so that later tests do not start expired.
            Trial.Start(null);
        }

        [Fact]
        public void TypedFoldersRefreshCountsAndUnequalCountsDisableCompare()
        {
            string three = Folder(new[] { new[] { "a", "1" }, new[] { "b", "2" }, new[] { "c", "3" } });
            string missing = Path.Combine(Path.GetTempPath(), "missing-" + Path.GetRandomFileName());
            Ui ui = Ui.Run(u =>
            {
                MainForm form = Start(Same(), Same());
                Button compare = Ui.Find<Button>(form, "btnCompareNow");
                Assert.True(compare.Enabled);
                TextBox path2 = Ui.Find<TextBox>(form, "txtPath2");
                path2.Text = three;
                // Setting Text alone does not refresh anything. The counts change only once the
                // Leave handler has run.
                Ui.Raise(form, "txtPath2_Leave");
                Assert.Equal("3", Ui.Find<TextBox>(form, "txtNrFiles2").Text);
                // Files now number 2 in folder one against 3 in folder two, and that mismatch
                // disables Compare.
                Assert.False(compare.Enabled);
                path2.Text = missing;
                Ui.Raise(form, "txtPath2_Leave");
                // A folder that does not exist empties the path box; the message is checked after
                // the run.
                Assert.Equal("", path2.Text);
                form.Close();
            });
            Assert.Equal("CalroDor Comparison: Specified directory does not exist.", ui.Dialogs.Last());
        }

        [Fact]
        public void CompareNowLightsEachCriterion()
        {
            string one = Folder(new[] { new[] { "a.txt", "same" }, new[] { "b.txt", "abc" }, new[] { "s/c.txt", "x" } });
            // The names differ in s/c.txt against s/d.txt. The sizes match pairwise: 4, 3 and 1
            // bytes. The content of b.txt differs: "abc" against "abd".
            string two = Folder(new[] { new[] { "a.txt", "same" }, new[] { "b.txt", "abd" }, new[] { "s/d.txt", "x" } });
            Ui.Run(ui =>
            {
                MainForm form = Start(one, two);
                // Before any comparison every light shows yellow.
                Assert.Equal(new[] { "Yellow", "Yellow", "Yellow" }, new[] { "Name", "Size", "Hash" }.Select(w => Light(form, w)));
                Ui.Find<Button>(form, "btnCompareNow").PerformClick();
                // Name is red and Size green; Hash is red only because of b.txt.
                Assert.Equal(new[] { "Red", "Green", "Red" }, new[] { "Name", "Size", "Hash" }.Select(w => Light(form, w)));
                // The progress bar ends at 3, one step for each file pair.
                Assert.Equal(3, Ui.Find<ProgressBar>(form, "progress1").Value);
                Assert.True(Ui.Find<Button>(form, "btnDifferences").Enabled);
                form.Close();
            });
        }

        [Fact]
        public void FileSummaryShowsTheDifferingFiles()
        {
            string one = Folder(new[] { new[] { "a.txt", "same" }, new[] { "b.txt", "abc" } });
            string two = Folder(new[] { new[] { "a.txt", "same" }, new[] { "c.txt", "abcd" } });
            string shown = null;
            Ui.Run(ui =>
            {
                ui.Answer = d => { if (d is FileSummary) shown = Ui.Find<TextBox>(d, "txtSummary").Text; };
                MainForm form = Start(one, two);
                Ui.Find<Button>(form, "btnCompareNow").PerformClick();
                Ui.Find<Button>(form, "btnDifferences").PerformClick();
                form.Close();
            });
            // Only the second pair, b.txt against c.txt, is listed. Its names differ, and "abc"
            // has 3 bytes against 4 for "abcd", so the content differs too. That gives NAME SIZE
            // HASH on one line ending in \r\n. The equal a.txt pair is left out.
            Assert.Equal(Path.Combine(one, "b.txt") + " <> " + Path.Combine(two, "c.txt") + ": NAME SIZE HASH\r\n", shown);
        }

        [Fact]
        public void ComparerFindsEachCriterionFailingAlone()
        {
            string baseline = Folder(new[] { new[] { "a.txt", "abc" } });
            // Each comparer differs from the baseline in one way only: the name, same-size
            // content, or extra content.
            FolderComparer name = new FolderComparer(baseline, Folder(new[] { new[] { "b.txt", "abc" } }));
            FolderComparer hash = new FolderComparer(baseline, Folder(new[] { new[] { "a.txt", "abd" } }));
            FolderComparer size = new FolderComparer(baseline, Folder(new[] { new[] { "a.txt", "abcd" } }));
            FolderComparer none = new FolderComparer(baseline, Folder(new[] { new[] { "a.txt", "abc" } }));
            int last = 0;
            foreach (FolderComparer fc in new[] { name, hash, size, none }) fc.CompareAll(p => last = p);
            Assert.Equal(new[] { false, true, true }, new[] { name.NameEquality, name.SizeEquality, name.HashEquality });
            Assert.Equal(new[] { true, true, false }, new[] { hash.NameEquality, hash.SizeEquality, hash.HashEquality });
            // Adding a byte changes the digest as well, so the size case also fails Hash.
            Assert.Equal(new[] { true, false, false }, new[] { size.NameEquality, size.SizeEquality, size.HashEquality });
            Assert.Equal(new[] { true, true, true }, new[] { none.NameEquality, none.SizeEquality, none.HashEquality });
            // When every criterion matches, the summary is empty.
            Assert.Equal("", none.Summary);
            // Each folder holds one file, so the last progress value reported is 1.
            Assert.Equal(1, last);
        }

        [Fact]
        public void RegisterRefusesATypedKey()
        {
            Ui ui = Ui.Run(u =>
            {
                // This answer types a key into the registration dialog before Register is pressed.
                // RegisterForm refuses every key.
                u.Answer = d => { if (d is LiteLock.RegisterForm) Ui.Find<TextBox>(d, "txtKey").Text = "1234-5678"; };
                MainForm form = Start(Same(), Same());
                Ui.Raise(form, "menuHelpRegister_Click");
                // After the refused key the program keeps running with Compare enabled.
                Assert.True(Ui.Find<Button>(form, "btnCompareNow").Enabled);
                form.Close();
            });
            Assert.Equal("CalroDor Comparison: The registration key is not valid.", ui.Dialogs.Last());
        }

        [Fact]
        public void AboutOpensAndExitEndsTheProgram()
        {
            Ui ui = Ui.Run(u =>
            {
                MainForm form = Start(Same(), Same());
                Ui.Raise(form, "menuItem3_Click");
                Ui.Raise(form, "menuItem1_Click");
                Assert.True(form.IsDisposed);
            });
            // About is the last dialog, so menuItem1_Click ends the program without showing one.
            Assert.StartsWith("About CalroDor: ", ui.Dialogs.Last());
        }
    }
}
