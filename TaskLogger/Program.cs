/*
 * Runs the program without a main form. Main builds the console, wraps it in a Program that owns a
 * tray icon and a reminder timer, shows the console and runs the message loop until Exit. The
 * console's TimingStarted and TimingStopped events set the tray text, and each timer tick may show
 * a balloon. Double-clicking the icon or clicking a balloon brings the console back, and disposing
 * Program frees the timer and icon once the loop ends.
 */
using System;
using System.Windows.Forms;

namespace TaskLogger
{
    /// <summary>
    /// The running program: the console, its tray icon and the pop-up reminder timer.
    /// </summary>
    class Program : IDisposable
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Console console = new Console();
            using (new Program(console))
            {
                console.Show();
                // There is no main form: closing the console only hides it, and Exit ends the run.
                Application.Run();
            }
        }

        readonly Console console;
        internal readonly NotifyIcon notifyIcon = new NotifyIcon();
        internal readonly Timer popUpTimer = new Timer();

        internal Program(Console console)
        {
            this.console = console;
            notifyIcon.Icon = console.Icon;
            notifyIcon.Text = "TaskLogger";
            notifyIcon.ContextMenuStrip = new ContextMenuStrip();
            notifyIcon.ContextMenuStrip.Items.Add("Exit", null, Exit);
            notifyIcon.DoubleClick += ShowConsole;
            notifyIcon.BalloonTipClicked += ShowConsole;
            notifyIcon.Visible = true;
            // SelectedTask is read when the event fires, so the tray shows the task that has just
            // started.
            console.TimingStarted += delegate { SetTrayText("TaskLogger: " + console.SelectedTask); };
            console.TimingStopped += delegate { SetTrayText("TaskLogger"); };
            popUpTimer.Tick += PopUpTimer_Tick;
            // PopUpInterval is in minutes, so "15" gives 900000 ms. A setting that is not a number
            // throws here.
            popUpTimer.Interval = int.Parse(Properties.Settings.Default.PopUpInterval) * 60000;
            popUpTimer.Start();
        }

        internal void ShowConsole(object sender, EventArgs e)
        {
            console.Show();
            console.Activate();
        }

        /// <summary>
        /// Longer text is cut to 63 characters, so an 80-character line keeps only its first 63.
        /// </summary>
        void SetTrayText(string text)
        {
            // A NotifyIcon's text must stay under 64 characters.
            notifyIcon.Text = text.Length < 64 ? text : text.Substring(0, 63);
        }

        /// <summary>
        /// Between DayStart and DayEnd a balloon reminds the user to time, or shows what is timed.
        /// </summary>
        internal void PopUpTimer_Tick(object sender, EventArgs e)
        {
            // The interval is read again on every tick, so a changed setting takes effect from the
            // next tick.
            popUpTimer.Interval = int.Parse(Properties.Settings.Default.PopUpInterval) * 60000;
            TimeSpan now = DateTime.Now.TimeOfDay;
            // Both ends are inclusive. If DayStart is later than DayEnd, no time passes the test
            // and no balloon shows.
            if (now >= TimeSpan.Parse(Properties.Settings.Default.DayStart) && now <= TimeSpan.Parse(Properties.Settings.Default.DayEnd))
            {
                notifyIcon.BalloonTipTitle = "TaskLogger";
                notifyIcon.BalloonTipText = console.BusyTiming ? "Timing: " + console.SelectedTask : "Remember to start timing!";
                // PopUpDuration is in seconds, so "5" gives 5000 ms.
                notifyIcon.ShowBalloonTip(int.Parse(Properties.Settings.Default.PopUpDuration) * 1000);
            }
        }

        internal void Exit(object sender, EventArgs e)
        {
            console.StopTiming();
            Application.Exit();
        }

        public void Dispose()
        {
            popUpTimer.Dispose();
            notifyIcon.Dispose();
        }
    }
}
