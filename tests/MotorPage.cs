using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MotorGrid;
using ToolHost;

namespace Tests
{
    /// <summary>
    /// The Motor Database page joined to the stand-in host as the host joins it, on libraries and a
    /// drive file made in a fresh folder: main library in app/, user library in user/.
    /// </summary>
    public sealed class MotorPage : IDisposable
    {
        public const string DriveText =
            "voltage 400\n5.07 2.2 0 20\n5.08 3000 0 6000\n5.09 400 0 480\n5.11 4 0 60\n" +
            "5.32 1.6 0 500\n5.33 98 0 10000\n3.18 0.00011 0 1\n4.15 20 0 3000\n11.32 8 0 100\n";

        public readonly TestFolder Folder = new TestFolder();
        public SearchGrid Page;
        public ToolForm Form;
        public QuickSetupForm Wizard;
        public StandInDrive Drive;

        public MotorPage()
        {
            Directory.CreateDirectory(Folder.File("app"));
            Directory.CreateDirectory(Folder.File("user"));
            File.WriteAllText(Folder.File("drive.txt"), DriveText);
        }

        public static ServoMotor Servo(string code, string maker, double trated, double kt)
        {
            ServoMotor motor = new ServoMotor();
            motor.Code = code; motor.Manufacturer = maker; motor.Description = code + " servo";
            motor.Trated = trated; motor.Kt = kt; motor.Ke = 98; motor.Icont = 3; motor.BaseSpeed = 3000;
            motor.BaseVolts = 400; motor.Poles = 6; motor.Inertia = 1.2;
            return motor;
        }

        public static void WriteLibrary(string file, params ACMotor[] motors)
        {
            MotorDBReader library = new MotorDBReader(new SearchGrid(), file, false);
            uint key = 0;
            foreach (ACMotor motor in motors)
                library.AddMotor(motor, ref key);
            library.Save();
        }

        public string MainLibrary { get { return Folder.File("app/MotorDB2.xml"); } }
        public string UserLibrary { get { return Folder.File("user/UserDB.xml"); } }

        public MotorPage Start()
        {
            Drive = new StandInDrive(Folder.File("drive.txt"));
            Page = new SearchGrid();
            Form = ToolHost.Program.Start(Page, new StandInApplication(Folder.File("app"), Folder.File("user")), Drive);
            Form.Show();
            Application.DoEvents();
            return this;
        }

        /// <summary>Starts the page in the stand-in quick-setup wizard, followed by the given page.</summary>
        public MotorPage StartQuickSetup(CTSoftInterop.ICTSoftTool next)
        {
            Drive = new StandInDrive(Folder.File("drive.txt"));
            Page = new SearchGrid();
            Wizard = new QuickSetupForm(new[] { Page, next }, new StandInApplication(Folder.File("app"), Folder.File("user")), Drive);
            Wizard.Show();
            Application.DoEvents();
            return this;
        }

        public T Get<T>(string field)
        {
            return (T)typeof(SearchGrid).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page);
        }

        public DataGridView Grid { get { return Get<DataGridView>("grdMotorDetails"); } }

        public ACMotor CurrentMotor { get { return Get<ACMotor>("mCurrentMotor"); } }

        /// <summary>Codes of the visible rows that hold a motor, in grid order.</summary>
        public List<string> VisibleCodes()
        {
            List<string> codes = new List<string>();
            foreach (DataGridViewRow row in Grid.Rows)
                if (row.Visible && row.Tag != null)
                    codes.Add((string)row.Cells["Code"].Value);
            return codes;
        }

        public void SelectRow(string code)
        {
            Grid.ClearSelection();
            foreach (DataGridViewRow row in Grid.Rows)
                if (row.Tag != null && (string)row.Cells["Code"].Value == code)
                    row.Selected = true;
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        public void Dispose()
        {
            if (Form != null)
                Form.Dispose();
            if (Wizard != null)
                Wizard.Dispose();
            Folder.Dispose();
        }
    }

    /// <summary>Answers the modal dialogs and message boxes that a click opens.</summary>
    public static class Dialogs
    {
        /// <summary>
        /// While action runs, each dialog of type T is passed to answer, and each message box is
        /// closed and its text kept. Returns the message box texts.
        /// </summary>
        public static List<string> Answer<T>(Action action, Action<T> answer) where T : Form
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                List<Form> forms = new List<Form>(Application.OpenForms.Cast());
                foreach (Form form in forms)
                {
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                    {
                        messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                        return;
                    }
                }
                // A dialog is answered from the message loop, not from this tick, so that the
                // message boxes it opens are closed by later ticks.
                foreach (Form form in forms)
                    if (form is T && !(form is ToolForm) && form.Visible && form.Tag == null)
                    {
                        form.Tag = "answered";
                        form.BeginInvoke(answer, form);
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        public static List<string> Messages(Action action)
        {
            return Answer<Form>(action, form => { });
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
                yield return form;
        }

        public static T Control<T>(Form form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Types a value into a dialog's text box or number field, then leaves it.</summary>
        public static void Type(Form form, string field, object value)
        {
            Control control = Control<Control>(form, field);
            if (control is NumericTextUpDown)
                ((NumericTextUpDown)control).Value = Convert.ToDecimal(value);
            else
                control.Text = (string)value;
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void Click(Form form, string button)
        {
            Control<Button>(form, button).PerformClick();
        }

        /// <summary>A text of the Motor Database page's resources.</summary>
        public static string Text(string name)
        {
            return new System.Resources.ResourceManager("MotorGrid.Properties.Resources", typeof(SearchGrid).Assembly).GetString(name);
        }
    }
}
