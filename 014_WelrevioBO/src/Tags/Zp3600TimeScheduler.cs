using System;

namespace Welrevio.BO.Tags
{
    /// <summary>
    /// Describes a ZP3600 time scheduler
    /// </summary>
    public class Zp3600TimeScheduler : TimeScheduler
    {
        public Zp3600TimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Zp3600;
        }

        /// <summary>
        /// Gets or sets the guid
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Clears all the properties
        /// </summary>
        public void Clear()
        {
            Guid = Guid.Empty;
        }
    }
}
