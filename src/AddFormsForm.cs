/*
 * Lets the user pick PDF templates from the divorce-forms folder and writes each one into the
 * selected case folder of the user's profile, stamping it with iTextSharp on the way. The
 * constructor loads the case's client row from that folder's XMLUser.xml and fills the list box
 * with one LawForm per PDF. The button handler writes each selected template, fills known fields
 * for one affidavit template from the client and user rows, then has the owning UserForm rebuild
 * its tree and closes.
 */
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace LawFormsCs
{
    public class AddFormsForm : Form
    {
        #region Css
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListBox lbForms;
        private Button bAddFormsToClient;
        #endregion
        /// <summary>
        /// Pairs a template's bare file name with its full path; the path is held as object and
        /// cast back to string when the PDF is read.
        /// </summary>
        public class LawForm
        {
            private string name;
            private Object form;
            public LawForm(String name, Object form)
            {
                this.form = form;
                this.name = name;
            }
            public Object Form
            {
                get
                {
                    return this.form;
                }
            }
            public string Name
            {
                get
                {
                    return this.name;
                }
            }
        }

        private TreeNode selectedNode;
        private UserForm parentForm;
        public DataRow userRow;
        public DataRow clientRow;
        public AddFormsForm(TreeNode selectedNode, UserForm parentForm, DataRow userRow)
        {
            Users users = new Users();
            // The selected node's text must name an existing case folder holding XMLUser.xml with
            // at least one Clients row, or the read or Rows[0] throws.
            users.ReadXml(Application.StartupPath + @"\Profiles\" + userRow["Username"] + @"\" + selectedNode.Text + @"\XMLUser.xml");
            clientRow = users.Tables["Clients"].Rows[0];
            
            this.userRow = userRow;
            this.parentForm = parentForm;
            this.selectedNode = selectedNode;
            InitializeComponent();
            //Load LawForms
            lbForms.Items.Clear();
            string directory = Application.StartupPath + @"\Forms\Divorce Forms Without Children";
            ArrayList lawformsArr = new ArrayList();

            foreach (String file in Directory.GetFiles(directory, "*.pdf"))
            {
                // Removing the directory length plus one strips the folder and its separator, so
                // "...\Divorce Forms Without Children\A.pdf" becomes "A.pdf".
                lawformsArr.Add(new LawForm(file.Remove(0, directory.Length + 1), file));
            }
            lbForms.DataSource = lawformsArr;
            lbForms.DisplayMember = "name";
            lbForms.ValueMember = "form";
        }

        private void bAddFormsToClient_Click(object sender, EventArgs e)
        {
            foreach (LawForm form in lbForms.SelectedItems)
            {
                File.Copy(form.Form.ToString(),
                    Application.StartupPath + @"\Profiles\" + parentForm.name + @"\" + this.selectedNode.Text + @"\" + form.Name,
                    true);
                //Stamp the form
                PdfReader reader = new PdfReader((String)form.Form);
                // The stamper reads the untouched template and writes to the same destination the
                // copy just made, with FileMode.Create replacing that file.
                PdfStamper stamper = new PdfStamper(reader, new FileStream(Application.StartupPath + @"\Profiles\" + parentForm.name + @"\" + this.selectedNode.Text + @"\" + form.Name, FileMode.Create));
                AcroFields fields = stamper.AcroFields;

                // Writes every AcroForm field name and its current value to debug output; no field
                // is changed here.
                foreach (KeyValuePair<string,AcroFields.Item> field in fields.Fields)
                {
                    Debug.Write(field.Key + " " + fields.GetField(field.Key) + "\n");
                }

                // Only this template gets fields filled; every other selected PDF is written with
                // its fields as they were. The match is on the full path, so it relies on the same
                // folder string as the constructor.
                if (form.Form.Equals(Path.Combine(Application.StartupPath + @"\Forms\Divorce Forms Without Children", "Affidavit of Plaintiff (for Uncontested Divorce) (Form Only).pdf")))
                {
                    Debug.Write("Got Here");
                    fields.SetField("PLAINTIFF", clientRow["Plaintiff"].ToString());
                    fields.SetField("Name", userRow["Name"].ToString());
                    fields.SetField("Address", userRow["Address"].ToString());
                    // City, state and zip are joined with bare commas, so "X", "Y" and "12345"
                    // give "X,Y,12345".
                    fields.SetField("1", userRow["City"].ToString() + "," +
                        userRow["State"].ToString() + "," +
                        userRow["Zipcode"].ToString());
                    fields.SetField("DEFENDANT", clientRow["Defendant"].ToString());
                    fields.SetField("Check Box278", "Yes");
                    fields.SetField("Check Box281", "Yes");
                    fields.SetField("Telephone Number", userRow["Telephone_Number"].ToString());
                }
                // Closing the stamper writes the finished PDF and comes before closing the reader
                // it draws on.
                stamper.Close();
                reader.Close();
            }
            // Rebuild the owner's tree so the new files show under the case node.
            this.parentForm.upDateTreeView();
            this.Close();
        }

        private void addFormToClient(TreeNode selectedNode, UserForm parentForm)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.lbForms = new System.Windows.Forms.ListBox();
            this.bAddFormsToClient = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbForms
            // 
            this.lbForms.FormattingEnabled = true;
            this.lbForms.HorizontalExtent = 100;
            this.lbForms.Location = new System.Drawing.Point(13, 13);
            this.lbForms.MultiColumn = true;
            this.lbForms.Name = "lbForms";
            this.lbForms.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbForms.Size = new System.Drawing.Size(609, 186);
            this.lbForms.TabIndex = 0;
            // 
            // bAddFormsToClient
            // 
            this.bAddFormsToClient.Location = new System.Drawing.Point(12, 227);
            this.bAddFormsToClient.Name = "bAddFormsToClient";
            this.bAddFormsToClient.Size = new System.Drawing.Size(260, 23);
            this.bAddFormsToClient.TabIndex = 1;
            this.bAddFormsToClient.Text = "Add Forms To Client";
            this.bAddFormsToClient.UseVisualStyleBackColor = true;
            this.bAddFormsToClient.Click += new System.EventHandler(this.bAddFormsToClient_Click);
            // 
            // AddFormsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 262);
            this.Controls.Add(this.bAddFormsToClient);
            this.Controls.Add(this.lbForms);
            this.Name = "AddFormsForm";
            this.Text = "Form3";
            this.ResumeLayout(false);
        }
    }
}
