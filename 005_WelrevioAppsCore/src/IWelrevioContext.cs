using System;
using System.Globalization;

using Welrevio.BO.Security.Maestro;
using Welrevio.BO.Localization;

namespace Welrevio.Apps.Core
{
    /// <summary>
    /// Interface di base per i vari contesti
    /// </summary>
    public interface IWelrevioContext
    {
        /// <summary>
        /// Il portale corrente
        /// </summary>
        int PortalId { get; set; }
        /// <summary>
        /// La cultura corrente
        /// </summary>
        CultureInfo Culture { get; set; }
        /// <summary>
        /// La cartella relativa dell'applicazione
        /// </summary>
        String ApplicationPath { get; set; }
        /// <summary>
        /// La cartella fisica dell'applicazione
        /// </summary>
        String PhysicalPath { get; set; }
        /// <summary>
        /// L'utente corrente
        /// </summary>
        UserMaestro CurrentUser { get; set; }

        /// <summary>
        /// Get/Set current language
        /// </summary>
        Language WorkingLanguage { get; set; }
    }
}
