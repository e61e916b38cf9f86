/*
 * Drives the NorsaRen tool's main form in-process. Most tests first call Install, which builds a
 * temporary install folder and points the OEM company's registry PATH at it. They then write a
 * config file or package there, construct Form1, and check what its pages show and write back. The
 * static constructor redirects Mono's registry into the per-run temporary root, so every registry
 * write here stays inside that folder. The import test runs the form on its own STA thread with a
 * message loop, while a timer plays the user. The last test copies an entity through a DbContext
 * that never opens a database.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NorsaRen;
using NorsaRen.UC.SubUC;
using Welrevio.DAL.EntityFramework;
using Xunit;

namespace Welrevio.Tests.NorsaRenTool
{
    /// <summary>
    /// NorsaRen's pages as its start builds them (new Form1()). Needs an X display (Xvfb).
    /// </summary>
    public class NorsaRenTests
    {
        /// <summary>
        /// Entity Framework metadata part of every connection string built here; the save test
        /// checks that it is written back unchanged.
        /// </summary>
        private const string Metadata = "res://*/EntityFramework.Objects.csdl|res://*/EntityFramework.Objects.ssdl|res://*/EntityFramework.Objects.msl";
        /// <summary>
        /// One folder per run, since the "N" format gives a GUID without dashes. It holds every
        /// install folder, the package and the redirected registry, so separate runs never share
        /// files.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "norsaren-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before the class is first used, so the variable is already set when any test
        /// reaches Registry.LocalMachine.
        /// </summary>
        static NorsaRenTests()
        {
            // Mono keeps HKEY_LOCAL_MACHINE under this folder, so the tests' install PATH stays here.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
        }

        public NorsaRenTests()
        {
            // xUnit creates a new instance for each test, so this registration runs before every
            // test.
            EF4Resources.MonoEntityFrameworkResources.Register();
        }

        /// <summary>
        /// Makes an install folder with its CoreService folder and points Software\company\EWP PATH
        /// of the OEM company at it.
        /// </summary>
        private static string Install(string name)
        {
            var path = Path.Combine(Root, name);
            // The tests write MiviRo.exe.config into this CoreService subfolder.
            Directory.CreateDirectory(Path.Combine(path, "CoreService"));
            string company, url;
            // The company name comes from the OEM call, and the assertion stops the test at once
            // if no name came back.
            new InteropClass().OEMGetCompany(out company, out url);
            Assert.NotEmpty(company);
            // CreateSubKey also opens an existing key, and all tests share this key, so the most
            // recent Install call decides the PATH that the next Form1 sees.
            using (var key = Registry.LocalMachine.CreateSubKey(@"Software\" + company + @"\EWP"))
                key.SetValue("PATH", path);
            return path;
        }

        private static TabControl Tabs(Form1 form)
        {
            // Single throws unless the form has exactly one TabControl among its direct child
            // controls.
            return form.Controls.OfType<TabControl>().Single();
        }

        private static string StoredConnectionString(string configFile)
        {
            var document = new XmlDocument();
            document.Load(configFile);
            // A missing entry and a duplicate entry both fail the count check below.
            var entries = document.SelectNodes("//connectionStrings/add[@name='ObjectsEntities']");
            Assert.Equal(1, entries.Count);
            // XmlDocument has already unescaped the attribute, so this equals the plain string
            // that was escaped when the file was written.
            return entries[0].Attributes["connectionString"].Value;
        }

        [Fact]
        public void DataBasePageLoadsTheStoredConnectionAndSaveWritesTheFieldsBack()
        {
            var configFile = Path.Combine(Install("configdb"), "CoreService", "MiviRo.exe.config");
            // No Data Source: with a server set the page tests the connection at once, and with no
            // SQL Server here that test ends in a modal error box.
            var stored = "metadata=" + Metadata + ";provider=System.Data.SqlClient;provider connection string=\"Initial Catalog=PlantDB;User ID=operator;Password=secret\"";
            // SecurityElement.Escape turns the quotes around the provider string into entities, so
            // the whole value stays one XML attribute.
            File.WriteAllText(configFile, "<configuration><connectionStrings><add name=\"ObjectsEntities\" connectionString=\"" + SecurityElement.Escape(stored) + "\" /></connectionStrings></configuration>");
            // Like Install's key, this goes into the redirected registry, so the machine's real
            // SQL Server list is never read.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server"))
                key.SetValue("InstalledInstances", new[] { "SQLEXPRESS" }, RegistryValueKind.MultiString);

            using (var form = new Form1())
            {
                // ConnectionString is static on Form1, so its value depends on the last form
                // built; the Windows-authentication test expects construction to leave it null
                // when the config has no entry.
                Assert.Equal(stored, Form1.ConnectionString);
                // The trailing space in "DataBase " is part of the tab text the form gives that
                // page.
                Assert.Equal(new[] { "DataBase ", "Export", "Import" }, Tabs(form).TabPages.Cast<TabPage>().Select(t => t.Text));
                var page = (ConfigDB)Tabs(form).TabPages[0].Controls[0];
                Assert.Equal("PlantDB", page.Controls["txbDatabasename"].Text);
                Assert.Equal("operator", page.Controls["txbSqlServerUsername"].Text);
                Assert.Equal("secret", page.Controls["txbSqlServerPassword"].Text);
                // A stored User ID and Password select index 1, while the new-entry test picks
                // index 0 to get Integrated Security.
                Assert.Equal(1, ((ComboBox)page.Controls["AuthMode"]).SelectedIndex);
                // The local instances come from the SQL Server key of the registry.
                var servers = (ComboBox)page.Controls["cbServername"];
                Assert.Equal(new[] { @"localhost\SQLEXPRESS" }, servers.Items.Cast<object>().Select(i => servers.GetItemText(i)));

                servers.Text = @"localhost\SQLEXPRESS";
                page.Controls["txbDatabasename"].Text = "OtherDB";
                // Save's effects are checked after the form is disposed: the file on disk and the
                // static property must both hold the new string.
                Assert.True(page.Save());
            }

            var written = StoredConnectionString(configFile);
            Assert.Equal(written, Form1.ConnectionString);
            // The written string is parsed with the Entity Framework and SqlClient builders, so
            // key order and quoting in it don't matter.
            var entity = new EntityConnectionStringBuilder(written);
            Assert.Equal("System.Data.SqlClient", entity.Provider);
            Assert.Equal(Metadata, entity.Metadata);
            var sql = new SqlConnectionStringBuilder(entity.ProviderConnectionString);
            Assert.Equal(@"localhost\SQLEXPRESS", sql.DataSource);
            Assert.Equal("OtherDB", sql.InitialCatalog);
            // Index 1 keeps the user name and password, so the saved string has no Integrated
            // Security.
            Assert.False(sql.IntegratedSecurity);
            Assert.Equal("operator", sql.UserID);
            Assert.Equal("secret", sql.Password);
        }

        [Fact]
        public void DataBasePageFindsTheStoredConnectionBehindAnotherEntry()
        {
            var configFile = Path.Combine(Install("configdb-two"), "CoreService", "MiviRo.exe.config");
            var stored = "metadata=" + Metadata + ";provider=System.Data.SqlClient;provider connection string=\"Initial Catalog=PlantDB;User ID=operator;Password=secret\"";
            // An unrelated entry comes first, so the page has to find its entry by name rather
            // than by position.
            File.WriteAllText(configFile, "<configuration><connectionStrings><add name=\"Archive\" connectionString=\"Initial Catalog=Arch\" /><add name=\"ObjectsEntities\" connectionString=\"" + SecurityElement.Escape(stored) + "\" /></connectionStrings></configuration>");

            using (var form = new Form1())
            {
                var page = (ConfigDB)Tabs(form).TabPages[0].Controls[0];
                Assert.Equal("PlantDB", page.Controls["txbDatabasename"].Text);
            }
        }

        [Fact]
        public void DataBasePageWithoutStoredConnectionSavesANewEntryForWindowsAuthentication()
        {
            var configFile = Path.Combine(Install("configdb-new"), "CoreService", "MiviRo.exe.config");
            // The config has no connectionStrings section at all, so Save must create one holding
            // exactly one ObjectsEntities entry.
            File.WriteAllText(configFile, "<configuration><appSettings /></configuration>");

            using (var form = new Form1())
            {
                Assert.Null(Form1.ConnectionString);
                var page = (ConfigDB)Tabs(form).TabPages[0].Controls[0];
                // With nothing stored, the page starts with RensanixDB as the database name.
                Assert.Equal("RensanixDB", page.Controls["txbDatabasename"].Text);
                // A user name is typed before index 0 is picked; the saved string has an empty
                // UserID, so Windows authentication leaves out the typed name.
                page.Controls["txbSqlServerUsername"].Text = "operator";
                ((ComboBox)page.Controls["AuthMode"]).SelectedIndex = 0;
                page.Controls["cbServername"].Text = "localhost";
                Assert.True(page.Save());
            }

            var sql = new SqlConnectionStringBuilder(new EntityConnectionStringBuilder(StoredConnectionString(configFile)).ProviderConnectionString);
            Assert.Equal("localhost", sql.DataSource);
            Assert.Equal("RensanixDB", sql.InitialCatalog);
            Assert.True(sql.IntegratedSecurity);
            // SqlConnectionStringBuilder gives an empty string for a UserID that was never set.
            Assert.Equal("", sql.UserID);
        }

        [Fact]
        public void ImportRefusesAPackageWhoseEntryLeavesTheExtractionFolder()
        {
            var path = Install("import");
            var package = Path.Combine(Root, "escape.ewp");
            // The package holds a single entry whose name points one level above whatever folder
            // it is extracted into.
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("../escape.xml").Open()))
                writer.Write("<x/>");

            // Both are written on the UI thread and read only after Join, which orders the writes
            // before the reads.
            var messages = new List<string>();
            Exception failure = null;
            var ui = new Thread(() =>
            {
                // WinForms controls belong to the thread that creates them, so the form must be
                // built on the thread that runs its message loop.
                var form = new Form1();
                var import = (Import)Tabs(form).TabPages[2].Controls[0];
                var list = (ListBox)import.Controls.Find("lstMessage", true).Single();
                // Mono's file dialog otherwise opens in the folder it remembers in the user's home
                // (.mono/mwf_config); when that folder is gone it stops on a modal notice.
                var dialog = (OpenFileDialog)typeof(Import).GetField("ImportFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(import);
                dialog.InitialDirectory = Root;
                // Acts as the user: picks the package in the file dialog, then closes the wait box
                // once the import has written its message.
                var user = new System.Windows.Forms.Timer() { Interval = 200 };
                user.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because hiding a form or clicking Open can change
                    // OpenForms during the loop.
                    foreach (var open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open.Text == "Import Application")
                        {
                            // Types the package path into the dialog's editable combo box, then
                            // presses Open as a user would.
                            open.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = package;
                            open.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                        }
                        else if (open is TryDialog && open.Visible && list.Items.Count > 0)
                            open.Hide();
                    }
                };
                // BeginInvoke posts this work to run inside Application.Run's loop after the form
                // is shown. The list is read right after the click, so the import and its dialogs
                // have finished by then.
                form.Shown += (s, e) => form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // Selects the Import page.
                        Tabs(form).SelectedIndex = 2;
                        user.Start();
                        ((Button)import.Controls.Find("btnImport", true).Single()).PerformClick();
                        messages.AddRange(list.Items.Cast<string>());
                    }
                    catch (Exception ex) { failure = ex; }
                    finally { user.Stop(); Application.ExitThread(); }
                }));
                Application.Run(form);
            }) { IsBackground = true };
            // WinForms file dialogs need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the import did not finish");
            Assert.Null(failure);
            // Exactly this one message may appear: the entry is refused and nothing else is
            // reported.
            Assert.Equal(new[] { "Entry ../escape.xml lies outside the extraction folder." }, messages);
            // The refused entry must not appear under the install's Common\CoreService folder.
            Assert.False(File.Exists(Path.Combine(path, "Common", "CoreService", "escape.xml")));
        }

        [Fact]
        public void EntityHelperCopiesScalarsAndOnlyTheKeysNamedAsForeignKeys()
        {
            // The connection string is only handed to the context and never opened.
            var connectionString = "metadata=" + Metadata + ";provider=System.Data.SqlClient;provider connection string=\"Data Source=localhost;Initial Catalog=RensanixDB;Integrated Security=True\"";
            // The context only tracks the copies here: nothing is saved, so no database is opened.
            using (var wrapper = new DbContext(new ObjectsEntities(connectionString), true))
            {
                var conversion = new UnitConversionEntity() { SourceUnitID = 31, TargetUnitID = 32, Name = "C to F", Factor = 1.8, Offset = 32 };
                // The key is set by hand with both members of the composite key.
                conversion.EntityKey = new System.Data.EntityKey("ObjectsEntities.UnitConversionEntities",
                    new[] { new KeyValuePair<string, object>("SourceUnitID", 31), new KeyValuePair<string, object>("TargetUnitID", 32) });
                // ForeignKeys is static, so it keeps this value for any later code. Only the
                // lowercased source ID is listed, so the copy keeps SourceUnitID 31 but gets
                // TargetUnitID 0, even though both are key members.
                EntityHelper.ForeignKeys = new List<string>() { "sourceunitid" };

                // The copy is added to the wrapped context, which is why its state is Added.
                var copy = conversion.CopyEntity(wrapper);

                Assert.NotSame(conversion, copy);
                Assert.Equal("C to F", copy.Name);
                Assert.Equal(1.8, copy.Factor);
                Assert.Equal(32.0, copy.Offset);
                Assert.Equal(31, copy.SourceUnitID);
                Assert.Equal(0, copy.TargetUnitID);
                Assert.Equal(System.Data.EntityState.Added, copy.EntityState);
                // The source remembers its copy: GetNewEntity returns it, and a second CopyEntity
                // call returns the same object rather than a new one.
                Assert.Same(copy, conversion.GetNewEntity());
                Assert.Same(copy, conversion.CopyEntity(wrapper));
            }
        }
    }
}
