/*
 * Tests the DorreVo TimeTracker program, its console and its TransparentPanel with the same Gui
 * helpers and DataManager data as the TaskLogger tests. A time row stopped in the DorreVo console
 * is read back through TaskLoggerTests.LastTime and TaskLogger's ReportingForm, so both programs
 * write to one shared data set. DayEnd settings changed here are reloaded afterwards, so later
 * tests see the stored values.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DorreVo.TimeTracker;
using TaskLogger;
using Xunit;
using Console = DorreVo.TimeTracker.Console;
using Program = DorreVo.TimeTracker.Program;
using Settings = DorreVo.TimeTracker.Properties.Settings;

namespace Tests
{
    public class DorreVoTests
    {
        [Fact]
        public void StopTimingSavesATimeRowWithStartAndEndThatTheReportFinds()
        {
            using (var console = new Console())
            using (var program = new Program(console))
            {
                console.Show();
                Gui.StartTiming(console, "DorreVo project", "DorreVo task", "DorreVo assigner");
                // The tray text puts the program's own name in front of the task being timed.
                Assert.Equal("DorreVo TimeTracker: DorreVo task", program.notifyIcon.Text);
                // Sleeping just over a second makes the saved Seconds at least 1, as checked
                // below.
                Thread.Sleep(1100);
                program.ShowConsole(null, EventArgs.Empty);
                // Stop Timing is clicked straight from a box: the box's validation must not stop
                // the timing first and leave the click to start it again.
                Gui.Type(console, "comboBoxTask", "DorreVo task", "buttonStartStop");
                Gui.Find<Button>(console, "buttonStartStop").PerformClick();
                Assert.False(console.BusyTiming);
            }
            var time = TaskLoggerTests.LastTime();
            Assert.Equal("DorreVo task", time.TaskRow.Name);
            Assert.True(time.Seconds >= 1);
            // Seconds is the whole number of seconds between Start and End, truncated: 1.1 seconds
            // elapsed gives 1.
            Assert.Equal(time.Seconds, (long)(time.End - time.Start).TotalSeconds);
            // A report from today to the start of tomorrow lists the stopped task by name, in
            // double quotes.
            Assert.Contains("\"DorreVo task\"", ReportingForm.GenerateReport(DateTime.Today, DateTime.Today.AddDays(1)).ToString());
        }

        [Fact]
        public void WeeklyMailGoesOnFridayWhileDayEndIsStillAhead()
        {
            Assert.True(DateTime.Now.DayOfWeek == DayOfWeek.Friday,
                "the weekly report test needs a Friday: run it under faketime as the README does");
            // A minute-long row that ended a minute ago gives the weekly mail something to report.
            DataManager.TimeTrackerData.Time.AddTimeRow(TaskLoggerTests.AddTask("DorreVo weekly task", null), 60, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(-1));
            using (var server = new SmtpServer())
            using (var taskLogger = new TaskLogger.Console())
            using (var console = new Console())
            {
                TaskLogger.Properties.Settings.Default.DayEnd = "23:59";
                Settings.Default.DayEnd = "23:59";
                // With day end still ahead, TaskLogger's console sends no weekly mail on its tick,
                // while the DorreVo console sends exactly one, under its own subject.
                Gui.Tick(taskLogger);
                Assert.Empty(server.Mails);
                Gui.Tick(console);
                string mail = Assert.Single(server.Mails);
                Assert.Contains("Subject: DorreVo TimeTracker Report", mail);
            }
            // Reloading brings back the stored settings in place of the DayEnd values set above.
            TaskLogger.Properties.Settings.Default.Reload();
            Settings.Default.Reload();
        }

        [Fact]
        public void TransparentPanelShowsOnlyItsVisibleChildrenWhereTheyAre()
        {
            using (var form = new Form())
            {
                // The panel's Region is made from its visible children's bounds: first covers x 10
                // to 60 and y 10 to 30, second covers x 100 to 140 and y 100 to 140.
                var panel = new TransparentPanel { Size = new Size(200, 200) };
                var first = new Label { Location = new Point(10, 10), Size = new Size(50, 20) };
                var second = new Label { Location = new Point(100, 100), Size = new Size(40, 40) };
                form.Controls.Add(panel);
                form.Show();
                panel.Controls.Add(first);
                panel.Controls.Add(second);
                Assert.True(panel.Region.IsVisible(15, 15));
                Assert.True(panel.Region.IsVisible(135, 135));
                // (80, 80) lies between the children and (65, 15) lies just right of first's edge
                // at 60, so neither point is in the region.
                Assert.False(panel.Region.IsVisible(80, 80));
                Assert.False(panel.Region.IsVisible(65, 15));

                // The region follows each change to a child's visibility, location and size.
                second.Visible = false;
                Assert.False(panel.Region.IsVisible(135, 135));
                // Moved to (150, 0), first keeps its 50 by 20 size and covers x 150 to 200 and y 0
                // to 20, so (155, 5) is now inside.
                first.Location = new Point(150, 0);
                Assert.False(panel.Region.IsVisible(15, 15));
                Assert.True(panel.Region.IsVisible(155, 5));
                // At 40 by 60, first reaches down to y 60, which takes in (155, 50).
                first.Size = new Size(40, 60);
                Assert.True(panel.Region.IsVisible(155, 50));
            }
        }
    }
}
