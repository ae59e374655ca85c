/*
 * Drives TaskLogger's console, tray program, reporting form and weekly mail, and checks what
 * DataManager keeps. All tests share the static DataManager data and the user settings, so rows
 * added by one test stay in place for the next. Tests that save and reload use Restart, which
 * loads DataManager from its file again. The names each test types carry its own prefix, so
 * lookups by name and the report checks find only that test's rows. The helpers below build tasks
 * directly in the data set when a test does not need the console.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TaskLogger;
using Xunit;
using Console = TaskLogger.Console;
using Settings = TaskLogger.Properties.Settings;

namespace Tests
{
    public class TaskLoggerTests
    {
        /// <summary>
        /// Loads DataManager again from its file, as a new start of the program does.
        /// </summary>
        internal static void Restart()
        {
            // Invokes DataManager's type initializer through reflection, so its static setup runs
            // a second time and DataManager.TimeTrackerData becomes a new object.
            typeof(DataManager).TypeInitializer.Invoke(null, null);
        }

        internal static TimeTrackerData.TimeRow LastTime()
        {
            // Time rows are appended in order, so the last one is the newest. The table must hold
            // at least one row.
            return DataManager.TimeTrackerData.Time[DataManager.TimeTrackerData.Time.Count - 1];
        }

        /// <summary>
        /// Each call adds a new project and a new assigner, named after the task with " project"
        /// and " assigner" appended. A null category leaves the task without one, which the report
        /// prints as an empty field.
        /// </summary>
        internal static TimeTrackerData.TaskRow AddTask(string name, TimeTrackerData.CategoryRow category)
        {
            TimeTrackerData data = DataManager.TimeTrackerData;
            TimeTrackerData.TaskRow task = data.Task.NewTaskRow();
            task.Name = name;
            task.ProjectRow = data.Project.AddProjectRow(name + " project");
            task.AssignerRow = data.Assigner.AddAssignerRow(name + " assigner");
            task.CategoryRow = category;
            data.Task.AddTaskRow(task);
            return task;
        }

        [Fact]
        public void StartFillsTheListsAndAUserCloseAsksThenHides()
        {
            DataManager.TimeTrackerData.Project.AddProjectRow("Saved project");
            // Saving before Restart is what lets the new project survive the reload and appear in
            // the project list.
            DataManager.SaveData();
            Restart();
            using (var console = new Console())
            using (var program = new Program(console))
            {
                console.Show();
                Assert.True(Gui.Find<ComboBox>(console, "comboBoxProject").Items.IndexOf("Saved project") >= 0);
                // A user's close while not timing shows a message box titled Warning and then
                // hides the console instead of closing it.
                Assert.Equal("Warning", Gui.AnswerMessageBox(DialogResult.OK, console.Close));
                Assert.False(console.Visible);

                program.ShowConsole(null, EventArgs.Empty);
                Gui.StartTiming(console, "Close project", "Close task", "Close assigner");
                program.ShowConsole(null, EventArgs.Empty);
                // Mono's Close validates every box, and that stops timing; Windows validates only
                // the focused Stop button. So the close comes to the handler as on Windows.
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // While timing, the closing handler shows no message box. It cancels the close,
                // hides the console and leaves the timing running.
                Assert.Null(Gui.AnswerMessageBox(DialogResult.OK, () => Gui.Call(console, "Console_FormClosing", console, closing)));
                Assert.True(closing.Cancel);
                Assert.False(console.Visible);
                Assert.True(console.BusyTiming);
                // Stopping here keeps the timing from running on into the next test.
                console.StopTiming();
            }
        }

        [Fact]
        public void CaptureSavesNewRowsAndReusesATypedName()
        {
            using (var console = new Console())
            {
                console.Show();
                Gui.StartTiming(console, "Capture project", "Capture task", "Capture assigner");
                // Starting to time hides the console.
                Assert.False(console.Visible);
                Assert.True(console.BusyTiming);
                console.StopTiming();
            }
            Restart();
            TimeTrackerData data = DataManager.TimeTrackerData;
            var task = (TimeTrackerData.TaskRow)data.Task.Select("Name = 'Capture task'")[0];
            Assert.Equal("Capture project", task.ProjectRow.Name);
            Assert.Equal("Capture assigner", task.AssignerRow.Name);
            // No category was typed, so the saved task has an empty category.
            Assert.True(task.IsCategoryNull());

            // These counts are taken after Restart, so they include the rows saved by the first
            // capture.
            int[] counts = { data.Project.Count, data.Task.Count, data.Assigner.Count };
            using (var console = new Console())
            {
                console.Show();
                Gui.StartTiming(console, "Capture project", "Capture task", "Capture assigner");
                Assert.Equal("Capture task", console.SelectedTask);
                console.StopTiming();
            }
            // Typing names that already exist reuses their rows: no project, task or assigner row
            // is added.
            Assert.Equal(counts, new[] { data.Project.Count, data.Task.Count, data.Assigner.Count });
            // A typed name that Windows leaves unselected makes a task row that is not added but
            // still takes an Id, so a new task's Id is past its row's position.
            data.Task.NewTaskRow();
            using (var console = new Console())
            {
                console.Show();
                Gui.StartTiming(console, "Capture project 2", "Capture task 2", "Capture assigner");
                // A project name not seen before is still left selected in its box after the
                // capture.
                Assert.Equal("Capture project 2", Gui.Find<ComboBox>(console, "comboBoxProject").SelectedItem.ToString());
                console.StopTiming();
            }
            // A typed name that is not selected finds its item through ListItem.Equals.
            var box = new ComboBox();
            box.Items.Add(new ListItem("Capture task", task.Id));
            // IndexOf matches the whole name only: "Capture task" is found at index 0, and the
            // prefix "Capture" gives -1.
            Assert.Equal(0, box.Items.IndexOf("Capture task"));
            Assert.Equal(-1, box.Items.IndexOf("Capture"));
        }

        [Fact]
        public void StopTimingSavesATimeRowAndReselectsTheTask()
        {
            using (var console = new Console())
            using (var program = new Program(console))
            {
                console.Show();
                // The category is set before timing starts, so the stop can be checked to reselect
                // it.
                Gui.Type(console, "comboBoxCategory", "Stop category", "buttonReports");
                Gui.StartTiming(console, "Stop project", "Stop task", "Stop assigner");
                // Just over a second of timing makes Seconds at least 1.
                Thread.Sleep(1100);
                program.ShowConsole(null, EventArgs.Empty);
                // ShowConsole brings the hidden console back while timing goes on.
                Assert.True(console.Visible);
                Gui.Find<Button>(console, "buttonStartStop").PerformClick();

                Assert.False(console.BusyTiming);
                TimeTrackerData.TimeRow time = LastTime();
                Assert.Equal("Stop task", time.TaskRow.Name);
                Assert.True(time.Seconds >= 1);
                // Seconds equals the truncated whole seconds from Start to End.
                Assert.Equal(time.Seconds, (long)(time.End - time.Start).TotalSeconds);
                Assert.Equal("Stop project", Gui.Find<ComboBox>(console, "comboBoxProject").SelectedItem.ToString());
                Assert.Equal("Stop assigner", Gui.Find<ComboBox>(console, "comboBoxAssigner").SelectedItem.ToString());
                // After the stop, all four boxes select the values the timing used again.
                Assert.Equal("Stop category", Gui.Find<ComboBox>(console, "comboBoxCategory").SelectedItem.ToString());

                // Editing a box ends the timing as well.
                Gui.Find<Button>(console, "buttonStartStop").PerformClick();
                program.ShowConsole(null, EventArgs.Empty);
                Gui.Type(console, "comboBoxTask", "Stop task", "comboBoxAssigner");
                Assert.False(console.BusyTiming);
                Assert.NotSame(time, LastTime());

                // A click on Stop Timing straight from a box stops the timing, and does not start
                // it again.
                Gui.Type(console, "comboBoxAssigner", "Stop assigner", "buttonStartStop");
                Gui.Find<Button>(console, "buttonStartStop").PerformClick();
                program.ShowConsole(null, EventArgs.Empty);
                // Both times the click comes straight from an edited box, and timing must be off
                // at the end.
                Gui.Type(console, "comboBoxTask", "Stop task", "buttonStartStop");
                Gui.Find<Button>(console, "buttonStartStop").PerformClick();
                Assert.False(console.BusyTiming);
            }
        }

        [Fact]
        public void AnEmptyBoxShowsAnErrorAndStartStaysDisabled()
        {
            using (var console = new Console())
            {
                console.Show();
                // The test reads the console's ErrorProvider field to see the message set on each
                // box.
                var errors = Gui.Field<ErrorProvider>(console, "errorProvider");
                var start = Gui.Find<Button>(console, "buttonStartStop");
                // Leaving the project box empty sets its error and keeps Start disabled.
                Gui.Type(console, "comboBoxProject", "", "comboBoxTask");
                Assert.Equal("Can not be empty!", errors.GetError(Gui.Find<ComboBox>(console, "comboBoxProject")));
                Assert.False(start.Enabled);

                // Category may stay empty: it shows the error too, but Start is enabled.
                Gui.Type(console, "comboBoxProject", "Empty project", "comboBoxTask");
                Gui.Type(console, "comboBoxTask", "Empty task", "comboBoxAssigner");
                Gui.Type(console, "comboBoxAssigner", "Empty assigner", "comboBoxCategory");
                // Category is typed last and left empty, so Start is enabled only by the three
                // filled boxes.
                Gui.Type(console, "comboBoxCategory", "", "buttonReports");
                Assert.Equal("Can not be empty!", errors.GetError(Gui.Find<ComboBox>(console, "comboBoxCategory")));
                Assert.True(start.Enabled);
            }
        }

        [Fact]
        public void SettingsAreSavedWhenLeftAndComeBackAfterARestart()
        {
            using (var console = new Console())
            {
                console.Show();
                // One digit in the "00" mask: under Mono the box's text holds the prompt, "5_".
                Gui.Type(console, "textInterval", "5", "textDuration");
            }
            // This value is only set in memory; constructing the console and program below brings
            // back the stored "5".
            Settings.Default.PopUpInterval = "99";
            using (var console = new Console())
            using (var program = new Program(console))
            {
                Assert.Equal("5", Settings.Default.PopUpInterval);
                // The interval is kept in minutes and the timer runs in milliseconds: 5 minutes
                // gives 5 × 60000 = 300000.
                Assert.Equal(5 * 60000, program.popUpTimer.Interval);
                // The boxes that were not touched keep their defaults.
                Assert.Equal(new[] { "08:00", "17:00", "10" }, new[] { Settings.Default.DayStart, Settings.Default.DayEnd, Settings.Default.PopUpDuration });
            }
        }

        [Fact]
        public void PopUpsKeepToTheDayAndTheTrayTextFollowsTiming()
        {
            using (var console = new Console())
            using (var program = new Program(console))
            {
                console.Show();
                // A day from 00:00 to 23:59 takes in the current time, so the tick shows its
                // reminder.
                Settings.Default.DayStart = "00:00";
                Settings.Default.DayEnd = "23:59";
                Settings.Default.PopUpInterval = "5";
                program.PopUpTimer_Tick(null, EventArgs.Empty);
                Assert.Equal("Remember to start timing!", program.notifyIcon.BalloonTipText);
                Assert.Equal(5 * 60000, program.popUpTimer.Interval);

                string task = "A task whose name makes the tray text longer than a NotifyIcon takes";
                Gui.StartTiming(console, "Tray project", task, "Tray assigner");
                // A NotifyIcon's text is cut to 63 characters, so only the first 63 characters of
                // "TaskLogger: " and the long name remain.
                Assert.Equal(("TaskLogger: " + task).Substring(0, 63), program.notifyIcon.Text);
                program.PopUpTimer_Tick(null, EventArgs.Empty);
                // While timing, the balloon names the task instead of reminding.
                Assert.Equal("Timing: " + task, program.notifyIcon.BalloonTipText);

                // Clearing the tip first means any balloon shown by the next tick would change it.
                program.notifyIcon.BalloonTipText = "";
                // The one-hour day is put in the other half of the day from the current hour, so
                // the tick falls outside it and shows nothing.
                Settings.Default.DayStart = DateTime.Now.Hour < 12 ? "13:00" : "01:00";
                Settings.Default.DayEnd = DateTime.Now.Hour < 12 ? "14:00" : "02:00";
                program.PopUpTimer_Tick(null, EventArgs.Empty);
                Assert.Equal("", program.notifyIcon.BalloonTipText);

                console.StopTiming();
                // Once timing stops, the tray text goes back to the bare program name.
                Assert.Equal("TaskLogger", program.notifyIcon.Text);
            }
            Settings.Default.Reload();
        }

        [Fact]
        public void ExitStopsTimingSavesTheRowAndEndsTheProgram()
        {
            // The console is not wrapped in using; the Exit item is what ends the program here.
            var console = new Console();
            using (var program = new Program(console))
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                console.Show();
                Gui.StartTiming(console, "Exit project", "Exit task", "Exit assigner");
                // Exit is the first item of the tray's context menu.
                ToolStripItem exit = program.notifyIcon.ContextMenuStrip.Items[0];
                Assert.Equal("Exit", exit.Text);
                // The timer fires inside Application.Run's message loop and clicks Exit once; the
                // loop only ends when Exit ends the program.
                timer.Tick += delegate { timer.Stop(); exit.PerformClick(); };
                timer.Start();
                Application.Run();
                Assert.False(console.BusyTiming);
            }
            Restart();
            // After a reload, the last row belongs to the task that was being timed, so exiting
            // saved it.
            Assert.Equal("Exit task", LastTime().TaskRow.Name);
        }

        [Fact]
        public void ReportingDialogShowsTheReportFromFiveDaysBackToTheEndOfToday()
        {
            // A 30-second row starting at midnight today falls within the dialog's default range.
            DataManager.TimeTrackerData.Time.AddTimeRow(AddTask("Dialog task", null), 30, DateTime.Today, DateTime.Today.AddSeconds(30));
            using (var form = new ReportingForm())
            {
                form.Show();
                // The From picker opens five days back and the To picker opens on today.
                Assert.Equal(DateTime.Today.AddDays(-5), Gui.Find<DateTimePicker>(form, "dateTimePickerFrom").Value.Date);
                Assert.Equal(DateTime.Today, Gui.Find<DateTimePicker>(form, "dateTimePickerTo").Value.Date);
                Gui.Find<Button>(form, "buttonGenerate").PerformClick();
                // The row shows project, empty category, assigner and 30 seconds; the project is
                // named after the task with " project" appended.
                Assert.Contains("\"Dialog task\",,\"Dialog task assigner\",30", Gui.Find<TextBox>(form, "textBoxReport").Text);
            }
        }

        [Fact]
        public void GenerateReportSumsTheTimeThatStartsInTheRangeAndQuotesNames()
        {
            TimeTrackerData data = DataManager.TimeTrackerData;
            TimeTrackerData.TaskRow task = AddTask("Range \"task\"", null);
            TimeTrackerData.TaskRow other = AddTask("Other range task", data.Category.AddCategoryRow("Range category"));
            // Rows are counted by their Start, from start included up to end excluded.
            DateTime start = new DateTime(2001, 1, 1), end = new DateTime(2001, 1, 2);
            data.Time.AddTimeRow(task, 10, start, start.AddSeconds(10));
            data.Time.AddTimeRow(task, 5, end.AddSeconds(-5), end);
            data.Time.AddTimeRow(task, 7, end, end.AddSeconds(7));
            // This row starts a second before start and is left out, even though it ends inside
            // the range.
            data.Time.AddTimeRow(task, 3, start.AddSeconds(-1), start.AddSeconds(2));
            data.Time.AddTimeRow(other, 4, end, end.AddSeconds(4));

            // For task, the 10-second and 5-second rows count, giving 15. The 7-second row starts
            // exactly at end and the 3-second row starts before start. Quotes inside a name are
            // doubled, so Range "task" is written as "Range ""task""".
            Assert.Equal("Project,Task,Category,Assigned By,Seconds" + Environment.NewLine
                + "\"Range \"\"task\"\" project\",\"Range \"\"task\"\"\",,\"Range \"\"task\"\" assigner\",15" + Environment.NewLine,
                ReportingForm.GenerateReport(start, end).ToString());
            // A range starting at end takes in the row that starts at end, with its category name
            // quoted.
            Assert.Contains("\"Other range task\",\"Range category\",\"Other range task assigner\",4",
                ReportingForm.GenerateReport(end, end.AddDays(1)).ToString());
        }

        [Fact]
        public void WeeklyReportGoesOnceAfterDayEndOnFridayAndAfterAFailedTry()
        {
            Assert.True(DateTime.Now.DayOfWeek == DayOfWeek.Friday && DateTime.Now.Hour >= 17,
                "the weekly report test needs a Friday evening: run it under faketime as the README does");
            // This recent row gives the weekly report something to send.
            DataManager.TimeTrackerData.Time.AddTimeRow(AddTask("Weekly task", null), 60, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(-1));
            using (var console = new Console())
            {
                Settings.Default.DayEnd = "17:00";
                // With no mail server running, the tick's send fails and a message box titled
                // TaskLogger appears.
                Assert.Equal("TaskLogger", Gui.AnswerMessageBox(DialogResult.OK, () => Gui.Call(console, "timerLong_Tick", null, EventArgs.Empty)));
                using (var server = new SmtpServer())
                {
                    Gui.Tick(console);
                    // Two ticks give one mail: the report goes again after the failed try, but
                    // only once.
                    Gui.Tick(console);
                    string mail = Assert.Single(server.Mails);
                    Assert.Contains("Subject: TaskLogger Report", mail);
                    Assert.Contains("To: " + Settings.Default.EmailAddresses, mail);
                    // The CSV in the mail is base64 and wrapped over lines, so line breaks are
                    // removed first. The header is 41 bytes; its first 30 bytes encode to exactly
                    // 40 characters, which do not depend on what follows.
                    Assert.Contains(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Project,Task,Category,Assigned By,Seconds")).Substring(0, 40), mail.Replace("\r\n", ""));
                }
            }
        }

        [Fact]
        public void DataSurvivesARestartAndNewIdsGoOnFromTheHighest()
        {
            using (var console = new Console())
            {
                console.Show();
                Gui.StartTiming(console, "Restart project", "Restart task", "Restart assigner");
                console.StopTiming();
            }
            TimeTrackerData before = DataManager.TimeTrackerData;
            Restart();
            // Restart builds a new data set, but its XML matches what was saved.
            Assert.NotSame(before, DataManager.TimeTrackerData);
            Assert.Equal(before.GetXml(), DataManager.TimeTrackerData.GetXml());
            // After the reload, a new task takes an Id equal to the number of tasks loaded before
            // it was added.
            Assert.Equal(before.Task.Count, AddTask("After restart", null).Id);
        }
    }
}
