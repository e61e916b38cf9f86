/*
 * Main window of the configuration tool: one tab per page, ordered by Order and titled by KeyText,
 * and a Save button that writes every main page once all of them report IsValid. At start it loads
 * the ObjectsEntities connection string from the service's .config file into ConnectionString,
 * which the Export and Import pages use; ConfigDB.Save replaces it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NorsaRen.UC.SubUC;

namespace NorsaRen
{
    public class Form1 : Form
    {
        /// <summary>
        /// Entity Framework connection string of the service database.
        /// </summary>
        public static string ConnectionString { get; set; }

        private readonly TabControl tabPages = new TabControl() { Dock = DockStyle.Fill };
        private readonly Button btnSave = new Button() { Text = "Save", Dock = DockStyle.Bottom, Enabled = false };
        private readonly List<IProceedureComponent> procedures = new List<IProceedureComponent>();

        public Form1()
        {
            ConnectionString = ReadConnectionString();
            this.Text = "NorsaRen";
            this.ClientSize = new System.Drawing.Size(440, 320);

            var pages = new List<Control>() { new ConfigDB(), new Export(), new Import() };
            foreach (var page in pages.OrderBy(p => p is IProceedureComponent ? ((IProceedureComponent)p).Order : ((ISubProceedureComponent)p).Order))
            {
                var procedure = page as IProceedureComponent;
                var tab = new TabPage(procedure != null ? procedure.KeyText : ((ISubProceedureComponent)page).KeyText) { Tag = page };
                page.Dock = DockStyle.Fill;
                tab.Controls.Add(page);
                tabPages.TabPages.Add(tab);
                if (procedure != null)
                {
                    procedures.Add(procedure);
                    procedure.OnValidChecked += (s, e) => btnSave.Enabled = procedures.All(p => p.IsValid);
                }
            }
            // A page is refreshed each time its tab is selected.
            tabPages.Selected += (s, e) =>
            {
                if (e.TabPage == null) return;
                if (e.TabPage.Tag is IProceedureComponent)
                    ((IProceedureComponent)e.TabPage.Tag).Refresh();
                else
                    ((ISubProceedureComponent)e.TabPage.Tag).Refresh();
            };
            btnSave.Click += (s, e) => procedures.ForEach(p => p.Save());

            this.Controls.Add(tabPages);
            this.Controls.Add(btnSave);
        }

        /// <summary>
        /// Reads the ObjectsEntities entry of CoreService/MiviRo.exe.config under the install PATH
        /// of the registry branch Software\company\EWP; null when any of them is missing.
        /// </summary>
        private static string ReadConnectionString()
        {
            string company, url;
            new InteropClass().OEMGetCompany(out company, out url);
            using (var key = Registry.LocalMachine.OpenSubKey(@"Software\" + company + @"\EWP"))
            {
                var path = key == null ? null : String.Format("{0}/CoreService/MiviRo.exe.config", key.GetValue("PATH"));
                if (path == null || !File.Exists(path))
                    return null;
                var document = new XmlDocument();
                document.Load(path);
                var entry = document.SelectSingleNode("//configuration/connectionStrings/add[@name='ObjectsEntities']/@connectionString");
                return entry == null ? null : entry.Value;
            }
        }
    }
}
