// Stand-in for the LiteLock licence and trial library, which can't be had. It keeps the first-run
// date in the current user's registry and never reports the program as registered: no key is
// accepted, so the 14-day trial stays in force.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LiteLock
{
    /// <summary>
    /// Licence states. CalroDor and Valvitia name the same states differently; each pair is one value.
    /// </summary>
    public enum RegistrationState
    {
        Registered, FirstRun, FirstRunRegLimit, FirstRunLimit, Evaluation,
        RegistrationDisabled = Registered, FirstUse = FirstRun, KeyNotPresent = FirstRunRegLimit,
        KeyExpired = FirstRunLimit, TrialVersion = Evaluation
    }

    /// <summary>
    /// Trial check kept under HKEY_CURRENT_USER\Software\keyPath.
    /// </summary>
    public class Lock
    {
        public const int TrialDays = 14;
        private const string DateValue = "FirstRunDate";
        private readonly string keyPath;

        public Lock(string keyPath)
        {
            this.keyPath = @"Software\" + keyPath;
        }

        /// <summary>
        /// Whole days since the stored first-run date, or null while none is stored.
        /// </summary>
        private int? DaysUsed
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
                {
                    string stored = key == null ? null : key.GetValue(DateValue) as string;
                    if (stored == null) return null;
                    DateTime first = DateTime.ParseExact(stored, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    return (int)(DateTime.Today - first).TotalDays;
                }
            }
        }

        public RegistrationState RegState
        {
            get
            {
                int? days = DaysUsed;
                if (days == null) return RegistrationState.FirstRun;
                return days < TrialDays ? RegistrationState.Evaluation : RegistrationState.FirstRunLimit;
            }
        }

        /// <summary>
        /// Days left in the trial.
        /// </summary>
        public short TrialRemaining
        {
            get { return (short)Math.Max(0, TrialDays - Math.Max(0, DaysUsed ?? 0)); }
        }

        public void SaveFirstRunDate()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                key.SetValue(DateValue, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// Shows a licence message with an OK button.
    /// </summary>
    public class RegistrationDialog : Form
    {
        public RegistrationDialog(string application, string message)
        {
            Text = application;
            ClientSize = new Size(400, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label { Text = message, Location = new Point(12, 12), Size = new Size(376, 56) };
            Button ok = new Button { Text = "OK", Name = "btnOK", DialogResult = DialogResult.OK, Location = new Point(313, 76) };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>
    /// Takes a name and a key. Every key is refused: no key is valid for this stand-in.
    /// </summary>
    public class RegisterForm : Form
    {
        public RegisterForm(string application)
        {
            Text = application + " registration";
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Name", Location = new Point(12, 15), Size = new Size(60, 20) });
            Controls.Add(new TextBox { Name = "txtName", Location = new Point(80, 12), Size = new Size(228, 20) });
            Controls.Add(new Label { Text = "Key", Location = new Point(12, 45), Size = new Size(60, 20) });
            Controls.Add(new TextBox { Name = "txtKey", Location = new Point(80, 42), Size = new Size(228, 20) });
            Button register = new Button { Text = "Register", Name = "btnRegister", Location = new Point(152, 82) };
            register.Click += delegate
            {
                MessageBox.Show(this, "The registration key is not valid.", application, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 82) };
            Controls.Add(register);
            Controls.Add(cancel);
            AcceptButton = register;
            CancelButton = cancel;
        }
    }
}
