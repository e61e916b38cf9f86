namespace Welrevio.Web.Framework
{
	using System;
	using System.Web;
	using System.Web.Security;

	using Welrevio.Apps.Core.Authentication;
	using Welrevio.BO;
	using Welrevio.BO.Interfaces;
	using Welrevio.BO.Security.Maestro;
	using Welrevio.Utilities.Service;

	/// <summary>
	/// Used to handle authentication against a user's details using Form Authentication
	/// </summary>
	/// <seealso cref="IAuthenticationManager"/>
	public class FormAuthenticationManager : IAuthenticationManager
	{
		private readonly TimeSpan _expirationTimeSpan;
		private UserMaestro _cachedUser;


		public FormAuthenticationManager()
		{
			_expirationTimeSpan = FormsAuthentication.Timeout;
		}

		/// <summary>
		/// Signs in the specified username.
		/// </summary>
		/// <param name="username">The username.</param>
		/// <param name="createPersistentCookie">if set to <c>true</c> the cookie is created persistent, otherwise it is created as non-persistent.</param>
		public void SignIn(string username, bool createPersistentCookie)
		{
			DateTime now = DateTime.UtcNow.ToLocalTime();
			FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(
				1,
				username,
				now,
				now.Add(_expirationTimeSpan),
				createPersistentCookie,
				username,
				FormsAuthentication.FormsCookiePath) ;

			string encryptedTicket = FormsAuthentication.Encrypt(ticket);

			HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, encryptedTicket) {
				HttpOnly = true
			};

			if (ticket.IsPersistent) {
				cookie.Expires = ticket.Expiration;
			}

			cookie.Secure = FormsAuthentication.RequireSSL;
			cookie.Path = FormsAuthentication.FormsCookiePath;
			if (FormsAuthentication.CookieDomain != null) {
				cookie.Domain = FormsAuthentication.CookieDomain;
			}
			HttpContext.Current.Response.Cookies.Add(cookie);

			ServiceConnection<ILantaRelSecurityService>.Use(fn => fn.CMGetUser(username, out _cachedUser));
		}

		/// <summary>
		/// Signs out this instance.
		/// </summary>
		public void SignOut()
		{
			_cachedUser = null;
			FormsAuthentication.SignOut();
		}

		/// <summary>
		/// Gets the authenticated user from the request / ticket, if present.
		/// </summary>
		/// <returns>The authenticated user, or null</returns>
		public UserMaestro GetAuthenticatedUser()
		{
			if (_cachedUser != null)
			{
				return _cachedUser;
			}

			if (HttpContext.Current == null
				|| HttpContext.Current.Request == null
				|| !HttpContext.Current.Request.IsAuthenticated
				|| !(HttpContext.Current.User.Identity is FormsIdentity))
			{
				return null;
			}
			
			var id = (FormsIdentity)HttpContext.Current.User.Identity;
			var newUser = GetAuthenticatedUserFromTicket(id.Ticket);
			if (newUser != null && !newUser.Disabled && !newUser.Deleted)
			{
				_cachedUser = newUser;
			}
			return _cachedUser;
		}

		/// <summary>
		/// Gets the authenticated user from ticket.
		/// </summary>
		/// <param name="ticket">The ticket.</param>
		/// <returns>The user's details</returns>
		private UserMaestro GetAuthenticatedUserFromTicket(FormsAuthenticationTicket ticket)
		{
			if (ticket == null) {
				throw new ArgumentNullException("ticket");
			}

			string userGUID = ticket.UserData;
			if (string.IsNullOrWhiteSpace(userGUID)) {
				return null;
			}

			var user = new UserMaestro();
			ServiceConnection<ILantaRelSecurityService>.Use(fn => fn.CMGetUser(userGUID, out user));
			return user;
		}
	}
}
