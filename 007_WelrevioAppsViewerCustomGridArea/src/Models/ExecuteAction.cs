/*
 * The reply to a custom-grid action: show a message or navigate to a URL.
 */
using Welrevio.BO.DataManipulators;

namespace Welrevio.Apps.Viewer.CustomGrid.Models
{
    public class ExecuteAction
    {
        public ResponseDestination ResponseDestination { get; set; }
        public string Message { get; set; }
        public string Url { get; set; }
    }
}
