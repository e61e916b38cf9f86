using System.Runtime.Serialization;

namespace Welrevio.BO.Tags
{
    /// <summary>
    /// Describes all of the time schedulers
    /// </summary>
    [KnownType(typeof(BacNetTimeScheduler))]
    [KnownType(typeof(DummyTimeScheduler))]
    [KnownType(typeof(ErrorTimeScheduler))]
    [KnownType(typeof(Zp2400TimeScheduler))]
    [KnownType(typeof(Zp3600TimeScheduler))]
    public class TimeScheduler
    {
        static TimeScheduler()
        {
            Empty = new TimeScheduler();
        }

        public TimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Empty;
        }

        /// <summary>
        /// Gets an empty time schedule
        /// </summary>
        public static TimeScheduler Empty { get; private set; }

        /// <summary>
        /// Gets or sets the discriminator
        /// </summary>
        public TimeSchedulerDisciminator Disciminator { get; protected set; }
    }
}
