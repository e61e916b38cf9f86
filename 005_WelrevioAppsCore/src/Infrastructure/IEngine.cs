using System;
using System.Collections.Generic;


using Welrevio.Apps.Core.Mvc.Apps;
using Welrevio.BO.Applications;

namespace Welrevio.Apps.Core.Infrastructure
{
    /// <summary>
    /// Interfaccia del motore dell'applicazione
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// Sottoapplicazioni riferite da quella corrente
        /// </summary>
        IEnumerable<IAppDescriptor> ReferencedApps { get; }

        /// <summary>
        /// Elenco delle applicazioni incompatibili con quella corrente
        /// </summary>
        IEnumerable<String> IncompatibleApps { get; }

        /// <summary>
        /// Application reference
        /// </summary>
        IApplication Application { get; set; }

        /// <summary>
        /// Inizializza il componente MEF
        /// </summary>
        void InitializeMEFComponents();
    }
}
