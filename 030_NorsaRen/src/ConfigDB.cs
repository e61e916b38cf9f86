/*
 * Edits the database connection used by the background service from a Windows Forms tab. The
 * constructor finds the service folder through the registry, loads the stored connection string
 * into the form, lists the local SQL Server instances and, when a server is already set, tests it
 * on a worker thread. The user can list local instances from the registry or remote ones from
 * network discovery, choose Windows or SQL authentication, and press Validate to run a background
 * connection test. The shared model holds the last test result, which IsValid reports and
 * OnValidChecked announces, and the authentication mode that decides how every connection string
 * is built. Save writes an Entity Framework connection string back into the service's .config
 * file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Win32;
using System.IO;

namespace NorsaRen
{
    public partial class ConfigDB : UserControl, IProceedureComponent
    {
        #region Variables
        /// <summary>
        /// Full path of the service's .config file, or null when the CoreService folder was not
        /// found; InitConnectionString, WriteConnectionString and Refresh all depend on it.
        /// </summary>
        private readonly string _miviRoConfigPath;
        /// <summary>
        /// Shared state read and written both by UI handlers and by worker-thread callbacks:
        /// ConnectionTest holds the last test result and SqlAuthenticationType is either
        /// "windowsauthentication" or "sqlauthentication".
        /// </summary>
        private readonly Models.ConfigDBModel model;
        private TryDialog CheckConnectionDialog;
        private List<ComboBoxItem> serversLocals;
        /// <summary>
        /// Remote servers found by getDistantServer; the worker thread replaces this list on every
        /// discovery run.
        /// </summary>
        private List<ComboBoxItem> servers;
        private InteropClass _interopClass = new InteropClass();
        /// <summary>
        /// Backing delegate for OnValidChecked, raised after each finished Validate test and
        /// whenever the selected server changes, so the host can read IsValid again.
        /// </summary>
        private EventHandler _onValidChecked;
        public event EventHandler OnValidChecked { add { _onValidChecked += value; } remove { _onValidChecked -= value; } }
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Builds the control, finds the service configuration, loads its connection string, then
        /// fills the server list. InitConnectionString must run before InitServers, because
        /// CheckDBConfiguration only starts a connection test when cbServername already holds a
        /// server name. For example, a registry PATH value of C:\App gives the folder
        /// C:\App/CoreService/ and the config file C:\App/CoreService/MiviRo.exe.config.
        /// </summary>
        public ConfigDB()
        {
            InitializeComponent();

            this.model = new Models.ConfigDBModel();

            this.CheckConnectionDialog = new TryDialog();
            this.CheckConnectionDialog.Text = "Check Connection";

            string company = string.Empty;
            string urlCompany = string.Empty;
            // Only the company string is used: it forms the registry subkey name that holds the
            // install PATH.
            this._interopClass.OEMGetCompany(out company, out urlCompany);

            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey RENSANIXFinder;
            string PATH = "";
            // When the company is empty or the subkey is missing, PATH stays empty,
            // Directory.Exists returns false, and the error branch runs.
            if (localMachine != null && company != string.Empty)
            {
                RENSANIXFinder = localMachine.OpenSubKey(@"Software\" + company.ToString() + @"\EWP");
                if (RENSANIXFinder != null)
                {
                    PATH = String.Format("{0}/CoreService/", (string)RENSANIXFinder.GetValue("PATH"));
                    RENSANIXFinder.Close();
                }
            }
            // The folder has to exist because InitConnectionString creates the .config file in it
            // when the file is missing.
            if (Directory.Exists(PATH))
            {
                _miviRoConfigPath = String.Format(@"{0}MiviRo.exe.config", PATH);
                InitConnectionString();
                btnConnectionTest.Enabled = true;
            }
            else
            {
                // Shows a modal message box while the constructor is still running, before the
                // control is displayed.
                AddError("MiviRo folder doesn't exist");
                _miviRoConfigPath = null;
                btnConnectionTest.Enabled = false;
            }
            InitServers();
        }
        #endregion Constructor

        #region IProceedComponentInterface
        /// <summary>
        /// Nom de l'onglet
        /// </summary>
        public string KeyText
        {
            get { return "DataBase "; }
        }
        
        /// <summary>
        /// Ordre d'affichage dans les onglets
        /// </summary>
        public int Order
        {
            get { return 1; }
        }

        
        /// <summary>
        /// True only after the latest connection test succeeded; any server selection change resets
        /// it to false.
        /// </summary>
        public bool IsValid
        {
            get { return this.model.ConnectionTest; }
        }

        /// <summary>
        /// Validation du formulaire
        /// </summary>
        public bool Save()
        {
            // Returns true only when the stored connection string was added or its value changed.
            return this.WriteConnectionString();
        }

        /// <summary>
        /// Rafraichissement du module
        /// </summary>
        public void Refresh()
        {
            // Without a known config path there is no file to reload from, so the form keeps its
            // current values.
            if (!String.IsNullOrEmpty(_miviRoConfigPath))
            {
                this.InitConnectionString();
            }
        }

        #endregion IProceedComponentInterface

        /// <summary>
        /// Méthode listant les instances de SQL Server installées en local
        /// </summary>
        /// <returns></returns>
        public List<string> GetLocalSqlServerInstanceNames()
        {
            // Reads the InstalledInstances value from both the 64-bit and the 32-bit registry
            // views, because an instance may be registered in only one of them.
            string[] _localSqlServerInstanceNamesx64 = _interopClass.ReadRegistryValueData(RegistryHive.Wow64, Registry.LocalMachine, @"SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances");
            string[] _localSqlServerInstanceNamesx32 = _interopClass.ReadRegistryValueData(RegistryHive.Wow6432, Registry.LocalMachine, @"SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances");

            List<string> _list = new List<string>(_localSqlServerInstanceNamesx64);
            // Union removes names that appear in both views; for example {MSSQLSERVER, SQLEXPRESS}
            // and {SQLEXPRESS} give {MSSQLSERVER, SQLEXPRESS}.
            _list = _list.Union(_localSqlServerInstanceNamesx32).ToList();
            return _list;
        }

        /// <summary>
        /// Initialisation de la liste des serveurs
        /// </summary>
        private void InitServers()
        {
            // Locks every input while the startup check runs; CheckDBConfiguration unlocks them,
            // either at once when no server is set or from its worker callback.
            this.cbServername.Items.Clear();
            this.cbServername.Enabled = false;
            this.txbDatabasename.Enabled = false;
            this.btnConnectionTest.Enabled = false;
            this.LstDistServer.Enabled = false;
            this.LstLocalServer.Enabled = false;
            this.AuthMode.Enabled = false;
            
            this.CheckDBConfiguration();
            // ComboBoxItem exposes its name through Text, so the list shows and returns that
            // property.
            this.cbServername.ValueMember = "Text";
            this.cbServername.DisplayMember = "Text";
            // Items whose Selectable flag is false are deselected straight away. This runs
            // alongside the designer-wired cbServername_SelectedIndexChanged, which resets the
            // test result.
            this.cbServername.SelectedIndexChanged += (cbSender, cbe) =>
            {
                var cbx = cbSender as ComboBox;
                if(cbx.SelectedItem != null && cbx.SelectedItem is ComboBoxItem && !((ComboBoxItem)cbx.SelectedItem).Selectable)
                {
                    cbx.SelectedIndex = -1;
                }
            };

            this.serversLocals = new List<ComboBoxItem>();
            GetLocalSqlServerInstanceNames().ForEach(i => {
                // Each registry instance name becomes a server name such as localhost\SQLEXPRESS.
                serversLocals.Add(new ComboBoxItem() {  Selectable = true, Text = "localhost\\" + i });
            });
            Tools.SafeInvoke(this, () =>
            {
                this.serversLocals.ForEach(s=>this.cbServername.Items.Add(s));
            }, true);
        }
        /// <summary>
        /// Replaces the server list with the local instances read from the registry, with inputs
        /// locked while the list is rebuilt and unlocked again once it is filled.
        /// </summary>
        private void getLocalServer()
        {
            this.cbServername.Enabled = false;
            this.txbDatabasename.Enabled = false;
            this.btnConnectionTest.Enabled = false;
            this.LstDistServer.Enabled = false;
            this.LstLocalServer.Enabled = false;
            this.AuthMode.Enabled = false;
            this.txbSqlServerPassword.Enabled = false;
            this.txbSqlServerUsername.Enabled = false;

            // The lookup runs on the calling thread; only the list update goes through
            // Tools.SafeInvoke.
            this.serversLocals = new List<ComboBoxItem>();
            GetLocalSqlServerInstanceNames().ForEach(i => {
                serversLocals.Add(new ComboBoxItem() { Selectable = true, Text = "localhost\\" + i });
            });
            Tools.SafeInvoke(this, () =>
            {
                this.cbServername.ResetText();
                this.cbServername.Items.Clear();
                this.serversLocals.ForEach(s => this.cbServername.Items.Add(s));
                this.cbServername.Enabled = true;
                this.txbDatabasename.Enabled = true;
                this.btnConnectionTest.Enabled = true;
                this.LstDistServer.Enabled = true;
                this.LstLocalServer.Enabled = true;
                this.AuthMode.Enabled = true;
                this.ToggleAuthModeSqlAuthenticationType();
            }, true);
        }
        /// <summary>
        /// Discovers SQL Server instances on the network on a below-normal-priority worker thread,
        /// because discovery blocks while it waits for replies; all inputs stay disabled until the
        /// results are shown.
        /// </summary>
        private void getDistantServer()
        {
            this.cbServername.Enabled = false;
            this.txbDatabasename.Enabled = false;
            this.btnConnectionTest.Enabled = false;
            this.LstDistServer.Enabled = false;
            this.LstLocalServer.Enabled = false;
            this.AuthMode.Enabled = false;
            this.txbSqlServerPassword.Enabled = false;
            this.txbSqlServerUsername.Enabled = false;

            var t = new Thread(() => {
                // Column 0 is the server name and column 1 the instance name in the table returned
                // by the enumerator.
                DataTable sources = SqlDataSourceEnumerator.Instance.GetDataSources();
                this.servers = new List<ComboBoxItem>();
                foreach (DataRow dr in sources.Rows)
                {
                    // A default instance has an empty instance name, so the formatted name ends
                    // with a backslash that is then removed; for example SRV01 with no instance
                    // gives "SRV01\" and then "SRV01".
                    String name = String.Format("{0}\\{1}", dr[0].ToString(), dr[1].ToString());
                    if (name[name.Length - 1] == '\\')
                    {
                        name = name.Remove(name.Length - 1);
                    }
                    servers.Add(new ComboBoxItem() { Selectable = true, Text = name });
                }
                // Control updates are passed to Tools.SafeInvoke instead of touching the controls
                // from the worker thread.
                Tools.SafeInvoke(this, () =>
                {
                    this.cbServername.ResetText();
                    this.cbServername.Items.Clear();
                    this.cbServername.Items.AddRange(this.servers.OrderBy(s => s.Text).ToArray());
                    // The alphabetically first server is placed in the text box so a value is
                    // ready; an empty discovery leaves the text blank.
                    if (this.servers.Count > 0)
                        this.cbServername.Text = this.servers.OrderBy(s => s.Text).ToArray()[0].Text;
                    this.cbServername.Enabled = true;
                    this.txbDatabasename.Enabled = true;
                    this.btnConnectionTest.Enabled = true;
                    this.LstDistServer.Enabled = true;
                    this.LstLocalServer.Enabled = true;
                    this.AuthMode.Enabled = true;
                    // The username and password boxes were disabled at the start, so the current
                    // AuthMode choice is applied again to enable them if SQL authentication is
                    // selected.
                    this.ToggleAuthModeSqlAuthenticationType();
                }, true);
            }){ Name = "Init Distant server", Priority = ThreadPriority.BelowNormal };
            t.Start();
        }

        #region Connection
        /// <summary>
        /// Fonction de vérification de connexion
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        protected bool SqlServerDatabaseExists(String connectionString)
        {
            // Opens and immediately disposes a connection. Any exception becomes false, so callers
            // learn only success or failure and never the reason.
            try
            {
                using (var conn = new SqlConnection(connectionString))
                { conn.Open(); }
                return true;
            }
            catch
            { return false; }
        }
        /// <summary>
        /// Création des chaines de connexion (sqlserver)
        /// </summary>
        /// <param name="trustedConnection"></param>
        /// <param name="serverName"></param>
        /// <param name="databaseName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        protected String CreateSqlConnectionString(bool trustedConnection, string serverName, string databaseName, string userName, string password, int timeout = 0)
        {
            // Builds the plain SQL Server connection string shared by the connection tests and by
            // the saved Entity Framework string.
            var connectionString = new SqlConnectionStringBuilder();
            connectionString.IntegratedSecurity = trustedConnection;
            connectionString.DataSource = serverName;
            // Connection tests pass null here, so they check that the server is reachable and the
            // credentials are accepted, without naming a catalog.
            if (!String.IsNullOrEmpty(databaseName))
                connectionString.InitialCatalog = databaseName;
            // With integrated security the username and password are left out, so values in the
            // text boxes are ignored.
            if (!trustedConnection)
            {
                connectionString.UserID = userName;
                connectionString.Password = password;
            }
            connectionString.PersistSecurityInfo = false;
            connectionString.MultipleActiveResultSets = true;

            // A timeout of 0 or less keeps the builder's default connect timeout; every caller in
            // this file uses the default argument.
            if (timeout > 0)
                connectionString.ConnectTimeout = timeout;

            return connectionString.ConnectionString;
        }
        /// <summary>
        /// Création des chaines de connexion (Entity Framework)
        /// </summary>
        /// <param name="trustedConnection"></param>
        /// <param name="serverName"></param>
        /// <param name="databaseName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        protected String CreateEntityConnectionString(bool trustedConnection, string serverName, string databaseName, string userName, string password, int timeout = 0)
        {
            var entityBuilder = new System.Data.EntityClient.EntityConnectionStringBuilder();
            //Set the provider name
            entityBuilder.Provider = "System.Data.SqlClient";
            // Setting the provider connection string 
            entityBuilder.ProviderConnectionString = CreateSqlConnectionString(trustedConnection, serverName, databaseName, userName, password, timeout);
            // Setting the minimum required metadata 
            entityBuilder.Metadata = @"res://*/EntityFramework.Objects.csdl|res://*/EntityFramework.Objects.ssdl|res://*/EntityFramework.Objects.msl";
            return entityBuilder.ConnectionString;
        }
        #endregion Connection

        #region XDocument
        /// <summary>
        /// Loads the service configuration and shows the stored ObjectsEntities connection string
        /// in the form, or applies defaults when none is found.
        /// </summary>
        protected void InitConnectionString()
        {
            // charge la configuration de la base de données dans le formulaire
            XmlDocument document = new XmlDocument();
            string entity_connectionString = string.Empty;
            if (File.Exists(this._miviRoConfigPath))
            {
                document.Load(this._miviRoConfigPath);
            }
            else
            {
                // A missing config file is replaced by a minimal document with an empty
                // configuration root, so later loads and WriteConnectionString find a file to
                // read.
                document.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
                var configurationNode = document.CreateElement("configuration");
                document.AppendChild(configurationNode);
                document.Save(this._miviRoConfigPath);
            }
            // lecture du noeud add
            foreach (XmlNode notes in document.SelectNodes("//configuration/connectionStrings/add"))
            {
                XmlNode node = notes;
                if (node == null)
                    continue;
                XmlAttribute att_name = node.Attributes["name"];
                XmlAttribute att_connectionString = node.Attributes["connectionString"];
                if (att_name.Value.ToLower().Trim() == "ObjectsEntities".ToLower())
                    entity_connectionString = att_connectionString.Value.Trim();
            }
            // An empty string here makes ReadConnectionString apply the default values.
            this.ReadConnectionString(entity_connectionString);
        }
        
        /// <summary>
        /// Builds the Entity Framework connection string from the form and stores it under the
        /// ObjectsEntities entry, creating the connectionStrings section or the add element when
        /// missing. When the config path is known the file is saved in every case, otherwise
        /// false is returned; the return value is true only when an entry
        /// was created or the value differs, compared case-insensitively, from the stored one.
        /// </summary>
        protected bool WriteConnectionString()
        {
            bool b = false;
            // charge la configuration XDocument
            XmlDocument document = new XmlDocument();
            if (String.IsNullOrEmpty(this._miviRoConfigPath))
                return b;
            document.Load(this._miviRoConfigPath);
            string connectionStringValue = "";
            // ecrit la conf à partir des valeurs du formulaire
            // modifie la valeur de la connexion a la BDD
            connectionStringValue = CreateEntityConnectionString(this.model.SqlAuthenticationType == "windowsauthentication", this.cbServername.Text, this.txbDatabasename.Text, this.txbSqlServerUsername.Text, this.txbSqlServerPassword.Text);
            // The same string is also passed to the static Form1.ConnectionString, even when the
            // file value does not change.
            Form1.ConnectionString = connectionStringValue;
            // lecture du noeud add
            XmlElement root = document.DocumentElement;
            XmlNode notes = root.SelectSingleNode("connectionStrings");
            if (notes != null)
            {
                // The XPath starts with //, so it matches an add element named ObjectsEntities
                // anywhere in the document, not only under this connectionStrings node.
                XmlNode node = notes.SelectSingleNode("//add[@name='ObjectsEntities']");
                if (node == null)
                {
                    node = document.CreateElement("add");
                    XmlAttribute att_name = document.CreateAttribute("name");
                    att_name.Value = "ObjectsEntities";
                    XmlAttribute att_connectionString = document.CreateAttribute("connectionString");
                    att_connectionString.Value = connectionStringValue;
                    node.Attributes.Append(att_name);
                    node.Attributes.Append(att_connectionString);
                    notes.AppendChild(node);
                    b = true;
                }
                else
                {
                    XmlAttribute att_connectionString = node.Attributes["connectionString"];
                    // For example, a stored value that differs only in letter case leaves b false,
                    // but the attribute is still overwritten below.
                    if (String.IsNullOrEmpty(att_connectionString.Value) || !att_connectionString.Value.ToLower().Equals(connectionStringValue.ToLower()))
                        b = true;
                    att_connectionString.Value = connectionStringValue;
                }
            }
            else
            {
                // No connectionStrings section exists yet, so one is built with a single
                // ObjectsEntities entry and added under the root.
                notes = document.CreateElement("connectionStrings");
                XmlElement nodeAdd = document.CreateElement("add");
                XmlAttribute att_name = document.CreateAttribute("name");
                att_name.Value = "ObjectsEntities";
                XmlAttribute att_connectionString = document.CreateAttribute("connectionString");
                att_connectionString.Value = connectionStringValue;
                nodeAdd.Attributes.Append(att_name);
                nodeAdd.Attributes.Append(att_connectionString);
                notes.AppendChild(nodeAdd);
                root.AppendChild(notes);
                b = true;
            }
            // sauvegarde sur le disque
            document.Save(this._miviRoConfigPath);
            return b;
        }
        #endregion XDocument

        #region Methods
        /// <summary>
        /// Lecture de la chaine de connexion pour savoir si le mode de connexion est en SSPI (Single Sgin On Windows)
        /// </summary>
        protected void ReadConnectionString(string connectionString)
        {
            // Splits the Entity Framework string into its provider part and loads server,
            // database, authentication mode and, for SQL authentication, the credentials into the
            // form.
            if (!String.IsNullOrEmpty(connectionString))
            {
                var entityBuilder = new System.Data.EntityClient.EntityConnectionStringBuilder(connectionString);
                var sqlBuilder = new SqlConnectionStringBuilder(entityBuilder.ProviderConnectionString);
                this.model.SqlAuthenticationType = sqlBuilder.IntegratedSecurity ? "windowsauthentication" : "sqlauthentication";
                this.cbServername.Text = sqlBuilder.DataSource;
                this.txbDatabasename.Text = sqlBuilder.InitialCatalog;
                if (!sqlBuilder.IntegratedSecurity)
                {
                    this.txbSqlServerUsername.Text = sqlBuilder.UserID;
                    this.txbSqlServerPassword.Text = sqlBuilder.Password;
                    // Index 1 is "Sql Authentication" and index 0 is "Windows Authentication",
                    // following the AuthMode item order. Setting the same index again does not
                    // raise SelectedIndexChanged, so ToggleAuthModeSqlAuthenticationType is called
                    // directly to apply the mode.
                    this.AuthMode.SelectedIndex = 1;
                    this.ToggleAuthModeSqlAuthenticationType();
                }
                else
                {
                    this.AuthMode.SelectedIndex = 0;
                    this.ToggleAuthModeSqlAuthenticationType();
                }
                

            }
            else
            {
                // With no stored string the form defaults to the RensanixDB database and SQL
                // authentication, with the credential boxes enabled and empty.
                this.txbDatabasename.Text = "RensanixDB";
                this.AuthMode.SelectedIndex = 1;
                this.ToggleAuthModeSqlAuthenticationType();
            }
        }
        #endregion METHODS

        #region Events
        /// <summary>
        /// Call when selected windows authenetication
        /// </summary>
        private void AuthModeSqlAuthenticationType(object sender, EventArgs e)
        {
            // Designer-wired SelectedIndexChanged handler of AuthMode. SQL authentication enables
            // the credential fields; Windows authentication clears and disables them so no
            // leftover credentials reach the built strings.
            if (this.AuthMode.SelectedIndex == 1)
            {
                txtSqlServerUsername.Enabled = true;
                txbSqlServerUsername.Enabled = true;
                txtSqlServerPassword.Enabled = true;
                txbSqlServerPassword.Enabled = true;
                this.model.SqlAuthenticationType = "sqlauthentication";
            }
            else
            {
                txbSqlServerUsername.Text = "";
                txbSqlServerPassword.Text = "";
                txtSqlServerUsername.Enabled = false;
                txbSqlServerUsername.Enabled = false;
                txtSqlServerPassword.Enabled = false;
                txbSqlServerPassword.Enabled = false;
                this.model.SqlAuthenticationType = "windowsauthentication";
            }
        }

        /// <summary>
        /// Call when selected windows authenetication
        /// </summary>
        private void ToggleAuthModeSqlAuthenticationType()
        {
            // Applies the current AuthMode choice to the credential fields and the model, in the
            // same way as the event handler above; code calls it directly after changing the index
            // or re-enabling controls.
            if (this.AuthMode.SelectedIndex == 1)
            {
                txtSqlServerUsername.Enabled = true;
                txbSqlServerUsername.Enabled = true;
                txtSqlServerPassword.Enabled = true;
                txbSqlServerPassword.Enabled = true;
                this.model.SqlAuthenticationType = "sqlauthentication";
            }
            else
            {
                txbSqlServerUsername.Text = "";
                txbSqlServerPassword.Text = "";
                txtSqlServerUsername.Enabled = false;
                txbSqlServerUsername.Enabled = false;
                txtSqlServerPassword.Enabled = false;
                txbSqlServerPassword.Enabled = false;
                this.model.SqlAuthenticationType = "windowsauthentication";
            }
        }

        /// <summary>
        /// Call when selected windows authenetication
        /// </summary>
        private void SqlAuthenticationType_Checked(object sender, EventArgs e)
        {
            // Returns early when the username label has not been assigned yet; otherwise the
            // sender is ignored and the mode is taken from AuthMode.
            if (txtSqlServerUsername == null) return;
            RadioButton rb = (RadioButton)sender;
            this.ToggleAuthModeSqlAuthenticationType();
        }

        /// <summary>
        /// Check the config of Data Base server
        /// </summary>
        private void CheckDBConfiguration()
        {

            // With no server name there is nothing to test, so the inputs are simply unlocked.
            // Otherwise the test runs on a worker thread and the inputs are unlocked in its
            // callback.
            if (!String.IsNullOrEmpty(this.cbServername.Text))
            {
                this.model.ConnectionTest = false;
                this.InformationLabel.Text = "";
                this.InformationLabel.Text = "Checking connection...";
                this.lstErrors.Items.Clear();

                // Control values are read on the UI thread before the worker starts, so the worker
                // only uses the captured strings.
                string sqlServerUsername = this.txbSqlServerUsername.Text;
                string sqlServerPassword = this.txbSqlServerPassword.Text;

                    var connectionString = this.CreateSqlConnectionString(this.model.SqlAuthenticationType == "windowsauthentication", this.cbServername.Text, null, sqlServerUsername, sqlServerPassword);
                    var t = new Thread(() =>
                    {
                        var error = string.Empty;
                        try
                        {
                            // A failed open becomes the message "Setup failed: Impossible to
                            // connect to defined database".
                            if (!this.SqlServerDatabaseExists(connectionString)) throw new Exception("Impossible to connect to defined database");
                        }
                        catch (Exception ex)
                        {
                            error = String.Format("Setup failed: {0}", ex.Message);
                        }
                        // Unlike Button_Click, this startup check stores the result without
                        // raising OnValidChecked or showing a success message.
                        Tools.SafeInvoke(this, () =>
                        {
                            
                            if (!String.IsNullOrEmpty(error))
                            {
                                this.AddError(error);
                                this.model.ConnectionTest = false;
                            }
                            else
                            {
                              
                                this.model.ConnectionTest = true;
                            }
                            this.cbServername.Enabled = true;
                            this.txbDatabasename.Enabled = true;
                            this.btnConnectionTest.Enabled = true;
                            this.LstDistServer.Enabled = true;
                            this.LstLocalServer.Enabled = true;
                            this.AuthMode.Enabled = true;
                            this.InformationLabel.Text = "";
                        }, true);
                    }){ Name = "Check connection2", Priority = ThreadPriority.BelowNormal };

                    t.Start();
            }
            else
            {
                this.cbServername.Enabled = true;
                this.txbDatabasename.Enabled = true;
                this.btnConnectionTest.Enabled = true;
                this.LstDistServer.Enabled = true;
                this.LstLocalServer.Enabled = true;
                this.AuthMode.Enabled = true;
                this.InformationLabel.Text = "";
            }
        }

        /// <summary>
        /// Handle server connection tests
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // The previous result is cleared first, so IsValid stays false while this test runs
            // and after any validation error.
            this.model.ConnectionTest = false;
            this.lstErrors.Items.Clear();
            // Despite its name, this flag is set to true whenever a required field is missing, and
            // the connection test runs only if it is still false.
            bool isValid = false;
            string sqlsUsername = this.txbSqlServerUsername.Text;
            string sqlsPassword = this.txbSqlServerPassword.Text;

            this.InformationLabel.Text = "Checking connection...";
            // Checking Custom field, testing if it's filled or not
            if (String.IsNullOrEmpty(this.cbServername.Text))
            {
                this.AddError("SQL Server name is required");
                isValid = true;
            }

            if (String.IsNullOrEmpty(this.txbDatabasename.Text))
            {
                this.AddError("Database name is required");
                isValid = true;
            }

            // Credentials are required only in SQL authentication mode; in Windows mode the fields
            // are cleared and not checked.
            if (this.model.SqlAuthenticationType.Equals("sqlauthentication", StringComparison.InvariantCultureIgnoreCase))
            {
                if (String.IsNullOrEmpty(sqlsUsername))
                {
                    this.AddError("SQL Username is required");
                    isValid = true;
                }
                if (String.IsNullOrEmpty(sqlsPassword))
                {
                    this.AddError("SQL Password is required");
                    isValid = true;
                }
            }

            if (!isValid)
            {
                // The test string is built on the UI thread from the current control values and
                // leaves out the database name, so the chosen database itself is not opened.
                var connectionString = this.CreateSqlConnectionString(this.model.SqlAuthenticationType == "windowsauthentication", this.cbServername.Text, null, this.txbSqlServerUsername.Text, this.txbSqlServerPassword.Text);
                var t = new Thread(() =>
                {
                    var error = string.Empty;
                    try
                    {
                        if (!this.SqlServerDatabaseExists(connectionString))
                            throw new Exception("Impossible to connect to defined database");

                    }
                    catch (Exception ex)
                    {
                        error = String.Format("Setup failed: {0}", ex.Message);
                    }
                    Tools.SafeInvoke(this, () =>
                    {
                       
                        if (!String.IsNullOrEmpty(error))
                        {
                            this.AddError(error);
                            this.model.ConnectionTest = false;
                        }
                        else
                        {
                            this.model.ConnectionTest = true;
                            displayMsg("Connection Success");
                        }
                        this.InformationLabel.Text = "";
                        // Raised after every completed test, success or failure, so the host can
                        // read IsValid again.
                        _onValidChecked(this, new EventArgs());
                    }, true);
                }){ Name = "Check connection", Priority = ThreadPriority.BelowNormal };

                t.Start();
            }
        }
        /// <summary>
        /// Display error in a message box
        /// </summary>
        private void AddError(string error)
        {
            // Each call opens its own modal box, so several missing fields give one box per error,
            // one after another.
            MessageBox.Show(String.Format("Error : {0}", error), "EWP Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void displayMsg (string msg)
        {
            MessageBox.Show(String.Format("Message : {0}", msg), "EWP Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Designer-wired handler: picking another server clears the test result and notifies the
        /// host, so IsValid stays false until Validate succeeds again.
        /// </summary>
        private void cbServername_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.model.ConnectionTest = false;
            this._onValidChecked(this, new EventArgs());
        }
        #endregion Methods

        /// <summary>
        /// Combox items model
        /// </summary>
        private class ComboBoxItem
        {
           /// <summary>
           /// Used as both display and value member of the server list.
           /// </summary>
           public string Text { get; set; }
           /// <summary>
           /// False marks an entry that the selection handler set up in InitServers deselects
           /// immediately; every entry created in this file uses true.
           /// </summary>
           public bool Selectable { get; set; }
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the "List Remote Servers" button in the designer.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            getDistantServer();
        }

        /// <summary>
        /// Wired to the "List Local Servers" button in the designer.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            getLocalServer();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void pbStatus_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the password box's TextChanged event but empty, so editing the password does
        /// not reset the connection test result.
        /// </summary>
        private void txbSqlServerPassword_TextChanged(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }
    }
}
