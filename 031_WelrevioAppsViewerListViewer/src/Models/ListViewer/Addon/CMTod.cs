/*
 * Exposes one string constant, CMTodTagName, for other code to share.
 */
using System.Web.UI;
namespace Welrevio.Apps.Viewer.ListViewer.Models.ListViewer.Addon
{
    public class CMTod
    {
        public const string CMTodTagName = "CMTODTAGNAME";
    }
}
