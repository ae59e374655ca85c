namespace DorreVo.TimeTracker
{
    /// <summary>
    /// The data set under the name this console's designer creates it by. It is TaskLogger's data
    /// set, so TimeTrackerData.TaskRow here names the row type that DataManager hands back.
    /// </summary>
    public class TimeTrackerData : TaskLogger.TimeTrackerData
    {
    }
}
