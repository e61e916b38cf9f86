/*
 * What every app view model carries: the calling container's context and id, the user's
 * environment and the id of the app's own control.
 */
using System;
using Welrevio.BO.Objects;

namespace Welrevio.Web.Framework.Models.App {
    [Serializable]
    public class BaseModelApp {
        public ContextObject[] Context { get; set; }
        [NonSerialized]
        private EnvironmentBase _environment;
        public EnvironmentBase Environment { get { return _environment; } set { _environment = value; } }
        public string AppContainerID { get; set; }
        public string ControlID { get; set; }
    }
}
