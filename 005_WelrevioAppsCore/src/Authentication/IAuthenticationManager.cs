using System;

using Welrevio.BO.Security.Maestro;

namespace Welrevio.Apps.Core.Authentication
{
    /// <summary>
    /// Interfacce per la gestione del login dell'utente
    /// </summary>
    public interface IAuthenticationManager
    {
        /// <summary>
        /// Login dell'utente
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="createPersistentCookie">Attiva cookies?</param>
        void SignIn(String username, bool createPersistentCookie);

        /// <summary>
        /// Logout dell'utente
        /// </summary>
        void SignOut();

        /// <summary>
        /// Ritorna l'utente che è attualmente autenticato
        /// </summary>
        UserMaestro GetAuthenticatedUser();
    }
}
