namespace Welrevio.BO.Tags
{
    /// <summary>
    /// Describes a BACnet time scheduler
    /// </summary>
    public class BacNetTimeScheduler : TimeScheduler
    {
        public BacNetTimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.BacNet;
        }

        /// <summary>
        /// Gets or sets the device
        /// </summary>
        public int Device { get; set; }

        /// <summary>
        /// Gets or sets the schedule
        /// </summary>
        public int Schedule { get; set; }

        /// <summary>
        /// Clears all the properties
        /// </summary>
        public void Clear()
        {
            Device = 0;
            Schedule = 0;
        }
    }
}
