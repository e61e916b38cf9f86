/*
 * Exported through MEF as an IAppDescriptor, this class reports the Event Summary app's metadata
 * to the host. Most values are strings read from AppResource, and some are parsed into lists,
 * integers or booleans on every read. The two URL prefixes are fixed here and match
 * RouteProvider.INDEX and MOBIBLEINDEX. Descriptors sort by DisplayOrder and then FriendlyName,
 * and are equal when their Names match.
 */
using System;
using System.Collections.Generic;
using Welrevio.Apps.Core.Mvc.Apps;
using System.ComponentModel.Composition;
using System.Linq;

namespace Welrevio.Apps.Viewer.EventSummary
{
    [Export(typeof(IAppDescriptor))]
    public class AppDescriptor : IAppDescriptor, IComparable<IAppDescriptor>
    {
        public string AppFileName
        {
            get { return AppResource.AppFileName; }
        }

        public string FriendlyName
        {
            get { return AppResource.FriendlyName; }
        }

        public string Name
        {
            get { return AppResource.Name; }
        }

        public string Version
        {
            get { return AppResource.Version; }
        }

        public IList<string> AppCoreCompatibility
        {
            get
            {
                // The comma-separated resource is split and each part trimmed, so "1.0, 2.0,,"
                // gives ["1.0", "2.0"]; an entry made only of spaces survives the split and
                // becomes an empty string after Trim.
                string[] values = AppResource.AppCoreCompatibility.Split(new[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);

                return values.Select(x => x.Trim()).ToList();
            }
        }

        /// <summary>
        /// Must stay in step with RouteProvider.INDEX, which registers the same prefix.
        /// </summary>
        public string UrlAccess
        {
            get { return "App/EventSummary/"; }
        }
        public string UrlMobileAccess
        {
            get { return "Mobile/App/EventSummary/"; }
        }

        public int DisplayOrder
        {
            // Parsed on each read; int.Parse throws FormatException if the resource text is not an
            // integer.
            get { return int.Parse(AppResource.DisplayOrder); }
        }

        public int CompareTo(IAppDescriptor other)
        {
            // Lower DisplayOrder sorts first, e.g. 2 against 5 gives a negative result; only equal
            // orders fall back to a culture-sensitive compare of FriendlyName.
            return DisplayOrder != other.DisplayOrder
                ? DisplayOrder.CompareTo(other.DisplayOrder)
                    // ReSharper disable once PossibleNullReferenceException
                : FriendlyName.CompareTo(other.FriendlyName);
        }

        public bool UseDB
        {
            // bool.Parse accepts "True" or "False" in any letter case and throws FormatException
            // for any other text.
            get { return bool.Parse(AppResource.UseDB); }
        }

        public string FileType
        {
            get { return AppResource.FileType; }
        }

        public override string ToString()
        {
            // ReSharper disable once PossibleNullReferenceException
            return FriendlyName;
        }

        public override bool Equals(object obj)
        {
            AppDescriptor other = obj as AppDescriptor;

            // Only another AppDescriptor can be equal; a null Name is never equal to anything,
            // including another null Name.
            return other != null &&
                   // ReSharper disable once PossibleNullReferenceException
                   Name != null && Name.Equals(other.Name);
        }

        public override int GetHashCode()
        {
            // Hashes Name alone, which keeps it consistent with Equals.
            return Name.GetHashCode();
        }
    }
}
