using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// The tests share one DataManager and one set of settings, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What a person does at a console, done through its real controls.
    /// </summary>
    static class Gui
    {
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Types text into a box and moves on to the next control, so the box's Validating and
        /// Validated run as they do for a person.
        /// </summary>
        public static void Type(Form form, string box, string text, string next)
        {
            Find<Control>(form, box).Focus();
            Find<Control>(form, box).Text = text;
            Find<Control>(form, next).Focus();
            Application.DoEvents();
        }

        /// <summary>
        /// Fills Project, Task and Assigned By, leaves Category alone and clicks Start Timing.
        /// </summary>
        public static void StartTiming(Form console, string project, string task, string assigner)
        {
            Type(console, "comboBoxProject", project, "comboBoxTask");
            Type(console, "comboBoxTask", task, "comboBoxAssigner");
            Type(console, "comboBoxAssigner", assigner, "buttonReports");
            Find<Button>(console, "buttonStartStop").PerformClick();
        }

        /// <summary>
        /// Runs the console's minute timer once. A message box here means a failed send, so it
        /// fails the test; a test that expects the box answers it itself.
        /// </summary>
        public static void Tick(Form console)
        {
            Xunit.Assert.Null(AnswerMessageBox(DialogResult.OK, () => Call(console, "timerLong_Tick", null, EventArgs.Empty)));
        }

        /// <summary>
        /// Runs action and answers the message box that it opens with result. Returns the box's
        /// caption, or null when no box opened.
        /// </summary>
        public static string AnswerMessageBox(DialogResult result, Action action)
        {
            string caption = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (box.GetType().Name == "MessageBoxForm")
                        {
                            caption = box.Text;
                            box.DialogResult = result;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return caption;
        }
    }

    /// <summary>
    /// Debian's aiosmtpd on the loopback port that the test project's config names; the mails it
    /// gets land in Folder/new.
    /// </summary>
    sealed class SmtpServer : IDisposable
    {
        public const int Port = 2526;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid());
        readonly Process process;

        public SmtpServer()
        {
            foreach (string sub in new[] { "cur", "new", "tmp" })
            {
                Directory.CreateDirectory(Path.Combine(Folder, sub));
            }
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:" + Port + " -c aiosmtpd.handlers.Mailbox " + Folder) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("aiosmtpd did not start");
        }

        public string[] Mails
        {
            get { return Directory.GetFiles(Path.Combine(Folder, "new")).Select(File.ReadAllText).ToArray(); }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
