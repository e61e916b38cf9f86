/*
 * Imports exported application packages: the user picks an .ewp zip, and a worker thread extracts
 * it into a tempExtract folder under the installation path read from the registry. Each top-level
 * XML file is then deserialized into an ApplicationEntity graph. When a graph's name is new to the
 * database, EntityHelper copies the application and then its system type settings, icons, units
 * and conversions, property definitions, object types with their references, properties and
 * localizations, and object instances with their references and values, all in one serializable
 * transaction. Later phases find the copies made by earlier phases through
 * EntityHelper.GetNewEntity, so the order of the phases matters. The UI thread waits in a modal
 * TryDialog that the worker hides, and every outcome is written to lstMessage.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Welrevio.BO;
using Welrevio.DAL.EntityFramework;
using Ionic.Zip;
using Microsoft.Win32;
using Welrevio.Utilities;
using System.Transactions;

namespace NorsaRen.UC.SubUC
{
    public partial class Import : UserControl, ISubProceedureComponent
    {
        /// <summary>
        /// Modal dialog that keeps the UI thread waiting while the import thread runs. It is
        /// created once in the constructor and reused by every import from this control, and the
        /// worker hides it after removing the extraction folder.
        /// </summary>
        private TryDialog ImportDialog;

        /// <summary>
        /// Builds the designer controls and then the reusable wait dialog, which must exist before
        /// btnImport_Click calls ShowDialog on it.
        /// </summary>
        public Import()
        {
            InitializeComponent();
            ImportDialog = new TryDialog();
        }

        /// <summary>
        /// Source of the OEM company name that selects the registry key holding the installation
        /// path. One instance serves every import started from this control.
        /// </summary>
        private InteropClass _interopClass = new InteropClass();

        private static readonly Dictionary<string, Dictionary<string, EntityObject>> _tracking = new Dictionary<string, Dictionary<string, EntityObject>>();

        /// <summary>
        /// Fixed key text that this panel reports through ISubProceedureComponent. It is the same
        /// string as the button caption set in the designer.
        /// </summary>
        public string KeyText
        {
            get
            {
                return "Import";
            }
        }

        /// <summary>
        /// Constant value 2 reported through ISubProceedureComponent. Nothing in this control reads
        /// it.
        /// </summary>
        public int Order
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Left empty: the panel holds no data to reload, and lstMessage is cleared only when a new
        /// import starts.
        /// </summary>
        public void Refresh()
        { }

        /// <summary>
        /// Runs one import per click. The file dialog and the path lookup run on the UI thread,
        /// while extraction and database work run on a worker thread; the UI thread then blocks in
        /// ImportDialog.ShowDialog until the worker hides it. Errors are caught at three levels:
        /// per XML file around the transaction, for the whole worker body, and for the setup steps
        /// here. Each level shows only the innermost exception message.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Only .ewp packages are offered. Clearing FileName keeps the previous choice, or the
            // designer's default text openFileDialog1, out of the dialog's name box.
            ImportFileDialog.Filter = "Exportable application|*.ewp";
            ImportFileDialog.Title = "Import Application";
            ImportFileDialog.FileName = "";

            // Cancelling the dialog ends the handler without clearing the list or starting
            // anything.
            if (ImportFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var filename = ImportFileDialog.FileName;
                // An OK result with an empty name is ignored, exactly like a cancel.
                if (!string.IsNullOrEmpty(filename))
                {
                    try
                    {
                        var oemname = string.Empty;
                        var siteguid = string.Empty;

                        // Only oemname is used below, to name the registry branch. For example, a
                        // company name X gives the key Software\X\EWP under HKEY_LOCAL_MACHINE.
                        _interopClass.OEMGetCompany(out oemname, out siteguid);

                        var rk = Registry.LocalMachine;
                        // OpenSubKey opens the key read-only and returns null when it does not
                        // exist. In that case the GetValue call below throws, and the outer catch
                        // of this handler turns the error into a message in lstMessage.
                        var skey = rk.OpenSubKey(string.Format(@"Software\{0}\EWP", oemname.ToString()));
                        // Builds the service folder from the PATH value. With PATH set to D:\App
                        // the result is D:\App/Common/CoreService/, and the extraction folder
                        // becomes D:\App/Common/CoreService/tempExtract. Path.Combine adds no
                        // separator because the string already ends in one.
                        var svcEndpoint = string.Format("{0}/Common/CoreService/", skey.GetValue("PATH"));
                        skey.Close();
                        string extractionImportPath = Path.Combine(svcEndpoint, "tempExtract");

                        // Cleared on the UI thread before the worker starts, so the list shows
                        // only the messages of this run.
                        lstMessage.Items.Clear();
                        // The worker captures filename, extractionImportPath and this control. It
                        // reaches lstMessage and ImportDialog only through Tools.SafeInvoke,
                        // because Windows Forms controls belong to the thread that created them.
                        var t = new Thread(() =>
                        {
                            try
                            {
                                #region Create new items

                                // CreateDirectory also creates any missing parent folders, so an
                                // installation without a CoreService folder still gets its
                                // extraction folder.
                                if (Directory.Exists(extractionImportPath))
                                {
                                    Directory.Delete(extractionImportPath, true);
                                }
                                if (!Directory.Exists(extractionImportPath))
                                {
                                    Directory.CreateDirectory(extractionImportPath);
                                }

                                // Shared by every XmlReader below. With CheckCharacters off, the
                                // reader does not reject characters outside the XML character
                                // range, so such data in an exported file still deserializes.
                                var xr = new XmlReaderSettings();
                                xr.CheckCharacters = false;

                                // The whole package is extracted before any XML is parsed. Leaving
                                // the using block releases the zip file.
                                using (ZipFile zip = ZipFile.Read(filename))
                                {
                                    // Normalizes the extraction folder to an absolute path ending
                                    // in a separator, which the prefix test below depends on. With
                                    // root C:\x\tempExtract\, an entry that resolves to
                                    // C:\x\tempExtractOther\a.xml fails the test; without the
                                    // trailing separator it would pass.
                                    var extractionRoot = Path.GetFullPath(extractionImportPath);
                                    if (!extractionRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                    {
                                        extractionRoot += Path.DirectorySeparatorChar;
                                    }

                                    foreach (ZipEntry entry in zip)
                                    {
                                        // Resolves the entry name against the root the way the
                                        // file system will. For example, an entry named ..\a.xml
                                        // under root C:\x\tempExtract\ resolves to C:\x\a.xml.
                                        var entryPath = Path.GetFullPath(Path.Combine(extractionRoot, entry.FileName));
                                        // An entry whose resolved path leaves the root stops the
                                        // run with an IOException, which the worker's outer catch
                                        // reports. No XML from this package is imported, because
                                        // parsing starts only after the loop. The test ignores
                                        // case because Windows paths do.
                                        if (!entryPath.StartsWith(extractionRoot, StringComparison.OrdinalIgnoreCase))
                                        {
                                            throw new IOException(string.Format("Entry {0} lies outside the extraction folder.", entry.FileName));
                                        }

                                        // Extracts the entry under its own relative path inside
                                        // the extraction folder and replaces any same-named file
                                        // already there without prompting.
                                        entry.Extract(extractionImportPath, ExtractExistingFileAction.OverwriteSilently);
                                    }
                                }

                                // Only XML files directly in the extraction folder are read; files
                                // the package puts in subfolders are extracted but never parsed.
                                // Each file is handled on its own, so one package can carry
                                // several applications.
                                var xmlFiles = Directory.GetFiles(extractionImportPath, "*.xml");

                                foreach (string xmlFile in xmlFiles)
                                {
                                    // A new serializer for each file reads the whole
                                    // ApplicationEntity graph, including the related collections
                                    // walked below. A file whose root element is not an
                                    // ApplicationEntity throws outside the per-file catch, which
                                    // ends the run and skips any files left.
                                    var serializer_dccollections =
                                        new DataContractSerializer(typeof(ApplicationEntity));
                                    ApplicationEntity application;
                                    using (XmlReader reader_categorycollection = XmlReader.Create(xmlFile, xr))
                                    {
                                        application = (ApplicationEntity)serializer_dccollections.ReadObject(reader_categorycollection);
                                    }

                                    // One context per file. The DbContext wraps the ObjectContext
                                    // and owns it because of the second argument true, so
                                    // disposing the wrapper also disposes the context.
                                    using (var context = new ObjectsEntities(Form1.ConnectionString))
                                    using (var wrapper = new DbContext(context, true))
                                    {
                                        // With automatic change detection off, adding many copied
                                        // entities does not rescan every tracked entity each time.
                                        // With validation off, SaveChanges writes without running
                                        // DbContext entity validation.
                                        wrapper.Configuration.AutoDetectChangesEnabled = false;
                                        wrapper.Configuration.ValidateOnSaveEnabled = false;

                                        // Both sides are trimmed and lowercased before comparing.
                                        // An exported name ' Plant A ' therefore matches an
                                        // existing 'plant a', and the file is skipped with an
                                        // 'already exist' message. The query runs in the database
                                        // against the application set.
                                        if (!wrapper.Set<ApplicationEntity>().Any(a => a.Name.Trim().ToLower() == application.Name.Trim().ToLower()))
                                        {
                                            // Collects, from the conceptual model, the dependent
                                            // property name of every foreign-key association,
                                            // trimmed, lowercased and without duplicates. For
                                            // example, an association whose constraint points at a
                                            // property ApplicationID contributes applicationid.
                                            // Each association contributes only the first property
                                            // of its first constraint.
                                            var foreignKeys = (from s in context.MetadataWorkspace.GetItems<AssociationType>(DataSpace.CSpace)
                                                               where s.IsForeignKey
                                                               select s).Select(s => s.ReferentialConstraints[0].ToProperties[0].Name.Trim().ToLower()).Distinct().ToList();

                                            // EntityHelper.ForeignKeys is static state. It is
                                            // assigned before the first CopyEntity call for this
                                            // file and replaced again for every later file that
                                            // passes the name check.
                                            EntityHelper.ForeignKeys = foreignKeys;
                                            // Set only after the transaction is marked complete.
                                            // It gates AcceptAllChanges and the 'created' message
                                            // below.
                                            bool newImport = false;

                                            // Serializable isolation keeps range locks for the
                                            // whole import, and the 20-minute timeout gives large
                                            // packages room. A run that exceeds the timeout aborts
                                            // the transaction, so none of this file's rows remain.
                                            var TransationSetting = new TransactionOptions();
                                            TransationSetting.IsolationLevel = System.Transactions.IsolationLevel.Serializable;
                                            TransationSetting.Timeout = TimeSpan.FromMinutes(20);

                                            // Required joins an ambient transaction if there is
                                            // one and otherwise starts a new one. The connection
                                            // that SaveChanges opens enlists in it. Disposing the
                                            // scope without Complete rolls back every insert made
                                            // for this file.
                                            using (System.Transactions.TransactionScope tscope =
                                                new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TransationSetting))
                                            {
                                                // Any failure in the copy phases or in SaveChanges
                                                // goes to the catch below. Complete is then skipped
                                                // and newImport stays false, so this file leaves no
                                                // rows and the loop moves on to the next XML file.
                                                try
                                                {
                                                    #region Import application

                                                    #region Copy Application

                                                    // The application is copied first because every
                                                    // later phase links its copies to
                                                    // GetNewEntity(application). The whole routine
                                                    // relies on two things: a CopyEntity call makes its
                                                    // copy visible to later GetNewEntity calls for the
                                                    // same source object, and GetNewEntity yields null
                                                    // for a source that has not been copied yet.
                                                    EntityHelper.CopyEntity(application, wrapper);
                                                    #endregion

                                                    #region Import system type settings
                                                    // Several settings can share a system type, so a
                                                    // type is copied only when GetNewEntity has no copy
                                                    // of it yet. The third CopyEntity argument is true
                                                    // exactly when the source ID is negative: ID -4
                                                    // gives true, while ID 0 or 7 gives false. The same
                                                    // rule for that flag repeats throughout the file.
                                                    foreach (var czc in application.SystemTypeSettings)
                                                    {
                                                        #region System type
                                                        if (EntityHelper.GetNewEntity(czc.SystemTypes) == null)
                                                        {
                                                            bool value;
                                                            if (czc.SystemTypes.ID < 0)
                                                            {
                                                                value = true;
                                                            }
                                                            else
                                                            {
                                                                value = false;
                                                            }

                                                            EntityHelper.CopyEntity(czc.SystemTypes, wrapper, value);
                                                        }

                                                        #endregion

                                                        // Each setting is copied without a duplicate check.
                                                        // Both foreign-key IDs are then zeroed, and the
                                                        // links are carried by the navigation properties to
                                                        // the copied application and system type, so the
                                                        // keys are taken from those new rows when they are
                                                        // saved.
                                                        var new_czc = EntityHelper.CopyEntity(czc, wrapper);

                                                        new_czc.ApplicationID = 0;
                                                        new_czc.SystemTypeID = 0;
                                                        new_czc.Application = EntityHelper.GetNewEntity(application);
                                                        new_czc.SystemTypes = EntityHelper.GetNewEntity(czc.SystemTypes);
                                                    }
                                                    #endregion

                                                    #region Import icons
                                                    // Each icon is copied without a duplicate check and
                                                    // relinked to the copied application, with its
                                                    // ApplicationID zeroed so that the key comes from
                                                    // the new application row.
                                                    foreach (var imageDefinitions in application.Icons)
                                                    {
                                                        var new_imageDefinition = EntityHelper.CopyEntity(imageDefinitions, wrapper);

                                                        new_imageDefinition.ApplicationID = 0;
                                                        new_imageDefinition.Application = EntityHelper.GetNewEntity(application);
                                                    }
                                                    #endregion

                                                    #region Import units
                                                    // The first pass copies every unit of the
                                                    // application, so the conversion pass below finds
                                                    // copies for units of this application at both ends.
                                                    foreach (var unit in application.Units)
                                                    {
                                                        var new_czb = EntityHelper.CopyEntity(unit, wrapper);

                                                        new_czb.ApplicationID = 0;
                                                        new_czb.Application = EntityHelper.GetNewEntity(application);
                                                    }

                                                    // The second pass copies unit conversions, which can
                                                    // be reached from both units they join. Ends that
                                                    // still have no copy, such as units outside this
                                                    // application, are copied here, and only those whose
                                                    // Application is set are bound to the copied
                                                    // application.
                                                    foreach (var unit in application.Units)
                                                    {
                                                        foreach (var sourcesUnitConversions in unit.SourcesUnitConversions)
                                                        {
                                                            // Skipped when this conversion was already copied
                                                            // from the other unit's side, which keeps each
                                                            // conversion to a single copy.
                                                            if (EntityHelper.GetNewEntity(sourcesUnitConversions) == null)
                                                            {
                                                                // Unit is one end of the conversion. A unit with no
                                                                // Application is copied but not bound to the new
                                                                // application, so it keeps whatever application link
                                                                // the copy carries.
                                                                if (EntityHelper.GetNewEntity(sourcesUnitConversions.Unit) == null)
                                                                {
                                                                    var new_czb = EntityHelper.CopyEntity(sourcesUnitConversions.Unit, wrapper);

                                                                    if (sourcesUnitConversions.Unit.Application != null)
                                                                    {
                                                                        new_czb.ApplicationID = 0;
                                                                        new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }
                                                                if (EntityHelper.GetNewEntity(sourcesUnitConversions.Unit1) == null)
                                                                {
                                                                    var new_czb = EntityHelper.CopyEntity(sourcesUnitConversions.Unit1, wrapper);

                                                                    if (sourcesUnitConversions.Unit1.Application != null)
                                                                    {
                                                                        new_czb.ApplicationID = 0;
                                                                        new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }

                                                                // The conversion copy zeroes both unit IDs and
                                                                // points Unit and Unit1 at their copies. Both copies
                                                                // exist at this point because of the two blocks
                                                                // above.
                                                                var new_sourcesUnitConversion = EntityHelper.CopyEntity(sourcesUnitConversions, wrapper);

                                                                new_sourcesUnitConversion.SourceUnitID = 0;
                                                                new_sourcesUnitConversion.TargetUnitID = 0;
                                                                new_sourcesUnitConversion.Unit = EntityHelper.GetNewEntity(sourcesUnitConversions.Unit);
                                                                new_sourcesUnitConversion.Unit1 = EntityHelper.GetNewEntity(sourcesUnitConversions.Unit1);
                                                            }
                                                        }

                                                        // Mirror of the loop above for
                                                        // TargetsUnitConversions. A conversion already
                                                        // copied from either unit is skipped, and missing
                                                        // ends are copied with the same application rule.
                                                        foreach (var targetsUnitConversions in unit.TargetsUnitConversions)
                                                        {
                                                            if (EntityHelper.GetNewEntity(targetsUnitConversions) == null)
                                                            {
                                                                if (EntityHelper.GetNewEntity(targetsUnitConversions.Unit) == null)
                                                                {
                                                                    var new_czb = EntityHelper.CopyEntity(targetsUnitConversions.Unit, wrapper);

                                                                    if (targetsUnitConversions.Unit.Application != null)
                                                                    {
                                                                        new_czb.ApplicationID = 0;
                                                                        new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }
                                                                if (EntityHelper.GetNewEntity(targetsUnitConversions.Unit1) == null)
                                                                {
                                                                    var new_czb = EntityHelper.CopyEntity(targetsUnitConversions.Unit1, wrapper);

                                                                    if (targetsUnitConversions.Unit1.Application != null)
                                                                    {
                                                                        new_czb.ApplicationID = 0;
                                                                        new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }

                                                                var new_targetsUnitConversion = EntityHelper.CopyEntity(targetsUnitConversions, wrapper);

                                                                new_targetsUnitConversion.SourceUnitID = 0;
                                                                new_targetsUnitConversion.TargetUnitID = 0;
                                                                new_targetsUnitConversion.Unit = EntityHelper.GetNewEntity(targetsUnitConversions.Unit);
                                                                new_targetsUnitConversion.Unit1 = EntityHelper.GetNewEntity(targetsUnitConversions.Unit1);
                                                            }
                                                        }
                                                    }
                                                    #endregion

                                                    #region Import property definitions
                                                    // Each property definition is copied once, with the
                                                    // negative-ID flag. Its unit, its
                                                    // PropertyDefinitionsRules object and its value sets
                                                    // are copied with it, so the object types and values
                                                    // below can link to them.
                                                    foreach (var propertyDefinitions in application.PropertyDefinitions)
                                                    {
                                                        if (EntityHelper.GetNewEntity(propertyDefinitions) == null)
                                                        {
                                                            bool value;
                                                            if (propertyDefinitions.ID < 0)
                                                            {
                                                                value = true;
                                                            }
                                                            else
                                                            {
                                                                value = false;
                                                            }

                                                            var new_article = EntityHelper.CopyEntity(propertyDefinitions, wrapper, value);
                                                            // A UnitID without a value means the definition has
                                                            // no unit, so nothing unit-related is copied or
                                                            // relinked. With a value, the unit is copied if the
                                                            // unit phase has not already done so, for example a
                                                            // unit of another application or one with no
                                                            // application.
                                                            if (propertyDefinitions.UnitID.HasValue)
                                                            {
                                                                if (EntityHelper.GetNewEntity(propertyDefinitions.Unit) == null)
                                                                {
                                                                    var new_czb = EntityHelper.CopyEntity(propertyDefinitions.Unit, wrapper);

                                                                    if (propertyDefinitions.Unit.Application != null)
                                                                    {
                                                                        new_czb.ApplicationID = 0;
                                                                        new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }

                                                                // Zeroing UnitID and setting Unit lets the key come
                                                                // from the copied unit. GetNewEntity returns that
                                                                // copy here because the block above copies the unit
                                                                // when it is missing.
                                                                new_article.UnitID = 0;
                                                                new_article.Unit = EntityHelper.GetNewEntity(propertyDefinitions.Unit);
                                                            }

                                                            new_article.ApplicationID = 0;
                                                            new_article.Application = EntityHelper.GetNewEntity(application);

                                                            // The rule is a single related object, and null
                                                            // means the definition has none. When present and
                                                            // not yet copied, it is always copied with flag true
                                                            // and attached to the new definition.
                                                            if (propertyDefinitions.PropertyDefinitionsRules != null
                     && EntityHelper.GetNewEntity(propertyDefinitions.PropertyDefinitionsRules) == null)
                                                            {
                                                                var new_propertyDefinitionRule = EntityHelper.CopyEntity(
                                                                        propertyDefinitions.PropertyDefinitionsRules, wrapper, true);

                                                                new_propertyDefinitionRule.PropertyDefinitionID = 0;
                                                                new_propertyDefinitionRule.PropertyDefinition = new_article;
                                                            }

                                                            // Value sets are copied with flag true and
                                                            // reattached to the new definition. The GetNewEntity
                                                            // check keeps a set that is reached twice from being
                                                            // copied twice.
                                                            foreach (var propertyDefinitionValueSet in propertyDefinitions.PropertyDefinitionsValueSets)
                                                            {
                                                                if (EntityHelper.GetNewEntity(propertyDefinitionValueSet) == null)
                                                                {
                                                                    var new_propertyDefinitionValueSet = EntityHelper.CopyEntity(
                                                                        propertyDefinitionValueSet, wrapper, true);

                                                                    new_propertyDefinitionValueSet.PropertyDefinitionID = 0;
                                                                    new_propertyDefinitionValueSet.PropertyDefinition = new_article;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    #endregion

                                                    #region Import object types
                                                    // Object types take three passes over the same list.
                                                    // This first pass copies each type together with the
                                                    // outside items it depends on: referenced types,
                                                    // units and property definitions whose Application
                                                    // is null. Those outside items are copied without
                                                    // being bound to the new application.
                                                    foreach (var objectType in application.ObjectTypes)
                                                    {
                                                        if (EntityHelper.GetNewEntity(objectType) == null)
                                                        {
                                                            bool value;
                                                            if (objectType.ID < 0)
                                                            {
                                                                value = true;
                                                            }
                                                            else
                                                            {
                                                                value = false;
                                                            }

                                                            var new_czclass = EntityHelper.CopyEntity(objectType, wrapper, value);

                                                            new_czclass.ApplicationID = 0;
                                                            new_czclass.Application = EntityHelper.GetNewEntity(application);

                                                            // ToList takes a snapshot of the reference
                                                            // collection before filtering. Only references whose
                                                            // child type has no Application are handled here;
                                                            // child types that belong to an application are left
                                                            // to the second pass, which binds them to the new
                                                            // application.
                                                            foreach (
                                                                var childrenOBjectTypeReferences in objectType.ObjectTypeChildrenReferences.ToList().Where(c => c.ChildReferenceObjectType.Application == null)
                                                                )
                                                            {
                                                                if (
                                                                    EntityHelper.GetNewEntity(childrenOBjectTypeReferences.ChildReferenceObjectType) == null)
                                                                {
                                                                    if (childrenOBjectTypeReferences.ChildReferenceObjectType.ID < 0)
                                                                    {
                                                                        value = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        value = false;
                                                                    }

                                                                    EntityHelper.CopyEntity(
                                                                        childrenOBjectTypeReferences.ChildReferenceObjectType, wrapper, value);
                                                                }
                                                            }

                                                            // Same as above for parent types with no
                                                            // Application. A parent type of this application is
                                                            // copied either by this pass when its own turn comes
                                                            // or by the second pass.
                                                            foreach (
                                                                var parentsOBjectTypeReferences in objectType.ObjectTypeParentsReferences.ToList().Where(c => c.ObjectType.Application == null))
                                                            {
                                                                if (EntityHelper.GetNewEntity(parentsOBjectTypeReferences.ObjectType) == null)
                                                                {
                                                                    if (parentsOBjectTypeReferences.ObjectType.ID < 0)
                                                                    {
                                                                        value = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        value = false;
                                                                    }

                                                                    EntityHelper.CopyEntity(
                                                                        parentsOBjectTypeReferences.ObjectType, wrapper,
                                                                        value);
                                                                }
                                                            }

                                                            // Units come first, for properties whose definition
                                                            // has a unit with no Application. Because
                                                            // UnitID.HasValue is tested first, Unit is never
                                                            // read for a definition without a unit.
                                                            foreach (
                                                                var objectTypeProperty in objectType.ObjectTypeProperties.ToList().Where(o => o.PropertyDefinition.UnitID.HasValue && o.PropertyDefinition.Unit.Application == null)
                                                                )
                                                            {
                                                                if (EntityHelper.GetNewEntity(objectTypeProperty.PropertyDefinition.Unit) == null)
                                                                {
                                                                    EntityHelper.CopyEntity(
                                                                        objectTypeProperty.PropertyDefinition.Unit, wrapper);
                                                                }
                                                            }

                                                            // Next come definitions with no Application that
                                                            // have no copy yet, since the property-definition
                                                            // phase walked only application.PropertyDefinitions.
                                                            // Each is copied with the negative-ID flag and
                                                            // linked to a copy of its unit.
                                                            foreach (
                                                                var objectTypeProperty in objectType.ObjectTypeProperties.ToList().Where(o => o.PropertyDefinition.Application == null)
                                                                )
                                                            {
                                                                if (
                                                                    EntityHelper.GetNewEntity(objectTypeProperty.PropertyDefinition) == null)
                                                                {
                                                                    if (objectTypeProperty.PropertyDefinition.ID < 0)
                                                                    {
                                                                        value = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        value = false;
                                                                    }

                                                                    var new_property = EntityHelper.CopyEntity(
                                                                        objectTypeProperty.PropertyDefinition, wrapper, value);

                                                                    if (objectTypeProperty.PropertyDefinition.UnitID.HasValue)
                                                                    {
                                                                        // Handles a unit that has an Application but no copy
                                                                        // yet, for example a unit of another application.
                                                                        // Such a unit is copied and bound to the new
                                                                        // application.
                                                                        if (EntityHelper.GetNewEntity(objectTypeProperty.PropertyDefinition.Unit) == null)
                                                                        {
                                                                            var new_czb = EntityHelper.CopyEntity(
                                                                                objectTypeProperty.PropertyDefinition.Unit, wrapper);

                                                                            if (objectTypeProperty.PropertyDefinition.Unit.Application != null)
                                                                            {
                                                                                new_czb.ApplicationID = 0;
                                                                                new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                            }
                                                                        }

                                                                        new_property.UnitID = 0;
                                                                        new_property.Unit = EntityHelper.GetNewEntity(objectTypeProperty.PropertyDefinition.Unit);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The second pass handles type references. Every
                                                    // type in this list already has a copy from the
                                                    // first pass, so new_objectType is the copied owner
                                                    // of each reference.
                                                    foreach (var objectType in application.ObjectTypes)
                                                    {
                                                        var new_objectType = EntityHelper.GetNewEntity(objectType);

                                                        // A child type that still has no copy here has an
                                                        // Application, because the first pass already copied
                                                        // child types without one. It is copied now and
                                                        // bound to the new application.
                                                        foreach (var objectTypeChildrenReference in objectType.ObjectTypeChildrenReferences)
                                                        {
                                                            if (EntityHelper.GetNewEntity(objectTypeChildrenReference.ChildReferenceObjectType) == null)
                                                            {
                                                                bool value;
                                                                if (objectTypeChildrenReference.ChildReferenceObjectType.ID < 0)
                                                                {
                                                                    value = true;
                                                                }
                                                                else
                                                                {
                                                                    value = false;
                                                                }

                                                                var new_czclass = EntityHelper.CopyEntity(objectTypeChildrenReference.ChildReferenceObjectType, wrapper, value);

                                                                new_czclass.ApplicationID = 0;
                                                                new_czclass.Application = EntityHelper.GetNewEntity(application);
                                                            }

                                                            // A reference between two types of this application
                                                            // appears in the parent's children list and in the
                                                            // child's parents list, and this check copies it
                                                            // only on the first visit. The copy has its two type
                                                            // IDs zeroed and is linked to the copied parent and
                                                            // the copied child.
                                                            if (EntityHelper.GetNewEntity(objectTypeChildrenReference) == null)
                                                            {
                                                                var new_childrenEntityTypeReference = EntityHelper.CopyEntity(objectTypeChildrenReference, wrapper);

                                                                new_childrenEntityTypeReference.ParentObjectTypeID = 0;
                                                                new_childrenEntityTypeReference.ReferenceObjectTypeID = 0;
                                                                new_childrenEntityTypeReference.ObjectType = new_objectType;
                                                                new_childrenEntityTypeReference.ChildReferenceObjectType = EntityHelper.GetNewEntity(objectTypeChildrenReference.ChildReferenceObjectType);
                                                            }
                                                        }

                                                        // Mirror of the children loop, with this type on the
                                                        // child side. The copied reference therefore takes
                                                        // this type's copy as ChildReferenceObjectType and
                                                        // the copied parent as ObjectType.
                                                        foreach (var objectTypeParentReference in objectType.ObjectTypeParentsReferences)
                                                        {
                                                            if (EntityHelper.GetNewEntity(objectTypeParentReference.ObjectType) == null)
                                                            {
                                                                bool value;
                                                                if (objectTypeParentReference.ObjectType.ID < 0)
                                                                {
                                                                    value = true;
                                                                }
                                                                else
                                                                {
                                                                    value = false;
                                                                }

                                                                var new_czclass = EntityHelper.CopyEntity(objectTypeParentReference.ObjectType, wrapper, value);

                                                                new_czclass.ApplicationID = 0;
                                                                new_czclass.Application = EntityHelper.GetNewEntity(application);
                                                            }

                                                            if (EntityHelper.GetNewEntity(objectTypeParentReference) == null)
                                                            {
                                                                var new_childrenEntityTypeReference = EntityHelper.CopyEntity(objectTypeParentReference, wrapper);

                                                                new_childrenEntityTypeReference.ReferenceObjectTypeID = 0;
                                                                new_childrenEntityTypeReference.ParentObjectTypeID = 0;
                                                                new_childrenEntityTypeReference.ChildReferenceObjectType = new_objectType;
                                                                new_childrenEntityTypeReference.ObjectType = EntityHelper.GetNewEntity(objectTypeParentReference.ObjectType);
                                                            }
                                                        }
                                                    }

                                                    // The third pass handles properties and
                                                    // localizations. A type that has no copy is copied
                                                    // and bound in the null branch, so new_objectType is
                                                    // set for the loops below.
                                                    foreach (var objectType in application.ObjectTypes)
                                                    {
                                                        var new_objectType = EntityHelper.GetNewEntity(objectType);

                                                        if (new_objectType == null)
                                                        {
                                                            bool value;
                                                            if (objectType.ID < 0)
                                                            {
                                                                value = true;
                                                            }
                                                            else
                                                            {
                                                                value = false;
                                                            }

                                                            new_objectType = EntityHelper.CopyEntity(objectType, wrapper, value);

                                                            new_objectType.ApplicationID = 0;
                                                            new_objectType.Application = EntityHelper.GetNewEntity(application);
                                                        }

                                                        // Each type property is copied once and linked to
                                                        // the copied type and to the copy of its definition,
                                                        // which the property-definition phase or the first
                                                        // pass produced.
                                                        foreach (var objectTypeProperty in objectType.ObjectTypeProperties)
                                                        {
                                                            if (EntityHelper.GetNewEntity(objectTypeProperty) == null)
                                                            {
                                                                var new_zcclass_property = EntityHelper.CopyEntity(
                                                                    objectTypeProperty, wrapper);

                                                                new_zcclass_property.ObjectTypeID = 0;
                                                                new_zcclass_property.PropertyDefinitionID = 0;
                                                                new_zcclass_property.ObjectType = new_objectType;
                                                                new_zcclass_property.PropertyDefinition = EntityHelper.GetNewEntity(
                                                                    objectTypeProperty.PropertyDefinition);
                                                            }
                                                        }

                                                        // A localization ties together a type, a property
                                                        // definition and a language. Whichever of the
                                                        // definition, its unit and the language has no copy
                                                        // yet is copied before the localization itself.
                                                        foreach (var objectLocalization in objectType.ObjectLocalizations)
                                                        {
                                                            if (EntityHelper.GetNewEntity(objectLocalization) == null)
                                                            {
                                                                if (EntityHelper.GetNewEntity(objectLocalization.PropertyDefinition) == null)
                                                                {
                                                                    bool value;
                                                                    if (objectLocalization.PropertyDefinition.ID < 0)
                                                                    {
                                                                        value = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        value = false;
                                                                    }

                                                                    // The definition is copied with the negative-ID
                                                                    // flag. Its unit is copied if needed and linked only
                                                                    // when UnitID has a value.
                                                                    var new_property = EntityHelper.CopyEntity(
                                                                        objectLocalization.PropertyDefinition, wrapper, value);

                                                                    if (objectLocalization.PropertyDefinition.UnitID.HasValue)
                                                                    {
                                                                        if (EntityHelper.GetNewEntity(objectLocalization.PropertyDefinition.Unit) == null)
                                                                        {
                                                                            var new_czb = EntityHelper.CopyEntity(
                                                                                objectLocalization.PropertyDefinition.Unit, wrapper);

                                                                            if (objectLocalization.PropertyDefinition.Unit.Application != null)
                                                                            {
                                                                                new_czb.ApplicationID = 0;
                                                                                new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                            }
                                                                        }

                                                                        new_property.UnitID = 0;
                                                                        new_property.Unit = EntityHelper.GetNewEntity(objectLocalization.PropertyDefinition.Unit);
                                                                    }

                                                                    if (objectLocalization.PropertyDefinition.Application != null)
                                                                    {
                                                                        new_property.ApplicationID = 0;
                                                                        new_property.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }

                                                                // The localization copy zeroes ObjectID and
                                                                // PropertyDefinitionID and takes its type and
                                                                // definition from the copies, so both keys come from
                                                                // the new rows.
                                                                var new_objectLocalization = EntityHelper.CopyEntity(objectLocalization, wrapper);

                                                                new_objectLocalization.ObjectID = 0;
                                                                new_objectLocalization.PropertyDefinitionID = 0;
                                                                new_objectLocalization.ObjectType = new_objectType;
                                                                new_objectLocalization.PropertyDefinition = EntityHelper.GetNewEntity(objectLocalization.PropertyDefinition);

                                                                // A language that already has a copy, for example
                                                                // from an earlier localization, is reused; otherwise
                                                                // it is copied here. Two localizations in the same
                                                                // language therefore share one copy.
                                                                var new_language = EntityHelper.GetNewEntity(objectLocalization.Language);

                                                                if (new_language != null)
                                                                {
                                                                    new_objectLocalization.LanguageID = 0;
                                                                    new_objectLocalization.Language = new_language;
                                                                }
                                                                else
                                                                {
                                                                    new_objectLocalization.Language = EntityHelper.CopyEntity(objectLocalization.Language, wrapper);
                                                                    new_objectLocalization.LanguageID = 0;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    #endregion

                                                    #region Import object instances
                                                    // Instances take two passes. This first pass copies
                                                    // each instance, its type, the instances at the
                                                    // other ends of its references, and the outside
                                                    // units and definitions its values need.
                                                    foreach (var objectInstance in application.ObjectInstances)
                                                    {
                                                        // A type with no Application and no copy is copied
                                                        // without being bound. The next check then finds
                                                        // that copy, so the type stays unbound to the new
                                                        // application.
                                                        if (objectInstance.ObjectType.Application == null && EntityHelper.GetNewEntity(objectInstance.ObjectType) == null)
                                                        {
                                                            bool value;
                                                            if (objectInstance.ObjectType.ID < 0)
                                                            {
                                                                value = true;
                                                            }
                                                            else
                                                            {
                                                                value = false;
                                                            }

                                                            EntityHelper.CopyEntity(objectInstance.ObjectType, wrapper, value);
                                                        }

                                                        // An instance that already has a copy, for example
                                                        // because it was the far end of another instance's
                                                        // reference, is skipped for the rest of this pass.
                                                        if (EntityHelper.GetNewEntity(objectInstance) == null)
                                                        {
                                                            // A type that still has no copy here has an
                                                            // Application, so its copy is bound to the new
                                                            // application.
                                                            if (EntityHelper.GetNewEntity(objectInstance.ObjectType) == null)
                                                            {
                                                                bool value;
                                                                if (objectInstance.ObjectType.ID < 0)
                                                                {
                                                                    value = true;
                                                                }
                                                                else
                                                                {
                                                                    value = false;
                                                                }

                                                                var new_czclass = EntityHelper.CopyEntity(objectInstance.ObjectType, wrapper, value);

                                                                new_czclass.ApplicationID = 0;
                                                                new_czclass.Application = EntityHelper.GetNewEntity(application);
                                                            }

                                                            // The instance copy zeroes ApplicationID and
                                                            // ObjectTypeID and is linked to the copied
                                                            // application and the copied type.
                                                            var new_article = EntityHelper.CopyEntity(objectInstance, wrapper);

                                                            new_article.ApplicationID = 0;
                                                            new_article.ObjectTypeID = 0;
                                                            new_article.Application = EntityHelper.GetNewEntity(application);
                                                            new_article.ObjectType = EntityHelper.GetNewEntity(objectInstance.ObjectType);

                                                            // The ChildObjectInstance of each entry in
                                                            // ChildrenObjectInstanceReferences gets a copy if it
                                                            // has none, together with its type. That lets the
                                                            // second pass point every reference at copies. It is
                                                            // bound to the new application only when its source
                                                            // has an Application.
                                                            foreach (var associatedObjectInstance in objectInstance.ChildrenObjectInstanceReferences)
                                                            {
                                                                if (EntityHelper.GetNewEntity(associatedObjectInstance.ChildObjectInstance) == null)
                                                                {
                                                                    if (
                                                                        EntityHelper.GetNewEntity(
                                                                            associatedObjectInstance.ChildObjectInstance.ObjectType) == null)
                                                                    {
                                                                        bool value;
                                                                        if (associatedObjectInstance.ChildObjectInstance.ObjectType.ID < 0)
                                                                        {
                                                                            value = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            value = false;
                                                                        }

                                                                        var new_czclass = EntityHelper.CopyEntity(
                                                                            associatedObjectInstance.ChildObjectInstance.ObjectType, wrapper, value);

                                                                        new_czclass.ApplicationID = 0;
                                                                        new_czclass.Application = EntityHelper.GetNewEntity(application);
                                                                    }

                                                                    var new_associateObjectInstance = EntityHelper.CopyEntity(associatedObjectInstance.ChildObjectInstance, wrapper);

                                                                    new_associateObjectInstance.ObjectTypeID = 0;
                                                                    new_associateObjectInstance.ObjectType = EntityHelper.GetNewEntity(associatedObjectInstance.ChildObjectInstance.ObjectType);

                                                                    if (associatedObjectInstance.ChildObjectInstance.Application != null)
                                                                    {
                                                                        new_associateObjectInstance.ApplicationID = 0;
                                                                        new_associateObjectInstance.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }
                                                            }

                                                            // Same as above for the ObjectInstance side of each
                                                            // entry in ObjectInstanceReferences, with the type
                                                            // copied first when missing.
                                                            foreach (var ObjectInstanceReference in objectInstance.ObjectInstanceReferences)
                                                            {
                                                                if (EntityHelper.GetNewEntity(ObjectInstanceReference.ObjectInstance) == null)
                                                                {
                                                                    if (
                                                                        EntityHelper.GetNewEntity(
                                                                            ObjectInstanceReference.ObjectInstance.ObjectType) == null)
                                                                    {
                                                                        bool value;
                                                                        if (ObjectInstanceReference.ObjectInstance.ObjectType.ID < 0)
                                                                        {
                                                                            value = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            value = false;
                                                                        }

                                                                        var new_czclass =
                                                                            EntityHelper.CopyEntity(
                                                                                ObjectInstanceReference.ObjectInstance.ObjectType, wrapper, value);

                                                                        new_czclass.ApplicationID = 0;
                                                                        new_czclass.Application = EntityHelper.GetNewEntity(application);
                                                                    }

                                                                    var new_parentObjectInstance =
                                                                        EntityHelper.CopyEntity(
                                                                            ObjectInstanceReference.ObjectInstance, wrapper);

                                                                    new_parentObjectInstance.ObjectTypeID = 0;
                                                                    new_parentObjectInstance.ObjectType = EntityHelper.GetNewEntity(ObjectInstanceReference.ObjectInstance.ObjectType);

                                                                    if (ObjectInstanceReference.ObjectInstance.Application != null)
                                                                    {
                                                                        new_parentObjectInstance.ApplicationID = 0;
                                                                        new_parentObjectInstance.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }
                                                            }

                                                            // Covers units of value definitions whose unit has
                                                            // no Application. The HasValue test comes first, so
                                                            // a definition without a unit is never asked for
                                                            // one.
                                                            foreach (
                                                                var articleProperty in
                                                                    objectInstance.ObjectPropertyValues.ToList().Where(a => a.PropertyDefinition.UnitID.HasValue && a.PropertyDefinition.Unit.Application == null)
                                                                )
                                                            {
                                                                if (EntityHelper.GetNewEntity(articleProperty.PropertyDefinition.Unit) == null)
                                                                {
                                                                    EntityHelper.CopyEntity(
                                                                        articleProperty.PropertyDefinition.Unit, wrapper);
                                                                }
                                                            }

                                                            // Definitions with no Application that this
                                                            // instance's values use are copied with the
                                                            // negative-ID flag. When they have a unit, they are
                                                            // linked to whatever copy GetNewEntity returns for
                                                            // it.
                                                            foreach (
                                                                var articleProperty in
                                                                    objectInstance.ObjectPropertyValues.ToList().Where(a => a.PropertyDefinition.Application == null)
                                                                )
                                                            {

                                                                if (
                                                                    EntityHelper.GetNewEntity(articleProperty.PropertyDefinition) == null)
                                                                {
                                                                    bool value;
                                                                    if (articleProperty.PropertyDefinition.ID < 0)
                                                                    {
                                                                        value = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        value = false;
                                                                    }

                                                                    var new_property = EntityHelper.CopyEntity(
                                                                        articleProperty.PropertyDefinition, wrapper, value);

                                                                    if (articleProperty.PropertyDefinition.UnitID.HasValue)
                                                                    {
                                                                        if (EntityHelper.GetNewEntity(articleProperty.PropertyDefinition.Unit) == null)
                                                                        {
                                                                            var new_czb = EntityHelper.CopyEntity(
                                                                                articleProperty.PropertyDefinition.Unit, wrapper);

                                                                            if (articleProperty.PropertyDefinition.Unit.Application != null)
                                                                            {
                                                                                new_czb.ApplicationID = 0;
                                                                                new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                            }
                                                                        }

                                                                        new_property.UnitID = 0;
                                                                        new_property.Unit = EntityHelper.GetNewEntity(articleProperty.PropertyDefinition.Unit);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The second pass handles instance references and
                                                    // values. Every instance in this list has a copy
                                                    // from the first pass, so new_objectInstance is the
                                                    // copied owner.
                                                    foreach (var objectInstance in application.ObjectInstances)
                                                    {
                                                        var new_objectInstance = EntityHelper.GetNewEntity(objectInstance);

                                                        // In ChildrenObjectInstanceReferences this instance
                                                        // takes the ChildObjectInstance side, as the
                                                        // assignment below shows. The ObjectInstance side
                                                        // and its type are copied first if needed, and each
                                                        // is bound to the new application only when its
                                                        // source has an Application.
                                                        foreach (var objectInstanceReference in objectInstance.ChildrenObjectInstanceReferences)
                                                        {
                                                            if (EntityHelper.GetNewEntity(objectInstanceReference) == null)
                                                            {
                                                                if (EntityHelper.GetNewEntity(objectInstanceReference.ObjectInstance) == null)
                                                                {
                                                                    if (EntityHelper.GetNewEntity(objectInstanceReference.ObjectInstance.ObjectType) == null)
                                                                    {
                                                                        bool value;
                                                                        if (objectInstanceReference.ObjectInstance.ObjectType.ID < 0)
                                                                        {
                                                                            value = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            value = false;
                                                                        }

                                                                        var new_czclass = EntityHelper.CopyEntity(objectInstanceReference.ObjectInstance.ObjectType, wrapper, value);

                                                                        new_czclass.ApplicationID = 0;
                                                                        new_czclass.Application = EntityHelper.GetNewEntity(application);
                                                                    }

                                                                    var new_child_objectInstance = EntityHelper.CopyEntity(objectInstanceReference.ObjectInstance, wrapper);

                                                                    new_child_objectInstance.ObjectTypeID = 0;
                                                                    new_child_objectInstance.ObjectType = EntityHelper.GetNewEntity(objectInstanceReference.ObjectInstance.ObjectType);

                                                                    if (objectInstanceReference.ObjectInstance.Application != null)
                                                                    {
                                                                        new_child_objectInstance.ApplicationID = 0;
                                                                        new_child_objectInstance.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }

                                                                // The reference is copied once, even when it is
                                                                // reached from both of its instances. Its two
                                                                // instance IDs are zeroed and replaced by links to
                                                                // the copies, while ObjectTypeReferenceID keeps the
                                                                // source value and is not relinked to a copied type
                                                                // reference.
                                                                var new_objectInstanceReference = EntityHelper.CopyEntity(objectInstanceReference, wrapper);

                                                                new_objectInstanceReference.ReferenceObjectInstanceID = 0;
                                                                new_objectInstanceReference.ParentObjectInstanceID = 0;
                                                                new_objectInstanceReference.ChildObjectInstance = new_objectInstance;
                                                                new_objectInstanceReference.ObjectInstance = EntityHelper.GetNewEntity(objectInstanceReference.ObjectInstance);
                                                                new_objectInstanceReference.ObjectTypeReferenceID = objectInstanceReference.ObjectTypeReferenceID;
                                                            }
                                                        }

                                                        // Mirror of the loop above. In
                                                        // ObjectInstanceReferences this instance is the
                                                        // ObjectInstance side and the far end is
                                                        // ChildObjectInstance, which gets its type and
                                                        // instance copies before the reference is copied.
                                                        foreach (var objectInstanceReference in objectInstance.ObjectInstanceReferences)
                                                        {
                                                            if (EntityHelper.GetNewEntity(objectInstanceReference) == null)
                                                            {
                                                                if (EntityHelper.GetNewEntity(objectInstanceReference.ChildObjectInstance) == null)
                                                                {
                                                                    if (
                                                                        EntityHelper.GetNewEntity(objectInstanceReference.ChildObjectInstance.ObjectType) == null)
                                                                    {
                                                                        bool value;
                                                                        if (objectInstanceReference.ChildObjectInstance.ObjectType.ID < 0)
                                                                        {
                                                                            value = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            value = false;
                                                                        }

                                                                        var new_czclass = EntityHelper.CopyEntity(objectInstanceReference.ChildObjectInstance.ObjectType, wrapper, value);

                                                                        new_czclass.ApplicationID = 0;
                                                                        new_czclass.Application = EntityHelper.GetNewEntity(application);
                                                                    }

                                                                    var new_child_objectInstance = EntityHelper.CopyEntity(objectInstanceReference.ChildObjectInstance, wrapper);

                                                                    new_child_objectInstance.ObjectTypeID = 0;
                                                                    new_child_objectInstance.ObjectType = EntityHelper.GetNewEntity(objectInstanceReference.ChildObjectInstance.ObjectType);

                                                                    if (objectInstanceReference.ChildObjectInstance.Application != null)
                                                                    {
                                                                        new_child_objectInstance.ApplicationID = 0;
                                                                        new_child_objectInstance.Application = EntityHelper.GetNewEntity(application);
                                                                    }
                                                                }

                                                                var new_objectInstanceReference = EntityHelper.CopyEntity(objectInstanceReference, wrapper);

                                                                new_objectInstanceReference.ParentObjectInstanceID = 0;
                                                                new_objectInstanceReference.ReferenceObjectInstanceID = 0;
                                                                new_objectInstanceReference.ObjectInstance = new_objectInstance;
                                                                new_objectInstanceReference.ChildObjectInstance = EntityHelper.GetNewEntity(objectInstanceReference.ChildObjectInstance);
                                                                new_objectInstanceReference.ObjectTypeReferenceID = objectInstanceReference.ObjectTypeReferenceID;
                                                            }
                                                        }

                                                        //values
                                                        foreach (
                                                            var objectProperty in objectInstance.ObjectPropertyValues
                                                            )
                                                        {
                                                            // Each value is copied once, after making sure its
                                                            // definition, and that definition's unit, have
                                                            // copies. The value is then tied to the copied
                                                            // instance and the copied definition.
                                                            if (EntityHelper.GetNewEntity(objectProperty) == null)
                                                            {
                                                                if (
                                                                    EntityHelper.GetNewEntity(objectProperty.PropertyDefinition) == null)
                                                                {
                                                                    bool value;
                                                                    if (objectProperty.PropertyDefinition.ID < 0)
                                                                    {
                                                                        value = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        value = false;
                                                                    }

                                                                    var new_property = EntityHelper.CopyEntity(
                                                                        objectProperty.PropertyDefinition, wrapper, value);

                                                                    if (objectProperty.PropertyDefinition.UnitID.HasValue)
                                                                    {
                                                                        if (EntityHelper.GetNewEntity(objectProperty.PropertyDefinition.Unit) == null)
                                                                        {
                                                                            var new_czb = EntityHelper.CopyEntity(
                                                                                objectProperty.PropertyDefinition.Unit, wrapper);

                                                                            if (objectProperty.PropertyDefinition.Unit.Application != null)
                                                                            {
                                                                                new_czb.ApplicationID = 0;
                                                                                new_czb.Application = EntityHelper.GetNewEntity(application);
                                                                            }
                                                                        }

                                                                        new_property.UnitID = 0;
                                                                        new_property.Unit = EntityHelper.GetNewEntity(objectProperty.PropertyDefinition.Unit);
                                                                    }
                                                                }

                                                                // Values always pass true as the third argument,
                                                                // unlike definitions and types, whose flag depends
                                                                // on the sign of their ID.
                                                                var new_objectProperty = EntityHelper.CopyEntity(objectProperty, wrapper, true);

                                                                new_objectProperty.ObjectInstanceID = 0;
                                                                new_objectProperty.PropertyDefinitionID = 0;
                                                                new_objectProperty.ObjectInstance = new_objectInstance;
                                                                new_objectProperty.PropertyDefinition = EntityHelper.GetNewEntity(objectProperty.PropertyDefinition);
                                                            }
                                                        }
                                                    }
                                                    #endregion
                                                    // Writes every copy made for this file at once,
                                                    // inside the transaction. The store-generated keys
                                                    // reach the zeroed foreign keys through the
                                                    // navigation links set above.
                                                    wrapper.SaveChanges();
                                                    #endregion

                                                    // Complete is called only after SaveChanges
                                                    // succeeds, so the commit happens when the scope is
                                                    // disposed with every insert done. A failure during
                                                    // that commit is thrown from the disposal, outside
                                                    // the per-file catch, and the worker's outer catch
                                                    // reports it.
                                                    tscope.Complete();
                                                    newImport = true;

                                                }
                                                catch (Exception importException)
                                                {
                                                    // Only the innermost exception is shown. For an
                                                    // update error wrapping a database error that wraps
                                                    // a constraint message, just that last message
                                                    // reaches the list. The loop then continues with the
                                                    // next XML file.
                                                    Tools.SafeInvoke(this, () =>
                                                    {
                                                        var ex = importException;
                                                        var msg = ex.Message;

                                                        while (ex.InnerException != null)
                                                        {
                                                            ex = ex.InnerException;
                                                            msg = ex.Message;
                                                        }

                                                        lstMessage.Items.Add(msg);
                                                    }, true);
                                                }
                                            }

                                            // Runs only after a committed import. AcceptAllChanges
                                            // marks the tracked copies as unchanged in the object
                                            // context just before the context is disposed, and the
                                            // message uses the source application's name.
                                            if (newImport)
                                            {
                                                ((IObjectContextAdapter)wrapper).ObjectContext.AcceptAllChanges();
                                                Tools.SafeInvoke(this, () => lstMessage.Items.Add("Application " + application.Name + " created"), true);
                                            }
                                        }
                                        else
                                        {
                                            // The name check matched an existing application, so
                                            // nothing from this file is written.
                                            Tools.SafeInvoke(this, () => lstMessage.Items.Add("Application " + application.Name + " already exist"), true);
                                        }
                                    }
                                }

                                #endregion
                                // Removes the whole extraction folder, with every extracted file
                                // in it, after all XML files have been handled.
                                System.IO.Directory.Delete(extractionImportPath, true);

                                // Hiding the dialog ends the ShowDialog call that is holding the
                                // UI thread.
                                Tools.SafeInvoke(this, () => ImportDialog.Hide(), true);
                            }
                            catch (Exception exception)
                            {
                                // Errors outside the per-file transaction end the run here and
                                // show their innermost message. Examples are an entry outside the
                                // extraction folder, an unreadable package and a file that does
                                // not deserialize.
                                Tools.SafeInvoke(this, () =>
                                {
                                    var ex = exception;
                                    var msg = ex.Message;

                                    while (ex.InnerException != null)
                                    {
                                        ex = ex.InnerException;
                                        msg = ex.Message;
                                    }

                                    lstMessage.Items.Add(msg);
                                }, true);
                                Tools.SafeInvoke(this, () => ImportDialog.Hide(), true);
                            }
                        })
                        {
                            // The name identifies the worker in debuggers and thread lists.
                            // Below-normal priority lets UI work take precedence while the import
                            // runs.
                            Name = "Import application",
                            Priority = ThreadPriority.BelowNormal
                        };
                        // Started before ShowDialog because ShowDialog does not return until the
                        // worker hides the dialog.
                        t.Start();

                        // Modal wait: the dialog blocks input to this control, so a second import
                        // cannot start while this one runs.
                        ImportDialog.ShowDialog();
                    }
                    catch (Exception ee)
                    {
                        // Covers the setup that runs on the UI thread: the company lookup, the
                        // registry read and the thread creation. It uses the same
                        // innermost-message walk as the worker and writes to lstMessage directly,
                        // since it already runs on the UI thread.
                        var ex = ee;
                        var msg = ex.Message;

                        while (ex.InnerException != null)
                        {
                            ex = ex.InnerException;
                            msg = ex.Message;
                        }

                        lstMessage.Items.Add(msg);
                    }
                }
            }
        }
    }
}
