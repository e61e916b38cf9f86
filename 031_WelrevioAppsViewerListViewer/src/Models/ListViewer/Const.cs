/*
 * Defines two shared string constants: an unreadable-value marker and a session key name.
 */
namespace Welrevio.Apps.Viewer.ListViewer.Models.ListViewer
{
    public class Const
    {
        public const string CouldNotReadValue = "***";
        public const string CMSessionID = "CMSessionID";
    }

}
