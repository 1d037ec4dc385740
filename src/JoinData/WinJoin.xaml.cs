/*
 * Merges users, categories and questions from another Access .mdb file into the current database.
 * Browse puts the chosen file path in txtOrigin. A dispatcher timer polls the path at idle
 * priority, so OK is enabled only while the path is non-empty. OK runs Join, which copies the rows
 * the current database lacks and then closes the window with a true result.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuestionBank.Class;
using QuestionBank.Languages;

namespace QuestionBank.JoinData
{
    /// <summary>
    /// Interaction logic for WinJoin.xaml
    /// </summary>
    public partial class WinJoin : Window
    {
        public WinJoin()
        {
            InitializeComponent();
            Captions();
            TusKontrol();
        }

        /// <summary>
        /// Both buttons share this handler and are told apart by Name. Any other name does nothing
        /// here.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                case "btnBrowse": Browse(); break;
                case "btnOK": Join(); break;
            }
        }

        private void Captions()
        {
            tbOrigin.Text = Resource.origin;
            btnOK.Content = Resource.ok;
            btnCancel.Content = Resource.cancel;
        }

        private void TusKontrol()
        {
            // This DispatcherTimer constructor starts the timer at once, so DegisimKontrol runs
            // about every 500 ms whenever the application is idle.
            var dispatcherTimer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(500), System.Windows.Threading.DispatcherPriority.ApplicationIdle, (s, e) => DegisimKontrol(), Application.Current.Dispatcher);
            // Without this Stop, the timer would keep firing after the window closes and keep
            // touching its controls.
            Closed += (s, e) => dispatcherTimer.Stop();
        }

        private void DegisimKontrol()
        {
            btnOK.IsEnabled = txtOrigin.Text != "";
        }

        private void Browse()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "Microsoft Access Database (*.mdb)|*.mdb";
            dialog.DefaultExt = ".mdb";
            if (dialog.ShowDialog() == true)
            {
                txtOrigin.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Users first, then categories, so that SaveQuestion finds them by name when it maps a
        /// question's ids. Rows this database already holds are left out.
        /// </summary>
        private void Join()
        {
            using (new WaitCursor())
            {
                clsJoinData join = new clsJoinData();
                // The source connection string is the OLE DB prefix from App followed by the
                // chosen file path.
                join.originStr = App.strOle + txtOrigin.Text;
                Database db = new Database();

                foreach (DataRow row in join.GetDataTable(join.originStr, "tbUser").Rows)
                {
                    // A user counts as already held only when both userName and pass match, so the
                    // same name with another password is saved as a new user.
                    bool held = db.GetDataTable("tbUser").AsEnumerable().Any(r => r.Field<string>("userName") == row.Field<string>("userName")
                    && r.Field<string>("pass") == row.Field<string>("pass"));
                    if (!held) join.SaveUser(row);
                }
                foreach (DataRow row in join.GetDataTable(join.originStr, "tbCat").Rows)
                {
                    // A zero id is taken to mean no category of that name exists yet.
                    if (db.GetId("tbCat", "name", row.Field<string>("name")) == 0) join.SaveCat(row);
                }
                foreach (DataRow row in join.GetDataTableNotNull(join.originStr, "tbQues", "question").Rows)
                {
                    // Questions are matched by their exact text, so one whose wording differs is
                    // added as new.
                    if (db.GetId("tbQues", "question", row.Field<string>("question")) == 0) join.SaveQuestion(row);
                }
            }
            // This runs after the using block, so the wait cursor is already restored before the
            // window closes.
            DialogResult = true;
            Close();
        }
    }
}
