using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LawFormsCs.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: each test starts from an empty Profiles folder.
    /// </summary>
    public class FormsTests : System.IDisposable
    {
        static readonly string Profiles = Path.Combine(Application.StartupPath, "Profiles");

        public FormsTests()
        {
            if (Directory.Exists(Profiles))
            {
                Directory.Delete(Profiles, true);
            }
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }

        static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        static void Type(Form form, string textBox, string text)
        {
            form.Controls[textBox].Text = text;
        }

        static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        static DataRow ReadRow(string file, string table)
        {
            Users users = new Users();
            users.ReadXml(Path.Combine(Profiles, file));
            return users.Tables[table].Rows[0];
        }

        static Dashboard CreateUser()
        {
            Dashboard dashboard = new Dashboard();
            dashboard.Show();
            Type(dashboard, "tbUsername", "ann");
            Type(dashboard, "tbName", "Ann Lee");
            Type(dashboard, "tbAddress", "1 Main St");
            Type(dashboard, "tbCity", "Austin");
            Type(dashboard, "tbState", "TX");
            Type(dashboard, "tbZipcode", "78701");
            Type(dashboard, "tbTelephoneNumber", "555-1234");
            Click(dashboard, "bCreateUser");
            return dashboard;
        }

        static UserForm OpenUser()
        {
            Dashboard dashboard = CreateUser();
            ((ListBox)dashboard.Controls["lbUsers"]).SelectedIndex = 0;
            Click(dashboard, "bOpenUser");
            return Open<UserForm>();
        }

        static AddNewClientForm AddClient(UserForm userForm, string plaintiff, string defendant)
        {
            Click(userForm, "bAddNewClient");
            AddNewClientForm dialog = Open<AddNewClientForm>();
            Type(dialog, "tbPlaintiff", plaintiff);
            Type(dialog, "tbDefendant", defendant);
            Click(dialog, "bCreateClient");
            return dialog;
        }

        [Fact]
        public void DashboardCreatesListsAndOpensUsers()
        {
            Dashboard dashboard = CreateUser();
            ListBox lbUsers = (ListBox)dashboard.Controls["lbUsers"];
            Assert.Equal(new object[] { "ann" }, lbUsers.Items.Cast<object>());
            DataRow user = ReadRow(@"ann\XMLUser.xml", "User");
            Assert.Equal("ann|Ann Lee|1 Main St|Austin|TX|78701|555-1234", string.Join("|", user.ItemArray));

            Type(dashboard, "tbName", "Someone Else");
            Click(dashboard, "bCreateUser");
            Assert.Equal("Ann Lee", ReadRow(@"ann\XMLUser.xml", "User")["Name"]);
            Assert.Single(lbUsers.Items);

            Click(dashboard, "bOpenUser");
            Assert.Null(Open<UserForm>());
            lbUsers.SelectedIndex = 0;
            Click(dashboard, "bOpenUser");
            Assert.Equal("ann", Open<UserForm>().Text);
        }

        [Fact]
        public void AddNewClientCreatesTheCaseOnce()
        {
            UserForm userForm = OpenUser();
            AddNewClientForm dialog = AddClient(userForm, "Smith", "Jones");
            Assert.True(dialog.IsDisposed);
            DataRow client = ReadRow(@"ann\SmithvJones\XMLUser.xml", "Clients");
            Assert.Equal("Smith", client["Plaintiff"]);
            Assert.Equal("Jones", client["Defendant"]);
            TreeView tvClient = (TreeView)userForm.Controls["tvClient"];
            Assert.Equal("SmithvJones", tvClient.Nodes[0].Text);
            Assert.Equal("XMLUser.xml", tvClient.Nodes[0].Nodes[0].Text);

            File.Delete(Path.Combine(Profiles, @"ann\SmithvJones\XMLUser.xml"));
            dialog = AddClient(userForm, "Smith", "Jones");
            Assert.False(dialog.IsDisposed);
            Assert.False(File.Exists(Path.Combine(Profiles, @"ann\SmithvJones\XMLUser.xml")));

            // A case folder whose name holds a dot is no file: double-clicking it opens nothing.
            AddClient(userForm, "Smith Jr.", "Jones");
            TreeNode dotted = tvClient.Nodes.Cast<TreeNode>().Single(n => n.Text == "Smith Jr.vJones");
            typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tvClient, new object[] { new TreeNodeMouseClickEventArgs(dotted, MouseButtons.Left, 2, 0, 0) });
        }

        [Fact]
        public void AddSubNodeAddsUnderTheSelectedNodeOnly()
        {
            UserForm userForm = OpenUser();
            AddClient(userForm, "Smith", "Jones");
            TreeView tvClient = (TreeView)userForm.Controls["tvClient"];
            tvClient.SelectedNode = null;
            Click(userForm, "bSubNode");
            Assert.Single(tvClient.Nodes[0].Nodes);

            tvClient.SelectedNode = tvClient.Nodes[0];
            Click(userForm, "bSubNode");
            Assert.Equal(new[] { "XMLUser.xml", "asdf" }, tvClient.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void AddFormsToClientCopiesTheTemplatesAndFillsTheAffidavit()
        {
            UserForm userForm = OpenUser();
            AddClient(userForm, "Smith", "Jones");
            TreeView tvClient = (TreeView)userForm.Controls["tvClient"];
            tvClient.SelectedNode = null;
            Click(userForm, "bAddFormToClient");
            Assert.Null(Open<AddFormsForm>());

            tvClient.SelectedNode = tvClient.Nodes[0];
            Click(userForm, "bAddFormToClient");
            AddFormsForm addForms = Open<AddFormsForm>();
            ListBox lbForms = (ListBox)addForms.Controls["lbForms"];
            lbForms.SetSelected(0, true);
            lbForms.SetSelected(1, true);
            Click(addForms, "bAddFormsToClient");

            string affidavit = "Affidavit of Plaintiff (for Uncontested Divorce) (Form Only).pdf";
            Assert.Equal(new[] { affidavit, "Summons.pdf", "XMLUser.xml" },
                tvClient.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n, System.StringComparer.Ordinal));
            AcroFields fields = new PdfReader(Path.Combine(Profiles, @"ann\SmithvJones\" + affidavit)).AcroFields;
            Assert.Equal("Smith|Jones|Ann Lee|1 Main St|Austin,TX,78701|555-1234|Yes|Yes",
                string.Join("|", new[] { "PLAINTIFF", "DEFENDANT", "Name", "Address", "1", "Telephone Number", "Check Box278", "Check Box281" }.Select(fields.GetField)));
            AcroFields summons = new PdfReader(Path.Combine(Profiles, @"ann\SmithvJones\Summons.pdf")).AcroFields;
            Assert.Equal("", summons.GetField("PLAINTIFF") + summons.GetField("DEFENDANT"));
        }
    }
}
