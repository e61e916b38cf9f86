namespace Welrevio.Resources.Apps.Viewer.ListViewer {
    using System;

    /// <summary>
    ///   A strongly-typed resource class for the List Viewer app's descriptor (AppResource.resx).
    /// </summary>
    internal class AppResource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AppResource() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Welrevio.Resources.Apps.Viewer.ListViewer.AppResource", typeof(AppResource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string AppCoreCompatibility {
            get {
                return ResourceManager.GetString("AppCoreCompatibility", resourceCulture);
            }
        }

        internal static string AppFileName {
            get {
                return ResourceManager.GetString("AppFileName", resourceCulture);
            }
        }

        internal static string DisplayOrder {
            get {
                return ResourceManager.GetString("DisplayOrder", resourceCulture);
            }
        }

        internal static string FileType {
            get {
                return ResourceManager.GetString("FileType", resourceCulture);
            }
        }

        internal static string FriendlyName {
            get {
                return ResourceManager.GetString("FriendlyName", resourceCulture);
            }
        }

        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        internal static string UseDB {
            get {
                return ResourceManager.GetString("UseDB", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    }
}
