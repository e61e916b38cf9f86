/*
 * Writes operator-entered values to plant tags through the tag service, records each write in the
 * audit trail, and builds the tag filter definitions for a viewer tab. A write first looks up the
 * tag's format and name. It reads the current value as the previous value, validates numeric
 * input, puts the new value, and then hands the old and new values to LogAcktoAT. The time-of-day
 * setter resolves a fixed tag name to an id and reuses that same write path. GetTagFilterDef calls
 * the configuration service inside an operation scope carrying the session header from
 * SetCredentials, then fills each filter from the tag service. One shared instance is handed out
 * by GetManager, and the user and session come from the current HttpContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Security;
using Welrevio.Utilities;
using Welrevio.Utilities.Service;
using NLog;
using CMService = Welrevio.Apps.Viewer.ListViewer.CMService;

namespace Welrevio.Apps.Viewer.ListViewer.Services
{
    public class ServiceListViewer
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created once when the type initializes; the class has no instance fields, so sharing it
        /// across requests carries no state from one call to the next.
        /// </summary>
        private static readonly ServiceListViewer _instance = new ServiceListViewer();

        public static ServiceListViewer GetManager()
        {
            return _instance;
        }

        /// <summary>
        /// Adds to OperationContext.Current, so it must run inside an OperationContextScope for the
        /// client's channel, as GetTagFilterDef does. The header is named CMSessionID with value
        /// "sessionId:userName", for example "42:operator1". Throws when the ASP.NET session holds
        /// no logon session.
        /// </summary>
        internal void SetCredentials(CMService.CMServiceClient client)
        {
            if (HttpContext.Current.Session["logonSession"] == null)
            {
                throw new MaestroException("No session (Please log on).");
            }

            MessageHeader<string> header =
                new MessageHeader<string>(string.Format("{0}:{1}", (HttpContext.Current.Session["logonSession"] as LogonSession).SessionID, HttpContext.Current.User.Identity.Name));
            MessageHeader untyped = header.GetUntypedHeader("CMSessionID", "ns");
            OperationContext.Current.OutgoingMessageHeaders.Add(untyped);
        }

        public string GetUserName()
        {
            return HttpContext.Current.User.Identity.Name;
        }

        public void PutTagValueFromString(uint tagId, string value)
        {
            // The format decides which branch runs: the string put, or validation followed by the
            // numeric put.
            uint pFormat = 0;
            ResultInfo resInfo = ServiceConnection<ILantaRelTagService>.Use(
                fn => fn.CMGetGateFormat(tagId, out pFormat)
            );
            if (resInfo.IsFailure)
            {
                throw new Exception("CMGetGateFormat");
            }

            // The name is only used in the audit record.
            string tagName = String.Empty;
            resInfo = ServiceConnection<ILantaRelTagService>.Use(fn => fn.CMGetGateName(tagId, out tagName));
            if (resInfo.IsFailure)
            {
                throw new Exception("CMGetGateName");
            }

            switch (pFormat)
            {
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_STRING:
                    string prevStr = String.Empty;
                    uint seconds = 0;
                    ushort milli = 0;
                    // The previous value is read through the UACMON connector so the audit entry
                    // can show old and new values; the write itself goes through the internal
                    // connector.
                    resInfo = ServiceConnection<ILantaRelTagService>.Use(fn =>
                        fn.CMGetGateStr((ushort)IndustrialSuite.NETGate.API.Definitions.ConnectorType.GATE_UACMON_CONNECTOR, tagId, out prevStr, out seconds, out milli)
                        );
                    if (resInfo.IsFailure)
                    {
                        throw new Exception("CMGetGateStr");
                    }

                    // String values are written exactly as given, with no format or range check.
                    resInfo = ServiceConnection<ILantaRelTagService>.Use(fn => fn.CMPutGateStr(
                        tagId,
                        (ushort)IndustrialSuite.NETGate.API.Definitions.ConnectorType.GATE_INTERNAL_CONNECTOR,
                        value,
                        0,
                        0));

                    if (resInfo.IsFailure)
                    {
                        throw new Exception("CMPutGateStr");
                    }

                    LogAcktoAT(tagId, new CMATTagInfo { TagName = tagName, PreviousStringTagValue = prevStr, StringTagValue = value });

                    break;
                // The integer and float formats share one path: the text is converted to double,
                // validated, and written as a double.
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_CHAR:
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_SCHAR:
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_SHORT:
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_SSHORT:
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_LONG:
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_SLONG:
                case (uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_FLOAT:
                    double prevVal = 0;
                    uint secs = 0;
                    ushort milliSecs = 0;
                    resInfo = ServiceConnection<ILantaRelTagService>.Use(fn =>
                        fn.CMGetGateVal((ushort)IndustrialSuite.NETGate.API.Definitions.ConnectorType.GATE_UACMON_CONNECTOR, tagId, out prevVal, out secs, out milliSecs)
                        );
                    if (resInfo.IsFailure)
                    {
                        throw new Exception("CMGetGateVal");
                    }
                    double val = Convert.ToDouble(value);
                    // Validation runs before the put, so a rejected value leaves the tag unchanged
                    // and adds no audit entry.
                    AssertValidNumber(tagId, pFormat, val);
                    resInfo = ServiceConnection<ILantaRelTagService>.Use(
                                                    fn => fn.CMPutGateVal(
                                                        tagId,
                                                        (ushort)IndustrialSuite.NETGate.API.Definitions.ConnectorType.GATE_INTERNAL_CONNECTOR,
                                                        val,
                                                        0,
                                                        0));
                    if (resInfo.IsFailure)
                    {
                        throw new Exception("CMPutGateVal");
                    }

                    LogAcktoAT(tagId, new CMATTagInfo { TagName = tagName, PreviousTagValue = prevVal, TagValue = val });

                    break;
                // Any other format is rejected before a write, though the format and name lookups
                // have already run.
                default:
                    throw new ArgumentOutOfRangeException("pFormat");
            }
        }

        /// <summary>
        /// The value goes through PutTagValueFromString, so it is checked against that tag's format
        /// and audited like any operator write.
        /// </summary>
        public void SetCMTodTagNameValue(string value)
        {
            uint tagId = 0;

            ResultInfo resInfo = ServiceConnection<ILantaRelTagService>.Use(
                                fn => fn.CMGetGateIdEx("CMTODTAGNAME", out tagId)
                            );

            if (resInfo.IsFailure)
            {
                throw new Exception("CMGetGateIdEx");
            }

            PutTagValueFromString(tagId, value);
        }

        // Add Validation (format type and check min/max) 
        private void AssertValidNumber(uint tagId, uint format, double val)
        {
            // Both limits are inclusive. With limits 0 to 100, the value 100 passes and 100.5
            // fails. The range check runs first, so an out-of-range fractional value reports the
            // range message.
            double upperVal = 0, lowerVal = 0;
            ResultInfo resInfo = ServiceConnection<ILantaRelTagService>.Use(
                            fn => fn.CMGetGateLimits(tagId, out upperVal, out lowerVal)
                        );
            if (resInfo.IsFailure)
            {
                throw new Exception("CMGetGateLimits: Could not identify tag limits");
            }
            if (val < lowerVal || val > upperVal)
            {
                // For FT_SCHAR tags, a value outside the limits gets the digital 0/1 message
                // instead of the numeric range message.
                if ((uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_SCHAR == format)
                {
                    throw new MaestroException("DIGITAL_VALUE_BETWEEN_0_AND_1");
                }
                else
                {
                    throw new MaestroException("NUMERIC_VALUE_BETWEEN_X_AND_Y", lowerVal, upperVal);
                }
            }
            // Math.Truncate drops the fraction toward zero. 12.7 becomes 12, which differs from
            // the input, so any non-float format rejects it; 12.0 passes.
            double tempVal = Math.Truncate(val);
            if ((uint)IndustrialSuite.NETGate.API.Definitions.FormatType.FT_FLOAT != format && val != tempVal)
            {
                throw new MaestroException("NON_FLOAT_CANNOT_CONTAIN_FRACTION");
            }
        }

        public CMService.TagFilterDefinition[] GetTagFilterDef(int tabId)
        {
            // A new client is created on each call, with its endpoint taken from configuration by
            // this name.
            CMService.CMServiceClient cm_service = new CMService.CMServiceClient("BasicHttpBinding_ICMService");
            CMService.PlcObjectConfiguration plc_object_config = null;

            // The scope makes the client's channel the current operation context, so the header
            // added by SetCredentials travels with GetConfiguration. The header applies only
            // inside this block.
            try
            {
                using (OperationContextScope scope = new OperationContextScope(cm_service.InnerChannel))
                {
                    GetManager().SetCredentials(cm_service);
                    plc_object_config = cm_service.GetConfiguration(tabId);
                }
                cm_service.Close();
            }
            catch
            {
                cm_service.Abort();
                throw;
            }
            List<CMService.TagFilterDefinition> results = new List<CMService.TagFilterDefinition>();

            // Only entries whose type is Filter are kept. When none match, an empty array is
            // returned, never null.
            var filters = plc_object_config.Filters.Where(f => CMService.PlcObjectFilterType.Filter == f.FilterType);
            if (filters.Count() == 0)
            {
                return results.ToArray();
            }
            foreach (CMService.PlcObjectFilter plc_object_filter in filters)
            {
                // Only the name serves as the lookup key. The other strings and the station list
                // start empty, and CMGetTagFilterDef fills the struct through ref.
                CmTagFilterDef searchFilter = new CmTagFilterDef();
                searchFilter.m_szName = plc_object_filter.Name;
                searchFilter.m_szDesc = string.Empty;
                searchFilter.m_szTagName = string.Empty;
                searchFilter.m_szAddress = string.Empty;
                searchFilter.m_stnNameList = new List<string>();
                searchFilter.m_szLongTagName = string.Empty;

                ResultInfo resInfo = ServiceConnection<ILantaRelTagService>.Use(fn => fn.CMGetTagFilterDef(
                    ref searchFilter
                    ));
				
                if (resInfo.IsFailure)
                {
                    // A filter that is not found is logged and skipped, so it drops out of the
                    // result. Any other failure aborts the whole call and returns no partial list.
                    if (Results.NOT_FOUND.ResultCode == resInfo.ResultCode)
                    {
                        _log.Info(string.Format("Tag filter '{0}' not found, skipping", searchFilter.m_szName));
                        continue;
                    }
                    else
                    {
                        throw new MaestroException(resInfo);
                    }
                }
                CMService.TagFilterDefinition tag_filter_def = new CMService.TagFilterDefinition();
                tag_filter_def.Name = searchFilter.m_szName;
                tag_filter_def.Description = searchFilter.m_szDesc;
                tag_filter_def.TagNameExpression = searchFilter.m_szLongTagName;
                // The VPI bounds are widened to uint.
                tag_filter_def.VpiFrom = (uint)searchFilter.m_usVpiFrom;
                tag_filter_def.VpiTo = (uint)searchFilter.m_usVpiTo;
                tag_filter_def.Address = searchFilter.m_szAddress;
                // FilterTagType is a flags enum, so a combined value such as 3 becomes Analog |
                // Digital.
                tag_filter_def.TagType = (CMService.FilterTagType)searchFilter.m_usTagType;
                // Station names are copied into a new array of the same length.
                tag_filter_def.StationList = new string[searchFilter.m_stnNameList.Count()];
                for (int j = 0; j < searchFilter.m_stnNameList.Count(); j++)
                {
                    tag_filter_def.StationList[j] = (searchFilter.m_stnNameList[j]);
                }
                results.Add(tag_filter_def);
            }

            // Return Results
            return results.ToArray();
        }

        /// <summary>
        /// The tag write has already happened when this runs, so an audit failure does not undo it.
        /// </summary>
        public void LogAcktoAT(uint tagId, CMATTagInfo tagInfo)
        {
            if (tagInfo == null)
            {
                throw new ArgumentNullException("tagInfo");
            }

            // Every entry is recorded as a tag-assign action with an OPC source type, with the
            // source name and IP left empty.
            CMATLog log = new CMATLog
            {
                ActionType = CMATActionType.TAG_ASSIGN_ACTION,
                SourceType = CMATSourceType.OPC,
                SourceName = String.Empty,
                SourceIPAddress = String.Empty,
                CommonInfo = null,
                TagInfo = tagInfo,
                MacroName = String.Empty,
                ZoneName = String.Empty
            };

            // GetUserName reads HttpContext, so this needs a live request context.
            ResultInfo resInfo = ServiceConnection<ILantaRelGeneralService>.Use(
                fn => fn.CMAuditTrailLog(GetUserName(), log)
            );

            // Any result code other than 1 counts as a failure. The failure is reported to CM as a
            // message rather than thrown, so the caller still completes normally.
            if (resInfo.ResultCode != 1)
            {
                ServiceConnection<ILantaRelGeneralService>.Use(fn =>
                {
                    fn.LogInCM("Error attempting to write to the audit", false);
                });
            }
        }
    }
}
