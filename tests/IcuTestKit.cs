using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ICU;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// The stand-in gateway as its own process, started in a folder of its own (with an
    /// icu-settings.json when given) and killed on Dispose. When another gateway process holds the
    /// settings service's port, it waits for the port and starts again.
    /// </summary>
    public sealed class IcuGateway : IDisposable
    {
        private readonly TestFolder folder = new TestFolder();
        private Process process;

        public IcuGateway(string settingsJson = null)
        {
            if (settingsJson != null)
            {
                File.WriteAllText(folder.File("icu-settings.json"), settingsJson);
            }
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Gateway/bin/Gateway/Debug/Gateway.exe"));
            for (int attempt = 0; attempt < 60; attempt++)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int consolePort = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + consolePort);
                start.WorkingDirectory = folder.Path;
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                process = Process.Start(start);
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("ICU settings service"))
                {
                }
                if (line != null && line.StartsWith("ICU settings service on"))
                {
                    new Thread(() => process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
                    return;
                }
                Stop();
                Thread.Sleep(1000);
            }
            throw new InvalidOperationException("The ICU settings port stayed taken");
        }

        /// <summary>
        /// The settings as the gateway now holds them, read as the administrator.
        /// </summary>
        public ICUGetSettingsResponse Read()
        {
            return StaticIcuProtocol.Instance.GetSettings("127.0.0.1", "02-00-5E-10-00-01", "admin", false);
        }

        private void Stop()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
            folder.Dispose();
        }
    }

    /// <summary>
    /// Drives the settings window on a thread of its own and answers the modal dialogs it opens:
    /// the password prompt gets Password, a message box is recorded in Messages and answered (OK,
    /// or YesNo for a question), a file dialog gets the next of FileNames, and any other dialog is
    /// passed to OtherDialog (which is given it again until it returns true).
    /// </summary>
    public sealed class IcuWindow
    {
        public string Password = "admin";
        public string YesNo = "No";
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<string> FileNames = new Queue<string>();
        public Func<Form, bool> OtherDialog = form =>
        {
            form.Close();
            return true;
        };
        public SettingsForm Form;
        private readonly HashSet<Form> answered = new HashSet<Form>();

        /// <summary>
        /// Reads the gateway's settings as the program does, opens the window on them and runs
        /// body, on one thread.
        /// </summary>
        public static void Run(Action<IcuWindow> body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                IcuWindow window = new IcuWindow();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) => window.Answer();
                timer.Start();
                try
                {
                    // The first read knows no MAC address, so it has only the TCP path, which gives
                    // up when the connection takes more than a second; it is tried again then.
                    ICUGetSettingsResponse response = null;
                    for (int attempt = 0; attempt < 3 && response == null; attempt++)
                    {
                        response = StaticIcuProtocol.Instance.GetSettings("127.0.0.1", "", "admin", false);
                    }
                    window.Form = new SettingsForm("127.0.0.1", response);
                    window.Form.Show();
                    Application.DoEvents();
                    body(window);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Dispose();
                if (window.Form != null)
                {
                    window.Form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(3)), "the window did not finish");
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(SettingsForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>
        /// Clicks a menu item or a button of the window.
        /// </summary>
        public void Click(string menuItemOrButton)
        {
            object item = Get<object>(menuItemOrButton);
            if (item is ToolStripItem)
            {
                ((ToolStripItem)item).PerformClick();
            }
            else
            {
                // A button is clicked on its tab, as only a shown button can be.
                Control page = (Control)item;
                while (!(page is TabPage))
                {
                    page = page.Parent;
                }
                Get<TabControl>("tabControl").SelectedTab = (TabPage)page;
                Application.DoEvents();
                ((Button)item).PerformClick();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Calls a protected On... method of a control, as its event does.
        /// </summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            control.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                {
                    yield return inner;
                }
            }
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Modal || !form.Visible || !answered.Add(form))
                {
                    continue;
                }
                List<Control> controls = All(form).ToList();
                if (form is LoginPasswordForm)
                {
                    controls.OfType<TextBox>().Single().Text = Password;
                    form.DialogResult = DialogResult.OK;
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == YesNo).PerformClick();
                }
                else if (form.GetType().FullName.Contains("DialogForm"))
                {
                    controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = FileNames.Dequeue();
                    controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                }
                else if (!OtherDialog(form))
                {
                    answered.Remove(form);
                }
            }
        }
    }
}
