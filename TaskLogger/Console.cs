/*
 * Runs the task-capture window: the user picks or types a project, task, assigner and optional
 * category, and those choices are turned into rows in the shared DataManager dataset before timing
 * starts. The four combo boxes each set a validity flag when they pass validation, and
 * UpdateDisplay reads those flags to enable the start button. A start click commits the selection,
 * rebuilds the lists, starts a Stopwatch and hides the form. A stop records a Time row for the
 * committed task, and other code can follow both steps through the TimingStarted and TimingStopped
 * events. A one-minute timer also mails a CSV weekly report once each Friday after the configured
 * day end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
namespace TaskLogger
{
    public partial class Console : Form
    {
        /// <summary>
        /// Id of the committed task row, or -1 while none is committed; RefreshComboLists,
        /// SelectedTask and StopTiming all read it, and only CommitTaskSelection sets it.
        /// </summary>
        int selectedTask = -1;
        /// <summary>
        /// Starts out true; UpdateDisplay recomputes it from TaskSelectionIsValid on every call.
        /// </summary>
        bool startDisabled = true;

        public Console(){
            InitializeComponent();
            // The designer already attaches comboBox_Validated, which clears the error icon; these
            // extra handlers also run on each Validated event and set the per-box flags that gate
            // the start button.
            comboBoxProject.Validated += new System.EventHandler(comboBoxProject_Validated);
            comboBoxTask.Validated += new System.EventHandler(comboBoxTask_Validated);
            comboBoxCategory.Validated += new System.EventHandler(comboBoxCategory_Validated);
            comboBoxAssigner.Validated += new System.EventHandler(comboBoxAssigner_Validated);
            // Reload rereads the stored settings after InitializeComponent has bound the settings
            // text boxes to Settings.Default.
            Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// A flag becomes true when its box passes validation; none of the code here sets it back
        /// to false.
        /// </summary>
        private void comboBoxAssigner_Validated(object sender, EventArgs e)
        {
            assignerValid = true;
            UpdateDisplay();
        }

        private void comboBoxCategory_Validated(object sender, EventArgs e)
        {
            categoryValid = true;
            UpdateDisplay();
        }

        private void comboBoxTask_Validated(object sender, EventArgs e)
        {
            taskValid = true;
            UpdateDisplay();
        }

        private void comboBoxProject_Validated(object sender, EventArgs e)
        {
            projectValid = true;
            UpdateDisplay();
        }

        /// <summary>
        /// The lists are rebuilt from the DataSet, and the items belonging to the current task are
        /// selected again. A task with no category leaves the category list unselected (categoryId
        /// stays -1).
        /// </summary>
        public void RefreshComboLists(){
            int projectId = -1;
            int assignerId = -1;
            int categoryId = -1;
            // With a committed task, its project, assigner and category Ids are read through the
            // task's related rows so the matching list items can be reselected below.
            if (selectedTask >= 0)
            {
                projectId = (int)DataManager.TimeTrackerData.Task.FindById(selectedTask).ProjectRow["Id"];
                assignerId = (int)DataManager.TimeTrackerData.Task.FindById(selectedTask).AssignerRow["Id"];
                TimeTrackerData.CategoryRow categoryRow = DataManager.TimeTrackerData.Task.FindById(selectedTask).CategoryRow;
                if (categoryRow != null)
                {
                    categoryId = (int)categoryRow["Id"];
                }
            }

            // Each list is cleared and refilled, and an item is selected as it is added when its
            // Id matches. For example, with project rows Id 3 and Id 7 and projectId 7, the second
            // item is added at index 1 and selected.
            comboBoxProject.Items.Clear();
            foreach (DataRow dr in DataManager.TimeTrackerData.Project.Rows)
            {
                int itemIndex = comboBoxProject.Items.Add(new ListItem(dr["Name"].ToString(), (int)dr["Id"]));
                if ((int)dr["Id"] == projectId)
                {
                    comboBoxProject.SelectedIndex = itemIndex;
                }
            }

            comboBoxTask.Items.Clear();
            foreach (DataRow dr in DataManager.TimeTrackerData.Task.Rows)
            {
                int itemIndex = comboBoxTask.Items.Add(new ListItem(dr["Name"].ToString(), (int)dr["Id"]));
                if ((int)dr["Id"] == selectedTask)
                {
                    comboBoxTask.SelectedIndex = itemIndex;
                }
            }

            comboBoxAssigner.Items.Clear();
            foreach (DataRow dr in DataManager.TimeTrackerData.Assigner.Rows)
            {
                int itemIndex = comboBoxAssigner.Items.Add(new ListItem(dr["Name"].ToString(), (int)dr["Id"]));
                if ((int)dr["Id"] == assignerId)
                {
                    comboBoxAssigner.SelectedIndex = itemIndex;
                }
            }

            comboBoxCategory.Items.Clear();
            foreach (DataRow dr in DataManager.TimeTrackerData.Category.Rows)
            {
                int itemIndex = comboBoxCategory.Items.Add(new ListItem(dr["Name"].ToString(), (int)dr["Id"]));
                if ((int)dr["Id"] == categoryId)
                {
                    comboBoxCategory.SelectedIndex = itemIndex;
                }
            }
            
        }

        /// <summary>
        /// This turns each combo box into an Id. If nothing is selected, the typed text is matched
        /// against the list items, and a new row is added when there is no match. New rows take
        /// their Id when they are added to the table, so projectId, categoryId, assignerId and the
        /// task Id are read only after Rows.Add.
        /// </summary>
        public void CommitTaskSelection()
        {
            // Every branch below overwrites these starting values before they are used.
            int projectId = 0;
            int categoryId = 0;
            int assignerId = 0;
            // SelectedItem is null when the user typed text instead of picking an item, so the
            // typed name is looked up in the list first.
            if (comboBoxProject.SelectedItem == null){
                TimeTrackerData.ProjectRow project = DataManager.TimeTrackerData.Project.NewProjectRow();
                
                project.Name = comboBoxProject.Text;
                int index = comboBoxProject.Items.IndexOf(project.Name);
                if (index >= 0)
                {
                    ListItem li = (ListItem)comboBoxProject.Items[index];
                    projectId = li.Id;
                }
                else
                {
                    DataManager.TimeTrackerData.Project.Rows.Add(project);
                    projectId = project.Id;
                }
                
            }else {
                
                projectId = ((ListItem)comboBoxProject.SelectedItem).Id;
            }

            // The category is optional, so an empty box is accepted here, unlike the other three
            // boxes.
            if (comboBoxCategory.SelectedItem == null)
            {
                // An empty category gives categoryId = -1, which later becomes a null Category on a
                // new task.
                if (comboBoxCategory.Text == "")
                {
                    categoryId = -1;
                }
                else
                {
                    TimeTrackerData.CategoryRow category = DataManager.TimeTrackerData.Category.NewCategoryRow();

                    category.Name = comboBoxCategory.Text;
                    int index = comboBoxCategory.Items.IndexOf(category.Name);
                    if (index >= 0)
                    {
                        ListItem li = (ListItem)comboBoxCategory.Items[index];
                        categoryId = li.Id;
                    }
                    else
                    {
                        DataManager.TimeTrackerData.Category.Rows.Add(category);
                        categoryId = category.Id;
                    }
                }

            }
            else
            {

                categoryId = ((ListItem)comboBoxCategory.SelectedItem).Id;
            }

            if (comboBoxAssigner.SelectedItem == null)
            {
                TimeTrackerData.AssignerRow assigner = DataManager.TimeTrackerData.Assigner.NewAssignerRow();

                assigner.Name = comboBoxAssigner.Text;
                int index = comboBoxAssigner.Items.IndexOf(assigner.Name);
                if (index >= 0)
                {
                    ListItem li = (ListItem)comboBoxAssigner.Items[index];
                    assignerId = li.Id;
                }
                else
                {
                    DataManager.TimeTrackerData.Assigner.Rows.Add(assigner);
                    assignerId = assigner.Id;
                }
            }
            else
            {
                assignerId = ((ListItem)comboBoxAssigner.SelectedItem).Id;
            }

            // When the task name matches an existing item, or one is selected, only that task's Id
            // is kept; the project, assigner and category chosen above are written only onto a
            // newly added task.
            if (comboBoxTask.SelectedItem == null){
                TimeTrackerData.TaskRow task = DataManager.TimeTrackerData.Task.NewTaskRow();
                task.Name = comboBoxTask.Text;

                int index = comboBoxTask.Items.IndexOf(task.Name);
                if (index >= 0)
                {
                    ListItem li = (ListItem)comboBoxTask.Items[index];
                    selectedTask = li.Id;
                }
                else
                {
                    task.AssignedBy = assignerId;
                    task.Project = projectId;
                    if (categoryId >= 0)
                    {
                        task.Category = categoryId;
                    }
                    else
                    {
                        task.SetCategoryNull();
                    }
                    DataManager.TimeTrackerData.Task.Rows.Add(task);
                    selectedTask = task.Id;
                }
            }else {
                
                selectedTask = ((ListItem)comboBoxTask.SelectedItem).Id;
            }
            // Saves once at the end, so any project, category, assigner and task rows added above
            // are stored together.
            DataManager.SaveData();
            
        }

        private bool busyTiming = false;

        /// <summary>
        /// True from StartTiming until StopTiming.
        /// </summary>
        public bool BusyTiming { get { return busyTiming; } }

        /// <summary>
        /// Returns the committed task's name, or null while no task is committed.
        /// </summary>
        public String SelectedTask{
            get {
                if (selectedTask == -1)
                {
                    return null;
                }
                return ((TimeTrackerData.TaskRow)DataManager.TimeTrackerData.Task.Rows.Find(selectedTask)).Name;
            }
        }

        /// <summary>
        /// A start commits first, so new rows exist before RefreshComboLists rebuilds the lists and
        /// reselects them. During timing this button does not cause validation, so a click here
        /// only stops.
        /// </summary>
        private void buttonStartStop_Click(object sender, EventArgs e)
        {
            if (!busyTiming)
            {
                if (TaskSelectionIsValid)
                {
                    CommitTaskSelection();
                    RefreshComboLists();
                    StartTiming();
                    this.Hide();
                }
            }
            else
            {
                StopTiming();
            }
        }

        /// <summary>
        /// A new Stopwatch is made on each start; it is kept after a stop so TimingStopped
        /// handlers, which get it as the sender, can read the elapsed time.
        /// </summary>
        private Stopwatch stopWatch;

        public void StopTiming(){
            // Returns without doing anything when no timing is running, so comboBox_Validating can
            // call this on every validation.
            if (!busyTiming)
            {
                return;
            }
            if (stopWatch == null)
            {
                throw new System.ApplicationException("Busy timing but Stopwatch is null!");
            }
            // The watch is stopped before the flag is cleared and the event is raised, so handlers
            // and the Time row see the same fixed elapsed time.
            stopWatch.Stop();
            busyTiming = false;
            UpdateDisplay();
            if (TimingStopped != null)
            {
                TimingStopped(stopWatch, new EventArgs());
            }
            if (selectedTask >= 0)
            {
                TimeTrackerData.TimeRow timeRow = DataManager.TimeTrackerData.Time.NewTimeRow();
                timeRow.Task = selectedTask;
                // The cast drops fractions: 90.7 elapsed seconds store 90, and Start becomes the
                // current time minus 90 seconds.
                timeRow.Seconds = (long)stopWatch.Elapsed.TotalSeconds;
                timeRow.Start = DateTime.Now.Subtract(TimeSpan.FromSeconds(timeRow.Seconds));
                timeRow.End = DateTime.Now;
                DataManager.TimeTrackerData.Time.Rows.Add(timeRow);
                DataManager.SaveData();
            }
            else
            {
                // By this point timing has already been marked stopped and TimingStopped has been
                // raised.
                throw new ApplicationException("Stopwatch was stopped, but no task has been selected!");
            }

        }

        public  void StartTiming(){
            // A second start while timing is ignored, so the running Stopwatch is not replaced.
            if (busyTiming)
            {
                return;
            }
            stopWatch = Stopwatch.StartNew();
            busyTiming = true;
            UpdateDisplay();
            if (TimingStarted != null)
            {
                TimingStarted(stopWatch, new EventArgs());
            }
        }

        private void comboBox_Validating(object sender, CancelEventArgs e)
        {
            // Validating any of the four boxes stops a running timing first, whether or not the
            // text is accepted.
            StopTiming();
            ComboBox comboBox = (ComboBox)sender;
            // Empty text cancels validation and shows an error icon; the form's AutoValidate
            // setting still lets focus move away.
            if (comboBox.Text == ""){
                e.Cancel = true;
                errorProvider.SetError(comboBox, "Can not be empty!");
                DisableStart();
            }
        }

        /// <summary>
        /// UpdateDisplay refreshes the button, and it sets startDisabled again from the validity
        /// flags.
        /// </summary>
        void DisableStart(){
            startDisabled = true;
            UpdateDisplay();
        }

        public event EventHandler TimingStopped;
        public event EventHandler TimingStarted;

        void EnableStart(){
            startDisabled = false;
            UpdateDisplay();
        }

        private void comboBoxProject_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs only after validation succeeds, and it clears the icon set by comboBox_Validating.
        /// </summary>
        private void comboBox_Validated(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            errorProvider.SetError(comboBox, "");
        }

        private void Console_Load(object sender, EventArgs e)
        {
            // Fills the lists before UpdateDisplay sets the button's first state.
            RefreshComboLists();
            UpdateDisplay();
        }

        bool projectValid = false;
        bool categoryValid = false;
        bool taskValid = false;
        bool assignerValid = false;

        bool TaskSelectionIsValid{
            get {
                
                // The category is left out, so start can be enabled with an empty category.
                return projectValid && taskValid  && assignerValid ;
            }
        }

        private void UpdateDisplay()
        {
            startDisabled = !TaskSelectionIsValid;
            // While timing, a click on Stop Timing does not validate the box that was left, so the
            // box's validation cannot stop the timing first and leave the click to start it again.
            buttonStartStop.CausesValidation = !busyTiming;
            // When idle, the button reads Start Timing and is enabled only for a valid selection;
            // an enabled button also shows a reminder icon.
            if (!busyTiming)
            {
                if (startDisabled)
                {
                    buttonStartStop.Enabled = false;
                    errorProvider.SetError(buttonStartStop, "");
                }
                else
                {
                    buttonStartStop.Enabled = true;
                    errorProvider.SetError(buttonStartStop, "Remember to start timing!");
                }
                buttonStartStop.Text = "Start Timing";
            }
            else
            {
                buttonStartStop.Text = "Stop Timing";
                errorProvider.SetError(buttonStartStop, "");
            }
        }

        private void Console_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled, and the form is hidden instead; other close
            // reasons go ahead. An idle user is asked to confirm first, and Cancel (the default
            // button) keeps the form shown.
            if (e.CloseReason == CloseReason.UserClosing){
                e.Cancel = true;
                if (!busyTiming)
                {
                    if (MessageBox.Show("Close without tracking your time?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        this.Hide();
                    }
                }
                else
                    this.Hide();
            }
        }

        private void comboBoxCategory_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void buttonReports_Click(object sender, EventArgs e)
        {
            using ReportingForm reporter = new ReportingForm();
            // The report form is shown modally and disposed once it closes.
            reporter.ShowDialog();
        }

       
        private void textbox_Validated(object sender, EventArgs e)
        {
            ((Control)sender).DataBindings["Text"].WriteValue();
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Stops a second send within the same Friday evening; any tick outside that window clears
        /// it.
        /// </summary>
        private bool reportSentThisWeek = false;

        private void timerLong_Tick(object sender, EventArgs e)
        {
            if (DateTime.Now.DayOfWeek == DayOfWeek.Friday)
            {
                // For example, with DayEnd "17:30", a Friday tick at 17:31 tries to send, and a
                // Friday tick at 09:00 only clears the flag.
                if (DateTime.Now.TimeOfDay > TimeSpan.Parse(Properties.Settings.Default.DayEnd))
                {
                    if (reportSentThisWeek)
                    {
                        return;
                    }
                    try
                    {
                        using MailMessage msg = new MailMessage("tasklogger@sender.example", Properties.Settings.Default.EmailAddresses, "TaskLogger Report",
                            "Please find the weekly report from " + Environment.UserName + " attached.");
                        // Midnight five days back through midnight tomorrow; on a Friday this
                        // covers the previous Sunday through the end of Friday.
                        DateTime fromTime = DateTime.Now.AddDays(-5).Date;
                        DateTime toTime = DateTime.Now.AddDays(1).Date;
                        string report = ReportingForm.GenerateReport(fromTime, toTime).ToString();
                        // The file is named after the user and today's short date, with slashes
                        // changed to dashes so the date can be part of a file name, and it is
                        // placed in the temp folder.
                        string rptPath = Path.GetTempPath() + "\\" + Environment.UserName + "_" + DateTime.Now.ToShortDateString().Replace('/', '-') + ".csv";
                        File.WriteAllText(rptPath, report);
                        // Mono's MailMessage.Dispose leaves its attachments open, so the attachment
                        // is disposed too, and a failed try does not keep the file for the next one.
                        using Attachment attachment = new Attachment(rptPath, "text/plain");
                        msg.Attachments.Add(attachment);
                        using SmtpClient client = new SmtpClient(Properties.Settings.Default.SMTPServer);
                        client.Send(msg);
                        // The flag is set only after Send returns. If anything throws, the timer
                        // waits while the message box is open, and the tick a minute after it is
                        // closed tries again, until a send works.
                        reportSentThisWeek = true;
                    }
                    catch (Exception x)
                    {
                        timerLong.Stop();
                        MessageBox.Show(String.Format("Failed to send weekly report! {0}", x.Message), "TaskLogger",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        timerLong.Start();
                    }
                        
                }
                else
                {
                    // Clearing the flag before day end on a Friday makes that evening's send
                    // possible.
                    reportSentThisWeek = false;
                }
            }
            else
            {
                reportSentThisWeek = false;
            }
        }
    }
}
