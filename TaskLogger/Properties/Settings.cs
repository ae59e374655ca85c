namespace TaskLogger.Properties {
    
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            // Mono saves a user setting that was never assigned as an empty value. Assigning each
            // one to itself makes the real value go to disk.
            this.DayStart = this.DayStart;
            this.DayEnd = this.DayEnd;
            this.PopUpInterval = this.PopUpInterval;
            this.PopUpDuration = this.PopUpDuration;
        }
    }
}
