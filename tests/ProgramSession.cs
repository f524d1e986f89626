using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Library.Core;

namespace TelveNix.Tests
{
    /// <summary>
    /// The program as its start command runs it: the meter stand-in on a pty, the settings
    /// pointing at it, and MainForm on a UI thread of its own. One session serves every test
    /// that needs a meter; the closing test ends it.
    /// </summary>
    public class ProgramSession
    {
        private static ProgramSession current;

        public readonly string Folder;
        public readonly string MeterLink;
        public readonly string SettingsFile;
        public MainForm Form;
        public Process Meter;

        public static ProgramSession Current
        {
            get
            {
                lock (typeof(ProgramSession))
                {
                    return current ?? (current = new ProgramSession());
                }
            }
        }

        private ProgramSession()
        {
            Folder = Path.Combine(Path.GetTempPath(), "telvenix-tests-" + Guid.NewGuid().ToString("N"));
            MeterLink = Path.Combine(Folder, "meter");
            SettingsFile = Path.Combine(Folder, "TelveNix", "1.10", "SystemData.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            File.WriteAllText(SettingsFile, "<SystemData><SelComPort>" + MeterLink + "</SelComPort></SystemData>");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "meter.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            ProcessStartInfo meter = new ProcessStartInfo("python3", string.Format("\"{0}\" --link \"{1}\" --control \"{1}.ctl\"",
                Path.Combine(root, "stubs", "meter.py"), MeterLink));
            meter.UseShellExecute = false;
            meter.RedirectStandardOutput = true;
            Meter = Process.Start(meter);
            Meter.StandardOutput.ReadLine();

            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Form = new MainForm();
                Form.Shown += (sender, e) => shown.Set();
                Application.Run(Form);
            });
            ui.IsBackground = true;
            ui.Start();
            shown.WaitOne(30000);
        }

        public T OnUi<T>(Func<T> function)
        {
            return (T)Form.Invoke(function);
        }

        public void OnUi(Action action)
        {
            Form.Invoke(action);
        }

        public static void WaitUntil(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not met in " + seconds + " s");
                Thread.Sleep(100);
            }
        }

        public void WaitOnUi(Func<bool> condition, int seconds = 20)
        {
            WaitUntil(() => OnUi(condition), seconds);
        }

        /// <summary>
        /// A control's command: "mode COND", "silent" or "answer"; waits until the stand-in took it.
        /// </summary>
        public void TellMeter(string command)
        {
            string control = MeterLink + ".ctl";
            File.WriteAllText(control, command + "\n");
            WaitUntil(() => !File.Exists(control));
        }

        public static T Get<T>(object target, string field)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return (T)info.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        public T FormField<T>(string field)
        {
            return Get<T>(Form, field);
        }

        public string Status
        {
            get { return OnUi(() => FormField<Label>("Label_Device_Connection_Status").Text); }
        }

        /// <summary>
        /// The table of a channel and mode in the live view MainForm shows.
        /// </summary>
        public ListView LiveTable(int nCh, int nMode)
        {
            return FormField<NorritroUCChannel_Base>("g_CurrentView").GetListView(nCh, nMode);
        }

        /// <summary>
        /// The meter answers in the mode given and live data runs.
        /// </summary>
        public void EnsureLive(string mode)
        {
            TellMeter("answer");
            TellMeter("mode " + mode);
            WaitOnUi(() => FormField<Label>("Label_Device_Connection_Status").Text == "Device connected" &&
                FormField<NorritroUCChannel_Base>("g_CurrentView") != null && GlobalData.EnableDataLogging, 30);
        }

        /// <summary>
        /// Call on the UI thread before the click that opens a modal dialog: answer runs on the
        /// first open, visible form of type T, inside the dialog's own message loop.
        /// </summary>
        public static void WhenDialogOpens<T>(Func<T, bool> isIt, Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible && isIt(form));
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        public static Button ButtonOf(Form dialog, string text)
        {
            return dialog.Controls.OfType<Button>().First(button => button.Text == text);
        }

        /// <summary>
        /// Runs a click that opens a modal dialog and answers the dialog of type T.
        /// </summary>
        public void ClickAndAnswer<T>(string button, Action<T> answer) where T : Form
        {
            OnUi(() =>
            {
                WhenDialogOpens<T>(dialog => true, answer);
                FormField<Button>(button).PerformClick();
            });
        }
    }
}
