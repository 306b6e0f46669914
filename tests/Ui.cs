using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The window tests share one collection, so that they never run in parallel.
    /// </summary>
    [CollectionDefinition("Windows")]
    public class WindowsCollection : ICollectionFixture<Trial> { }

    /// <summary>
    /// Keeps the trial's stored date as it was before the tests, and lets each test start from
    /// the state it names.
    /// </summary>
    public class Trial : IDisposable
    {
        private const string KeyPath = @"Software\GarreZa Software\Valvitia";
        private readonly object saved = Read();

        public Trial()
        {
            Start(null);
        }

        private static object Read()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
                return key == null ? null : key.GetValue("FirstRunDate");
        }

        public static string Stored { get { return Read() as string; } }

        /// <summary>
        /// Sets the first-run date that many days back, or removes it when days is null.
        /// </summary>
        public static void Start(int? days)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                if (days == null) key.DeleteValue("FirstRunDate", false);
                else key.SetValue("FirstRunDate", DateTime.Today.AddDays(-days.Value).ToString("yyyy-MM-dd"));
            }
        }

        public void Dispose()
        {
            if (saved == null) Start(null);
            else using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath)) key.SetValue("FirstRunDate", saved);
        }
    }

    /// <summary>
    /// Runs a window test on a thread of its own, answering each dialog that the program opens
    /// as a user would: typing into it where the test says so, then pressing its default button.
    /// </summary>
    public class Ui
    {
        /// <summary>Each dialog seen, as "caption: text of its labels".</summary>
        public readonly List<string> Dialogs = new List<string>();
        /// <summary>Called with a dialog before it is answered.</summary>
        public Action<Form> Answer;
        /// <summary>Answer with the dialog's Cancel button instead of its default one.</summary>
        public bool Cancel;

        public static Ui Run(Action<Ui> body)
        {
            Ui ui = new Ui();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += delegate { ui.CloseDialogs(); };
                    timer.Start();
                    try { body(ui); }
                    catch (Exception e) { error = e; }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the window test did not finish");
            if (error != null) throw new Exception("window test failed", error);
            return ui;
        }

        private readonly List<Form> seen = new List<Form>();

        /// <summary>
        /// Answers the newest dialog once, then closes it if it is still open at the next tick.
        /// A button is pressed after the tick, so that a dialog it opens is answered in turn.
        /// </summary>
        private void CloseDialogs()
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null) return;
            if (seen.Contains(dialog))
            {
                dialog.Close();
                return;
            }
            seen.Add(dialog);
            string text = string.Join(" ", All(dialog).OfType<Label>().Select(l => l.Text));
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (message != null) text += message.GetValue(dialog);
            Dialogs.Add(dialog.Text + ": " + text);
            if (Answer != null) Answer(dialog);
            IButtonControl accept = Cancel ? dialog.CancelButton : dialog.AcceptButton;
            dialog.BeginInvoke(new Action(() => { if (accept != null) accept.PerformClick(); else dialog.Close(); }));
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c)) yield return child;
            }
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        /// <summary>Runs an event handler of the form, as its event would.</summary>
        public static void Raise(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }
    }
}
