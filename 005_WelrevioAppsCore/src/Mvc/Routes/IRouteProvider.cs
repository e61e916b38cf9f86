using System.Web.Routing;
using System.ComponentModel.Composition;

namespace Welrevio.Apps.Core.Mvc.Routes
{
    /// <summary>
    /// Interface per le chiamate dei provider di route
    /// </summary>
    public interface IRouteProvider
    {
        /// <summary>
        /// Registra le route da ignorare
        /// </summary>
        /// <param name="routes">Lista di default delle route</param>
        void RegisterIgnoreRoutes(RouteCollection routes);
        /// <summary>
        /// Registra le route da utilizzare
        /// </summary>
        /// <param name="routes">Lista di default delle route</param>
        void RegisterRoutes(RouteCollection routes);
    }
}
