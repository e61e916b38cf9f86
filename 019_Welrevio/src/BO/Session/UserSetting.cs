/*
 * Holds per-user settings, as exchanged by GetUserSettings and SetUserSettings: an AutoRefresh
 * number and ten free-text tab entries.
 */
namespace Welrevio.BO.Session
{
	public class UserSetting
	{
		public UserSetting()
		{
			// AutoRefresh starts at 30, and the tab strings start null.
			AutoRefresh = 30;
		}

		public int AutoRefresh { get; set; }

		public string Tab1 { get; set; }

		public string Tab2 { get; set; }

		public string Tab3 { get; set; }

		public string Tab4 { get; set; }

		public string Tab5 { get; set; }

		public string Tab6 { get; set; }

		public string Tab7 { get; set; }

		public string Tab8 { get; set; }

		public string Tab9 { get; set; }

		public string Tab10 { get; set; }


	}
}
