namespace Utils.TaskScheduler
{
    /// <summary>
    /// Specifies the task status.
    /// </summary>
    public enum TaskStatus 
    { 
        /// <summary>
        /// The task is registered but has not run.
        /// </summary>
        Ready	= 0x00041300,

        /// <summary>
        /// The task is running.
        /// </summary>
        Running	= 0x00041301,

        /// <summary>
        /// The task is not scheduled.
        /// </summary>
        NotScheduled = 0x00041305,

        /// <summary>
        /// The task has not run.
        /// </summary>
        NeverRun = 0x00041303,

        /// <summary>
        /// The task is disabled.
        /// </summary>
        Disabled = 0x00041302,

        /// <summary>
        /// The task will not run; no more instances can be started based on the Max Instances 
        /// setting.
        /// </summary>
        NoMoreRuns = 0x00041304,

        /// <summary>
        /// The task was terminated.
        /// </summary>
        Terminated = 0x00041306,

        /// <summary>
        /// There are no triggers for the task.
        /// </summary>
        NoTriggers = 0x00041307,

        /// <summary>
        /// There is no trigger time.
        /// </summary>
        NoTriggerTime = 0x00041308,
    }

    /// <summary>
    /// Backed by short to fit the 16-bit WhichWeek field of MonthlyDOW.
    /// </summary>
    public enum WhichWeek : short
    {
        /// <summary>
        /// Values start at 1, so default(WhichWeek), which is 0, matches no member.
        /// </summary>
        FirstWeek = 1,
        SecondWeek = 2,
        ThirdWeek = 3,
        FourthWeek = 4,
        /// <summary>
        /// Means the final week of the month, whether that is the fourth or the fifth.
        /// </summary>
        LastWeek = 5
    }
}
