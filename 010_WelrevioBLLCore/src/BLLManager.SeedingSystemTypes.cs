/*
 * Seeds the database with system-defined metadata: time zone bias rows computed from the operating
 * system's time zone rules, object types and property definitions found by reflection over enums
 * and their attributes, and task groups with view, create, update and delete tasks.
 * CreateSystemTypes works in three passes over the CommonSystemTypesID members, highest value
 * first. The first pass ensures a bare row exists for each ID. The second stores each
 * property-definition enum through CreateSystemProperties. The third calls CreateSystemType per
 * member, which reads its SystemTypeAttribute and optional class to attach settings, property
 * mappings and references, recursing into linked types. Most methods catch exceptions, log them
 * and return Results.UNEXPECTED_ERROR rather than rethrowing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Welrevio.BO;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Security;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;


namespace Welrevio.BLLCore
{
    /// <summary>
    /// BLLManager is the public class who can be used to interact with the software.
    /// It provides easy access to all software functionalities and enables you to manage any kind of object instance.
    /// Tipically one object instance manager is required for each session (i.e. each user).
    /// </summary>
    public sealed partial class BLLManager
    {
        #region PRIVATE METHODS
        /// <summary>
        /// Fills the time zone bias lookup for the given time zones, starting from the given year
        /// </summary>
        private ResultInfo CreateTimeZoneBias(Welrevio.BO.Localization.TimeZone[] timeZones, int firstYear) {
            // The years covered run from firstYear up to ten years after the current year; for
            // example, a run in year Y with firstYear F yields rows for years F through Y+10.
            int lastYear = DateTime.Now.Year + 10;
            int currentYear = firstYear;
            // Declared outside the time zone loop, so after the rule loop it holds the end year of
            // the most recent rule that overlapped the window; the check before the trailing row
            // reads that value.
            int computedYear = lastYear;
            DateTime ruleStartDate = new DateTime(firstYear, 1, 1);
            DateTime ruleUntilDate = new DateTime(lastYear, 1, 1);
            // Both offsets are in minutes east of UTC. They are kept outside the loops because the
            // trailing open-ended row reuses ruleStartDate after the last computed year.
            int originalOffset = 0;
            int daylightOffset = 0;
            // Operating system zones are matched to stored zones by comparing TimeZoneInfo.Id with
            // StandardName. Stored zones with no match receive no rows, and unmatched system zones
            // only produce a warning.
            foreach (System.TimeZoneInfo timeZoneInfo in System.TimeZoneInfo.GetSystemTimeZones()) {
                if (timeZones.Select(e => e.StandardName).Contains(timeZoneInfo.Id)) {
                    // Single throws InvalidOperationException if two stored zones share the same
                    // StandardName, and nothing in this method catches it.
                    int id = timeZones.Single(e => e.StandardName == timeZoneInfo.Id).ID;
                    TimeZoneInfo.AdjustmentRule[] rules = timeZoneInfo.GetAdjustmentRules();
                    // The interval chain restarts on January 1 of firstYear for each zone, so
                    // zones do not share boundaries.
                    ruleStartDate = new DateTime(firstYear, 1, 1);
                    if (rules == null || rules.Length == 0) {
                        // A zone with no daylight rules gets a single row with its constant offset
                        // in minutes; for example, UTC+05:30 is stored as 330.
                        this.ObjectDAO.SetTimeZoneBias(id, ruleStartDate, new DateTime(2100, 1, 1), (int)timeZoneInfo.GetUtcOffset(ruleStartDate).TotalMinutes);
                    } else {
                        foreach (TimeZoneInfo.AdjustmentRule rule in rules) {
                            // Keeps rules that overlap the year window: the rule starts inside it,
                            // ends inside it, or spans the whole window.
                            if ((rule.DateStart.Year >= firstYear && rule.DateStart.Year <= lastYear) || (rule.DateEnd.Year >= firstYear && rule.DateEnd.Year <= lastYear) || (rule.DateStart.Year <= firstYear && rule.DateEnd.Year >= lastYear)) {
                                // Clamps the rule's years to the window, so each year is expanded
                                // only where both the rule and the window apply.
                                currentYear = Math.Max(firstYear, rule.DateStart.Year);
                                computedYear = Math.Min(lastYear, rule.DateEnd.Year);
                                for (int yearToCompute = currentYear; yearToCompute <= computedYear; yearToCompute++) {
                                    // The base offset is read at the current chain start, which is
                                    // January 1 on the first pass and the last written transition
                                    // afterwards.
                                    originalOffset = (int)timeZoneInfo.GetUtcOffset(ruleStartDate).TotalMinutes;
                                    // The daylight offset adds the rule's delta to the base; for
                                    // example, a base of 60 and a delta of 60 give 120.
                                    daylightOffset = originalOffset + (int)rule.DaylightDelta.TotalMinutes;
                                    // Both transitions become absolute local times for this year,
                                    // which are then ordered and converted to UTC below.
                                    DateTime transitionStart = GetDateTimeFromTransitionTime(yearToCompute, rule.DaylightTransitionStart);
                                    DateTime transitionEnd = GetDateTimeFromTransitionTime(yearToCompute, rule.DaylightTransitionEnd);
                                    // When daylight time starts and ends within the same calendar
                                    // year, the year splits into a standard interval up to the
                                    // start, then a daylight interval up to the end. Otherwise the
                                    // else branch writes the daylight interval first.
                                    if (transitionStart < transitionEnd) {
                                        ruleUntilDate = transitionStart;
                                        // Each local boundary becomes UTC by subtracting an offset
                                        // in minutes; for example, a boundary at 02:00 local with
                                        // an offset of 60 is stored as 01:00 UTC.
                                        this.ObjectDAO.SetTimeZoneBias(id, ruleStartDate.AddMinutes(-daylightOffset), ruleUntilDate.AddMinutes(-originalOffset), originalOffset);
                                        // Each new interval begins exactly where the previous one
                                        // ended, which keeps the stored rows contiguous for the
                                        // zone.
                                        ruleStartDate = ruleUntilDate;
                                        ruleUntilDate = transitionEnd;
                                        this.ObjectDAO.SetTimeZoneBias(id, ruleStartDate.AddMinutes(-originalOffset), ruleUntilDate.AddMinutes(-daylightOffset), daylightOffset);
                                        ruleStartDate = ruleUntilDate;
                                    } else {
                                        // Daylight time runs across the new year, so the year
                                        // first ends a daylight interval at transitionEnd and then
                                        // a standard interval at transitionStart.
                                        ruleUntilDate = transitionEnd;
                                        this.ObjectDAO.SetTimeZoneBias(id, ruleStartDate.AddMinutes(-originalOffset), ruleUntilDate.AddMinutes(-daylightOffset), daylightOffset);
                                        ruleStartDate = ruleUntilDate;
                                        ruleUntilDate = transitionStart;
                                        this.ObjectDAO.SetTimeZoneBias(id, ruleStartDate.AddMinutes(-daylightOffset), ruleUntilDate.AddMinutes(-originalOffset), originalOffset);
                                        ruleStartDate = ruleUntilDate;
                                    }
                                }
                            }
                        }
                        // If the last overlapping rule ended before the window's final year, one
                        // open-ended row to the fixed far-future date covers the rest, using the
                        // offset at the chain's current start.
                        if (computedYear < lastYear) {
                            this.ObjectDAO.SetTimeZoneBias(id, ruleStartDate.AddMinutes(-originalOffset), new DateTime(2100, 1, 1), (int)timeZoneInfo.GetUtcOffset(ruleStartDate).TotalMinutes);
                        }
                    }
                } else {
                    LOGGER.Warn("TimeZone " + timeZoneInfo.Id + " not found in TimeZones table. LookupTimeZoneBias will not be filled");
                }
            }
            // The results of the individual SetTimeZoneBias calls are not checked, so this method
            // returns success whenever no exception escapes.
            return Results.SUCCESS;
        }
        /// <summary>
        /// Converts from a relative transition time to an absolute transition time
        /// </summary>
        private static DateTime GetDateTimeFromTransitionTime(int year, System.TimeZoneInfo.TransitionTime transitionTime) {
            // Fixed-date rules use the day directly; floating rules such as "second Sunday of
            // March" are resolved here to a day number in the given year.
            int day;
            // If it's a fixed date, it's just the day value of the transition
            if (transitionTime.IsFixedDateRule) {
                day = transitionTime.Day;
            } else {
                // In Winapi, wDayOfWeek == 0 == Sunday, in .NET Calendar class, DayOfWeek.Sunday == 0 as well
                Calendar calendar = CultureInfo.CurrentCulture.Calendar;
                // This is the first day of the requested week within the month: week 1 gives day 1
                // and week 2 gives day 8.
                day = (transitionTime.Week - 1) * 7 + 1;
                // The day of week of the 1st, as an integer where Sunday is 0, decides how far to
                // move forward to reach the wanted weekday.
                int firstDayOfMonthDOW = (int)calendar.GetDayOfWeek(new DateTime(year, transitionTime.Month, 1));
                int dayOfWeek = (int)transitionTime.DayOfWeek;

                // This moves forward to the first wanted weekday on or after the week start. For
                // example, with the month starting on Wednesday (3), Sunday wanted (0) and week 2:
                // day is 8, then 3 > 0 adds 7 - 3 + 0 = 4, giving the 12th, the second Sunday.
                if (firstDayOfMonthDOW <= dayOfWeek) {
                    day += dayOfWeek - firstDayOfMonthDOW;
                } else {
                    day += 7 - firstDayOfMonthDOW + dayOfWeek;
                }

                // Week 5 means the last occurrence. With the same example and week 5, day becomes
                // 29 + 4 = 33, which exceeds 31 days, so 7 is taken off to give the 26th, the last
                // Sunday.
                if (day > calendar.GetDaysInMonth(year, transitionTime.Month)) {
                    day -= 7;
                }
            }

            // The result has an unspecified DateTimeKind and carries the transition's hour, minute
            // and second but not its milliseconds; the caller treats it as the zone's local time.
            return new DateTime(year,
                                transitionTime.Month,
                                day,
                                transitionTime.TimeOfDay.Hour,
                                transitionTime.TimeOfDay.Minute,
                                transitionTime.TimeOfDay.Second);
        }
        /// <summary>
        /// This method creates system properties previously defined using a study to config creation.
        /// When a new property should be included in the BLLManager this method should be revised !!
        /// </summary>
        private ResultInfo CreateSystemProperties(IDisposable daoContext, Type enumType) {
            try {
                PropertyDefinitionsLibrary propertyDefinitionLibrary = PropertyDefinitionsLibrary.Instance;
                // Each public static field of an enum is one of its members, so every member value
                // is looked up as a property definition ID.
                foreach (FieldInfo field in enumType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField)) {
                    // Unboxing the member value to int requires the enum's underlying type to be
                    // int; any other type throws here and is caught below. The library indexer
                    // yields null for an unknown ID.
                    PropertyDefinition propertyDefinition = propertyDefinitionLibrary[(int)field.GetValue(null)];
                    if (propertyDefinition != null) {
                        // A failed Set is only logged. The loop continues, and the method still
                        // returns success.
                        ResultInfo setResult = Set(daoContext, propertyDefinition);
                        if (setResult.IsSuccessful) {
                            LOGGER.Debug("CreateSystemProperties: Property '{0}' has been set correctly", propertyDefinition.Name);
                        } else {
                            LOGGER.Error("CreateSystemProperties: Property '{0}' has not been set ({1})", propertyDefinition.Name, setResult.Message);
                        }
                    } else {
                        LOGGER.Error("CreateSystemProperties failed, Property '{0}' is not defined in the property definitions library!!", Enum.GetName(enumType, field.GetValue(null)));
                    }
                }
                return Results.SUCCESS;
            } catch (Exception ex) {
                // After an exception the calling thread pauses for five seconds before the failure
                // is logged and UNEXPECTED_ERROR is returned.
                Thread.Sleep(5000);
                LOGGER.Error("CreateSystemProperties '{0}' failed ({1})", enumType.Name, ex.Message);
                return Results.UNEXPECTED_ERROR;
            }
        }
        /// <summary>
        /// This method creates system types previously defined using the SystemTypeAttribute class, final flat if data is being compiled to be used as a template for CM.
        /// When a new type should be included in the BLLManager this method should be revised !!
        /// </summary>
        private ResultInfo CreateSystemTypes(IDisposable daoContext, SystemTypeTarget target = SystemTypeTarget.ALL) {
            // Every pass in this method walks the members of this enum, and each member's numeric
            // value is used as the object type ID.
            Type systemTypesID = typeof(CommonSystemTypesID);
            try {
                ResultInfo result;
                result = Results.SUCCESS;
                // Members are visited from the highest numeric value to the lowest. The same order
                // is used in the later pass that builds full types.
                foreach (FieldInfo field in systemTypesID.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField).OrderByDescending(e => (int)e.GetValue(null))) {
                    // For the CM target, only members carrying a CMTargetTypeAttribute or
                    // AllTargetTypeAttribute are processed. Members with no attributes, or only
                    // other attributes, are skipped; any other target processes every member.
                    if (target == SystemTypeTarget.CM) {
                        object[] customAttributes = field.GetCustomAttributes(true);
                        if (customAttributes.Count() == 0) {
                            continue;
                        } else {
                            bool load = false;
                            foreach (object obj in customAttributes) {
                                Attribute attribute = (Attribute)obj;
                                if (attribute is CMTargetTypeAttribute || attribute is AllTargetTypeAttribute) {
                                    load = true;
                                    break;
                                }
                            }
                            if (!load) {
                                continue;
                            }
                        }
                    }
                    int value = (int)field.GetValue(null);
                    string name = ((CommonSystemTypesID)value).ToString();
                    // The first pass only makes sure a row with this ID and the enum member's name
                    // exists; descriptions, settings and references are filled in by
                    // CreateSystemType later.
                    ObjectType objectType = this.ObjectDAO.GetObjectType(value);
                    if (objectType != null) {
                        // A stored type whose name differs from the member name is renamed to the
                        // member name, so the enum is the source of names for known IDs.
                        if (objectType.Name != name) {
                            objectType.Name = name;
                            result = this.ObjectDAO.UpdateObjectType(objectType);
                            LOGGER.Info("CreateSystemTypes info: system type " + objectType.Name + " has been renamed to " + name + "!!!");
                        } else {
                            result = Results.SUCCESS;
                        }
                    } else {
                        // A missing ID gets a bare row holding only its ID and name.
                        result = this.ObjectDAO.CreateObjectType(new ObjectTypeGrid { ID = value, Name = name });
                    }
                    // An AlreadyExists failure is tolerated. Any other failure throws, which the
                    // catch below turns into UNEXPECTED_ERROR and skips every later step.
                    if (result.IsFailure && result.AlreadyExists == false) {
                        throw new Exception("Error while creating entry in DB for System Type " + Enum.GetName(systemTypesID, value) + " (" + result.Message + ").");
                    }
                }
                // Property definition enums are stored in this fixed order, and each call runs
                // only if the previous one succeeded. CreateSystemProperties fails only when an
                // exception escapes its loop, so that is the only case that stops the chain.
                result = this.CreateSystemProperties(daoContext, typeof(CommonSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(SamplingSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(SecuritySystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(ContactSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(DataTreatmentSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(AlarmSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(BillingSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(GridPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(ActionPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(StylePropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(ToolbarPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(AlarmEnginePropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(CMSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(WFSystemPropertyDefinitionsID));
                result = result.IsFailure ? result : this.CreateSystemProperties(daoContext, typeof(AppEventSummaryID));
                // The full type pass runs only after every property definition enum above has been
                // processed successfully.
                if (result.IsSuccessful) {
                    bool createError = false;
                    string errorMessage = string.Empty;
                    // The second pass repeats the same ordering and CM filter, this time building
                    // each full type with CreateSystemType.
                    foreach (FieldInfo field in systemTypesID.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField).OrderByDescending(e => (int)e.GetValue(null))) {
                        if (target == SystemTypeTarget.CM) {
                            object[] customAttributes = field.GetCustomAttributes(true);
                            if (customAttributes.Count() == 0) {
                                continue;
                            } else {
                                bool load = false;
                                foreach (object obj in customAttributes) {
                                    Attribute attribute = (Attribute)obj;
                                    if (attribute is CMTargetTypeAttribute || attribute is AllTargetTypeAttribute) {
                                        load = true;
                                        break;
                                    }
                                }
                                if (!load) {
                                    continue;
                                }
                            }
                        }
                        // A failure for one member does not stop the loop; all failing names are
                        // gathered so a single exception can report them together.
                        result = this.CreateSystemType(field);
                        if (result.IsFailure) {
                            // Produces a comma-separated list, for example "A (msg1), B (msg2)".
                            if (createError)
                                errorMessage += ", " + field.Name + " (" + result.Message + ")";
                            else
                                errorMessage += field.Name + " (" + result.Message + ")";
                            createError = true;
                        }
                    }
                    // Any collected failure is thrown here and turned into UNEXPECTED_ERROR by the
                    // catch below.
                    if (createError) {
                        throw new Exception("Error while creating " + errorMessage);
                    }
                }
                // When everything succeeds, this is the result of the last CreateSystemType call.
                // A failure in the property chain is returned as it stands, without throwing.
                return result;
            } catch (Exception ex) {
                // The catch covers the bare-row pass, the property chain and the full-type pass
                // alike.
                LOGGER.Error("CreateSystemTypes failed: system types " + systemTypesID.ToString() + " has not be fully created, " + ex.Message);
                return Results.UNEXPECTED_ERROR;
            }
        }
        /// <summary>
        /// This method effectively creates system types in db according to the passed parameters.
        /// </summary>
        internal ResultInfo CreateSystemType(FieldInfo fieldInfo) {
            try {
                // If the member has attributes but none of them is a SystemTypeAttribute, this
                // NOT_FOUND value is returned unchanged.
                ResultInfo result = Results.NOT_FOUND;
                int value = (int)fieldInfo.GetValue(null);
                object[] customAttributes = fieldInfo.GetCustomAttributes(true);
                // A member with no custom attributes at all counts as success, and nothing is
                // stored for it.
                if (customAttributes.Count() == 0)
                    return Results.SUCCESS;
                // Only the first SystemTypeAttribute is used, because the loop breaks after
                // handling it.
                foreach (Attribute attribute in customAttributes) {
                    if (attribute is SystemTypeAttribute) {
                        SystemTypeAttribute systemTypeAttributes = (SystemTypeAttribute)attribute;
                        // An existing type is updated in place with the field name and
                        // description. Otherwise a new one is built with the current UTC time and
                        // the attribute's Sealed flag.
                        ObjectType objectType = GetObjectType(value);
                        if (objectType == null) {
                            objectType = new ObjectType(value, fieldInfo.Name, systemTypeAttributes.Description, default(int?), DateTime.UtcNow, false, systemTypeAttributes.Sealed);
                        } else {
                            objectType.Name = fieldInfo.Name;
                            objectType.Description = systemTypeAttributes.Description;
                            // Sealed can be cleared on an existing type when the attribute says
                            // unsealed, but it is never set to true here.
                            if (objectType.Sealed && !systemTypeAttributes.Sealed)
                                //If an object is sealed but not in DB allow to edit at DB level 
                                objectType.Sealed = systemTypeAttributes.Sealed;
                        }
                        /*IF A CLASS FILE CONTAINING THE OBJECT TYPE FORM EXISTS THEN WE RETRIEVE PROPERTIES AND FILL PROPERTY DEFINITION COLLECTION*/
                        if (!String.IsNullOrEmpty(systemTypeAttributes.DllName) && !String.IsNullOrEmpty(systemTypeAttributes.FullyQualifiedClassName)) {
                            // The marker "empty" is compared case-insensitively. With it, the
                            // class is not inspected, but the type itself is still stored below.
                            if (systemTypeAttributes.DllName.ToLower() != "empty" && systemTypeAttributes.FullyQualifiedClassName.ToLower() != "empty") {
                                // The class named by the attribute is resolved, and its public
                                // properties are scanned for setting, property mapping and
                                // reference attributes.
                                Type objectTypeClass = Welrevio.BO.Util.BOUtil.GetType(systemTypeAttributes, true);
                                PropertyInfo[] objectTypeClassProperyInfoArray = objectTypeClass.GetProperties();
                                foreach (PropertyInfo objectTypeClassProperyInfo in objectTypeClassProperyInfoArray) {
                                    object[] objectTypeClassPropertyAttributes = objectTypeClassProperyInfo.GetCustomAttributes(true);
                                    foreach (Attribute objectTypeClassPropertyAttribute in objectTypeClassPropertyAttributes) {
                                        if (objectTypeClassPropertyAttribute is SystemTypeSettingAttribute) {
                                            // A fresh instance is built for each setting, so the
                                            // stored value is the property's default after
                                            // construction; this requires a public parameterless
                                            // constructor.
                                            object instance = Activator.CreateInstance(objectTypeClass);
                                            object value1 = objectTypeClassProperyInfo.GetValue(instance, null);
                                            string name = ((SystemTypeSettingAttribute)objectTypeClassPropertyAttribute).Key;
                                            // The setting key is the attribute's Key, or the
                                            // property name when Key is null. A null default is
                                            // stored as an empty string; any other default is
                                            // stored as its ToString text.
                                            SystemTypeSetting setting = new SystemTypeSetting {
                                                SystemTypeID = (CommonSystemTypesID)value,
                                                ApplicationID = null,
                                                Key = name ?? objectTypeClassProperyInfo.Name,
                                                Type = PropertyType.GetPropertyType(objectTypeClassProperyInfo.PropertyType),
                                                Value = value1 == null ? "" : value1.ToString(),
                                                Version = ((SystemTypeSettingAttribute)objectTypeClassPropertyAttribute).Version
                                            };
                                            objectType.SystemTypeSettings.Add(setting);
                                        } else if (objectTypeClassPropertyAttribute is SystemPropertyMappingAttribute) {
                                            SystemPropertyMappingAttribute systemPropertyMappingAttribute = (SystemPropertyMappingAttribute)objectTypeClassPropertyAttribute;
                                            // A property definition is attached by ID only once,
                                            // even if several class properties map to the same ID.
                                            if (!objectType.PropertyDefinitions.Select(e => e.ID).Contains(systemPropertyMappingAttribute.Id)) {
                                                objectType.PropertyDefinitions.Add(new PropertyDefinition { ID = systemPropertyMappingAttribute.Id });
                                            }
                                        } else if (objectTypeClassPropertyAttribute is SystemObjectTypeMappingAttribute) {
                                            SystemObjectTypeMappingAttribute linkedType = (SystemObjectTypeMappingAttribute)objectTypeClassPropertyAttribute;
                                            bool pass = false;
                                            // A linked type is created first by recursion when it
                                            // comes from another enum or has a lower value in this
                                            // enum. Equal or higher values in the same enum are
                                            // linked without recursion, which stops self-links and
                                            // mutual links from looping. For example, type 10
                                            // linking to 4 builds 4 first, while 4 linking back to
                                            // 10 only adds the reference.
                                            if (linkedType.EnumType != fieldInfo.FieldType || linkedType.EnumValue < value) {
                                                //TO SOLVE RECURSION PROBLEM : TO AVOID LINKED DEPENDENCIES
                                                result = this.CreateSystemType(linkedType.EnumType.GetField(linkedType.EnumType.GetEnumName(linkedType.EnumValue)));
                                            } else {
                                                pass = true;
                                            }
                                            // A reference is added only when the recursive
                                            // creation succeeded or was skipped; otherwise the
                                            // linked type's error message is rethrown.
                                            if (result.IsSuccessful || pass) {
                                                // The reference points from this type to the linked
                                                // enum value. It is marked as a collection when the
                                                // property's type implements ICollection.
                                                ObjectTypeReference childrenLink = new ObjectTypeReference { ID = linkedType.ReferenceID, ParentObjectTypeID = objectType.ID, ReferenceObjectTypeID = linkedType.EnumValue, IsCollection = (typeof(ICollection).IsAssignableFrom(objectTypeClassProperyInfo.PropertyType)), Name = objectTypeClassProperyInfo.Name };
                                                // An inverted relation swaps the parent and
                                                // referenced type IDs, and always marks the
                                                // reference as a collection.
                                                if (linkedType.InvertedRelation) {
                                                    int swap = childrenLink.ParentObjectTypeID;
                                                    childrenLink.ParentObjectTypeID = childrenLink.ReferenceObjectTypeID;
                                                    childrenLink.ReferenceObjectTypeID = swap;
                                                    childrenLink.IsCollection = true;
                                                }
                                                // References are deduplicated by property name, so a
                                                // reference already present under that name is kept
                                                // unchanged.
                                                if (!objectType.Children.Select(e => e.Name).Contains(childrenLink.Name)) {
                                                    objectType.Children.Add(childrenLink);
                                                }
                                            } else {
                                                throw new Exception(result.Message);
                                            }
                                        }
                                    }
                                }
                            }
                            // The assembled type, with its settings, property definitions and
                            // references, is stored in one call. A failure is rethrown and
                            // reported by the catch below.
                            result = Set(objectType);
                            if (result.IsSuccessful) {
                                LOGGER.Debug("CreateSystemType: Object type '{0}' has been set correctly", objectType.Name);
                            } else {
                                throw new Exception(result.Message);
                            }
                        }
                        break;
                    }
                }
                return result;
            } catch (Exception ex) {
                // Every exception, including one from a recursive call, is logged against this
                // field and returned as UNEXPECTED_ERROR.
                LOGGER.Error("CreateSystemType failed: Object type '{0}' will not be created ({1})", fieldInfo.Name, ex.Message);
                return Results.UNEXPECTED_ERROR;
            }
        }
        /// <summary>
        /// This method create a new object type to the system or update it if a type with the same ID is already defined
        /// </summary>
        internal ResultInfo Set(ObjectTypeGrid objectType) {
            // An empty name is rejected with EMPTY_NAME before any database access. A null name is
            // not checked, and reading Length would throw.
            if (objectType.Name.Length > 0) {
                ObjectType storedObjectType = null;
                // An ID of -1 skips the lookup, so that type is always created rather than
                // updated.
                if (objectType.ID != -1)
                    storedObjectType = this.ObjectDAO.GetObjectType(objectType.ID);
                return storedObjectType == null ? this.ObjectDAO.CreateObjectType(objectType) : this.ObjectDAO.UpdateObjectType(objectType);
            } else {
                LOGGER.Error("Set system object type failed : an object type name should be specified");
                return Results.Objects.EMPTY_NAME;
            }
        }
        /// <summary>
        /// This method creates task groups previously defined using a enum that include task group information.
        /// When a new task group should be included in the BLLManager this enum should be revised !!
        /// </summary>
        private ResultInfo CreateTaskGroups(IDisposable daoContext, Type enumType) {
            try {
                // STEP 1: retrieve from the db existing task groups
                ObjectInstanceBase[] storedTaskGroupArray = this.ObjectDAO.GetObjectInstances(daoContext, (int)CommonSystemTypesID.TaskGroup, null, null, null, null, true);
                IEnumerable<string> storedTaskGroupNames = storedTaskGroupArray.Select(e => e.Name);
                // STEP 2: compare expected task groups with the one retrieved from from the db
                foreach (FieldInfo field in enumType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField).OrderByDescending(e => (int)e.GetValue(null))) {
                    // The result of CreateTaskGroup is not inspected. An exception thrown inside
                    // it ends the loop and is reported by the catch below.
                    if (!storedTaskGroupNames.Contains(field.Name)) {
                        // A new task group is expected, we create it in the system
                        CreateTaskGroup(daoContext, field);
                    }
                }
                return Results.SUCCESS;
            } catch (Exception ex) {
                LOGGER.Error("CreateTaskGroups failed: task group " + enumType.ToString() + " will not be created, " + ex.Message);
                return Results.UNEXPECTED_ERROR;
            }
        }
        /// <summary>
        /// This method effectively performs the creation of a task group and the setting of child groups
        /// </summary>
        private void CreateTaskGroup(IDisposable daoContext, FieldInfo fieldInfo) {
            // New task groups are global, since their ApplicationID is null, and start out not
            // deleted.
            TaskGroup taskGroup = new TaskGroup { ApplicationID = null, LastChange = DateTime.UtcNow, Name = fieldInfo.Name, Deleted = false };
            // The ResultCode of a successful Add is used below as the new group's ID when linking
            // child groups.
            ResultInfo result = Add(daoContext, taskGroup);
            if (result.IsSuccessful) {
                object[] attributes = fieldInfo.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes) {
                    if (attribute is TaskGroupAttribute) {
                        TaskGroupAttribute taskGroupAttribute = (TaskGroupAttribute)attribute;
                        foreach (TaskGroupEnumeration child in taskGroupAttribute.ChildrenTaskGroups) {
                            // Each child group is looked up by its enum name among global task
                            // groups.
                            FilterBase filter = new FilterBase { CommonSystemTypesID = CommonSystemTypesID.TaskGroup, ApplicationId = taskGroup.ApplicationID, ObjectName = Enum.GetName(typeof(TaskGroupEnumeration), child) };
                            ObjectInstance[] instances = this.ObjectDAO.GetObjectInstances(daoContext, (int?)filter.CommonSystemTypesID, filter.ApplicationId, filter.ObjectName, null, null, true);
                            // The child must already be stored. With the descending order, that
                            // means it has a higher value or existed before this run. If the
                            // lookup finds nothing, taking the first element fails, and
                            // CreateTaskGroups stops processing.
                            SetObjectInstanceReference(daoContext, result.ResultCode, instances[0].ID, (int)SystemObjectTypeReferenceID.TaskGroupInTaskGroup, null, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method reads SystemType previusly defined using declarative data and compare them with existing types.
        /// </summary>
        private ResultInfo CreateTasksFromCommonSystemTypes(IDisposable daoContext, List<Welrevio.BO.Security.Task> existingTasks) {
            ResultInfo result = Results.SUCCESS;
            // List of object types already loaded by user
            Dictionary<string, int> storedObjectTypeDictionary = this.ObjectDAO.GetObjectInstances(daoContext, (int)CommonSystemTypesID.TaskGroup, null, null, null, null, true).ToDictionary(e => e.Name, e => e.ID);
            // For each type defined in code, we verify if the type is already defined in the collection. If not we create and add to the collection otherwise we do nothing
            foreach (FieldInfo field in typeof(CommonSystemTypesID).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField).OrderByDescending(e => (int)e.GetValue(null))) {
                foreach (SystemTypeAttribute systemTypeAttributes in field.GetCustomAttributes(typeof(SystemTypeAttribute), true)) {
                    // An empty GUID means no task of that kind is declared for the type.
                    if (systemTypeAttributes.ViewGUID != Guid.Empty) {
                        result = this.CreateTask(daoContext, systemTypeAttributes.Group, systemTypeAttributes.ViewGUID, systemTypeAttributes.ControllerName, "View " + field.Name, TaskTypes.VIEW, existingTasks, storedObjectTypeDictionary);
                    }
                    // The method returns at the first failed task. When a GUID is empty, the
                    // result from the previous step is checked again instead.
                    if (result.IsFailure) {
                        return result;
                    }
                    if (systemTypeAttributes.CreationGUID != Guid.Empty) {
                        result = this.CreateTask(daoContext, systemTypeAttributes.Group, systemTypeAttributes.CreationGUID, systemTypeAttributes.ControllerName, "Create " + field.Name, TaskTypes.CREATE, existingTasks, storedObjectTypeDictionary);
                    }
                    if (result.IsFailure) {
                        return result;
                    }
                    if (systemTypeAttributes.UpdateGUID != Guid.Empty) {
                        result = this.CreateTask(daoContext, systemTypeAttributes.Group, systemTypeAttributes.UpdateGUID, systemTypeAttributes.ControllerName, "Update " + field.Name, TaskTypes.UPDATE, existingTasks, storedObjectTypeDictionary);
                    }
                    if (result.IsFailure) {
                        return result;
                    }
                    if (systemTypeAttributes.DeleteGUID != Guid.Empty) {
                        result = this.CreateTask(daoContext, systemTypeAttributes.Group, systemTypeAttributes.DeleteGUID, systemTypeAttributes.ControllerName, "Delete " + field.Name, TaskTypes.DELETE, existingTasks, storedObjectTypeDictionary);
                    }
                    if (result.IsFailure) {
                        return result;
                    }
                }
            }
            // Success is returned only when every declared task was processed without a failure.
            return result;
        }
        #endregion
    }
}
