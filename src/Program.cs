using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LawFormsCs
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Dashboard is the first window; the application ends when it closes.
            Application.Run(new Dashboard());
        }
    }
}
