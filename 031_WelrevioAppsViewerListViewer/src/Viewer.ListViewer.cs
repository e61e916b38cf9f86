/*
 * Gives the list viewer an ISettings type that has no members.
 */
using Welrevio.Apps.Core.Configuration;

namespace Welrevio.Apps.Viewer.ListViewer {
    public class ListViewerSettings : ISettings {
    }
}
