/*
 * Collects a project, task, assigner and optional category, times work on the chosen task with a
 * Stopwatch, and saves each stopped interval as a Time row through DataManager. Combo box
 * validation sets per-box flags, and UpdateDisplay turns those flags and busyTiming into the
 * Start/Stop button's state. Starting commits the selection, adding rows for new names, then
 * refreshes the lists, starts the stopwatch and hides the form. A user close hides the form
 * instead of closing it. A one-minute timer emails a weekly CSV report on Fridays.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using TaskLogger;

namespace DorreVo.TimeTracker
{
	public partial class Console : Form
	{
		public Console()
		{
			InitializeComponent();
			// These per-box handlers run after the shared comboBox_Validated wired in
			// InitializeComponent, which clears the box's error icon.
			comboBoxProject.Validated += new EventHandler(comboBoxProject_Validated);
			comboBoxTask.Validated += new EventHandler(comboBoxTask_Validated);
			comboBoxCategory.Validated += new EventHandler(comboBoxCategory_Validated);
			comboBoxAssigner.Validated += new EventHandler(comboBoxAssigner_Validated);
			TimeTracker.Properties.Settings.Default.Reload();
		}

		void comboBoxAssigner_Validated(object sender, EventArgs e)
		{
			assignerValid = true;
			UpdateDisplay();
		}

		void comboBoxCategory_Validated(object sender, EventArgs e)
		{
			categoryValid = true;
			UpdateDisplay();
		}

		void comboBoxTask_Validated(object sender, EventArgs e)
		{
			taskValid = true;
			UpdateDisplay();
		}

		void comboBoxProject_Validated(object sender, EventArgs e)
		{
			projectValid = true;
			UpdateDisplay();
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("www.vendor.example");
		}

		/// <summary>
		/// Rebuilds each combo from its DataManager table as ListItem name/Id pairs, so rows added
		/// by CommitTaskSelection show up. Each Id column must hold an int for the casts to
		/// succeed.
		/// </summary>
		public void RefreshComboLists()
		{
			comboBoxProject.Items.Clear();
			foreach (DataRow row in DataManager.TimeTrackerData.Project.Rows)
				comboBoxProject.Items.Add(new ListItem(row["Name"].ToString(), (int)row["Id"]));

			comboBoxTask.Items.Clear();
			foreach (DataRow row in DataManager.TimeTrackerData.Task.Rows)
				comboBoxTask.Items.Add(new ListItem(row["Name"].ToString(), (int)row["Id"]));

			comboBoxAssigner.Items.Clear();
			foreach (DataRow row in DataManager.TimeTrackerData.Assigner.Rows)
				comboBoxAssigner.Items.Add(new ListItem(row["Name"].ToString(), (int)row["Id"]));

			comboBoxCategory.Items.Clear();
			foreach (DataRow row in DataManager.TimeTrackerData.Category.Rows)
				comboBoxCategory.Items.Add(new ListItem(row["Name"].ToString(), (int)row["Id"]));
		}

		/// <summary>
		/// Resolves each box to an Id. A selected item gives its Id directly. Otherwise the typed
		/// text is looked up in the items, and a hit reuses that item's Id. If nothing matches, a
		/// new row is added and its Id is taken. Everything is saved once at the end.
		/// </summary>
		public void CommitTaskSelection()
		{
			int projectId;
			if (comboBoxProject.SelectedItem == null)
			{
				var project = DataManager.TimeTrackerData.Project.NewProjectRow();
				project.Name = comboBoxProject.Text;
				var index = comboBoxProject.Items.IndexOf(project.Name);
				if (index >= 0)
				{
					var item = (ListItem)comboBoxProject.Items[index];
					projectId = item.Id;
				}
				else
				{
					DataManager.TimeTrackerData.Project.Rows.Add(project);
					projectId = project.Id;
				}
			}
			else
				projectId = ((ListItem)comboBoxProject.SelectedItem).Id;

            int categoryId;
            if (comboBoxCategory.SelectedItem == null)
            {
                // Category is the only optional field: empty text gives -1, which is later stored
                // as a null Category.
                if (comboBoxCategory.Text == "")
                {
                    categoryId = -1;
                }
                else
                {
                    var category = DataManager.TimeTrackerData.Category.NewCategoryRow();
                    category.Name = comboBoxCategory.Text;
                    var index = comboBoxCategory.Items.IndexOf(category.Name);
                    if (index >= 0)
                    {
                        var item = (ListItem)comboBoxCategory.Items[index];
                        categoryId = item.Id;
                    }
                    else
                    {
                        DataManager.TimeTrackerData.Category.Rows.Add(category);
                        categoryId = category.Id;
                    }
                }
            }
            else
                categoryId = ((ListItem)comboBoxCategory.SelectedItem).Id;

			int assignerId;
			if (comboBoxAssigner.SelectedItem == null)
			{
				var assigner = DataManager.TimeTrackerData.Assigner.NewAssignerRow();
				assigner.Name = comboBoxAssigner.Text;
				var index = comboBoxAssigner.Items.IndexOf(assigner.Name);
				if (index >= 0)
				{
					var item = (ListItem)comboBoxAssigner.Items[index];
					assignerId = item.Id;
				}
				else
				{
					DataManager.TimeTrackerData.Assigner.Rows.Add(assigner);
					assignerId = assigner.Id;
				}
			}
			else
				assignerId = ((ListItem)comboBoxAssigner.SelectedItem).Id;

			if (comboBoxTask.SelectedItem == null)
			{
				var task = DataManager.TimeTrackerData.Task.NewTaskRow();
				task.Name = comboBoxTask.Text;
				var index = comboBoxTask.Items.IndexOf(task.Name);
				// An existing task keeps its stored project, assigner and category. Only a newly
				// added task row gets the Ids resolved above.
				if (index >= 0)
				{
					var item = (ListItem)comboBoxTask.Items[index];
					selectedTask = item.Id;
				}
				else
				{
					task.AssignedBy = assignerId;
					task.Project = projectId;
                    if (categoryId >= 0)
                        task.Category = categoryId;
                    else
                        task.SetCategoryNull();
					DataManager.TimeTrackerData.Task.Rows.Add(task);
					selectedTask = task.Id;
				}
			}
			else
				selectedTask = ((ListItem)comboBoxTask.SelectedItem).Id;

			DataManager.SaveData();
		}

		public bool BusyTiming
		{
			get
			{
				return busyTiming;
			}
		}

		/// <summary>
		/// selectedTask is -1 until a selection has been committed. Otherwise the name is found by
		/// primary key in the Task table.
		/// </summary>
		public string SelectedTask
		{
			get
			{
				if (selectedTask == -1)
					return null;
				return ((TimeTrackerData.TaskRow)DataManager.TimeTrackerData.Task.Rows.Find(selectedTask)).Name;
			}
		}

		private void buttonStartStop_Click(object sender, EventArgs e)
		{
			if (!busyTiming)
			{
				if (TaskSelectionIsValid)
				{
					// The commit comes first so that selectedTask is set before StopTiming later
					// needs it, and so the refreshed lists include any new rows.
					CommitTaskSelection();
					RefreshComboLists();
					StartTiming();
					Hide();
				}
			}
			else
				StopTiming();
		}

		/// <summary>
		/// Returns at once when not timing, so comboBox_Validating can call it on every validation.
		/// Listeners get the stopped Stopwatch as sender before the Time row is written.
		/// </summary>
		public void StopTiming()
		{
			if (!busyTiming)
				return;

			if (stopWatch == null)
				throw new ApplicationException("Busy timing but Stopwatch is null!");
			stopWatch.Stop();
			busyTiming = false;
			UpdateDisplay();
			if (TimingStopped != null)
				TimingStopped(stopWatch, new EventArgs());

			if (selectedTask >= 0)
			{
				var time = DataManager.TimeTrackerData.Time.NewTimeRow();
				time.Task = selectedTask;
				// The cast truncates: an elapsed time of 125.7 s stores Seconds = 125 and sets
				// Start to 125 s before now.
				time.Seconds = (long)stopWatch.Elapsed.TotalSeconds;
				time.Start = DateTime.Now.Subtract(TimeSpan.FromSeconds(time.Seconds));
				time.End = DateTime.Now;
				DataManager.TimeTrackerData.Time.Rows.Add(time);
				DataManager.SaveData();
			}
			else
			{
				throw new ApplicationException("Stopwatch was stopped, but no task has been selected!");
			}
		}

		public void StartTiming()
		{
			if (busyTiming)
				return;
			// A fresh Stopwatch each time, so every Time row covers one start-to-stop span only.
			stopWatch = Stopwatch.StartNew();
			busyTiming = true;
			UpdateDisplay();
			if (TimingStarted != null)
				TimingStarted(stopWatch, new EventArgs());
		}

		/// <summary>
		/// Any combo box validating ends the running interval, so leaving a box while timing stops
		/// the clock. Empty text cancels validation, so the per-box valid flag is not set this
		/// time.
		/// </summary>
		private void comboBox_Validating(object sender, CancelEventArgs e)
		{
			StopTiming();
			var cb = (ComboBox)sender;
			if (cb.Text == "")
			{
				e.Cancel = true;
				errorProvider.SetError(cb, "Can not be empty!");
				DisableStart();
			}
		}

		private void DisableStart()
		{
			startDisabled = true;
			UpdateDisplay();
		}

		public event EventHandler TimingStopped;

		public event EventHandler TimingStarted;

		private void EnableStart()
		{
			startDisabled = false;
			UpdateDisplay();
		}

		private void comboBoxProject_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void comboBox_Validated(object sender, EventArgs e)
		{
			var cb = (ComboBox)sender;
			errorProvider.SetError(cb, "");
		}

		/// <summary>
		/// Lists are filled before UpdateDisplay so the button starts in the state the empty flags
		/// give: disabled.
		/// </summary>
		private void Console_Load(object sender, EventArgs e)
		{
			RefreshComboLists();
			UpdateDisplay();
		}

		/// <summary>
		/// -1 means no task has been committed yet.
		/// </summary>
		int selectedTask = -1;
		bool busyTiming = false;
		Stopwatch stopWatch;
		bool startDisabled = true;
		bool projectValid = false;
		bool categoryValid = false;
		bool taskValid = false;
		bool assignerValid = false;

		/// <summary>
		/// Category is not required, matching its optional handling in CommitTaskSelection.
		/// </summary>
		bool TaskSelectionIsValid
		{
			get
			{
				return projectValid && taskValid && assignerValid;
			}
		}

		private void UpdateDisplay()
		{
			// Recomputed from the flags on every call, so callers that set startDisabled only
			// trigger a redisplay.
			startDisabled = !TaskSelectionIsValid;
			// While timing, a click on Stop Timing does not validate the box that was left, so the
			// box's validation cannot stop the timing first and leave the click to start it again.
			buttonStartStop.CausesValidation = !busyTiming;

			if (!busyTiming)
			{
				// When idle, the error icon beside an enabled button acts as a reminder to start
				// timing. While timing, it is cleared.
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
			// Only user closes are cancelled, so closes for any other reason go ahead. While
			// timing, the form just hides and the stopwatch keeps running. When idle, a warning
			// asks first, with Cancel as the default button.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				if (!busyTiming)
				{
					if (MessageBox.Show("Close without tracking your time?", "Warning",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
						== DialogResult.OK)
						Hide();
				}
				else
				{
					Hide();
				}
			}
		}

		private void comboBoxCategory_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void buttonReports_Click(object sender, EventArgs e)
		{
			// Shown modally and disposed when it closes.
			using var report = new ReportingForm();
			report.ShowDialog();
		}

		private void textbox_Validated(object sender, EventArgs e)
		{
			// Settings are written to disk each time a settings box validates. The binding writes
			// the box's text again first: under Mono it pushed the text with the mask's prompt in it.
			((Control)sender).DataBindings["Text"].WriteValue();
			TimeTracker.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Held in memory only, so it starts false on every run of the program.
		/// </summary>
		bool reportSentThisWeek;

		private void timerLong_Tick(object sender, EventArgs e)
		{
			// timerLong ticks every 60000 ms. Any non-Friday tick clears the flag, so at most one
			// successful send happens per Friday. A failure leaves the flag false, so the first
			// tick after its message box is closed tries again.
			if (DateTime.Now.DayOfWeek == DayOfWeek.Friday)
			{
				if (reportSentThisWeek)
					return;
				try
				{
					// The EmailAddresses setting is passed as the recipient string, which
					// MailMessage accepts as a comma-separated list.
					using var mail = new System.Net.Mail.MailMessage(
						"timetracker@vendor.example",
						TimeTracker.Properties.Settings.Default.EmailAddresses,
						"DorreVo TimeTracker Report",
						"Please find the weekly report from " + System.Environment.UserName + " attached.");
					// On a Friday at 14:30, startDate is the previous Sunday at 00:00 and endDate
					// is Saturday at 00:00.
					var startDate = DateTime.Now.AddDays(-5).Date;
					var endDate = DateTime.Now.AddDays(1).Date;
					var report = ReportingForm.GenerateReport(startDate, endDate).ToString();
					// The file name is the user name plus the short date with '/' replaced by '-',
					// since '/' cannot appear in a file name. The date format follows the current
					// culture.
					var path = System.IO.Path.GetTempPath() + "\\" + System.Environment.UserName + "_" + DateTime.Now.ToShortDateString().Replace('/', '-') + ".csv";
					System.IO.File.WriteAllText(path, report);
					// Mono's MailMessage.Dispose leaves its attachments open, so the attachment is
					// disposed too, and a failed try does not keep the file for the next one.
					using var attachment = new System.Net.Mail.Attachment(path, "text/plain");
					mail.Attachments.Add(attachment);

                    using var client = new System.Net.Mail.SmtpClient(Properties.Settings.Default.SMTPServer);
                    client.Send(mail);
                    reportSentThisWeek = true;
				}
				catch (Exception ex)
				{
					// The timer is paused while the modal message box is open, so ticks cannot
					// stack up more boxes behind it.
					timerLong.Stop();
					MessageBox.Show(string.Format("Failed to send weekly report! {0}", ex.Message), "DorreVo TimeTracker",
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					timerLong.Start();
				}
			}
			else
			{
				reportSentThisWeek = false;
			}
		}
	}
}
