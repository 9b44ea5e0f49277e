using System.Data;

namespace LawFormsCs
{
    /// <summary>
    /// The program's data. "User" holds one user's details, saved as Profiles\&lt;Username&gt;\XMLUser.xml;
    /// "Clients" holds one case's parties, saved as XMLUser.xml in the case folder.
    /// </summary>
    public class Users : DataSet
    {
        public Users()
        {
            DataSetName = "Users";
            DataTable user = Tables.Add("User");
            foreach (string column in new string[] { "Username", "Name", "Address", "City", "State", "Zipcode", "Telephone_Number" })
            {
                user.Columns.Add(column);
            }
            DataTable clients = Tables.Add("Clients");
            clients.Columns.Add("Plaintiff");
            clients.Columns.Add("Defendant");
        }
    }
}
