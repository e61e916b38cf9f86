/*
 * Services shared by the custom-grid apps. DemandPermission refuses a request made without a
 * signed-in user; the permission itself is granted to every signed-in user, as no permission
 * store is kept for web users.
 */
using System.Web;
using Welrevio.BO.Security;

namespace Welrevio.Apps.Viewer.CustomGrid.Services
{
    public class ServiceCustomGrid
    {
        private static readonly ServiceCustomGrid _instance = new ServiceCustomGrid();

        public static ServiceCustomGrid GetManager()
        {
            return _instance;
        }

        public void DemandPermission(Permission perm)
        {
            var context = HttpContext.Current;
            if (context == null || context.User == null || !context.User.Identity.IsAuthenticated)
                throw new NotLoggedOnException();
        }
    }
}
