/*
 * Abstract base for image references; Tag tells callers which concrete subtype they hold.
 */
namespace Welrevio.Apps.Viewer.EventSummary.Models
{
    public abstract class CmImageInfo
    {
        public abstract CmImageInfoTag Tag { get; }
    }
}
