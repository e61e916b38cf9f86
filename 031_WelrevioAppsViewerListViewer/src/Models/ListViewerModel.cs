/*
 * Derives from BaseModelApp without adding members; the constructor only calls base.
 */
using Welrevio.Web.Framework.Models.App;

namespace Welrevio.Apps.Viewer.ListViewer.Models
{
    public class ListViewerModel : BaseModelApp
    {
        public ListViewerModel()
            : base()
        {
        }
    }
}
