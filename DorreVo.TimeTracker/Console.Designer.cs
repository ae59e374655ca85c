namespace DorreVo.TimeTracker
{
	partial class Console
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControlSettings = new System.Windows.Forms.TabControl();
			this.tabPageSettings = new System.Windows.Forms.TabPage();
			this.buttonReports = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textDayEnd = new System.Windows.Forms.MaskedTextBox();
			this.textDayStart = new System.Windows.Forms.MaskedTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelInterval = new System.Windows.Forms.Label();
			this.textDuration = new System.Windows.Forms.MaskedTextBox();
			this.textInterval = new System.Windows.Forms.MaskedTextBox();
			this.tabControlTask = new System.Windows.Forms.TabControl();
			this.tabPageTask = new System.Windows.Forms.TabPage();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxCategory = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxAssigner = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxTask = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxProject = new System.Windows.Forms.ComboBox();
			this.buttonStartStop = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.projectBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.timeTrackerData = new DorreVo.TimeTracker.TimeTrackerData();
			this.taskBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.assignerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.timerLong = new System.Windows.Forms.Timer(this.components);
			this.tabControlSettings.SuspendLayout();
			this.tabPageSettings.SuspendLayout();
			this.tabControlTask.SuspendLayout();
			this.tabPageTask.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeTrackerData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assignerBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControlSettings
			// 
			this.tabControlSettings.Controls.Add(this.tabPageSettings);
			this.tabControlSettings.HotTrack = true;
			this.tabControlSettings.Location = new System.Drawing.Point(12, 214);
			this.tabControlSettings.Name = "tabControlSettings";
			this.tabControlSettings.SelectedIndex = 0;
			this.tabControlSettings.Size = new System.Drawing.Size(522, 97);
			this.tabControlSettings.TabIndex = 10;
			// 
			// tabPageSettings
			// 
			this.tabPageSettings.Controls.Add(this.buttonReports);
			this.tabPageSettings.Controls.Add(this.label4);
			this.tabPageSettings.Controls.Add(this.label5);
			this.tabPageSettings.Controls.Add(this.textDayEnd);
			this.tabPageSettings.Controls.Add(this.textDayStart);
			this.tabPageSettings.Controls.Add(this.label2);
			this.tabPageSettings.Controls.Add(this.label3);
			this.tabPageSettings.Controls.Add(this.label1);
			this.tabPageSettings.Controls.Add(this.labelInterval);
			this.tabPageSettings.Controls.Add(this.textDuration);
			this.tabPageSettings.Controls.Add(this.textInterval);
			this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
			this.tabPageSettings.Name = "tabPageSettings";
			this.tabPageSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSettings.Size = new System.Drawing.Size(514, 71);
			this.tabPageSettings.TabIndex = 0;
			this.tabPageSettings.Text = "Settings";
			this.tabPageSettings.UseVisualStyleBackColor = true;
			// 
			// buttonReports
			// 
			this.buttonReports.Location = new System.Drawing.Point(406, 6);
			this.buttonReports.Name = "buttonReports";
			this.buttonReports.Size = new System.Drawing.Size(102, 59);
			this.buttonReports.TabIndex = 26;
			this.buttonReports.Text = "Reporting";
			this.buttonReports.UseVisualStyleBackColor = true;
			this.buttonReports.Click += new System.EventHandler(this.buttonReports_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(222, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 13);
			this.label4.TabIndex = 19;
			this.label4.Text = "Day End";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(222, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(51, 13);
			this.label5.TabIndex = 18;
			this.label5.Text = "Day Start";
			// 
			// textDayEnd
			// 
			this.textDayEnd.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DorreVo.TimeTracker.Properties.Settings.Default, "DayEnd", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textDayEnd.Location = new System.Drawing.Point(282, 39);
			this.textDayEnd.Mask = "00:00";
			this.textDayEnd.Name = "textDayEnd";
			this.textDayEnd.Size = new System.Drawing.Size(68, 20);
			this.textDayEnd.TabIndex = 17;
			this.textDayEnd.Text = global::DorreVo.TimeTracker.Properties.Settings.Default.DayEnd;
			this.textDayEnd.ValidatingType = typeof(System.DateTime);
			this.textDayEnd.Validated += new System.EventHandler(this.textbox_Validated);
			// 
			// textDayStart
			// 
			this.textDayStart.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DorreVo.TimeTracker.Properties.Settings.Default, "DayStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textDayStart.Location = new System.Drawing.Point(282, 13);
			this.textDayStart.Mask = "00:00";
			this.textDayStart.Name = "textDayStart";
			this.textDayStart.Size = new System.Drawing.Size(68, 20);
			this.textDayStart.TabIndex = 16;
			this.textDayStart.Text = global::DorreVo.TimeTracker.Properties.Settings.Default.DayStart;
			this.textDayStart.ValidatingType = typeof(System.DateTime);
			this.textDayStart.Validated += new System.EventHandler(this.textbox_Validated);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(143, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 13);
			this.label2.TabIndex = 15;
			this.label2.Text = "(sec)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Popup Duration";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(143, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "(min)";
			// 
			// labelInterval
			// 
			this.labelInterval.AutoSize = true;
			this.labelInterval.Location = new System.Drawing.Point(20, 16);
			this.labelInterval.Name = "labelInterval";
			this.labelInterval.Size = new System.Drawing.Size(76, 13);
			this.labelInterval.TabIndex = 12;
			this.labelInterval.Text = "Popup Interval";
			// 
			// textDuration
			// 
			this.textDuration.AllowPromptAsInput = false;
			this.textDuration.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DorreVo.TimeTracker.Properties.Settings.Default, "PopUpDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textDuration.HidePromptOnLeave = true;
			this.textDuration.Location = new System.Drawing.Point(104, 39);
			this.textDuration.Mask = "00";
			this.textDuration.Name = "textDuration";
			this.textDuration.Size = new System.Drawing.Size(33, 20);
			this.textDuration.TabIndex = 11;
			this.textDuration.Text = global::DorreVo.TimeTracker.Properties.Settings.Default.PopUpDuration;
			this.textDuration.Validated += new System.EventHandler(this.textbox_Validated);
			// 
			// textInterval
			// 
			this.textInterval.AllowPromptAsInput = false;
			this.textInterval.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DorreVo.TimeTracker.Properties.Settings.Default, "PopUpInterval", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textInterval.HidePromptOnLeave = true;
			this.textInterval.Location = new System.Drawing.Point(104, 13);
			this.textInterval.Mask = "00";
			this.textInterval.Name = "textInterval";
			this.textInterval.Size = new System.Drawing.Size(33, 20);
			this.textInterval.TabIndex = 10;
			this.textInterval.Text = global::DorreVo.TimeTracker.Properties.Settings.Default.PopUpInterval;
			this.textInterval.Validated += new System.EventHandler(this.textbox_Validated);
			// 
			// tabControlTask
			// 
			this.tabControlTask.Controls.Add(this.tabPageTask);
			this.tabControlTask.Location = new System.Drawing.Point(12, 12);
			this.tabControlTask.Name = "tabControlTask";
			this.tabControlTask.SelectedIndex = 0;
			this.tabControlTask.Size = new System.Drawing.Size(633, 198);
			this.tabControlTask.TabIndex = 11;
			// 
			// tabPageTask
			// 
			this.tabPageTask.Controls.Add(this.label9);
			this.tabPageTask.Controls.Add(this.comboBoxCategory);
			this.tabPageTask.Controls.Add(this.label8);
			this.tabPageTask.Controls.Add(this.comboBoxAssigner);
			this.tabPageTask.Controls.Add(this.label7);
			this.tabPageTask.Controls.Add(this.comboBoxTask);
			this.tabPageTask.Controls.Add(this.label6);
			this.tabPageTask.Controls.Add(this.comboBoxProject);
			this.tabPageTask.Location = new System.Drawing.Point(4, 22);
			this.tabPageTask.Name = "tabPageTask";
			this.tabPageTask.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTask.Size = new System.Drawing.Size(625, 172);
			this.tabPageTask.TabIndex = 0;
			this.tabPageTask.Text = "Task";
			this.tabPageTask.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(388, 80);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(52, 13);
			this.label9.TabIndex = 7;
			this.label9.Text = "Category:";
			// 
			// comboBoxCategory
			// 
			this.comboBoxCategory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxCategory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxCategory.FormattingEnabled = true;
			this.comboBoxCategory.Location = new System.Drawing.Point(461, 77);
			this.comboBoxCategory.Name = "comboBoxCategory";
			this.comboBoxCategory.Size = new System.Drawing.Size(131, 21);
			this.comboBoxCategory.TabIndex = 6;
			this.comboBoxCategory.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_Validating);
			this.comboBoxCategory.Validated += new System.EventHandler(this.comboBox_Validated);
			this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategory_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(20, 117);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 13);
			this.label8.TabIndex = 5;
			this.label8.Text = "Assigned By:";
			// 
			// comboBoxAssigner
			// 
			this.comboBoxAssigner.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxAssigner.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxAssigner.FormattingEnabled = true;
			this.comboBoxAssigner.Location = new System.Drawing.Point(94, 114);
			this.comboBoxAssigner.Name = "comboBoxAssigner";
			this.comboBoxAssigner.Size = new System.Drawing.Size(256, 21);
			this.comboBoxAssigner.TabIndex = 4;
			this.comboBoxAssigner.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_Validating);
			this.comboBoxAssigner.Validated += new System.EventHandler(this.comboBox_Validated);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(20, 80);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(34, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Task:";
			// 
			// comboBoxTask
			// 
			this.comboBoxTask.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxTask.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxTask.FormattingEnabled = true;
			this.comboBoxTask.Location = new System.Drawing.Point(94, 77);
			this.comboBoxTask.Name = "comboBoxTask";
			this.comboBoxTask.Size = new System.Drawing.Size(256, 21);
			this.comboBoxTask.TabIndex = 2;
			this.comboBoxTask.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_Validating);
			this.comboBoxTask.Validated += new System.EventHandler(this.comboBox_Validated);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(20, 37);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 13);
			this.label6.TabIndex = 1;
			this.label6.Text = "Project:";
			// 
			// comboBoxProject
			// 
			this.comboBoxProject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxProject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxProject.FormattingEnabled = true;
			this.comboBoxProject.Location = new System.Drawing.Point(94, 34);
			this.comboBoxProject.Name = "comboBoxProject";
			this.comboBoxProject.Size = new System.Drawing.Size(498, 21);
			this.comboBoxProject.TabIndex = 0;
			this.comboBoxProject.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_Validating);
			this.comboBoxProject.Validated += new System.EventHandler(this.comboBox_Validated);
			this.comboBoxProject.SelectedIndexChanged += new System.EventHandler(this.comboBoxProject_SelectedIndexChanged);
			// 
			// buttonStartStop
			// 
			this.buttonStartStop.Location = new System.Drawing.Point(543, 236);
			this.buttonStartStop.Name = "buttonStartStop";
			this.buttonStartStop.Size = new System.Drawing.Size(102, 55);
			this.buttonStartStop.TabIndex = 25;
			this.buttonStartStop.Text = "Stop Timing";
			this.buttonStartStop.UseVisualStyleBackColor = true;
			this.buttonStartStop.Click += new System.EventHandler(this.buttonStartStop_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(540, 298);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(105, 13);
			this.linkLabel1.TabIndex = 26;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.vendor.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// timeTrackerData
			// 
			this.timeTrackerData.DataSetName = "TimeTrackerData";
			this.timeTrackerData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// taskBindingSource
			// 
			this.taskBindingSource.DataMember = "Task";
			this.taskBindingSource.DataSource = this.timeTrackerData;
			// 
			// assignerBindingSource
			// 
			this.assignerBindingSource.DataMember = "Assigner";
			this.assignerBindingSource.DataSource = this.timeTrackerData;
			// 
			// timerLong
			// 
			this.timerLong.Enabled = true;
			this.timerLong.Interval = 60000;
			this.timerLong.Tick += new System.EventHandler(this.timerLong_Tick);
			// 
			// Console
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.ClientSize = new System.Drawing.Size(662, 323);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.buttonStartStop);
			this.Controls.Add(this.tabControlTask);
			this.Controls.Add(this.tabControlSettings);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Console";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DorreVo TimeTracker Task Capturing Console";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Console_FormClosing);
			this.Load += new System.EventHandler(this.Console_Load);
			this.tabControlSettings.ResumeLayout(false);
			this.tabPageSettings.ResumeLayout(false);
			this.tabPageSettings.PerformLayout();
			this.tabControlTask.ResumeLayout(false);
			this.tabPageTask.ResumeLayout(false);
			this.tabPageTask.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeTrackerData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assignerBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TabControl tabControlSettings;
		private System.Windows.Forms.TabPage tabPageSettings;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.MaskedTextBox textDayEnd;
		private System.Windows.Forms.MaskedTextBox textDayStart;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelInterval;
		private System.Windows.Forms.MaskedTextBox textDuration;
		private System.Windows.Forms.MaskedTextBox textInterval;
		private System.Windows.Forms.TabControl tabControlTask;
		private System.Windows.Forms.TabPage tabPageTask;
		private System.Windows.Forms.Button buttonStartStop;
		private System.Windows.Forms.ComboBox comboBoxProject;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.ComboBox comboBoxTask;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.BindingSource taskBindingSource;
		private TimeTrackerData timeTrackerData;
		private System.Windows.Forms.BindingSource projectBindingSource;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxAssigner;
		private System.Windows.Forms.BindingSource assignerBindingSource;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxCategory;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Button buttonReports;
		private System.Windows.Forms.Timer timerLong;
	}
}
