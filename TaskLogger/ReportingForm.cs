using System;
using System.Text;
using System.Windows.Forms;

namespace TaskLogger
{
    public partial class ReportingForm : Form
    {
        public ReportingForm()
        {
            InitializeComponent();
            // The dialog opens on the weekly report's span: five days back up to today.
            dateTimePickerFrom.Value = DateTime.Today.AddDays(-5);
            dateTimePickerTo.Value = DateTime.Today;
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            // To is a whole day, so the report runs up to midnight after it.
            textBoxReport.Text = GenerateReport(dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date.AddDays(1)).ToString();
        }

        /// <summary>
        /// A CSV line for each task that has time starting in [start, end), with that time's
        /// seconds summed. A task with no category leaves the Category field empty.
        /// </summary>
        public static StringBuilder GenerateReport(DateTime start, DateTime end)
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine("Project,Task,Category,Assigned By,Seconds");
            foreach (TimeTrackerData.TaskRow task in DataManager.TimeTrackerData.Task.Rows)
            {
                long seconds = 0;
                bool timed = false;
                foreach (TimeTrackerData.TimeRow time in task.GetTimeRows())
                {
                    if (time.Start >= start && time.Start < end)
                    {
                        seconds += time.Seconds;
                        timed = true;
                    }
                }
                if (timed)
                {
                    string category = task.CategoryRow == null ? "" : Quote(task.CategoryRow.Name);
                    report.AppendLine(Quote(task.ProjectRow.Name) + "," + Quote(task.Name) + "," + category + ","
                        + Quote(task.AssignerRow.Name) + "," + seconds);
                }
            }
            return report;
        }

        static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
