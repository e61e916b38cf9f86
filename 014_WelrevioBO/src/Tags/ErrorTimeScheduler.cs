/*
 * Tags a schedule with the Error discriminator and keeps a message; the parameterless constructor
 * chains to the message constructor.
 */
namespace Welrevio.BO.Tags
{
    /// <summary>
    /// Describes an error time schedule
    /// </summary>
    public class ErrorTimeScheduler : TimeScheduler
    {
        private string _message;

        public ErrorTimeScheduler() : this("") { }
        
        public ErrorTimeScheduler(string message)
        {
            Disciminator = TimeSchedulerDisciminator.Error;
            _message = message;
        }
    }
}
