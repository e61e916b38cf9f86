using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Web;
using Welrevio.Apps.Core.Mvc.Apps;

namespace Welrevio.Apps.Viewer.BACnet
{

    /// <summary>
    /// Application descriptor provides all the information about the mobile application.
    /// </summary>
    [Export(typeof(IAppDescriptor))]
    public class AppDescriptor : IAppDescriptor, IComparable<IAppDescriptor>
    {

        /// <summary>
        /// Obtains the file name of the assembly of the application, eg:
        /// Welrevio.Apps.Viewer.BACnet.dll
        /// </summary>
        public string AppFileName
        {

            get
            {
                return AppResource.AppFileName;
            }

        }

        /// <summary>
        /// Obtains the name of the app, eg: Viewer BACnet
        /// </summary>
        public string FriendlyName
        {

            get
            {
                return AppResource.FriendlyName;
            }

        }

        /// <summary>
        /// Obtains the resource name of the app, eg: Welrevio.Apps.Viewer.BACnet
        /// </summary>
        public string Name
        {
            get
            {
                return AppResource.Name;
            }
        }

        /// <summary>
        /// Obtains the version of the app, eg: v. 2.0
        /// </summary>
        public string Version
        {
            get
            {
                return AppResource.Version;
            }
        }


        public IList<string> AppCoreCompatibility
        {

            get
            {
                string[] compatibilities = AppResource.AppCoreCompatibility.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                return new List<string>(compatibilities.Select(x => x.Trim()));
            }
        }

        /// <summary>
        /// Obtains the url to invoke the app in mvc.
        /// </summary>
        public string UrlAccess
        {
            get
            {
                return Welrevio.Apps.Viewer.BACnet.RouteProvider.INDEX;
            }
        }

        /// <summary>
        /// Obtains the url to invoke the mobile app in mvc.
        /// </summary>
        public string UrlMobileAccess
        {

            get
            {
                return Welrevio.Apps.Viewer.BACnet.RouteProvider.MOBIBLEINDEX;
            }

        }

        /// <summary>
        /// Obtains the order in list.
        /// </summary>
        public int DisplayOrder
        {
            get
            {
                return int.Parse(AppResource.DisplayOrder);
            }
        }

        public int CompareTo(IAppDescriptor other)
        {
            if (this.DisplayOrder != other.DisplayOrder)
            {
                return this.DisplayOrder.CompareTo(other.DisplayOrder);
            }

            return this.FriendlyName.CompareTo(other.FriendlyName);
        }

        /// <summary>
        /// Obtains if the app must be loaded into database or not.
        /// </summary>
        public bool UseDB
        {
            get
            {
                return bool.Parse(AppResource.UseDB);
            }
        }

        /// <summary>
        /// Obtains the file type of the app (standard or premium).
        /// </summary>
        public string FileType
        {
            get
            {
                return AppResource.FileType;
            }
        }

        public override string ToString()
        {
            return FriendlyName;
        }

        public override bool Equals(object obj)
        {
            AppDescriptor p = obj as AppDescriptor;

            return p != null && Name != null && Name.Equals(p.Name);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
