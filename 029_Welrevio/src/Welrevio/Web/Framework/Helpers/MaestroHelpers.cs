/*
 * Builds HTML fragments for views and wraps the back-end service calls that read and save records.
 * Pickers and checkbox lists are assembled with TagBuilder, and their labels come from Localize
 * with a fallback. BuildSelectFromEntities can fetch its own entries through GetByFilters, which
 * pages through the service until a page comes back empty. Set, SetChild and SetContext forward
 * records to the same service client; SetContext first skips the save when the selection is
 * unchanged. CustomLayoutBuilder turns each saved dashboard container's percentage position and
 * size into an absolutely positioned div, using CustomContainerBuilder and getAttributValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web.Mvc;
using Welrevio.BO;
using Welrevio.BO.ObjectSets;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;
using Welrevio.Web.Framework.Localization;
using System.Linq;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.Dashboards;

namespace Welrevio.Web.Framework.Helpers
{
    /// <summary>
    /// MaestroHelpers
    /// Lib for gerenerate Objects MAESTRO
    /// </summary>
    public static class MaestroHelpers
    {
        /// <summary>
        /// Creates an HtmlString with all the DB stored infos of a custom Dashboard Layout,
        /// previews of the ones not set yet.
        /// </summary>
        /// <returns>An HtmlString containing the elements needed to show all the saved 
        /// Dashboard containers</returns>
        public static string CustomLayoutBuilder(
            this HtmlHelper helper,
            DashboardLayout customLayout)
        {
            StringBuilder customLayoutBuilded = new StringBuilder("");

            // Containers are rendered in list order and concatenated with no wrapper; a null
            // container yields an empty self-closing div.
            foreach (DashboardLayoutContainer container in customLayout.Containers)
            {
                customLayoutBuilded.Append(CustomContainerBuilder(container));
            }

            return customLayoutBuilded.ToString();
        }


        public static string BuildSelectFromEnum(
            this HtmlHelper helper,
            Type enumType,
            string dropDownListID,
            string style = "width:405px")
        {
            TagBuilder builder = new TagBuilder("select");
            builder.Attributes.Add("id", dropDownListID);
            builder.Attributes.Add("name", dropDownListID);
            builder.Attributes.Add("style", style);

            // Options follow Enum.GetNames order, and each value is the member's integer, so a
            // member equal to 3 gives value "3". The label is looked up by member name, falling
            // back to the lowercased name.
            var vals = Enum.GetNames(enumType);
            StringBuilder options = new StringBuilder();

            foreach (string val in vals)
            {
                TagBuilder option = new TagBuilder("option");
                option.Attributes.Add("value", ((int)Enum.Parse(enumType, val)).ToString());
                option.SetInnerText(Localize.GetStringWithDefault(val, val.ToLower()));
                options.Append(option.ToString(TagRenderMode.Normal));
            }

            builder.InnerHtml = options.ToString();

            return builder.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// Returns anonymous objects with id and name. Unlike BuildSelectFromEnum, the fallback
        /// name keeps the member's original casing.
        /// </summary>
        public static object[] BuildObjectsFromEnum(Type enumType)
        {
            List<object> valsObjects = new List<object>();

            foreach (var e in Enum.GetValues(enumType))
            {
                valsObjects.Add(new { id = Convert.ToInt32(e), name = Localize.GetStringWithDefault(e.ToString(), e.ToString()) });
            }

            return valsObjects.ToArray();
        }

        public static string BuildCheckboxesFromEntities(
            this HtmlHelper helper,
            EntityBase[] entityBases,
            string mainControlID,
            string style = "")
        {
            TagBuilder mainDiv = new TagBuilder("div");
            mainDiv.Attributes.Add("style", style);

            StringBuilder divContent = new StringBuilder();

            // Every entity becomes a pre-checked checkbox whose id is mainControlID, an underscore
            // and the entity ID, and whose value is the ID. It is followed by a label holding the
            // Name and a non-breaking space; for example, "farms" and ID 7 give id "farms_7".
            foreach (EntityBase entityBase in entityBases)
            {
                TagBuilder radioButton = new TagBuilder("input");
                radioButton.Attributes.Add("type", "checkbox");
                radioButton.Attributes.Add("checked", "true");
                radioButton.Attributes.Add("id", mainControlID + "_" + entityBase.ID.ToString());
                radioButton.Attributes.Add("value", entityBase.ID.ToString());
                radioButton.ToString(TagRenderMode.EndTag);
                // TagBuilder.ToString() renders in Normal mode, so the input gets both an opening
                // and a closing tag.
                divContent.Append(radioButton.ToString());

                TagBuilder label = new TagBuilder("label");
                label.SetInnerText(entityBase.Name);
                label.ToString(TagRenderMode.Normal);

                divContent.Append(label.ToString() + "&nbsp;");
            }

            mainDiv.InnerHtml = divContent.ToString();

            return mainDiv.ToString(TagRenderMode.Normal);
        }

        public static string BuildWeekdaysCheckboxes(
            this HtmlHelper helper,
            string mainControlID)
        {
            TagBuilder mainDiv = new TagBuilder("div");

            StringBuilder divContent = new StringBuilder();

            // The array order fixes the values: Monday is 1 and Sunday is 7. Each label falls back
            // to an English abbreviation when no localized text exists.
            string[] dayAbrs =
                new string[] 
            { 
                Localize.GetStringWithDefault("MONDAY_ABBR", "Mon"), 
                Localize.GetStringWithDefault("TUESDAY_ABBR", "Tue") ,
                Localize.GetStringWithDefault("WEDNESDAY_ABBR", "Wed"), 
                Localize.GetStringWithDefault("THURSDAY_ABBR", "Thu") ,
                Localize.GetStringWithDefault("FRIDAY_ABBR", "Fri"), 
                Localize.GetStringWithDefault("SATURDAY_ABBR", "Sat") ,
                Localize.GetStringWithDefault("SUNDAY_ABBR", "Sun") 
            };

            // All seven boxes start checked, and each id is mainControlID plus "_" and the day
            // number.
            for (int i = 0; i < dayAbrs.Length; i++)
            {
                TagBuilder radioButton = new TagBuilder("input");
                radioButton.Attributes.Add("type", "checkbox");
                radioButton.Attributes.Add("checked", "true");
                radioButton.Attributes.Add("id", mainControlID + "_" + (i + 1).ToString());
                radioButton.Attributes.Add("value", (i + 1).ToString());
                radioButton.ToString(TagRenderMode.EndTag);
                divContent.Append(radioButton.ToString());

                TagBuilder label = new TagBuilder("label");
                label.SetInnerText(dayAbrs[i]);
                label.ToString(TagRenderMode.Normal);

                divContent.Append(label.ToString() + "&nbsp;");
            }

            mainDiv.InnerHtml = divContent.ToString();

            return mainDiv.ToString(TagRenderMode.Normal);
        }


        /// <summary>
        /// Builds a single-choice select from the given entities, with the ID as value and the Name
        /// as text; SetInnerText encodes the name.
        /// </summary>
        public static string BuildSelectFromEntities(
            this HtmlHelper helper,
            EntityBase[] entityBases,
            string mainControlID,
            string style = "")
        {
            TagBuilder builder = new TagBuilder("select");
            builder.Attributes.Add("id", mainControlID);
            builder.Attributes.Add("name", mainControlID);
            builder.Attributes.Add("style", style);

            StringBuilder options = new StringBuilder();

            foreach (EntityBase entityBase in entityBases)
            {
                TagBuilder option = new TagBuilder("option");

                option.Attributes.Add("value", entityBase.ID.ToString());
                option.SetInnerText(entityBase.Name);

                options.Append(option.ToString(TagRenderMode.Normal));
            }

            builder.InnerHtml = options.ToString();

            return builder.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// Fetches its own entities: every page matching the system type, language and application,
        /// with Description as the return type. It then renders them the same way as the array
        /// overload.
        /// </summary>
        public static string BuildSelectFromEntities(
            this HtmlHelper helper,
            string dropDownListID,
            CommonSystemTypesID systemTypeID,
            Guid userGuid,
            int languageId,
            int? applicationID,
            bool isMultiple = false,
            string style = "width:405px"
            )
        {
            TagBuilder builder = new TagBuilder("select");
            builder.Attributes.Add("id", dropDownListID);
            builder.Attributes.Add("name", dropDownListID);
            builder.Attributes.Add("style", style);

            // The multiple attribute lets the user choose several options.
            if (isMultiple)
            {
                builder.Attributes.Add("multiple", "multiple");
            }

            StringBuilder options = new StringBuilder();

            var entityBases = GetByFilters<EntityBase>(userGuid,
                                               new FilterBase()
                                               {
                                                   CommonSystemTypesID = systemTypeID,
                                                   ReturnType = FilterBase.TypeToReturn.EntityBase,
                                                   LanguageId = languageId,
                                                   ApplicationId = applicationID
                                               });

            foreach (EntityBase entityBase in entityBases)
            {
                TagBuilder option = new TagBuilder("option");

                option.Attributes.Add("value", entityBase.ID.ToString());
                option.SetInnerText(entityBase.Name);

                options.Append(option.ToString(TagRenderMode.Normal));
            }

            builder.InnerHtml = options.ToString();

            return builder.ToString(TagRenderMode.Normal);
        }

        public static string BuildSelectMonths(
            this HtmlHelper helper,
            string dropDownListID)
        {
            TagBuilder builder = new TagBuilder("select");
            builder.Attributes.Add("id", dropDownListID);
            builder.Attributes.Add("name", dropDownListID);
            builder.Attributes.Add("style", "width:405px");

            // These names double as localization keys; the fallback text is the lowercased key,
            // for example "january".
            var monthsNames = new string[] { "JANUARY", "FEBRUARY", "MARCH", "APRIL", "MAY", "JUNE", "JULY", "AUGUST", "SEPTEMBER", "OCTOBER", "NOVEMBER", "DECEMBER" };

            StringBuilder options = new StringBuilder();

            // index runs from 1 to 12 and serves as both the option value and, minus one, the
            // array position of the name.
            int index = 1;
            foreach (string month in monthsNames)
            {
                TagBuilder option = new TagBuilder("option");

                option.Attributes.Add("value", index.ToString());
                option.SetInnerText(Localize.GetStringWithDefault(monthsNames[index - 1], monthsNames[index - 1].ToLower()));

                options.Append(option.ToString(TagRenderMode.Normal));
                index++;
            }

            builder.InnerHtml = options.ToString();

            return builder.ToString(TagRenderMode.Normal);
        }

        public static string BuildSelectForInterval(
            this HtmlHelper helper,
            string dropDownListID,
            int start,
            int end,
            string style = "width:400px")
        {
            TagBuilder builder = new TagBuilder("select");
            builder.Attributes.Add("id", dropDownListID);
            builder.Attributes.Add("name", dropDownListID);
            builder.Attributes.Add("style", style);


            // When start is not below end, it becomes end - 5, so start 10 and end 10 give six
            // options, 5 through 10. Otherwise both ends are included, so start 2000 and end 2010
            // give eleven options.
            start = (start >= end ? end - 5 : start);


            StringBuilder options = new StringBuilder();

            for (; start <= end; start++)
            {
                TagBuilder option = new TagBuilder("option");

                option.Attributes.Add("value", start.ToString());
                option.SetInnerText(start.ToString());

                options.Append(option.ToString(TagRenderMode.Normal));
            }

            builder.InnerHtml = options.ToString();

            return builder.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// Executa todos os métodos de GetByFilters para o BLL.
        /// </summary>
        /// <param name="userGuid">
        /// Guid for when the user is not logged.
        /// </param>
        /// <param name="filter">
        /// Gets all the objects of an application.
        /// </param>
        /// <typeparam name="T">
        /// type of class to return.
        /// </typeparam>
        /// <returns>
        /// A list with objects from a GetByFilters method.
        /// </returns>
        public static T[] GetByFilters<T>(
            Guid userGuid,
            FilterBase filter)
        {
            // The first page is read with the filter as given. The loop then raises PageIndex by
            // one per call and stops at a response with no result array or an empty one. The
            // caller's filter is changed in place and ends past the last page.
            GridResultInfo<EntityBase> grid = BLLServiceConnection.Client.GetByFilters(userGuid, filter);

            List<EntityBase> listEntitys = grid != null && grid.ResultArray != null ? grid.ResultArray.ToList() : new List<EntityBase>();

            while (grid != null && (grid.ResultArray != null && grid.ResultArray.Count > 0))
            {
                filter.GridSettings.PageIndex += 1;
                grid = BLLServiceConnection.Client.GetByFilters(userGuid, filter);
                listEntitys.AddRange(grid != null && grid.ResultArray != null ? grid.ResultArray.ToList() : new List<EntityBase>());
            }

            var gridReturn = new List<T>();

            // Each entity is cast to T, so every returned object must be a T, or the cast throws
            // InvalidCastException.
            foreach (object obj in listEntitys)
            {
                gridReturn.Add((T)obj);
            }

            //Return Converted Values
            return gridReturn.ToArray();
        }

        /// <summary>
        /// When lastChange is given, it overwrites the entity's LastChange before saving; the
        /// service result is returned unchanged.
        /// </summary>
        public static ResultInfo Set(EntityBase entityBase, Guid userGuid, DateTime? lastChange = null)
        {
            if (lastChange != null)
            {
                entityBase.LastChange = (DateTime)lastChange;
            }

            var result = BLLServiceConnection.Client.Set(entityBase, userGuid);

            return result;
        }

        /// <summary>
        /// Saves entityBase under the parent with the given reference type, which is passed to the
        /// service as its integer value.
        /// </summary>
        public static ResultInfo SetChild(int parentID, EntityBase entityBase, SystemObjectTypeReferenceID systemObjectTypeReferenceID, Guid userGuid, DateTime? lastChange = null)
        {
            if (lastChange != null)
            {
                entityBase.LastChange = (DateTime)lastChange;
            }

            var result = BLLServiceConnection.Client.SetChild(parentID, entityBase, (int)systemObjectTypeReferenceID, userGuid);

            return result;
        }

        /// <summary>
        /// Compares the new selection with the saved context set. If they differ, it optionally
        /// empties the set, then adds each selected object, either to the existing set or to a new
        /// set created under parentInstanceID.
        /// </summary>
        public static ResultInfo SetContext(int parentInstanceID, int objectGroupID, SystemObjectTypeReferenceID objectTypeReferenceID, ObjectSet oldContext, List<ContextObject> co, bool shouldEmpty, Guid userGuid, int timeZoneID)
        {
            bool equals;
            #region Check Context Equals
            if (co != null && oldContext != null)
            {
                //Check if all new still in old, if not is other context

                equals = true;
                // The selection counts as unchanged when every new Id appears as a TargetObjectID
                // in the old set and the counts match. For example, old {4, 9} and new {9, 4}
                // returns the old set's ID with no service call, while new {4} or {4, 9, 11} goes
                // on to save.
                foreach (var ctx in co)
                {
                    if (!oldContext.Objects.ToList().Exists(x => x.TargetObjectID == ctx.Id))
                    {
                        equals = false;
                        break;
                    }
                }

                if (equals && oldContext.Objects.Count == co.Count)
                {
                    return new ResultInfo(oldContext.ID, "success", "sucess", true, false, false);
                }
            }
            #endregion

            ResultInfo result = null;

            // References are removed only for a saved set that has objects, and the local list is
            // then cleared to match. If removal fails, its result is returned and nothing is
            // added.
            if (shouldEmpty && oldContext != null && oldContext.ID > 0 && oldContext.Objects.Count > 0)
            {
                result = BLLServiceConnection.Client.RemoveObjectInstanceReferences(oldContext.ID, (int)SystemObjectTypeReferenceID.ObjectInObjectSet, userGuid, false);

                if (result.IsFailure)
                {
                    return result;
                }

                oldContext.Objects.Clear();
            }


            if (co != null)
            {
                if (co.Count > 0)
                {
                    // An existing saved set (ID > 0) receives one ObjectSetObject child per
                    // selected object, saved one call at a time. The first failure stops the
                    // remaining saves and is returned.
                    if (oldContext != null && oldContext.ID > 0)
                    {
                        foreach (var obj in co)
                        {
                            var objSetObj = new ObjectSetObject { ID = -1, Name = "OsO - " + obj.Id, TargetObjectID = obj.Id, TargetObjectTypeID = obj.TypeId, Order = 0 };
                            result = BLLServiceConnection.Client.SetChild(oldContext.ID, objSetObj, (int)SystemObjectTypeReferenceID.ObjectInObjectSet, userGuid);
                            if (result.IsFailure)
                            {
                                return result;
                            }
                        }
                    }
                    else
                    {
                        // Without a saved set, one new context set holding all the selected
                        // objects is saved as a child of parentInstanceID, using the caller's
                        // reference type, object group and time zone.
                        var objectSet = new ObjectSet { ID = -1, Name = "Os - " + parentInstanceID.ToString(), ObjectSetType = (int)ObjectSetType.Context, ObjectGroupID = objectGroupID, TimezoneID = timeZoneID };
                        objectSet.Objects = co.Select(x => new ObjectSetObject { ID = -1, Name = String.Empty, TargetObjectID = x.Id, TargetObjectTypeID = x.TypeId }).ToList();
                        result = BLLServiceConnection.Client.SetChild(parentInstanceID, objectSet, (int)objectTypeReferenceID, userGuid);

                        if (result.IsFailure)
                        {
                            return result;
                        }
                    }
                }
            }

            // Success is returned here even when co is null or empty; in that case only the
            // optional emptying has happened.
            return Results.SUCCESS;
        }

        /// <summary>
        /// Create the HTML code for a new container of the custom dashboard layout
        /// </summary>
        private static string CustomContainerBuilder(DashboardLayoutContainer container)
        {
            //If there's no container return an empty tag
            TagBuilder tagBuilder = new TagBuilder("div");
            if(container == null)
            {
                return tagBuilder.ToString(TagRenderMode.SelfClosing);
            }

            //Set the number format to double
            NumberFormatInfo inf = new NumberFormatInfo();
            // A dot separator makes "12.5" parse the same way under any server culture.
            inf.NumberDecimalSeparator = ".";

            //Get the infos for this container from its attributes
            var attributes = string.IsNullOrWhiteSpace(container.Attributes) ? new string[0] : container.Attributes.Split(';');
            // For example, the Attributes string "top:10%;left:20%;width:50%;height:25%" gives top
            // 10, left 20, width 50 and height 25 before scaling.
            double attrTop = Convert.ToDouble(getAttributValue(attributes, "top").Replace("%", ""), inf);
            double attrLeft = Convert.ToDouble(getAttributValue(attributes, "left").Replace("%", ""), inf);
            double attrWidth = Convert.ToDouble(getAttributValue(attributes, "width").Replace("%", ""), inf);
            double attrHeight = Convert.ToDouble(getAttributValue(attributes, "height").Replace("%",""), inf);

            //Get the div properties in proportional pixels
            attrWidth = Math.Round((attrWidth * 80) / 100);
            // Each value is scaled to 80 per cent and then rounded: width 50 becomes 40 and height
            // 25 becomes 20. Math.Round rounds halves to even, so 12.5 becomes 12.
            attrHeight = Math.Round((attrHeight * 80) / 100);
            attrLeft = Math.Round((attrLeft * 80) / 100);
            attrTop = Math.Round((attrTop * 80) / 100);

            //Creates the div containers using the physical measures proportional to the user screen resolution
            string tagStyle = "width:"+attrWidth+"px; height:" + attrHeight + "px; background-color:#CECECE; border: 1px solid #5A5E6B; margin-top:" + attrTop 
                                                   + "px; margin-left:" + attrLeft + "px;position:absolute";

           
            //The div's set with the infos from the db
            tagBuilder.MergeAttribute("id", "container_"+container.ID.ToString()); 
            tagBuilder.MergeAttribute("style", tagStyle);

            //Convert the html tag into string
            return tagBuilder.ToString(TagRenderMode.Normal);

        }

        /// <summary>
        /// Returns the text after the first colon of the first segment that contains the key
        /// anywhere in its text, so segment order decides which one wins. A key found in no segment
        /// gives "0", so a container without that attribute is drawn at 0.
        /// </summary>
        private static string getAttributValue(string[] attributs, string key)
        {
            foreach (string s in attributs)
            {
                if (s.IndexOf(key) != -1)
                {
                    var t = s.Split(':');
                    // Anything after a second colon in the segment is dropped.
                    return t[1];
                }
            }
            return "0";
        }
            
    }
}
