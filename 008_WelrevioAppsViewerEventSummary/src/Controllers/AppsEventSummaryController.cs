/*
 * Serves the Event Viewer widget: MVC actions that render its dialogs, return JSON for their
 * scripts and pass alarm operations on to ServiceEventSummary, EventViewerRepository and the BLL
 * client. Selected grid rows reach most actions as encoded strings in ActionData.EncodedRows, and
 * VfiLrmFlatMetaColumns.Parse turns each one into the alarm data the services use. Settings
 * dialogs come in threes: a view action checks the permission and renders the page, a Get action
 * returns the stored values, and a Post action validates and saves them. Acknowledge chains
 * several actions: an entry point tags the request with "ackQuantity" in ExtraInformation,
 * AcknowledgeDialog either asks the user or calls Acknowledge at once, and Acknowledge can end in
 * AckClass or Assist. The alarm level tree actions build jsTree nodes from SCADA level data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Welrevio.BO;
using Welrevio.BO.Applications;
using Welrevio.BO.Apps.EventSummary;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;
using Welrevio.CGPlugins.EventViewer;
using Welrevio.Apps.Viewer.EventSummary.Models;
using Welrevio.Apps.Viewer.EventSummary.Models.Dialog;
using Welrevio.Utilities.Service;
using Welrevio.Web.Framework.Controllers;
using Welrevio.Web.Framework.Helpers;
using Welrevio.Web.Framework.Localization;
using Welrevio.Web.Framework.Models;
using Welrevio.Web.Framework.Filters;
using Welrevio.BO.Property;
using Welrevio.BO.Security;
using Welrevio.BO.UI.Grid;
using Welrevio.Apps.Viewer.EventSummary.Services;
using Welrevio.BO.Interfaces;
using Welrevio.Apps.Viewer.CustomGrid.Services;
using Welrevio.Apps.Viewer.CustomGrid.Models;
using Filter = Welrevio.Apps.Viewer.CustomGrid.Models.Filter;
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Web.Framework;

namespace Welrevio.Apps.Viewer.EventSummary.Controllers {
	/// <summary>
	/// Wraps every action of the controller in the framework's exception filter, so the
	/// MaestroExceptions thrown below for invalid input are handled there and not by each action.
	/// </summary>
	[MaestroExceptionFilter]
	public class AppsEventSummaryController : Welrevio.Web.Framework.Controllers.App.AbstractAppController {
		/// <summary>
		/// Runs once per controller instance, before any action. It checks that the alarm-in-SQL
		/// option is installed, picks the view layout from the current application type and fills
		/// ViewBag values that the views read.
		/// </summary>
		public AppsEventSummaryController()
			: base() {
			// This repo needs the "Alarm In SQL" option, so check this here, somewhere.
			if(_bLoadableChecked == false) {
				// Asks the general service whether alarms are stored in SQL. If this is false, the
				// constructor throws, and no action of this controller can run.
				bool bIsUsingAlarmInSql = ServiceConnection<ILantaRelGeneralService>.Use<bool>(fn => fn.CMIsUsingAlarmInSql());

				// _bLoadableChecked is an instance field that starts as false, so each new
				// controller instance makes this service call once.
				if(bIsUsingAlarmInSql == false) {
					throw new MaestroException("To use the Event Viewer you must install 'Alarm In SQL' and restart the application.");
				}

				_bLoadableChecked = true;
			}

			// Table controllers are generic, so they receive a layout:null if not active
			// But custom apps need a default layout, so container can be identified.
			switch(EngineContext.Current.Application.TypeApplication) {
				// An item-type application gets a null layout, so its views render without a
				// surrounding layout page.
				case TypeApplication.ItemType: {
						ViewData["Layout"] = null;
						break;
					}

				case TypeApplication.SpecificType: {
						// A specific-type application uses its own Layout value when that value
						// holds any visible text. A null, empty or whitespace-only value such as "
						// " becomes String.Empty.
						ViewData["Layout"] = !String.IsNullOrEmpty(EngineContext.Current.Application.Layout) &&
								!String.IsNullOrWhiteSpace(EngineContext.Current.Application.Layout) ? EngineContext.Current.Application.Layout : String.Empty;
						break;
					}
				// Any other application type leaves ViewData["Layout"] unset.
				default: {
						break;
					}
			}
			// This prefix and the language code below are set for every action. Some actions later
			// overwrite ControlID with their own value.
			this.ViewBag.ControlID = "event-summary_";

			this.ViewBag.LanguageCode = ServiceEventSummary.GetManager().GetLanguage();
			this.ViewBag.PortalId = 1;
		}

		/// <summary>
		/// Entry action of the widget. Mobile devices are redirected to the mobile area before this
		/// code runs.
		/// </summary>
		[RedirectMobileDevicesToMobileArea]
		public override ActionResult Load(int? id) {
			EventSummaryListModel model = new EventSummaryListModel();

			model.Context = AppEnvironment.Context;
			model.Environment = Environment;
			model.AppContainerID = AppEnvironment.AppContainerID;
			// Builds an element id that is unique per container and instance. For example,
			// container "c5" with id 3 gives "c5EventSummaryList3", and a null id gives
			// "c5EventSummaryListempty".
			model.ControlID = AppEnvironment.AppContainerID + "EventSummaryList" + (!id.HasValue ? "empty" : id.Value.ToString());

			// Sets the base controller's module path to read mode before the view is returned.
			ModulePath = ModuleTypes.Read;

			// Clear Session["EventSummarySettings"]
			Session["EventSummarySettings"] = null;

			// Renders the embedded Index view. Views are addressed by their full resource name,
			// not by the MVC folder convention.
			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Index", model);
		}

		/// <summary>
		/// Holds whether the constructor has already passed the alarm-in-SQL check for this
		/// instance.
		/// </summary>
		private bool _bLoadableChecked = false;

		/// <summary>
		/// ACK_SELECTED and ACK_ALL are the two values that Acknowledge accepts under
		/// "ackQuantity". Any other value makes Acknowledge throw ArgumentOutOfRangeException.
		/// </summary>
		private const string ACK_SELECTED = "VIEWER_EVENT_ACK_SELECTED";
		private const string ACK_ALL = "VIEWER_EVENT_ACK_ALL";
		/// <summary>
		/// SHOW_ASSIST is the ExtraInformation key, and SHOW_ASSIST_TRUE the exact value, that make
		/// Acknowledge open the assist dialog after a successful acknowledge.
		/// </summary>
		private const string SHOW_ASSIST = "showAssist";
		private const string SHOW_ASSIST_TRUE = "TRUE";

		#region Insert (Configure) Dialog
		// In order to know class names during CmSQL initialization, we have this method, which returns the list of class names.
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		[Authorize]
		[HttpGet]
		public ActionResult AlarmClassesGet() {
			// The list is filled through the out parameter of CMGetClassNames inside the service
			// call.
			List<string> alarmClasses = new List<string>();

			ServiceConnection<ILantaRelGeneralService>.Use<ResultInfo>(fn => fn.CMGetClassNames(out alarmClasses));

			// JsonRequestBehavior.AllowGet is needed because MVC refuses to return a JsonResult to
			// a GET request without it. The client receives an object shaped like { classes: [...]
			// }.
			return new JsonResult {
				Data = new {
					classes = alarmClasses
				},
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		/// <summary>
		/// Renders the Configure dialog. The caller must hold VIEWER_EVENT_CONFIGURE, and
		/// DemandPermission runs before any model is built.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult Configure(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_CONFIGURE);

			// Passes the URL of the embedded Configure.js script, so the view can load the dialog
			// logic from the assembly's resources.
			ViewData["Dialog.Configure"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
				"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Configure.js");

			ConfigureView model = new ConfigureView();
			model.ActionData = actionData;
			model.ControlID = "ConfigureDlg";
			// Fills the dropdown from the GridDataLoadingMethod enum, using the base controller's
			// helper.
			model.GridDataLoadingMethod = BuildSelectListItem(typeof(GridDataLoadingMethod), true);
			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Configure", model);
		}

		[HttpGet]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		[Authorize]
		public ActionResult ConfigureGet(int id) {

			// Combines two sources for the client: the event summary options come from the
			// repository, and OnloadExecution comes from the custom grid instance with the same
			// id.
			EventSummaryConfigure eventSummaryConfigure = EventViewerRepository.GetManager().ConfigureGet(id, Environment.PortalId,
				Environment.LanguageId, Environment.UserGuid);
			EntityBase instance = BLLServiceConnection.Client.Get(
				entityId: id,
				systemTypeId: CommonSystemTypesID.CustomGridCustomizedInstance,
				userGuid: Environment.UserGuid,
				languageId: Environment.LanguageId);

			// The as cast yields null if the entity is not a CustomGridCustomizedInstance, and the
			// property access below then throws NullReferenceException.
			CustomGridCustomizedInstance customGridCustomizedInstance = instance as CustomGridCustomizedInstance;
			return new JsonResult {
				Data = new ConfigureData {
					ID = id,
					ConfigureOptions = eventSummaryConfigure,
					OnloadExecution = customGridCustomizedInstance.CustomGridCustomizableParameters.OnloadExecution
				},
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		/// <summary>
		/// Saves the Configure dialog. The id and options come from the client's ConfigureData, and
		/// the data is written in two places: the event summary configuration and the custom grid
		/// instance.
		/// </summary>
		[HttpPost]
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult ConfigurePost(ConfigureData configure) {
			// A null model is rejected first. ConfigureOptions itself is not null-checked, and its
			// first use below throws if it is missing.
			if(configure == null) {
				throw new ArgumentNullException("configure");
			}

			// Validate Metadata rules over EventSummaryRowCount
			PropertyDefinition definitionPropertyDefinition_EventSummaryRowCount = (PropertyDefinition)(BLLServiceConnection.Client.Get(
			   entityId: -8543,
			   systemTypeId: CommonSystemTypesID.PropertyDefinition,
			   userGuid: Environment.UserGuid,
			   languageId: Environment.LanguageId));

			// Validate EventSummaryRowCount
			if(configure.ConfigureOptions.NumberOfAlarmsInEventSummary < definitionPropertyDefinition_EventSummaryRowCount.Rule.Min ||
					configure.ConfigureOptions.NumberOfAlarmsInEventSummary > definitionPropertyDefinition_EventSummaryRowCount.Rule.Max) {
				// The row count must lie within the Min and Max of the fetched property
				// definition's Rule, bounds included. For example, with Min 1 and Max 1000, a
				// value of 0 or 1001 throws here, and both 1 and 1000 pass.
				throw new MaestroException("NUMERIC_VALUE_FOR_A_MUST_BE_BETWEEN_X_AND_Y",
					"Number of Alarms in Event Viewer",
					definitionPropertyDefinition_EventSummaryRowCount.Rule.Min, definitionPropertyDefinition_EventSummaryRowCount.Rule.Max);
			}
			// Loads the stored configuration and copies the posted fields onto it one by one. Only
			// the fields listed below change, and every other stored value is kept.
			EventSummaryConfigure eventSummaryConfigure = EventViewerRepository.GetManager().ConfigureGet(configure.ID, Environment.PortalId,
				Environment.LanguageId, Environment.UserGuid);
			eventSummaryConfigure.NumberOfAlarmsInEventSummary = configure.ConfigureOptions.NumberOfAlarmsInEventSummary;
			eventSummaryConfigure.MaxNumberOfAlarmsForAckAllOperation = configure.ConfigureOptions.MaxNumberOfAlarmsForAckAllOperation;
			eventSummaryConfigure.NewAlarmBlinking = configure.ConfigureOptions.NewAlarmBlinking;
			eventSummaryConfigure.HandlerNameRequiredBeforeAcknowledge = configure.ConfigureOptions.HandlerNameRequiredBeforeAcknowledge;
			eventSummaryConfigure.AllowAcknowledgeAlarm = configure.ConfigureOptions.AllowAcknowledgeAlarm;
			eventSummaryConfigure.AllowAcknowledgeAllAlarms = configure.ConfigureOptions.AllowAcknowledgeAllAlarms;
			eventSummaryConfigure.AllowForceEndAlarms = configure.ConfigureOptions.AllowForceEndAlarms;
			eventSummaryConfigure.AllowAlarmAssistance = configure.ConfigureOptions.AllowAlarmAssistance;
			eventSummaryConfigure.AllowAlarmEndManagement = configure.ConfigureOptions.AllowAlarmEndManagement;
			eventSummaryConfigure.AllowUserDefinedStatus = configure.ConfigureOptions.AllowUserDefinedStatus;
			eventSummaryConfigure.ActionOnDoubleClick = configure.ConfigureOptions.ActionOnDoubleClick;

			// Update Alarm Properies
			EntityBase instance = BLLServiceConnection.Client.Get(
					entityId: configure.ID,
					systemTypeId: CommonSystemTypesID.CustomGridCustomizedInstance,
					userGuid: Environment.UserGuid,
					languageId: Environment.LanguageId);

			// ActionOnDoubleClick is written both to the event summary configuration above and to
			// the grid instance's parameters here, so both stores hold the same value.
			CustomGridCustomizedInstance customGridCustomizedInstance = instance as CustomGridCustomizedInstance;
			customGridCustomizedInstance.CustomGridCustomizableParameters.ActionOnDoubleClick = configure.ConfigureOptions.ActionOnDoubleClick;

			// Perist properties
			ServiceEventSummary.GetManager().ConfigurePersist(Environment, eventSummaryConfigure);
			// Save changes to customGridCustomizedInstance, th url is taken by Rensanix2CustomGridService
			ResultInfo resultCustomGridInstance = BLLServiceConnection.Client.Set(customGridCustomizedInstance, Environment.UserGuid);
			// ConfigurePersist has already run at this point, so a failure here leaves the event
			// summary options saved but the grid instance unchanged.
			if(resultCustomGridInstance.IsFailure) {
				throw new InvalidOperationException();
			}

			// ResultInfo(1) is the success reply that the dialog script receives.
			return new JsonResult {
				Data = new ResultInfo(1)
			};
		}
		#endregion

		#region Display Dialog
		/// <summary>
		/// Renders the Display dialog after checking VIEWER_EVENT_DISPLAY. It fills the dropdown
		/// lists and the current auto-refresh settings of the grid instance.
		/// </summary>
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		[Authorize]
		public ActionResult Display(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_DISPLAY);

			DisplayView model = new DisplayView();
			model.ControlID = "DisplayPage";
			model.ActionData = actionData;

			// These are the fixed page-size choices. The "Max" entry posts the value 100000.
			List<SelectListItem> rowCount = new List<SelectListItem>();
			rowCount.Add(new SelectListItem { Text = "10", Value = "10" });
			rowCount.Add(new SelectListItem { Text = "20", Value = "20" });
			rowCount.Add(new SelectListItem { Text = "50", Value = "50" });
			rowCount.Add(new SelectListItem { Text = "100", Value = "100" });
			rowCount.Add(new SelectListItem { Text = "500", Value = "500" });
			rowCount.Add(new SelectListItem { Text = "1000", Value = "1000" });
			rowCount.Add(new SelectListItem { Text = "10000", Value = "10000" });
			rowCount.Add(new SelectListItem { Text = "Max", Value = "100000" });

			model.NumberOfRowsPerPage = rowCount;

			// The Accessibility enum is built with false and NewEventGridPosition with true as the
			// helper's second argument.
			model.Accessibility = BuildSelectListItem(typeof(Accessibility), false);
			model.NewEventPositionList = BuildSelectListItem(typeof(NewEventGridPosition), true);

			EntityBase baseObject = BLLServiceConnection.Client.Get(
					entityId: actionData.InstanceId,
					systemTypeId: CommonSystemTypesID.CustomGridCustomizedInstance,
					userGuid: Environment.UserGuid,
					languageId: Environment.LanguageId);

			// Like the other as casts on CustomGridCustomizedInstance, a different entity type
			// gives null, and the next line then throws.
			CustomGridCustomizedInstance instance = baseObject as CustomGridCustomizedInstance;


			model.AutoRefresh = instance.CustomGridCustomizableParameters.AutoRefresh;

			ViewData["Dialog.Display"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
				"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Display.js");

			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Display", model);
		}

		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		[Authorize]
		[HttpGet]
		public ActionResult DisplayGet(int id) {
			// Returns the stored display settings: SetConfigureFrom copies them from the event
			// summary configuration into a Display object, which is sent as JSON.
			Display display = new Display();

			EventSummaryConfigure configure = EventViewerRepository.GetManager().ConfigureGet(id, Environment.PortalId, Environment.LanguageId,
				Environment.UserGuid);
			display.SetConfigureFrom(configure);
			return new JsonResult {
				Data = display,
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		/// <summary>
		/// Saves the Display dialog. Colors and thresholds go to the event summary configuration,
		/// and fonts, auto-refresh, columns and grid behaviour go to the custom grid instance.
		/// </summary>
		[HttpPost]
		[Authorize]
		public ActionResult DisplayPost(Display display) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_DISPLAY);
			if(display == null) {
				throw new ArgumentNullException("display");
			}
			EventSummaryConfigure configure = EventViewerRepository.GetManager().ConfigureGet(display.ID, Environment.PortalId,
				Environment.LanguageId, Environment.UserGuid);

			// update colors and thresholds
			configure.TextColor.Field = display.TextColor.Field;
			// Only the colour field choice is copied here. The individual threshold entries are
			// updated in the loop below.
			configure.BackgroundColor.Field = display.BackgroundColor.Field;

			// The stored configuration decides how many thresholds are copied. The posted
			// TextColor and BackgroundColor lists must each have at least that many entries, or an
			// index exception is thrown. BackgroundColor is assumed to have as many stored
			// thresholds as TextColor.
			for(int i = 0; i < configure.TextColor.Thresholds.Count(); i++) {
				configure.TextColor.Thresholds[i].Color = display.TextColor.Thresholds[i].Color;
				configure.TextColor.Thresholds[i].ThresholdValue = display.TextColor.Thresholds[i].ThresholdValue;
				configure.BackgroundColor.Thresholds[i].Color = display.BackgroundColor.Thresholds[i].Color;
				configure.BackgroundColor.Thresholds[i].ThresholdValue = display.BackgroundColor.Thresholds[i].ThresholdValue;
			}

			EntityBase baseObject = BLLServiceConnection.Client.Get(
					entityId: display.ID,
					systemTypeId: CommonSystemTypesID.CustomGridCustomizedInstance,
					userGuid: Environment.UserGuid,
					languageId: Environment.LanguageId);

			// This is a direct cast, unlike the as casts elsewhere, so an entity of another type
			// throws InvalidCastException here.
			CustomGridCustomizedInstance customGridInstance = (CustomGridCustomizedInstance)baseObject;
			customGridInstance.CustomGridCustomizableParameters.CustomFontActivated = display.CustomFontActivated;
			// A null or empty font name is stored as String.Empty, so the stored value is never
			// null.
			customGridInstance.CustomGridCustomizableParameters.FontName = String.IsNullOrEmpty(display.FontName) ? String.Empty : display.FontName;
			customGridInstance.CustomGridCustomizableParameters.FontSize = display.FontSize;

			// If the client sends no AutoRefresh block, auto-refresh is switched off. The stored
			// default value and the row-selection flag are left unchanged.
			if(display.AutoRefresh != null) {
				customGridInstance.CustomGridCustomizableParameters.AutoRefresh.DefaultValue = display.AutoRefresh.DefaultValue;
				customGridInstance.CustomGridCustomizableParameters.AutoRefresh.Enabled = display.AutoRefresh.Enabled;
				customGridInstance.CustomGridCustomizableParameters.AutoRefresh.KeepRowSelectedOnRefresh = display.AutoRefresh.KeepRowSelectedOnRefresh;
			} else {
				customGridInstance.CustomGridCustomizableParameters.AutoRefresh.Enabled = false;
			}
			customGridInstance.CustomGridCustomizableParameters.ZebraStyle = display.Zebra;
			// The column list is replaced, not merged. Only the columns in the posted serialized
			// list remain checked after the save.
			customGridInstance.CustomGridCustomizableParameters.CheckedListBoxColumns = new List<string>();

			// Parse the serialized list, and add items to the Customizable Parameter list itself.
			BOUtil.Deserialize<List<String>>(display.strColumnList).ForEach(e => customGridInstance.CustomGridCustomizableParameters.CheckedListBoxColumns.Add(e));

			// state for "listen to live events"
			customGridInstance.CustomGridCustomizableParameters.ListenLiveEvents = display.ListenLiveEvents;

			// new event position on grid
			customGridInstance.CustomGridCustomizableParameters.NewEventPosition = display.NewEventPosition;
			// ScrollToNewEventPosition, AllowModifySorting and AllowFieldSizing are copied
			// straight from the posted model without checks.
			customGridInstance.CustomGridCustomizableParameters.ScrollToNewEventPosition = display.ScrollToNewEventPosition;
			customGridInstance.CustomGridCustomizableParameters.AllowModifySorting = display.AllowModifySorting;
			customGridInstance.CustomGridCustomizableParameters.AllowFieldSizing = display.AllowFieldSizing;

			// The configuration is saved before the grid instance. If this save fails, the
			// exception message is the localized text for the result's TextKey, or the key itself
			// when no translation exists.
			ResultInfo resultConfigure = BLLServiceConnection.Client.Set(configure, Environment.UserGuid);
			if(resultConfigure.IsFailure) {
				throw new Exception(Localize.GetStringWithDefault(resultConfigure.TextKey, resultConfigure.TextKey));
			}
			// Save changes to customGridCustomizedInstance
			ResultInfo resultCustomGridInstance = BLLServiceConnection.Client.Set(customGridInstance, Environment.UserGuid);
			// As in ConfigurePost, a failure here comes after the first save has already been
			// written.
			if(resultCustomGridInstance.IsFailure) {
				throw new InvalidOperationException();
			}

			return new JsonResult {
				Data = Welrevio.BO.Results.SUCCESS
			};
		}
		#endregion

		#region Alarm Options Dialog
		/// <summary>
		/// Renders the Filters dialog after checking VIEWER_EVENT_FILTERS. It loads the class, user
		/// field and user status names that the dialog lists offer.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult Filters(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_FILTERS);

			ViewBag.ControlID = "FilterPage";
			ViewData["Dialog.Filter"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Filter.js");

			Filters filterModel = new Filters();
			filterModel.ActionData = actionData;
			filterModel.ClassNames = ServiceEventSummary.GetManager().GetClassNames();
			filterModel.AlarmUserFieldNames = ServiceEventSummary.GetManager().GetAlarmUserFieldNames();
			filterModel.AlarmUserStatusNames = ServiceEventSummary.GetManager().GetAlarmUserStatusNames();
			// Converts the SimplifiedPeriods enum into plain objects for the view, using the
			// framework helper.
			filterModel.SimplifiedPeriods = (object[])MaestroHelpers.BuildObjectsFromEnum(typeof(SimplifiedPeriods));
			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Filters", filterModel);
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		[HttpGet]
		public ActionResult FiltersGet(int id) {
			// The alarm service fills the list through the out parameter, and a failure result is
			// turned into an exception.
			List<String> sourceFilters = new List<string>();
			ResultInfo result = ServiceConnection<ILantaRelAlarmService>.Use<ResultInfo>(fn => fn.CMGetAlarmFilterNames(out sourceFilters));
			if(result.IsFailure == true) {
				throw new InvalidOperationException("Could not perform CMGetAlarmFilterNames");
			}
			// Each filter name is wrapped in a Filter object, so the client receives items shaped
			// like { Name } rather than bare strings.
			List<Filter> filterLabels = new List<Filter>();
			foreach(string s in sourceFilters) {
				filterLabels.Add(new Filter { Name = s });
			}

			// The filter currently stored for this instance is returned together with the
			// available names.
			EventSummaryAlarmFilter filter = EventViewerRepository.GetManager().FilterGet(id, Environment.PortalId, Environment.LanguageId,
				Environment.UserGuid);
			return new JsonResult {
				Data = new {
					Filters = filterLabels,
					CurrentFilter = filter
				},
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		/// <summary>
		/// Checks a custom period for validity only. ExtractPeriodAsRange is called with 0 as its
		/// last argument, its return value is discarded, and only an exception from it matters.
		/// </summary>
		private void ValidateCustomPeriod(bool enabled, string stringTime) {
			EventSummaryAlarmFilter.ExtractPeriodAsRange(enabled, stringTime, 0);
		}

		/// <summary>
		/// Saves the Filters dialog. It runs three checks in turn: the filter's own AssertValid,
		/// the custom time periods and the severity and zone ranges. The filter is saved only when
		/// all of them pass.
		/// </summary>
		[HttpPost]
		[Authorize]
		public ActionResult FiltersPost(EventSummaryAlarmFilter filter) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_FILTERS);
			if(filter == null) {
				throw new ArgumentNullException("filter");
			}

			// Validation against the portal comes before the period and range parsing below.
			filter.AssertValid(Environment.PortalId);

			// Validation of Custom Start and Custom End here
			try {
				// The start, end and acknowledge periods are checked in that order. The first
				// failure stops the checks and is rethrown as a MaestroException with the original
				// exception attached.
				ValidateCustomPeriod(filter.Offline_Serialized.StartTimeEnabled, filter.Offline_Serialized.StartTime);
				ValidateCustomPeriod(filter.Offline_Serialized.EndTimeEnabled, filter.Offline_Serialized.EndTime);
				ValidateCustomPeriod(filter.Offline_Serialized.AcknowledgeTimeEnabled, filter.Offline_Serialized.AcknowledgeTime);
			} catch(Exception ex) {
				throw new MaestroException("CURRENCY_RATE_ERROR_01", ex);
			}

			// Validation of ZoneRange and SeverityRange
			try {
				// Both ranges must parse as ranges of UInt16, so a value outside 0 to 65535 or
				// malformed text is rejected with the same message key.
				Range<UInt16>.Parse(filter.Offline_Serialized.SeverityRange);
				Range<UInt16>.Parse(filter.Offline_Serialized.ZoneRange);
			} catch(Exception ex) {
				throw new MaestroException("SEVERITY_AND_ZONE_RANGES_MUST_BE_SPECIFIED", ex);
			}

			// Only reached when every check has passed. The repository persists the posted filter
			// object as it was sent.
			EventViewerRepository.GetManager().FiltersPost(filter, Environment.UserGuid);
			return new JsonResult {
				Data = Welrevio.BO.Results.SUCCESS
			};
		}
		#endregion

		#region Acknowledge
		/// <summary>
		/// Entry point for acknowledging the selected rows. After the permission check, it needs at
		/// least one row, tags the request as ACK_SELECTED and hands it to AcknowledgeDialog.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult AcknowledgeSelected(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_ACK_SELECTED);

			// An empty selection does not throw. It returns an ExecuteAction with a localized
			// message, which the client shows to the user.
			if(actionData.EncodedRows.Count() == 0) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_ONE_OR_MORE_ROWS");
				return new JsonResult {
					Data = returnModel
				};
			}
			actionData.ExtraInformation["ackQuantity"] = ACK_SELECTED;
			return this.AcknowledgeDialog(actionData);
		}

		/// <summary>
		/// Like AcknowledgeSelected, but it needs exactly one row. It also sets the assist flag, so
		/// Acknowledge opens the assist dialog for that row after a successful acknowledge.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult AcknowledgeAndAssist(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_ACK_AND_ASSIST);

			// Zero rows or two or more rows both give the single-row prompt, because the assist
			// dialog works on one alarm only.
			if(actionData.EncodedRows.Count() != 1) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_A_SINGLE_ROW");
				return new JsonResult {
					Data = returnModel
				};
			}
			actionData.ExtraInformation["ackQuantity"] = ACK_SELECTED;
			actionData.ExtraInformation[SHOW_ASSIST] = SHOW_ASSIST_TRUE;
			return this.AcknowledgeDialog(actionData);
		}

		/// <summary>
		/// Checks VIEWER_EVENT_ACK_ALL and tags the request as ACK_ALL. At least one selected row
		/// is still required, and the selected rows are passed on to AcknowledgeAll.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult AcknowledgeAll(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_ACK_ALL);

			if(actionData.EncodedRows.Count() == 0) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_ONE_OR_MORE_ROWS");
				return new JsonResult {
					Data = returnModel
				};
			}
			actionData.ExtraInformation["ackQuantity"] = ACK_ALL;
			return this.AcknowledgeDialog(actionData);
		}

		// CheckIfRequiresClass checks the list of selected Alarms (where CmSql & Acknowledge by alarm Class) whether
		// we must launch the dialog to create / select a new class.
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		private Boolean CheckIfRequiresClass(ActionData actionData) {
			// Returns true as soon as one selected row requires a class and has none set. Later
			// rows are not parsed, and an empty selection gives false.
			bool bRequiresClass = false;
			VfiLrmFlatMetaColumns metaColumns;

			foreach(string encodedRow in actionData.EncodedRows) {
				metaColumns = VfiLrmFlatMetaColumns.Parse(encodedRow);

				// Requires class, but no class value set?
				if(metaColumns.RequiresClass && metaColumns.ResponseClassIsSet == false) {
					bRequiresClass = true;	// At least one Alarm requires a class.
					break;
				}
			}
			return bRequiresClass;
		}

		/// <summary>
		/// Renders the dialog where the user picks a class for the alarms. Acknowledge returns this
		/// view instead of acknowledging when CheckIfRequiresClass reports a missing class.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult AckClass(ActionData actionData) {

			// The ActionData, including its ExtraInformation, is carried into the dialog. This
			// lets the dialog post the same request back once a class has been chosen.
			AckClass ackClass = new AckClass();
			ackClass.ActionData = actionData;
			ackClass.ClassNames = ServiceEventSummary.GetManager().GetClassNames();
			ViewData["Dialog.AckClass"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.AckClass.js");

			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.AckClass", ackClass);
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		private ActionResult AcknowledgeDialog(ActionData actionData) {
			// Reads the public key pair from the service. Item1 becomes Modulus and Item2 becomes
			// Exponent on the dialog model, and the dialog uses them to encrypt the password it
			// later sends as "encryptedPassword".
			Tuple<String, String> key = ServiceEventSummary.GetManager().PublicKeyGet();

			EventSummaryConfigure configure = EventViewerRepository.GetManager().ConfigureGet(actionData.InstanceId, Environment.PortalId,
				Environment.LanguageId, Environment.UserGuid);
			// The button set stored in the configuration decides whether the user must be asked
			// anything before acknowledging.
			AcknowledgeButtonSet acknowledgeButtonSet = configure.GetButtonSet();

			// Do not show dialog, ask for Ack ASAP
			if(acknowledgeButtonSet == AcknowledgeButtonSet.AcknowledgeType) {
				// Format "D" writes the enum's numeric value as text. Acknowledge reads it back
				// with int.Parse.
				actionData.ExtraInformation["acknowledgeType"] = AcknowledgeType.CM_ACK_ALERT.ToString("D");
				actionData.ExtraInformation["comment"] = String.Empty;
				actionData.ExtraInformation["username"] = String.Empty;
				actionData.ExtraInformation["encryptedPassword"] = String.Empty;

				bool bRequiresSignInOrComment = false;
				VfiLrmFlatMetaColumns metaColumns;

				// Check if any of selected Alarms requies Sign In or comment
				foreach(string encodedRow in actionData.EncodedRows) {
					metaColumns = VfiLrmFlatMetaColumns.Parse(encodedRow);

					if(metaColumns.RequiresSignIn || metaColumns.RequiresComment) {
						bRequiresSignInOrComment = true;	// At least one Alarm requires a sign in / comment.
						break;
					}
				}

				// If none of the items requires signing in or comment, execute the acknowledge immediately.
				if(bRequiresSignInOrComment == false) {
					// Acknowledges at once, with no dialog. Acknowledge can still return the
					// AckClass view or the Assist view instead of a JSON result.
					return Acknowledge(actionData);
				}
			}

			// The dialog model collects everything the user may need: the encryption key, the
			// current user name and the user status names.
			AcknowledgeDialog model = new AcknowledgeDialog();
			model.ActionData = actionData;
			model.Modulus = key.Item1;
			model.Exponent = key.Item2;
			model.Username = ServiceEventSummary.GetManager().GetUserName();
			model.AlarmUserStatusNames = ServiceEventSummary.GetManager().GetAlarmUserStatusNames();
			model.AcknowledgeButtonSet = acknowledgeButtonSet;

			ViewData["Dialog.Acknowledge"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Acknowledge.js");

			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Acknowledge", model);
		}

		/// <summary>
		/// Performs the acknowledge. It is reached from AcknowledgeDialog directly or by a post
		/// from the dialog scripts. "ackQuantity" and "acknowledgeType" must be present, and so
		/// must "comment", "username" and "encryptedPassword", which are read by indexer below.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult Acknowledge(ActionData actionData) {
			actionData.AssertValid();

			string ackQuantity;
			if(actionData.ExtraInformation.TryGetValue("ackQuantity", out ackQuantity) == false) {
				throw new ArgumentNullException("ackQuantity", "Missing value");
			}

			string stAcknowledgeType = String.Empty;
			if(actionData.ExtraInformation.TryGetValue("acknowledgeType", out stAcknowledgeType) == false) {
				throw new ArgumentNullException("acknowledgeType", "Missing value");
			}

			// Determine if we need to show assist afterwards.
			bool bShowAssistAfter = false;
			string stShowAssist = String.Empty;
			// The assist flag counts only when it is exactly "TRUE". In that case more or fewer
			// than one row is an error here, not a prompt, because the request should already have
			// passed the single-row check in AcknowledgeAndAssist.
			if(actionData.ExtraInformation.TryGetValue(SHOW_ASSIST, out stShowAssist) && SHOW_ASSIST_TRUE == stShowAssist) {
				if(actionData.EncodedRows.Count() != 1) {
					throw new MaestroException("SELECT_ONE_ROW_FOR_ASSIST");
				}
				bShowAssistAfter = true;
			}

			// int.Parse throws FormatException if acknowledgeType is not numeric text, such as the
			// output of ToString("D") in AcknowledgeDialog.
			AcknowledgeType acknowledgeType = (AcknowledgeType)int.Parse(stAcknowledgeType);

			bool bRequiresClass = CheckIfRequiresClass(actionData);

			// A missing class stops the acknowledge before anything is sent to the service. The
			// class dialog is returned instead.
			if(bRequiresClass) {
				return this.AckClass(actionData);
			}

			// First, convert 'encodedRows' from actionData into the vfiLrmRows that will be processed at ServiceEventSummary
			List<VfiLrmFlatMetaColumns> selectedVfiLrmRows = new List<VfiLrmFlatMetaColumns>();
			bool bRequiresSignIn = false;
			VfiLrmFlatMetaColumns metaColumns;

			// Parses every row once. If any of them requires a sign-in, the credentials are
			// checked once for the whole batch.
			foreach(string encodedRow in actionData.EncodedRows) {
				metaColumns = VfiLrmFlatMetaColumns.Parse(encodedRow);

				if(metaColumns.RequiresSignIn) {
					bRequiresSignIn = true;
				}
				selectedVfiLrmRows.Add(metaColumns);
			}

			string comment = actionData.ExtraInformation["comment"];
			string postUsername = actionData.ExtraInformation["username"];
			string encryptedPassword = actionData.ExtraInformation["encryptedPassword"];

			string authToken = String.Empty;	// Session Id will be SessionToken
			// Without a sign-in requirement, authToken stays String.Empty, and the posted username
			// and password are not used.
			if(bRequiresSignIn) {
				// We call revalidate first, to know if the signin is really correct.
				authToken = ServiceEventSummary.GetManager().ReValidateUser(postUsername, encryptedPassword);
			}

			ResultInfo result;
			// The same parsed rows go to both service calls. ACK_ALL picks the AcknowledgeAll
			// service method, and any other tag throws before anything is acknowledged.
			switch(ackQuantity) {
				case ACK_SELECTED: {
						result = ServiceEventSummary.GetManager().AcknowledgeSelected(Environment, actionData.InstanceId,
								acknowledgeType, selectedVfiLrmRows, authToken, comment);
						break;
					}

				case ACK_ALL: {
						result = ServiceEventSummary.GetManager().AcknowledgeAll(Environment, actionData.InstanceId, acknowledgeType,
								selectedVfiLrmRows, authToken, comment);
						break;
					}

				default: {
						throw new ArgumentOutOfRangeException("ackQuantity", "Unexpected value");
					}
			}

			// Assist is shown only after a successful acknowledge. A failed result is returned as
			// JSON even when assist was requested.
			if(result.IsSuccessful && bShowAssistAfter) {
				// Show assistan after this, sync / async
				return this.Assist(actionData);
			}
			return new JsonResult {
				Data = result
			};
		}
		#endregion

		#region Force End
		/// <summary>
		/// Ends the selected alarms through the service. It needs at least one row, and an empty
		/// selection gets the same localized prompt as the acknowledge actions.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult ForceEnd(ActionData actionData) {
			if(actionData.EncodedRows.Count() == 0) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_ONE_OR_MORE_ROWS");
				return new JsonResult {
					Data = returnModel
				};
			}

			// Select is deferred, so each row is parsed while the service enumerates the sequence.
			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));
			ServiceEventSummary.GetManager().ForceEnd(Environment, actionData.InstanceId, selectedVfiLrmRows);

			// The action always replies with ResultInfo(1) once ForceEnd returns.
			return new JsonResult {
				Data = new ResultInfo(1)
			};
		}
		#endregion

		#region Handler
		// Handler
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult Handler(ActionData actionData) {
			// Opens the handler dialog for exactly one selected row. It loads the handler name
			// currently stored for that alarm.
			actionData.AssertValid();

			if(actionData.EncodedRows.Count() != 1) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_A_SINGLE_ROW");
				return new JsonResult {
					Data = returnModel
				};
			}
			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));

			Handler model = new Handler();
			model.ActionData = actionData;
			// Because of the deferred Select, First parses only the single row checked above.
			model.Name = ServiceEventSummary.GetManager().HandlerGet(Environment, selectedVfiLrmRows.First());
			ViewData["Dialog.Handler"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Handler.js");
			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Handler", model);
		}

		/// <summary>
		/// Saves the handler name posted under "handlerName" for the selected rows. There is no
		/// row-count check here, so every posted row is passed to HandlerPersist.
		/// </summary>
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult HandlerPost(ActionData actionData) {
			actionData.AssertValid();

			if(!actionData.ExtraInformation.ContainsKey("handlerName")) {
				throw new ArgumentNullException("handlerName", "not found in collection");
			}
			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));
			ServiceEventSummary.GetManager().HandlerPersist(Environment, selectedVfiLrmRows, actionData.ExtraInformation["handlerName"]);
			return new JsonResult {
				Data = new ResultInfo(1)
			};
		}
		#endregion

		#region Message 
		// Message refresh
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult Message(ActionData actionData) {
			// Opens the message dialog. With no row selected, it edits a message that belongs to
			// no alarm. With one row, it edits that alarm's message. Two or more rows get the
			// single-row prompt.
			actionData.AssertValid();
			Message model = new Message();
			model.ActionData = actionData;

			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows;
			switch(actionData.EncodedRows.Count()) {
				case 0: {
						// An empty selection starts the dialog with an empty message text.
						model.ActionData.ExtraInformation["message"] = String.Empty;
						break;
					}
				case 1: {
						selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));
						// Loads the current message for the selected row's event id, so the dialog
						// opens with it filled in.
						model.ActionData.ExtraInformation["message"] = ServiceEventSummary.GetManager().GetMessage(Environment,
								selectedVfiLrmRows.First().EventId);
						break;
					}

				default: {
						ExecuteAction returnModel = new ExecuteAction();
						returnModel.ResponseDestination = ResponseDestination.MESSAGE;
						returnModel.Message = Localize.GetString("PLEASE_SELECT_A_SINGLE_ROW");
						return new JsonResult {
							Data = returnModel
						};
					}
			}

			ViewData["Dialog.Message"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Message.js");
			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Message", model);
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult MessagePost(ActionData actionData) {
			actionData.AssertValid();

			if(!actionData.ExtraInformation.ContainsKey("message")) {
				throw new ArgumentNullException("message", "not found in collection");
			}
			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));

			switch(actionData.EncodedRows.Count()) {
				case 0: {
						ServiceEventSummary.GetManager().MessagePersist(Environment, actionData.ExtraInformation["message"]);
						break;
					}

				case 1: {
						ServiceEventSummary.GetManager().MessagePersist(Environment, actionData.ExtraInformation["message"], selectedVfiLrmRows.FirstOrDefault());
						break;
					}
				default: {
						// More than one row is rejected. Because the Select is deferred, no row
						// has been parsed at this point.
						throw new ArgumentOutOfRangeException("actionData.EncodedRows", "Expected 0 or 1 rows");
					}
			}

			return new JsonResult {
				Data = new ResultInfo(1)
			};
		}
		#endregion

		#region Comment
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult Comment(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_COMMENTS);

			ExecuteAction returnModel = new ExecuteAction();
			actionData.AssertValid();

			if(actionData.EncodedRows.Count() != 1) {
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_A_SINGLE_ROW");
				return new JsonResult {
					Data = returnModel
				};
			}
			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));

			// Determine whether User is Online or not
			FilterBase filter = new FilterBase {
				ApplicationId = Environment.PortalId,
				CommonSystemTypesID = CommonSystemTypesID.EventSummaryAlarmFilter,
				ParentEntityBaseId = actionData.InstanceId,	// As the issuing widget (also may have its own filter)
				GridSettings = null,
				ReferenceId = SystemObjectTypeReferenceID.EventSummaryAlarmFilter_DefaultGet
			};

			GridResultInfo<EntityBase> gridResult = BLLServiceConnection.Client.GetByFilters(Environment.UserGuid, filter);
			// If no filter is stored, a filter with default values for this instance is used, so
			// the online check below always has a value.
			EventSummaryAlarmFilter filtering = (gridResult.ResultArray != null && gridResult.ResultArray.Count > 0) ?
					(EventSummaryAlarmFilter)gridResult.ResultArray[0] :
					EventSummaryAlarmFilter.CreateNewWithDefaultValues(actionData.InstanceId, Environment.PortalId);

			bool bIsOnline = false;
			// IsOnlineOrOffline is a flag value. It counts as online whenever the Online bit is
			// set, even if other bits are set as well.
			if((filtering.IsOnlineOrOffline & EventSummaryAlarmFilterOnline.Online) == EventSummaryAlarmFilterOnline.Online) {
				bIsOnline = true;
			}

			Comment model = new Comment();
			model.ActionData = actionData;
			model.Alarm = selectedVfiLrmRows.First();		// We already checked for rows.Count == 1, no need to check here.
			// The previous comment is loaded, so the dialog shows it next to the new input.
			model.PreviousComment = ServiceEventSummary.GetManager().CommentGet(selectedVfiLrmRows.First());
			model.IsOnline = bIsOnline;

			ViewData["Dialog.Comment"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Comment.js");

			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Comment", model);
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult CommentPost(ActionData actionData) {
			actionData.AssertValid();

			if(!actionData.ExtraInformation.ContainsKey("newComment")) {
				throw new ArgumentNullException("newComment", "not found in collection");
			}
			VfiLrmFlatMetaColumns alarm = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row)).First();	// Only one by doc.

			string resultComment = ServiceEventSummary.GetManager().CommentPersist(alarm, actionData.ExtraInformation["newComment"]);
			return new JsonResult {
				Data = new {
					result = resultComment
				}
			};
		}
		#endregion

		#region Assist
		// Assist
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult Assist(ActionData actionData) {
			ExecuteAction returnModel = new ExecuteAction();
			actionData.AssertValid();

			if(actionData.EncodedRows.Count() != 1) {
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_A_SINGLE_ROW");
				return new JsonResult {
					Data = returnModel
				};
			}
			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));

			Assist model = new Assist();
			model.ActionData = actionData;
			// The help text is looked up by both the widget instance and the event id.
			model.HelpText = ServiceEventSummary.GetManager().GetHelpText(Environment, actionData.InstanceId, selectedVfiLrmRows.First().EventId);

			ViewData["Dialog.Assist"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.Assist.js");

			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.Assist", model);
		}
		#endregion

		#region Navigate to equipment webpage
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult ImageZoneUrlGet(ActionData actionData) {

			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_GOTO_ZONE);

			actionData.AssertValid();

			if(actionData.EncodedRows.Count() != 1) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_A_SINGLE_ROW");
				return new JsonResult {
					Data = returnModel
				};
			}

			// Are we loading a web page or showing a list?
			uint eventId = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row)).First().EventId;

			// The Tag reports whether the service returned a single CmImageUri or a
			// CmImageUriList. The switch then casts to that type.
			CmImageInfo imageInfo = ServiceEventSummary.GetManager().GetImageInfo(eventId);

			switch(imageInfo.Tag) {
				// A single image opens directly: the client receives an ExecuteAction that tells
				// it to open the URL in a new window.
				case CmImageInfoTag.CmImageUri: {
						return new JsonResult {
							Data = new ExecuteAction {
								ResponseDestination = ResponseDestination.NEW_WINDOW_URL,
								Url = ((CmImageUri)imageInfo).GetWebUrl()
							}
						};
					}
				case CmImageInfoTag.CmImageUriList: {
						// Create dialog containing dropbox with image names and zones
						ImageZoneSelector model = new ImageZoneSelector();
						model.ActionData = actionData;
						// Builds one picker entry per image. The label adds the zone in brackets
						// only when the zone is not empty: ImageName "Plant" with ImageZone "Z1"
						// becomes "Plant (Z1)", and with no zone the label is just "Plant".
						foreach(CmImageUri imageUri in ((CmImageUriList)imageInfo).ImageAndZoneList) {
							string imageNameAndZone = string.Empty;
							if(imageUri.ImageZone.Length > 0) {
								imageNameAndZone = imageUri.ImageName + " (" + imageUri.ImageZone + ")";
							}
							else {
								imageNameAndZone = imageUri.ImageName;
							}
							model.ImageAndZoneList.Add(new {
								ImageUrl = imageUri.GetWebUrl(),
								ImageNameAndZone = imageNameAndZone
							});
						}

						ViewData["Dialog.ImageZoneSelector"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
								"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.ImageZoneSelector.js");
						return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.ImageZoneSelector", model);
					}
				// Any other Tag value is treated as an error.
				default: {
						throw new InvalidOperationException("Unexpected GetImageInfo type");
					}
			}
		}
		#endregion

		#region Alarm Level Inhibition
		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult AlarmLevelInhibitSelected(ActionData actionData) {
			actionData.AssertValid();

			if(actionData.EncodedRows.Count() == 0) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				returnModel.Message = Localize.GetString("PLEASE_SELECT_ONE_OR_MORE_ROWS");
				return new JsonResult {
					Data = returnModel
				};
			}
			IEnumerable<VfiLrmFlatMetaColumns> selectedVfiLrmRows = actionData.EncodedRows.Select(row => VfiLrmFlatMetaColumns.Parse(row));

			// The service returns a list of labels. An empty list means success, and any labels
			// are shown to the user.
			List<string> labelsLevelLessThanZero = ServiceEventSummary.GetManager().AlarmLevelInhibitByAlarmId(selectedVfiLrmRows);

			// The labels are joined with CRLF into one message. For example, the labels A, B and C
			// give "A\r\nB\r\nC".
			if(labelsLevelLessThanZero.Count > 0) {
				ExecuteAction returnModel = new ExecuteAction();
				returnModel.ResponseDestination = ResponseDestination.MESSAGE;
				string sep = string.Empty;
				foreach(var label in labelsLevelLessThanZero) {
					returnModel.Message += sep + label;
					sep = "\r\n";
				}
				return new JsonResult {
					Data = returnModel
				};
			}

			return new JsonResult {
				Data = new ResultInfo(1)
			};
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult AlarmLevelInhibit(ActionData actionData) {
			ServiceCustomGrid.GetManager().DemandPermission(Permission.VIEWER_EVENT_ALARM_LEVEL_INHIBITION);

			actionData.AssertValid();

			ViewBag.ControlID = "InhibitAlarmLevels";

			AlarmLevelInhibition model = new AlarmLevelInhibition();
			model.ActionData = actionData;

			ViewData["Dialog.AlarmLevelInhibition"] = WebResourceHelper.GetResourceUrl<AppsEventSummaryController>(
					"Welrevio.Apps.Viewer.EventSummary.Scripts.Dialog.AlarmLevelInhibition.js");
			return View("Welrevio.Apps.Viewer.EventSummary.Views.AppsEventSummary.Dialog.AlarmLevelInhibition", model);
		}

		/// <summary>
		/// Turns one SCADA level into a jsTree node. The level name is the node id, which the tree
		/// later sends back as levelUri. The title is the display name from the service, and the
		/// icon shows whether the level is inhibited.
		/// </summary>
		private Welrevio.Web.Framework.Models.jsTree ConvertToJsTreeNode(CmAlarmLevelChild node) {
			Welrevio.Web.Framework.Models.jsTree jsTreeNode = new Welrevio.Web.Framework.Models.jsTree {
				data = new Welrevio.Web.Framework.Models.jsTree.jsTreeData {
					title = ServiceEventSummary.GetManager().AlarmLevelNameGet(node.levelName),
					icon = (node.bInhibit ? Url.Content("~/Content/App/EventViewer/alarm_level_inhibited.png") : Url.Content("~/Content/App/EventViewer/alarm_level_active.png"))
				},
				attr = new Welrevio.Web.Framework.Models.jsTree.jsTreeAttr {
					id = node.levelName
				},
				state = "closed",
				children = null
			};

			// The node is returned closed, with no children. The children of a level are fetched
			// separately through AlarmLevelTreeGet.
			return jsTreeNode;
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		private ActionResult AlarmLevelRootGet() {
			// The root is always the level named "localhost". It is built here, not read from the
			// service.
			string stLevelName = "localhost";

			CmAlarmLevelChild localhost = new CmAlarmLevelChild { bInhibit = false, levelId = 0, levelName = stLevelName };

			// Retrieve the levels below level localhost
			List<CmAlarmLevelChild> CMChildren = ServiceEventSummary.GetManager().AlarmLevelChildrenGet(stLevelName);

			// If all levels below level localhost are inhibited, localhost is shown as inhibited;
			// if some of them are not inhibited, localhost is shown as not inhibited. This is the way the SCADA works
			localhost.bInhibit = CMChildren.Where(c => c.bInhibit == false).Count() == 0;

			// An empty child list also marks the root as inhibited, because zero active children
			// makes the count equal to 0.
			Welrevio.Web.Framework.Models.jsTree jsTreeRoot = ConvertToJsTreeNode(localhost);
			// The root is sent already expanded, with its first level of children attached.
			jsTreeRoot.state = "open";
			// This Select is deferred, so ConvertToJsTreeNode runs, with one AlarmLevelNameGet
			// call per child, when the JsonResult serializes the tree.
			jsTreeRoot.children = CMChildren.Select(c => ConvertToJsTreeNode(c));

			// We cannot call axEngTreeList.LoadRoot, as it generates a grid that is not corresponding to our widgets
			return new JsonResult {
				Data = jsTreeRoot,
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		private ActionResult AlarmLevelChildrenGet(string levelUri) {
			// Retrieve the levels below level levelUri
			List<CmAlarmLevelChild> CMChildren = ServiceEventSummary.GetManager().AlarmLevelChildrenGet(levelUri);

			var result = CMChildren.Select(c => ConvertToJsTreeNode(c));

			// We cannot call axEngTreeList.LoadRoot, as it generates a grid that is not corresponding to our widgets
			return new JsonResult {
				Data = result,
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		private ActionResult AlarmLevelGet(string levelUri) {
			if(string.IsNullOrEmpty(levelUri) || levelUri == "localhost") {
				return AlarmLevelRootGet();
			}

			// Gets parent of levelUri from SCADA
			string levelParentName = ServiceEventSummary.GetManager().AlarmLevelParentNameGet(levelUri);

			// Retrieve the siblings levels (including the level)
			List<CmAlarmLevelChild> CMSiblings = ServiceEventSummary.GetManager().AlarmLevelChildrenGet(levelParentName);

			// We use LINQ directly from jsTree result, because CmAlarmLevelChild lacks icon and attr properties
			var resultNodes = CMSiblings.Where(c => c.levelName == levelUri).Select(c => ConvertToJsTreeNode(c));

			// We need _just_ one child from all the children, otherwise the level name retrieved is incorrect
			if(resultNodes.Count() != 1) {
				// If no sibling, or more than one sibling, has exactly this name, the action
				// throws and no node is returned.
				throw new InvalidOperationException("singleChild.Count() != 1");
			}

			return new JsonResult {
				Data = resultNodes.First(),
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		// AlarmLevelTreeGet
		[Authorize] 
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		public ActionResult AlarmLevelTreeGet(string levelUri) {	// "/localhost/WorkLevel2/AL1"
			if(string.IsNullOrEmpty(levelUri) || levelUri == "localhost") {
				return AlarmLevelRootGet();
			}
			else {
				return AlarmLevelChildrenGet(levelUri);
			}
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		[HttpPost]
		public ActionResult AlarmLevelLevelActivate(string levelUri) {
			if(string.IsNullOrEmpty(levelUri)) {
				throw new ArgumentNullException("levelUri");
			}
			ServiceEventSummary.GetManager().AlarmLevelActivate(levelUri);
			return AlarmLevelGet(levelUri);
		}

		[Authorize]
		[OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
		[HttpPost]
		public ActionResult AlarmLevelLevelInhibit(string levelUri) {
			if(string.IsNullOrEmpty(levelUri)) {
				throw new ArgumentNullException("levelUri");
			}
			ServiceEventSummary.GetManager().AlarmLevelInhibit(levelUri);
			return AlarmLevelGet(levelUri);
		}
		#endregion
	}
}
