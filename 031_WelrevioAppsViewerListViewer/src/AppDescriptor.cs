/*
 * Describes the list viewer app to the host, which finds it through its MEF export as an
 * IAppDescriptor. Most properties read a string from the resource class and parse it again on
 * every access, so a malformed resource value fails only when that property is read. Descriptors
 * sort by DisplayOrder, then by FriendlyName. Two descriptors are equal when both are
 * AppDescriptor instances with the same non-null Name, and that Name also supplies the hash code.
 * UrlAccess and UrlMobileAccess return the same paths as RouteProvider's INDEX and MOBIBLEINDEX
 * constants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Welrevio.Apps.Core.Mvc.Apps;
using OemResource = Welrevio.Resources.Apps.Viewer.ListViewer;

namespace Welrevio.Apps.Viewer.ListViewer
{
    [Export(typeof(Core.Mvc.Apps.IAppDescriptor))]
    public class AppDescriptor : IAppDescriptor, IComparable<IAppDescriptor>
    {
        public string AppFileName
        {
            get { return OemResource.AppResource.AppFileName; }
        }

        public string FriendlyName
        {
            get { return OemResource.AppResource.FriendlyName; }
        }

        public string Name
        {
            get { return OemResource.AppResource.Name; }
        }

        public string Version
        {
            get { return OemResource.AppResource.Version; }
        }

        public IList<string> AppCoreCompatibility
        {
            get
            {
                // Splits on commas and drops empty entries, then trims each part; "1.0, 2.0,"
                // yields ["1.0", "2.0"], but a whitespace-only entry such as " " survives the
                // split and becomes "".
                var compatibilityList = OemResource.AppResource.AppCoreCompatibility.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                return compatibilityList.Select(x => { return x.Trim(); }).ToList();
            }
        }

        public string UrlAccess
        {
            get { return "App/ListViewer/"; }
        }

        public string UrlMobileAccess
        {
            get { return "App/Module/ListViewer/"; }
        }

        public int DisplayOrder
        {
            // Int32.Parse throws FormatException if the resource value is not an integer, and it
            // runs again on every read, including each CompareTo.
            get { return Int32.Parse(OemResource.AppResource.DisplayOrder); }
        }

        /// <summary>
        /// DisplayOrder decides first: 2 sorts before 5 whatever the names are. FriendlyName,
        /// compared with culture-sensitive string ordering, breaks ties only. A null other throws.
        /// </summary>
        public int CompareTo(IAppDescriptor other)
        {
            if (this.DisplayOrder != other.DisplayOrder)
                return DisplayOrder.CompareTo(other.DisplayOrder);

            return FriendlyName.CompareTo(other.FriendlyName);
        }

        /// <summary>
        /// Boolean to set it if the apps use database table
        /// </summary>
        public bool UseDB
        {
            // Boolean.Parse accepts only "True" or "False", ignoring case and surrounding
            // whitespace; any other value throws FormatException.
            get { return Boolean.Parse(OemResource.AppResource.UseDB); }
        }

        /// <summary>
        /// Returns the full name of the xml export file type ( i.e. system.c, xyszones.cs, basiczones.cs, ..), or empty if no extension is allowed
        /// If many apps uses same exporter then by the same method the same file should be returned to grouip uo apps into one single export
        /// </summary>
        public string FileType
        {
            get { return OemResource.AppResource.FileType; }
        }

        #region Helper method

        /// <summary>
       /// Simple ToString method for easier readability
       /// </summary>
       /// <returns></returns>
       public override string ToString()
       {
           return FriendlyName;
       }

       /// <summary>
       /// Equals method to determine if 2 instances are considered equal
       /// </summary>
       /// <param name="obj">The object to compare the current one to</param>
       /// <returns></returns>
       public override bool Equals(object obj)
       {
           var oAppDescriptor = obj as AppDescriptor;

           // Matching is on Name alone, ordinal and case-sensitive; an instance with a null Name
           // is not equal even to itself.
           return (oAppDescriptor != null && Name != null && Name.Equals(oAppDescriptor.Name));
       }

       /// <summary>
       /// A Hash code for this instance
       /// </summary>
       /// <returns></returns>
       public override int GetHashCode()
       {
           // Uses the same Name that Equals compares, so equal descriptors hash alike; a null Name
           // throws NullReferenceException here.
           return Name.GetHashCode();
       }

       #endregion
    }
}
