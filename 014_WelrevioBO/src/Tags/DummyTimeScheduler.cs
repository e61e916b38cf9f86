namespace Welrevio.BO.Tags
{
    /// <summary>
    /// Describes an empty time scheduler
    /// </summary>
    public class DummyTimeScheduler : TimeScheduler
    {
        public DummyTimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Dummy;
        }
    }
}
