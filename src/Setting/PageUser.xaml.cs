/*
 * Lists the users stored in tbUser and lets the page add, edit and delete them through the WinUser
 * dialog and clsUser. Each list item carries the user's id in its Tag, which edit and delete parse
 * back to find the record. After any successful change the list is rebuilt from the database. A
 * timer enables the Edit and Delete buttons only while a user is selected.
 */
using QuestionBank.Languages;
using QuestionBank.Class;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QuestionBank.Setting {
    /// <summary>
    /// Interaction logic for PageUser.xaml
    /// </summary>
    public partial class PageUser : Page {
        public PageUser() {
            InitializeComponent();
            TusKontrol();
            Captions();
            Listele();
        }

        /// <summary>
        /// One handler serves all three buttons and picks the action by the button's Name. Any
        /// other name does nothing.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e) {
            var btn = (Button)sender;
            switch (btn.Name) {
                case "btnAdd":
                    OpenAdd();
                    break;
                case "btnEdit":
                    OpenEdit();
                    break;
                case "btnDelete":
                    Delete();
                    break;
            }
        }

        void Captions() {
            btnAdd.Content = Resource.add;
            btnEdit.Content = Resource.edit;
            btnDelete.Content = Resource.delete;
        }

        void TusKontrol() {
            // Checks the selection every 500 ms at idle priority instead of handling selection
            // events. The timer starts when the page is loaded and stops when it is unloaded.
            DispatcherTimer timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, (s, e) => DegisimKontrol(), Application.Current.Dispatcher);
            Unloaded += (s, e) => timer.Stop();
            Loaded += (s, e) => timer.Start();
        }

        private void DegisimKontrol() {
            btnEdit.IsEnabled = lstUsers.SelectedItems.Count == 0 ? false : true;
            btnDelete.IsEnabled = lstUsers.SelectedItems.Count == 0 ? false : true;
        }

        /// <summary>
        /// The list is cleared first, so calling this again after a change does not add duplicates.
        /// </summary>
        void Listele() {
            var db = new Database();
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = db.GetDataTable("tbUser");
            lstUsers.Items.Clear();
            ListBoxItem li;
            foreach (System.Data.DataRow dr in dt.Rows) {
                li = new ListBoxItem();
                li.Content = dr["name"].ToString();
                // The id is kept as text, and OpenEdit and Delete read it back with int.Parse.
                li.Tag = dr["id"].ToString();
                lstUsers.Items.Add(li);
            }
        }

        void OpenAdd() {
            WinUser frm = new WinUser();
            frm.ShowDialog();
            // The text boxes are read after the dialog closes. The list reloads only when Save
            // reports success.
            if(frm.DialogResult == true) {
                var user = new clsUser();
                user.Name = frm.txtName.Text;
                user.UserName = frm.txtUser.Text;
                user.Pass = frm.txtPass.Text;
                if (user.Save()) { Listele(); }
            }

        }
        void OpenEdit() {
            var li = lstUsers.SelectedItem as ListBoxItem;
            // With no selection nothing happens.
            if (li == null) return;
            var user = new clsUser();
            user.Id = int.Parse(li.Tag.ToString());
            // The record is loaded by Id so the dialog opens with the current name, user name and
            // password.
            user.GetUser();
            WinUser frm = new WinUser();
            frm.txtName.Text = user.Name;
            frm.txtUser.Text = user.UserName;
            frm.txtPass.Text = user.Pass;
            frm.ShowDialog();
            if (frm.DialogResult == true) {
                user.Name = frm.txtName.Text;
                user.UserName = frm.txtUser.Text;
                user.Pass = frm.txtPass.Text;
                if (user.Update()) { Listele(); }
            }
        }

        void Delete() {
            var li = lstUsers.SelectedItem as ListBoxItem;
            if (li == null) return;
            // The prompt shows the user's name above the confirmation text. The list is reloaded
            // after Delete whatever that call returns.
            if (MessageBox.Show(li.Content?.ToString() + "\n" + Resource.delete_dialog, Resource.appName, MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                var user = new clsUser();
                user.Id = int.Parse(li.Tag.ToString());
                user.Delete();
                Listele();
            }
        }
    }
}
