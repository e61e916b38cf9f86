namespace NorsaRen
{
    partial class ConfigDB
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbServername = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbDatabasename = new System.Windows.Forms.TextBox();
            this.btnConnectionTest = new System.Windows.Forms.Button();
            this.lstErrors = new System.Windows.Forms.ListBox();
            this.LstDistServer = new System.Windows.Forms.Button();
            this.LstLocalServer = new System.Windows.Forms.Button();
            this.AuthMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSqlServerUsername = new System.Windows.Forms.Label();
            this.txbSqlServerUsername = new System.Windows.Forms.TextBox();
            this.txtSqlServerPassword = new System.Windows.Forms.Label();
            this.txbSqlServerPassword = new System.Windows.Forms.TextBox();
            this.InformationLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbServername
            // 
            this.cbServername.Enabled = false;
            this.cbServername.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbServername.FormattingEnabled = true;
            this.cbServername.Location = new System.Drawing.Point(89, 9);
            this.cbServername.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.cbServername.Name = "cbServername";
            this.cbServername.Size = new System.Drawing.Size(239, 21);
            this.cbServername.TabIndex = 0;
            this.cbServername.SelectedIndexChanged += new System.EventHandler(this.cbServername_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Server name :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 39);
            this.label2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Database Name :";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // txbDatabasename
            // 
            this.txbDatabasename.BackColor = System.Drawing.SystemColors.Window;
            this.txbDatabasename.Enabled = false;
            this.txbDatabasename.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txbDatabasename.Location = new System.Drawing.Point(89, 36);
            this.txbDatabasename.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.txbDatabasename.Name = "txbDatabasename";
            this.txbDatabasename.Size = new System.Drawing.Size(75, 19);
            this.txbDatabasename.TabIndex = 3;
            // 
            // btnConnectionTest
            // 
            this.btnConnectionTest.Enabled = false;
            this.btnConnectionTest.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnConnectionTest.Location = new System.Drawing.Point(264, 119);
            this.btnConnectionTest.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnConnectionTest.Name = "btnConnectionTest";
            this.btnConnectionTest.Size = new System.Drawing.Size(64, 23);
            this.btnConnectionTest.TabIndex = 7;
            this.btnConnectionTest.Text = "Validate";
            this.btnConnectionTest.UseVisualStyleBackColor = true;
            this.btnConnectionTest.Click += new System.EventHandler(this.Button_Click);
            // 
            // lstErrors
            // 
            this.lstErrors.BackColor = System.Drawing.SystemColors.Control;
            this.lstErrors.ForeColor = System.Drawing.Color.Red;
            this.lstErrors.FormattingEnabled = true;
            this.lstErrors.ItemHeight = 10;
            this.lstErrors.Location = new System.Drawing.Point(1, 224);
            this.lstErrors.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lstErrors.Name = "lstErrors";
            this.lstErrors.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstErrors.Size = new System.Drawing.Size(336, 94);
            this.lstErrors.TabIndex = 9;
            // 
            // LstDistServer
            // 
            this.LstDistServer.Enabled = false;
            this.LstDistServer.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LstDistServer.Location = new System.Drawing.Point(89, 63);
            this.LstDistServer.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.LstDistServer.Name = "LstDistServer";
            this.LstDistServer.Size = new System.Drawing.Size(125, 22);
            this.LstDistServer.TabIndex = 10;
            this.LstDistServer.Text = "List Remote Servers";
            this.LstDistServer.UseVisualStyleBackColor = true;
            this.LstDistServer.Click += new System.EventHandler(this.button1_Click);
            // 
            // LstLocalServer
            // 
            this.LstLocalServer.Enabled = false;
            this.LstLocalServer.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LstLocalServer.Location = new System.Drawing.Point(89, 93);
            this.LstLocalServer.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.LstLocalServer.Name = "LstLocalServer";
            this.LstLocalServer.Size = new System.Drawing.Size(125, 22);
            this.LstLocalServer.TabIndex = 11;
            this.LstLocalServer.Text = "List Local Servers";
            this.LstLocalServer.UseVisualStyleBackColor = true;
            this.LstLocalServer.Click += new System.EventHandler(this.button2_Click);
            // 
            // AuthMode
            // 
            this.AuthMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AuthMode.Enabled = false;
            this.AuthMode.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AuthMode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.AuthMode.Items.AddRange(new object[] {
            "Windows Authentication",
            "Sql Authentication"});
            this.AuthMode.Location = new System.Drawing.Point(89, 120);
            this.AuthMode.Name = "AuthMode";
            this.AuthMode.Size = new System.Drawing.Size(170, 21);
            this.AuthMode.TabIndex = 12;
            this.AuthMode.SelectedIndexChanged += new System.EventHandler(this.AuthModeSqlAuthenticationType);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 123);
            this.label3.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Authentication :";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // txtSqlServerUsername
            // 
            this.txtSqlServerUsername.AutoSize = true;
            this.txtSqlServerUsername.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtSqlServerUsername.Location = new System.Drawing.Point(3, 156);
            this.txtSqlServerUsername.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.txtSqlServerUsername.Name = "txtSqlServerUsername";
            this.txtSqlServerUsername.Size = new System.Drawing.Size(60, 13);
            this.txtSqlServerUsername.TabIndex = 0;
            this.txtSqlServerUsername.Text = "Username :";
            // 
            // txbSqlServerUsername
            // 
            this.txbSqlServerUsername.Enabled = false;
            this.txbSqlServerUsername.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txbSqlServerUsername.Location = new System.Drawing.Point(89, 153);
            this.txbSqlServerUsername.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.txbSqlServerUsername.Name = "txbSqlServerUsername";
            this.txbSqlServerUsername.Size = new System.Drawing.Size(170, 19);
            this.txbSqlServerUsername.TabIndex = 1;
            // 
            // txtSqlServerPassword
            // 
            this.txtSqlServerPassword.AutoSize = true;
            this.txtSqlServerPassword.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtSqlServerPassword.Location = new System.Drawing.Point(3, 181);
            this.txtSqlServerPassword.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.txtSqlServerPassword.Name = "txtSqlServerPassword";
            this.txtSqlServerPassword.Size = new System.Drawing.Size(56, 13);
            this.txtSqlServerPassword.TabIndex = 2;
            this.txtSqlServerPassword.Text = "Password :";
            // 
            // txbSqlServerPassword
            // 
            this.txbSqlServerPassword.Enabled = false;
            this.txbSqlServerPassword.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txbSqlServerPassword.Location = new System.Drawing.Point(89, 178);
            this.txbSqlServerPassword.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.txbSqlServerPassword.Name = "txbSqlServerPassword";
            this.txbSqlServerPassword.Size = new System.Drawing.Size(170, 19);
            this.txbSqlServerPassword.TabIndex = 3;
            this.txbSqlServerPassword.UseSystemPasswordChar = true;
            this.txbSqlServerPassword.TextChanged += new System.EventHandler(this.txbSqlServerPassword_TextChanged);
            // 
            // InformationLabel
            // 
            this.InformationLabel.AutoSize = true;
            this.InformationLabel.Location = new System.Drawing.Point(23, 203);
            this.InformationLabel.Name = "InformationLabel";
            this.InformationLabel.Size = new System.Drawing.Size(0, 12);
            this.InformationLabel.TabIndex = 14;
            this.InformationLabel.Click += new System.EventHandler(this.label4_Click);
            // 
            // ConfigDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(4F, 10F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.InformationLabel);
            this.Controls.Add(this.txbSqlServerPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSqlServerPassword);
            this.Controls.Add(this.AuthMode);
            this.Controls.Add(this.txbSqlServerUsername);
            this.Controls.Add(this.txtSqlServerUsername);
            this.Controls.Add(this.LstLocalServer);
            this.Controls.Add(this.LstDistServer);
            this.Controls.Add(this.lstErrors);
            this.Controls.Add(this.btnConnectionTest);
            this.Controls.Add(this.txbDatabasename);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbServername);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConfigDB";
            this.Size = new System.Drawing.Size(337, 219);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbServername;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbDatabasename;
        private System.Windows.Forms.Button btnConnectionTest;
        private System.Windows.Forms.ListBox lstErrors;
        private System.Windows.Forms.Button LstDistServer;
        private System.Windows.Forms.Button LstLocalServer;
        private System.Windows.Forms.ComboBox AuthMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label txtSqlServerUsername;
        private System.Windows.Forms.TextBox txbSqlServerUsername;
        private System.Windows.Forms.Label txtSqlServerPassword;
        private System.Windows.Forms.TextBox txbSqlServerPassword;
        private System.Windows.Forms.Label InformationLabel;
    }
}
