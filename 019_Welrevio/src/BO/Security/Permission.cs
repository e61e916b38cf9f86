namespace Welrevio.BO.Security
{
	public enum Permission
	{
		PlcObjectView = 40002,
		PlcObjectPrint = 40003,
		PlcObjectExport = 40004,
		PlcObjectConfigurationUpdate = 40005,
		PlcObjectConfigurationView = 40011,
		TagValueUpdate = 40006,
		TagValueView = 400126,
		TagFiltersView = 400127,
		AddInCmTod = 40007,
		ShowBACnetUI = 40008,
		ShowEventViewer = 40009,
		ShowImage = 40010,

		NONE = 0,
		ALL = 1,

		STANDARD_ADVANCED_OPTIONS = 2,

		/** Generic permission to enable print from technical HMIs */
		GENERIC_PRINT = 3,

		/** Generic permission to enable export from technical HMIs */
		GENERIC_EXPORT = 4,

		VIEWER_EVENT_CONFIGURE = 5,
		VIEWER_EVENT_DISPLAY = 6,
		VIEWER_EVENT_FILTERS = 7,
		VIEWER_EVENT_CUSTOM_ACTIONS = 8,
		VIEWER_EVENT_GOTO_ZONE = 9,
		VIEWER_EVENT_ACK_ALL = 10,
		VIEWER_EVENT_ACK_SELECTED = 11,
		VIEWER_EVENT_FORCE_END = 12,
		VIEWER_EVENT_MESSAGES = 13,
		VIEWER_EVENT_HANDLER_NAME = 14,
		VIEWER_EVENT_ASSIST_HELP = 15,
		VIEWER_EVENT_COMMENTS = 16,
		VIEWER_EVENT_ALARM_LEVEL_INHIBITION = 17,
		VIEWER_EVENT_INHIBIT_SELECTED = 18,
		VIEWER_EVENT_ACK_AND_ASSIST = 19,

		// Names the CM service layer (020) demands, joined to the list viewer's permissions of the same meaning.
		ViewObjectInterface = PlcObjectView,
		ReadOnlyPermission = PlcObjectView,
		TagBrowser = TagFiltersView,
		WELREVIO_STUDIO_VIEWS = PlcObjectConfigurationView,
		WELREVIO_FAVORITEMODULE_VIEWSFAVORITES = PlcObjectConfigurationView,
		WELREVIO_FILE_SAVE = PlcObjectConfigurationUpdate,
		WELREVIO_IMAGESTUDIO = ShowImage,
		WELREVIO_EVENTVIEWSTUDIO_VIEWS = ShowEventViewer
	}
}
