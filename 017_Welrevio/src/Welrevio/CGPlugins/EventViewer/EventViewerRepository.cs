/*
 * Reads and writes Event Summary settings through remote service connections, and finds or creates
 * the alarm filter that those settings point to. All callers share one instance, returned by
 * GetManager. FilterGet looks up the stored alarm-filter record. When there is none, it builds a
 * default, attaches an alarm filter name from AlarmFilterDefaultNameGet, and saves the record
 * through FiltersPost. AlarmFilterDefaultNameGet lists the existing filters through
 * GetAlarmFilters and may add a new one. ConfigureGet loads the configure record and copies one
 * setting onto it from its custom grid instance. Service failures come back as thrown exceptions.
 */
namespace Welrevio.CGPlugins.EventViewer
{
  using Welrevio.BO;
  using Welrevio.BO.Apps;
  using Welrevio.BO.Apps.EventSummary;
  using Welrevio.BO.CMDefinitions;
  using Welrevio.BO.CustomGrids;
  using Welrevio.BO.Interfaces;
  using Welrevio.BO.SystemTypes;
  using Welrevio.BO.UI.Grid;
  using Welrevio.BO.Util;
  using Welrevio.Utilities.Service;
  using NLog;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  public class EventViewerRepository
  {
    private static Logger _log = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Created once when the type initializes. The class keeps no per-instance fields, so sharing
    /// this one object carries no per-caller state.
    /// </summary>
    private static readonly EventViewerRepository _instance = new EventViewerRepository();

    public static EventViewerRepository GetManager()
    {
      return _instance;
    }

    public UInt16 GetLocalStationID()
    {
      string stnName = string.Empty;
      string ipAddress = string.Empty;
      UInt16 stnId = 0;
      UInt16 reserved = 0;
      UInt32 attr = 0;
      string serverName = string.Empty;
      UInt32 pBackupTime = 0;
      // Only the station ID is returned. The name, address, attributes, server name and backup
      // time are read into locals and then dropped.
      ResultInfo ret = ServiceConnection<ILantaRelNetworkService>.Use(fn => fn.CMNetworkGetLocalStationCfg(
        out stnName,
        out stnId,
        out ipAddress,
        out reserved,
        out attr,
        out serverName,
        out pBackupTime));

      if (ret.IsFailure)
      {
        throw new Exception("CMNetworkGetLocalStationCfg failed");
      }

      return stnId;
    }

    private List<CmAlarmFilterDef> GetAlarmFilters()
    {
      List<string> sourceFilters = new List<string>();
      // The first call fetches only the filter names. Each definition is then fetched by name in
      // the loop, so N filters cost N+1 service calls.
      ResultInfo ret = ServiceConnection<ILantaRelAlarmService>.Use(fn => fn.CMGetAlarmFilterNames(out sourceFilters));
      if (ret.IsFailure)
      {
        throw new InvalidOperationException();
      }

      List<CmAlarmFilterDef> cmAlarmFilterDefs = new List<CmAlarmFilterDef>();

      foreach (var item in sourceFilters)
      {
        var destFilter = new CmAlarmFilterDef() { m_szFilterName = item };
        // The definition goes in by ref with only its name filled in, and the service fills the
        // rest. A failure on any one name aborts the whole list.
        ret = ServiceConnection<ILantaRelAlarmService>.Use(fn => fn.CMGetAlarmFilterDef(ref destFilter));
        if (ret.IsFailure)
        {
          throw new InvalidOperationException();
        }

        cmAlarmFilterDefs.Add(destFilter);
      }

      return cmAlarmFilterDefs;
    }

    /// <summary>
    /// Name Convention - ANN_FILTER_{TimeNow.ms ex 14:40:50.555}: (HH:mm:ss.fff)
    /// if we go get it being created in the same millisecond, well,
    /// ROFL better luck next time
    /// </summary>
    private string AlarmFilterDefaultNameGet(EventSummaryAlarmFilter filter)
    {
      CmAlarmFilterDef defaultAlarmFilterDef = CmAlarmFilterDef.CreateDefault();

      // Is current filter matching default parms
      List<CmAlarmFilterDef> filters = GetAlarmFilters();
      // Reuses an existing filter whose parameters equal the defaults, skipping the one named
      // POPUP, so repeated calls do not pile up identical filters.
      var matchingIt = filters.Where(f => "POPUP" != f.m_szFilterName && defaultAlarmFilterDef.EqualWrtParameters(f));
      if (1 <= matchingIt.Count() && "POPUP" != matchingIt.First().m_szFilterName)
      {
        return matchingIt.First().m_szFilterName;
      }

      UInt16 stationId = 0; // 0 for local station
      // The new name embeds the local clock to the millisecond, for example
      // ANN_FILTER_14:40:50.555. Two creations in the same millisecond get the same name.
      defaultAlarmFilterDef.m_szFilterName = string.Format("ANN_FILTER_{0}", DateTime.Now.ToString("HH:mm:ss.fff"));
      ResultInfo ret = ServiceConnection<ILantaRelAlarmService>.Use(fn => fn.CMAddAlarmFilterDef(stationId, defaultAlarmFilterDef));
      if (ret.IsFailure)
      {
        throw new InvalidOperationException("CMAddAlarmFilterDef.");
      }

      return defaultAlarmFilterDef.m_szFilterName;
    }

    public EventSummaryConfigure ConfigureGet(int id, int portalID, int languageID, Guid userGuid)
    {
      FilterBase filter = new FilterBase()
      {
        ApplicationId = portalID,
        CommonSystemTypesID = CommonSystemTypesID.EventSummaryConfigure,
        ParentEntityBaseId = id,
        GridSettings = null,
        ReferenceId = SystemObjectTypeReferenceID.EventSummaryConfigureBO_DefaultGet,
        LanguageId = languageID
      };

      // Get the parent Event Summary Configure
      GridResultInfo<EntityBase> resultInfo = ServiceConnection<ICoreService>.GetRensanixBaseSvcClient().GetByFilters(userGuid, filter);
      // Falls back to a default built in memory when the lookup returns no rows. Unlike FilterGet,
      // this default is not saved.
      EventSummaryConfigure summaryConfigureBO = resultInfo.ResultArray != null && resultInfo.ResultArray.Count > 0 ? (EventSummaryConfigure)(object)resultInfo.ResultArray[0] : EventSummaryConfigure.CreateNewWithDefaultValues(id, portalID);

      // Get the Custom Grid
      CustomGridCustomizedInstance customgridCustomizedInstance = (CustomGridCustomizedInstance)(object)ServiceConnection<ICoreService>.GetRensanixBaseSvcClient().Get(
        summaryConfigureBO.CustomGridInstance,
        CommonSystemTypesID.CustomGridCustomizedInstance,
        userGuid,
        languageID);
      // ActionOnDoubleClick is read from the custom grid instance and copied onto the configure
      // object. The cast above assumes Get returns a CustomGridCustomizedInstance.
      summaryConfigureBO.ActionOnDoubleClick = customgridCustomizedInstance.CustomGridCustomizableParameters.ActionOnDoubleClick;

      return summaryConfigureBO;
    }

    public EventSummaryAlarmFilter FilterGet(int id, int portalID, int languageID, Guid userGuid)
    {
      FilterBase filter = new FilterBase()
      {
        ApplicationId = portalID,
        CommonSystemTypesID = CommonSystemTypesID.EventSummaryAlarmFilter,
        ParentEntityBaseId = id,
        GridSettings = null,
        ReferenceId = SystemObjectTypeReferenceID.EventSummaryAlarmFilter_DefaultGet,
        LanguageId = languageID
      };

      GridResultInfo<EntityBase> resultInfo = ServiceConnection<ICoreService>.GetRensanixBaseSvcClient().GetByFilters(userGuid, filter);
      EventSummaryAlarmFilter summaryAlarmFilter = resultInfo.ResultArray != null && resultInfo.ResultArray.Count > 0 ? (EventSummaryAlarmFilter)(object)resultInfo.ResultArray[0] : null;
      if (null == summaryAlarmFilter)
      {
        // The default record needs an alarm filter name before it is saved. The name is resolved
        // first, which may create a filter on the alarm service, and is added ahead of
        // FiltersPost.
        summaryAlarmFilter = EventSummaryAlarmFilter.CreateNewWithDefaultValues(id, portalID);
        summaryAlarmFilter.AlarmFilters.Add(AlarmFilterDefaultNameGet(summaryAlarmFilter));
        FiltersPost(summaryAlarmFilter, userGuid);
      }

      return summaryAlarmFilter;
    }

    public void FiltersPost(EventSummaryAlarmFilter filter, Guid userGuid)
    {
      if (null == filter)
      {
        throw new ArgumentNullException("filter");
      }

      // Set writes the whole record. A failure result is turned into an exception, so a caller
      // never gets a silent no-op.
      ResultInfo ret = ServiceConnection<ICoreService>.GetRensanixBaseSvcClient().Set(filter, userGuid);
      if (ret.IsFailure)
      {
        throw new InvalidOperationException("Could not update filter record");
      }
    }
  }
}
