using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FentaLix.Services;
using Torvador.Core.Localization;
using Xunit;

// The forms and the text caches are static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FentaLix.Tests
{
    internal static class TestSupport
    {
        public const string DefaultDevice = "port=3\nserial=12345\nfirmware=2.1\ndistributor=TORVADOR\ndatabase=CC230105-2\nmodule=CD101\nwaves=\n";

        public static string StubUrl
        {
            get { return Environment.GetEnvironmentVariable("STUB_URL"); }
        }

        /// <summary>
        /// Empties TextProvider's caches and the texts in the working folder, so the next read
        /// takes the given files, or downloads them when they are null.
        /// </summary>
        public static void ResetTexts(string languages = null, string translations = null)
        {
            foreach (string name in new[] { "languages", "texts" })
                typeof(TextProvider).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            File.Delete("languages.json");
            File.Delete("translations.json");
            if (languages != null) File.WriteAllText("languages.json", languages);
            if (translations != null) File.WriteAllText("translations.json", translations);
        }

        public static string Languages(params string[] codes)
        {
            return "{\"status\":\"ok\",\"data\":{\"languages\":[" + string.Join(",", codes.Select((c, i) =>
                "{\"code\":\"" + c + "\",\"name\":\"" + c + "\",\"rank\":" + (i + 1) + "}")) + "]}}";
        }

        /// <summary>One row a key; each title is "code:title".</summary>
        public static string Translations(params string[] rows)
        {
            return "{\"status\":\"ok\",\"data\":{\"rows\":[" + string.Join(",", rows.Select(row =>
            {
                string[] parts = row.Split('|');
                return "{\"key\":\"" + parts[0] + "\",\"translations\":[" + string.Join(",", parts.Skip(1).Select(t =>
                    "{\"code\":\"" + t.Substring(0, t.IndexOf(':')) + "\",\"title\":\"" + t.Substring(t.IndexOf(':') + 1) + "\",\"description\":\"\"}")) + "]}";
            })) + "]}}";
        }

        /// <summary>Asks the stand-in itself, on a connection of its own that is closed after.</summary>
        public static string Post(string path, string json = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(StubUrl + path);
            request.Proxy = null;
            request.KeepAlive = false;
            request.ServicePoint.Expect100Continue = false;
            if (json != null)
            {
                request.Method = "POST";
                request.ContentType = "application/json";
                using (var writer = new StreamWriter(request.GetRequestStream()))
                    writer.Write(json);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>Pumps the test thread's messages until the condition holds.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }

    /// <summary>
    /// MainForm as Program starts it: the default language set first, then shown. The device is
    /// a file of the test's, handed to the driver stand-in through CD_DL_DEVICE.
    /// </summary>
    internal sealed class StartedForm : IDisposable
    {
        public readonly MainForm Form;
        public readonly string DevicePath = Path.GetTempFileName();

        public StartedForm(string device = TestSupport.DefaultDevice, bool resetTexts = true)
        {
            if (resetTexts) TestSupport.ResetTexts();
            if (device == null) File.Delete(DevicePath);
            else File.WriteAllText(DevicePath, device);
            Environment.SetEnvironmentVariable("CD_DL_DEVICE", DevicePath);
            CruiceControlService.ComPort = null;

            LanguageSwitcher.SetDefault();
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        public T Control<T>(string name) where T : Control
        {
            return TestSupport.Get<T>(Form, name);
        }

        public string Text(string name)
        {
            return Control<Control>(name).Text;
        }

        public string Message
        {
            get { return Text("tbMessage"); }
        }

        public string Device(string key)
        {
            return File.ReadAllLines(DevicePath).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        public bool WaitForMessage(string message)
        {
            return TestSupport.Pump(() => Message == message);
        }

        public void Dispose()
        {
            // An update's end enables the form through Invoke, which needs this thread: it must
            // have run before the form goes.
            TestSupport.Pump(() => Control<Button>("UpdateButton").Enabled);
            // Each MainForm stays subscribed to LanguageChanged; the closed form must not be.
            typeof(LanguageSwitcher).GetField("LanguageChanged", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Form.Close();
            Form.Dispose();
            File.Delete(DevicePath);
        }
    }

    /// <summary>
    /// Answers the dialogs the program shows, whichever thread shows them: the login with the
    /// given user, the firmware confirmation with the given answer, and message boxes with OK,
    /// keeping their texts.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public string Username;
        public string Password;
        public DialogResult Login = DialogResult.OK;
        public DialogResult Confirm = DialogResult.OK;
        public int Confirmations;
        public int ConfirmationThread;
        private readonly Thread thread;
        private volatile bool stop;

        public Dialogs()
        {
            thread = new Thread(Answer) { IsBackground = true };
            thread.Start();
        }

        private void Answer()
        {
            var answered = new HashSet<Form>();
            while (!stop)
            {
                Thread.Sleep(100);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }

                foreach (Form form in forms.Where(f => f.Visible && f.IsHandleCreated && !answered.Contains(f)))
                {
                    Form dialog = form;
                    if (dialog is LoginForm)
                    {
                        dialog.BeginInvoke(new Action(() =>
                        {
                            dialog.Controls["txtUsername"].Text = Username;
                            dialog.Controls["txtPassword"].Text = Password;
                            dialog.DialogResult = Login;
                        }));
                    }
                    else if (dialog is ConfirmFirmwareUpgrade)
                    {
                        Confirmations++;
                        dialog.BeginInvoke(new Action(() =>
                        {
                            ConfirmationThread = Thread.CurrentThread.ManagedThreadId;
                            dialog.DialogResult = Confirm;
                        }));
                    }
                    else if (dialog.GetType().Name == "MessageBoxForm")
                    {
                        lock (Messages) Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                        dialog.BeginInvoke(new Action(() => dialog.DialogResult = DialogResult.OK));
                    }
                    else continue;
                    answered.Add(dialog);
                }
            }
        }

        public void Dispose()
        {
            stop = true;
            thread.Join();
        }
    }
}
