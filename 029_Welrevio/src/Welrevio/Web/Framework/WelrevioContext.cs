namespace Welrevio.Web.Framework
{
	using System;
	using System.Web;
	using Welrevio.Apps.Core.Authentication;
	using Welrevio.BO.Interfaces;
	using Welrevio.BO.Security.Maestro;
	using Welrevio.BO.Util;
	using Welrevio.Utilities.Service;
	using System.Globalization;

	/// <summary>
	/// Provides access to information about the environment and user
	/// </summary>
	public abstract class EnvironmentBase
	{
		/// <summary>
		/// Gets/Sets the current culture
		/// </summary>
		public abstract System.Globalization.CultureInfo Culture
		{
			get;
			set;
		}
		/// <summary>
		/// Gets/Sets the current user
		/// </summary>
		public abstract Welrevio.BO.Security.Maestro.UserMaestro CurrentUser
		{
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets the current Portal
		/// </summary>
		public int PortalId
		{
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets the current Application Path
		/// </summary>
		public string ApplicationPath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets the current Physical Path
		/// </summary>
		public string PhysicalPath
		{
			get;
			set;
		}
		/// <summary>
		/// Gets/Sets the User GUID
		/// </summary>
		public Guid UserGuid
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the Session GUID for the current request
		/// </summary>
		public Guid SessionGuid
		{
			get;
			set;
		}
		/// <summary>
		/// Gets/Sets the current language
		/// </summary>
		public int LanguageId
		{
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets the current LanguageCode
		/// </summary>
		public string LanguageCode
		{
			get;
			set;
		}
		/// <summary>
		/// Gets/Sets the Timezone of the current User
		/// </summary>
		public int TimezoneId
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Provides access to information about the environment and user.
	/// </summary>
	public class WelrevioContext : EnvironmentBase
	{	
		// members
		private const string UserCookieName = "Welrevio.user";
		private readonly IAuthenticationManager _authenticationService;
		private UserMaestro _cachedUser;

		public WelrevioContext()
		{
			var applicationSettings = (Welrevio.BO.Applications.Application)HttpContext.Current.Items["ApplicationSettings"];

			if (applicationSettings == null)
            {
				int applicationID = 0;
				ServiceConnection<ILantaRelConfigService>.Use(fn => fn.CMGetApplicationID(out applicationID));
				this.PortalId = applicationID;
            }
			else
            {
				this.PortalId = applicationSettings.ID;
			}

            this.ApplicationPath = (HttpContext.Current.Request.IsSecureConnection ? "https://" : "http://") + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + HttpContext.Current.Request.ApplicationPath;
			this.PhysicalPath = HttpContext.Current.Request.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
			this._authenticationService = new FormAuthenticationManager();
			HttpContext.Current.Session.Timeout = 20;
			this.UserGuid = new Guid("3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");
		}

		/// <summary>
		/// Determines the culture of the current user from the user's language and culture codes,
		/// falling back to the default culture when no user is signed in.
		/// </summary>
		public override CultureInfo Culture
		{
			get 
			{
				if (CurrentUser != null)
                {
					return BOUtil.GetCulture(CurrentUser.LanguageCode, CurrentUser.CultureCode);
                }
				else
                {
					return BOUtil.GetCulture(null, null);
                }
			}
			set {}
		}
		
		/// <summary>
		/// This method returns the current user associated with the request
		/// </summary>
		public override UserMaestro CurrentUser
		{
			get
			{
				return this.GetCurrentUser();
			}
			set
			{
				this.SetUserCookie(value.UserGUID);
				_cachedUser = value;
			}
		}

		/// <summary>
		/// Retrieves the logged in user.
		/// </summary>
		/// <returns></returns>
		protected UserMaestro GetCurrentUser()
		{
			if (_cachedUser != null)
			{
				return _cachedUser;
			}

			UserMaestro user = _authenticationService.GetAuthenticatedUser();

			if (user != null)
			{
				this.SetUserCookie(user.UserGUID);
				_cachedUser = user;
			}

			return _cachedUser;
		}
		
		/// <summary>
		/// Gets a user cookie.
		/// </summary>
		/// <returns>A user cookie.</returns>
		protected HttpCookie GetUserCookie()
		{
			if (HttpContext.Current == null ||
				HttpContext.Current.Request == null)
			{
				return null;
			}

			return HttpContext.Current.Request.Cookies[UserCookieName];
		}

		/// <summary>
		/// Sets a user cookie.
		/// </summary>
		/// <param name="userGuid">A user unique id.</param>
		protected void SetUserCookie(Guid userGuid)
		{
			var cookie = new HttpCookie(UserCookieName)
						 	{
						 		Value = userGuid.ToString()
						 	};
			if (userGuid == Guid.Empty)
			{
				cookie.Expires = DateTime.Now.AddMonths(-1);
			}
			else
			{
				int authCookieTimeout = 8760;
    	        cookie.Expires = DateTime.Now.AddHours(authCookieTimeout);
			}

			if (HttpContext.Current != null && HttpContext.Current.Response != null)
			{
				HttpContext.Current.Response.Cookies.Remove(UserCookieName);
				HttpContext.Current.Response.Cookies.Add(cookie);
			}
		}		
	}
}
