/*
 * Main window for one user: lists that user's case folders under Profiles as tree nodes, each with
 * its files as children, and opens a file when its node is double-clicked. Its buttons open
 * AddNewClientForm and AddFormsForm, which read the public name and userRow fields and call
 * upDateTreeView back when they finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LawFormsCs
{
    public class UserForm : Form
    {
        /// <summary>
        /// Username taken from the row; used as the profile folder name and read by the child
        /// dialogs.
        /// </summary>
        public string name;
        public DataRow userRow;
        #region Css
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeView tvClient;
        private Label label1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private Button bAddNewClient;
        private Button bSubNode;
        private Button bAddFormToClient;
        #endregion

        public UserForm(DataRow userRow)
        {
            InitializeComponent();
            this.userRow = userRow;
            name = userRow["Username"].ToString();
            Text = name;
            // The tree is built at construction, so Profiles\<username> must already exist or
            // GetDirectories throws.
            upDateTreeView();
        }

        private void UserForm_Load(object sender, EventArgs e)
        {
            
        }

        private void tvClient_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Only a child node whose text contains a dot is treated as a file. The parent
                // node's text is taken as the case folder when the path is rebuilt.
                if (e.Node.Parent != null && e.Node.Text.Contains("."))
                {

                    System.Diagnostics.Debug.Write(e.Node.Parent.Text);
                    System.Diagnostics.Process.Start(@Application.StartupPath + "\\Profiles\\" + userRow["Username"] + "\\" + e.Node.Parent.Text + "\\" + e.Node.Text);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Process.Start raises Win32Exception when the path can't be opened; other
                // exception types are not caught here.
                MessageBox.Show("File not found.");
            }
        }

        private void bAddNewClient_Click(object sender, EventArgs e)
        {
            AddNewClientForm anc = new AddNewClientForm(this);
            anc.Show();
        }

        private void bSubNode_Click(object sender, EventArgs e)
        {
            if(tvClient.SelectedNode != null)
            {
                // Adds a node with fixed text to the tree only; nothing is created on disk, and
                // the next upDateTreeView clears it.
                tvClient.SelectedNode.Nodes.Add("asdf");
                tvClient.ExpandAll();
            }
           
        }

        public void upDateTreeView()
        {
            // Rebuilds from scratch with two levels only: case folders as roots and their direct
            // files as children; nested folders are not listed.
            tvClient.Nodes.Clear();
            String directory = Application.StartupPath + @"\Profiles\" + name;
            var dirs = Directory.GetDirectories(directory);
            foreach (var dir in dirs)
            {
                // Stripping the parent path plus one separator leaves the bare folder or file
                // name, from which the double-click handler and AddFormsForm rebuild paths.
                TreeNode tn = tvClient.Nodes.Add(dir.Remove(0, directory.Length + 1));
                string[] files = Directory.GetFiles(dir);
                foreach (var file in files)
                {
                    tn.Nodes.Add(file.Remove(0, dir.Length + 1));
                }
            }
        }

        private void bAddFormToClient_Click(object sender, EventArgs e)
        {
            if (tvClient.SelectedNode == null)
            {
                return;
            }
            // Any selected node is passed, including a file node; AddFormsForm treats its text as
            // the case folder name.
            AddFormsForm afc = new AddFormsForm(tvClient.SelectedNode, this, userRow);
            afc.Show();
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
            this.tvClient = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bAddNewClient = new System.Windows.Forms.Button();
            this.bSubNode = new System.Windows.Forms.Button();
            this.bAddFormToClient = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvClient
            // 
            this.tvClient.Location = new System.Drawing.Point(12, 51);
            this.tvClient.Name = "tvClient";
            this.tvClient.Size = new System.Drawing.Size(193, 515);
            this.tvClient.TabIndex = 0;
            this.tvClient.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvClient_NodeMouseDoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Client Forms";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.optionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(729, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "File";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // bAddNewClient
            // 
            this.bAddNewClient.Location = new System.Drawing.Point(211, 51);
            this.bAddNewClient.Name = "bAddNewClient";
            this.bAddNewClient.Size = new System.Drawing.Size(136, 23);
            this.bAddNewClient.TabIndex = 3;
            this.bAddNewClient.Text = "Add New Client";
            this.bAddNewClient.UseVisualStyleBackColor = true;
            this.bAddNewClient.Click += new System.EventHandler(this.bAddNewClient_Click);
            // 
            // bSubNode
            // 
            this.bSubNode.Location = new System.Drawing.Point(212, 81);
            this.bSubNode.Name = "bSubNode";
            this.bSubNode.Size = new System.Drawing.Size(135, 23);
            this.bSubNode.TabIndex = 4;
            this.bSubNode.Text = "Add Sub Node";
            this.bSubNode.UseVisualStyleBackColor = true;
            this.bSubNode.Click += new System.EventHandler(this.bSubNode_Click);
            // 
            // bAddFormToClient
            // 
            this.bAddFormToClient.Location = new System.Drawing.Point(211, 110);
            this.bAddFormToClient.Name = "bAddFormToClient";
            this.bAddFormToClient.Size = new System.Drawing.Size(136, 23);
            this.bAddFormToClient.TabIndex = 5;
            this.bAddFormToClient.Text = "Add Form To Client";
            this.bAddFormToClient.UseVisualStyleBackColor = true;
            this.bAddFormToClient.Click += new System.EventHandler(this.bAddFormToClient_Click);
            // 
            // UserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 578);
            this.Controls.Add(this.bAddFormToClient);
            this.Controls.Add(this.bSubNode);
            this.Controls.Add(this.bAddNewClient);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tvClient);
            this.Controls.Add(this.menuStrip1);
            this.Name = "UserForm";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.UserForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
