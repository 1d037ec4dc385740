/*
 * Sets the application-wide static data folder, database file name and OLE DB connection string
 * when the application object is constructed, then creates a CreateDatabase object. Other windows
 * read and write these static fields, such as userId and IsRegister, as shared state.
 */
namespace QuestionBank
{
    using System;
    using System.Windows;
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static string dataPath { get; set; }
        public static string dataName { get; set; }
        public static string ProgramData { get; set; }
        public static string strOleConn { get; set; }
        public static string strOle { get; set; }
        public static string dataExten { get; set; }
        /// <summary>
        /// Stays 0 until MainWindow.LoginOpen matches a user row and stores that row's id.
        /// </summary>
        public static int userId = 0;
        public static int authority = -1;
        public static bool IsRegister { get; internal set; }
        public App()
        {
            dataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Mepro\QuestionBank\Data\";
            dataName = "QuesBank";
            ProgramData = "QuesBank.mdb";
            strOle = "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Engine Type=5;Data Source=";
            // The data source is dataPath joined with ProgramData, so the connection string ends
            // in \Data\QuesBank.mdb under the local application data folder.
            strOleConn = strOle + dataPath + ProgramData;
            dataExten = "mdb";

            // Created only after every path and connection field above has been assigned.
            Class.CreateDatabase create = new Class.CreateDatabase();
        }
    }
}
