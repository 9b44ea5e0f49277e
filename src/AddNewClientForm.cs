/*
 * Collects a plaintiff and defendant name and creates a case folder for them under the current
 * user's profile, saving the two names as that case's XMLUser.xml. The profile name comes from the
 * owning UserForm, whose tree is rebuilt once the case is saved.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace LawFormsCs
{
    public class AddNewClientForm : Form
    {
        private UserForm parentForm;
        private string name;
        #region Css
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox tbPlaintiff;
        private TextBox tbDefendant;
        private Button bCreateClient;
        #endregion
        public AddNewClientForm(UserForm parentForm)
        {
            InitializeComponent();
            this.parentForm = parentForm;
            // The user name is copied once here; it becomes the profile folder name in every path
            // built below.
            name = parentForm.name;
            Text = "Add New Client To " + name;
        }

        private void bCreateClient_Click(object sender, EventArgs e)
        {
            if(!Directory.Exists(Application.StartupPath + @"\Profiles"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\Profiles");
            }
            if(!Directory.Exists(Application.StartupPath + @"\Profiles\" + name))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\Profiles\" + name);
            }
            //Create Folder
            if(!Directory.Exists(Application.StartupPath + @"\Profiles\" + name + @"\" + tbPlaintiff.Text+"v"+tbDefendant.Text))
            {
                // The case folder is named plaintiff, "v", defendant with no spaces, so "A" and
                // "B" give "AvB". When that folder already exists nothing is written and the
                // dialog stays open.
                Directory.CreateDirectory(Application.StartupPath + @"\Profiles\" + name + @"\" + tbPlaintiff.Text + "v" + tbDefendant.Text);

                //Save to XML
                Users users = new Users();
                DataTable clients = users.Tables["Clients"];
                
                DataRow newClient = clients.NewRow();
                newClient["Plaintiff"] = tbPlaintiff.Text;
                newClient["Defendant"] = tbDefendant.Text;
                clients.Rows.Add(newClient);
                // Only the Clients table is written, holding one row, which AddFormsForm later
                // reads back as Rows[0].
                clients.WriteXml(Application.StartupPath + @"\Profiles\" + name + @"\" + tbPlaintiff.Text + "v" + tbDefendant.Text + @"\XMLUser.xml");
                parentForm.upDateTreeView();
                this.Close();
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPlaintiff = new System.Windows.Forms.TextBox();
            this.tbDefendant = new System.Windows.Forms.TextBox();
            this.bCreateClient = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Plaintiff";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Defendant";
            // 
            // tbPlaintiff
            // 
            this.tbPlaintiff.Location = new System.Drawing.Point(102, 28);
            this.tbPlaintiff.Name = "tbPlaintiff";
            this.tbPlaintiff.Size = new System.Drawing.Size(305, 20);
            this.tbPlaintiff.TabIndex = 2;
            // 
            // tbDefendant
            // 
            this.tbDefendant.Location = new System.Drawing.Point(102, 54);
            this.tbDefendant.Name = "tbDefendant";
            this.tbDefendant.Size = new System.Drawing.Size(305, 20);
            this.tbDefendant.TabIndex = 3;
            // 
            // bCreateClient
            // 
            this.bCreateClient.Location = new System.Drawing.Point(173, 85);
            this.bCreateClient.Name = "bCreateClient";
            this.bCreateClient.Size = new System.Drawing.Size(75, 23);
            this.bCreateClient.TabIndex = 4;
            this.bCreateClient.Text = "Create Client";
            this.bCreateClient.UseVisualStyleBackColor = true;
            this.bCreateClient.Click += new System.EventHandler(this.bCreateClient_Click);
            // 
            // AddNewClientForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 120);
            this.Controls.Add(this.bCreateClient);
            this.Controls.Add(this.tbDefendant);
            this.Controls.Add(this.tbPlaintiff);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "AddNewClientForm";
            this.Text = "Add New Client";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
