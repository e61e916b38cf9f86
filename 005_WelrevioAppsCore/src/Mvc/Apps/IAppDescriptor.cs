using System;
using System.Collections.Generic;

namespace Welrevio.Apps.Core.Mvc.Apps
{
    /// <summary>
    /// Describes one pluggable application; instances can be sorted, for example by DisplayOrder.
    /// </summary>
    public interface IAppDescriptor : IComparable<IAppDescriptor>
    {
        /// <summary>
        /// Ritorna il nome del file dell'applicazione
        /// </summary>
        string AppFileName { get; }

        /// <summary>
        /// Ritorna il nome "friendly" dell'applicazione
        /// </summary>
        string FriendlyName { get; }

        /// <summary>
        /// Ritorna il nome dell'applicazione
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Ritorna la versione corrente dell'applicazione
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Ritorna l'elenco con le versioni con cui l'applicazione è compatibile
        /// </summary>
        IList<String> AppCoreCompatibility { get; }

        /// <summary>
        /// Ritorna l'url di accesso che punta alla pagina iniziale dell'applicazione
        /// </summary>
        string UrlAccess { get; }

        /// <summary>
        /// Ritorna l'url di accesso per i dispositivi mobili che punta alla pagina iniziale dell'applicazione
        /// </summary>
        string UrlMobileAccess { get; }

        /// <summary>
        /// Return order of app
        /// </summary>
        int DisplayOrder { get; }

        /// <summary>
        /// Use DB or XML for MEF components and settings
        /// </summary>
        bool UseDB { get; }

        /// <summary>
        /// Type of settings file. It depends if UseDB is true or false
        /// </summary>
        string FileType { get; }
    }
}
