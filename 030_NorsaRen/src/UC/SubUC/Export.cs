/*
 * Loads the application list on a background thread once the core Windows service is running and
 * answers a ping, then fills the check-box tree on the UI thread with each application's display
 * name. Export reads each checked application's full object graph from the database and writes it
 * as a DataContract XML file into a scratch folder beside the chosen file. It then zips that
 * folder into the chosen file and deletes the folder. Both background jobs run while a modal wait
 * dialog is shown, and the worker hides the dialog through SafeInvoke when done, which lets
 * ShowDialog return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.ServiceProcess;
using System.Threading;
using System.IO;

using Welrevio.Utilities.Service;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Applications;
using System.Runtime.Serialization;
using Ionic.Zip;
using Welrevio.DAL.EntityFramework;
using Welrevio.BO.Util;
using Welrevio.BO.SystemTypes;
using NorsaRen.Controls;
using Application = Welrevio.BO.Applications.Application;

namespace NorsaRen.UC.SubUC
{
    public partial class Export : UserControl, ISubProceedureComponent
    {
        /// <summary>
        /// Passed as the caller identity to the core service query that returns the applications.
        /// </summary>
        private static Guid _webUserGuid = new Guid("3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");

        /// <summary>
        /// Filled by the loader thread and read by the UI callback that runs after it; each entry
        /// is also stored as a tree node's Tag for export.
        /// </summary>
        private List<Application> _applications = new List<Application>();
        TryDialog ExportDialog;

        public string KeyText { get { return "Export"; } }
        public int Order { get { return 1; } }
        
        public Export()
        {
            InitializeComponent();
            // Created once and reused for the load and for every export, since each shows it
            // modally and a worker thread hides it later.
            ExportDialog = new TryDialog();
        }

        /// <summary>
        /// Reloads the list from the service; each call starts a new loader thread and blocks in
        /// the modal dialog until that thread finishes.
        /// </summary>
        public void Refresh()
        {
            InitApplications();
        }

        private void InitApplications()
        {
            Thread t = new Thread(() =>
            {
                // Set only after both the ping and the query have run, so a failed query still
                // ends the loop and leaves the previous list untouched.
                bool keep = false;
                while (!keep)
                {
                    // The service name is matched without regard to case by lowering both sides.
                    ServiceController[] all = ServiceController.GetServices();
                    ServiceController ctr = all.Where(s => s.ServiceName.ToLower() == "MiviRo".ToLower()).FirstOrDefault();
                    bool running = ctr != null && ctr.Status == ServiceControllerStatus.Running;
                    foreach (ServiceController sc in all)
                        sc.Dispose();
                    if (running)
                    {
                        var r = ServiceConnection<ICoreService>.Use(s => { return s.Ping(); });
                        if (r.IsSuccessful)
                        {
                            var p = ServiceConnection<ICoreService>.Use(s =>
                            {
                                var filter = new FilterBase() { CommonSystemTypesID = CommonSystemTypesID.Application };
                                return s.GetByFilters(_webUserGuid, filter);
                            });

                            keep = true;

                            if (p.IsSuccessful)
                            {
                                _applications.Clear();
                                foreach (var a in p.ResultArray)
                                    _applications.Add((Application)a);
                            }
                        }
                    }

                    // Retries every 10 seconds until the service runs and answers the ping, so the
                    // wait dialog stays up for the whole wait.
                    if (!keep)
                        Thread.Sleep(10 * 1000);
                }

                // Tree nodes must be touched on the UI thread, so the fill is marshalled back
                // through SafeInvoke.
                Tools.SafeInvoke(this, new Action(() =>
                {
                    tvApplications.Nodes.Clear();
                    EntityObjectDao dao = new EntityObjectDao(Form1.ConnectionString);
                    _applications.OrderBy(a => a.Name).ToList().ForEach(a =>
                    {
                        // Looks up the application's name setting at version 1.0; when none exists
                        // the node falls back to the entity's Name. Sorting uses Name, so a custom
                        // display name can appear out of alphabetical order.
                        var ss = dao.GetSystemTypeSetting(a.ID, (int)Welrevio.BO.SystemTypes.CommonSystemTypesID.Application, a.ID, "SITESETTINGS_APPLICATIONNAME", "1.0");
                        string name = ss != null ? ss.Value : a.Name;

                        // The Application object goes in Tag so export can read its ID later.
                        tvApplications.Nodes.Add(new TreeNode() { Text = name, Tag = a });
                    });
                    tvApplications.Refresh();
                    // Hiding the modal dialog lets the ShowDialog call below return.
                    ExportDialog.Hide();
                }), true);
            })
            { Name = "Get Applications", Priority = ThreadPriority.BelowNormal };
            t.Start();
            // Blocks input to this panel until the loader thread hides the dialog.
            ExportDialog.ShowDialog();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only top-level nodes are checked, which matches the flat list built by
            // InitApplications.
            List<TreeNode> nodes = tvApplications.Nodes.Cast<TreeNode>().Where(t => t.Checked).ToList();
            if (nodes != null && nodes.Count > 0)
            {
                exportFileDialog.Filter = "Exportable application|*.ewp";
                exportFileDialog.Title = "Export Application";
                exportFileDialog.FileName = "AppExport";
                exportFileDialog.AddExtension = true;

                if (exportFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filename = exportFileDialog.FileName;
                    if (!string.IsNullOrEmpty(filename))
                    {
                        Thread t = new Thread(() =>
                        {
                            string exportPath = null;
                            string error = null;
                            try
                            {
                            using (ObjectsEntities context = new ObjectsEntities(Form1.ConnectionString))
                            {
                                XmlWriterSettings xmlsettings = new XmlWriterSettings();
                                xmlsettings.OmitXmlDeclaration = true;
                                xmlsettings.CheckCharacters = false;
                                xmlsettings.Indent = false;
                                xmlsettings.NamespaceHandling = NamespaceHandling.OmitDuplicates;

                                //Serialize
                                ApplicationEntity app;
                                FileInfo fi = new FileInfo(filename);
                                string dirNamePath = fi.DirectoryName;
                                string filenamePath = Path.GetFileNameWithoutExtension(fi.FullName);
                                // For a chosen C:\out\AppExport.ewp the scratch folder is
                                // C:\out\AppExport, next to the archive; if that folder already
                                // exists a unique suffix is added to the name.
                                string scratch = System.IO.Path.Combine(dirNamePath, filenamePath);
                                while (System.IO.Directory.Exists(scratch))
                                    scratch = System.IO.Path.Combine(dirNamePath, filenamePath + "_" + Guid.NewGuid().ToString("N"));
                                exportPath = scratch;
                                if (!System.IO.Directory.Exists(exportPath))
                                    System.IO.Directory.CreateDirectory(exportPath);

                                using (ZipFile zip = new ZipFile())
                                {
                                    foreach (TreeNode node in nodes)
                                    {
                                        // The Include paths eager-load the application's object
                                        // types, instances, property definitions, settings, units
                                        // and icons, so the serializer writes the whole graph
                                        // while the context is open. The query is only built here
                                        // and runs at First below.
                                        var x = context.ApplicationEntities
                                        .Include("ObjectInstances.ArchivedObjectProperties")
                                        .Include("ObjectTypes.ObjectInstances.ArchivedObjectProperties")
                                        .Include("ObjectTypes.ObjectInstances.ChildrenObjectInstanceReferences")
                                        .Include("ObjectTypes.ObjectInstances.ObjectInstanceReferences")
                                        .Include("ObjectTypes.ObjectInstances.ObjectPropertyValues")
                                        .Include("PropertyDefinitions.ArchivedObjectProperties")
                                        .Include("PropertyDefinitions.ObjectLocalizations")
                                        .Include("PropertyDefinitions.ObjectPropertyValues")
                                        .Include("PropertyDefinitions.ObjectTypeProperties")
                                        .Include("PropertyDefinitions.PropertyDefinitionsValueSets")
                                        .Include("SystemTypeSettings")
                                        .Include("Units")
                                        .Include("Icons");
                                        var a = node.Tag as Application;
                                        // First throws if the application's ID is no longer in the
                                        // database.
                                        app = x.First(x1 => x1.ID == a.ID);

                                        // Each file is named by application ID plus .xml, so one
                                        // archive holds several applications without name clashes.
                                        var sn = System.IO.Path.Combine(exportPath, app.ID.ToString());
                                        var serializer = new DataContractSerializer(app.GetType());
                                        using (var sw = System.Xml.XmlWriter.Create(sn + ".xml", xmlsettings))
                                        {
                                            serializer.WriteObject(sw, app);
                                        }
                                    }

                                    // The archive is saved before the folder is deleted with its
                                    // contents, since the zip reads the files from disk.
                                    zip.AddDirectory(exportPath);
                                    zip.Save(filename);

                                    System.IO.Directory.Delete(exportPath, true);
                                }
                            }
                            }
                            catch (Exception ex)
                            {
                                error = ex.Message;
                                try
                                {
                                    if (exportPath != null && System.IO.Directory.Exists(exportPath))
                                        System.IO.Directory.Delete(exportPath, true);
                                }
                                catch (Exception) { }
                            }
                            Tools.SafeInvoke(this, new Action(() =>
                            {
                                // Clears the checks so the next export starts from an empty
                                // selection, then hides the dialog to release the waiting click
                                // handler.
                                foreach (TreeNode tn in tvApplications.Nodes.Cast<TreeNode>())
                                    tn.Checked = false;
                                ExportDialog.Hide();
                                if (error != null)
                                    MessageBox.Show(error, "Export Application", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }), true);
                        })
                        { Name = "Export application", Priority = ThreadPriority.BelowNormal };
                        t.Start();
                        ExportDialog.ShowDialog();
                    }
                }
            }
        }
    }
}
