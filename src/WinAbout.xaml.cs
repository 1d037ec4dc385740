/*
 * Shows an About window whose texts come from the localized resources and from the running
 * assembly's file version data. Captions fills the labels once, at construction. The register
 * button opens the registration dialog and, only when that dialog reports success, refreshes the
 * registration labels with the same rules Captions uses.
 */
using QuestionBank.Class;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;

namespace QuestionBank
{
    /// <summary>
    /// Interaction logic for WinAbout.xaml
    /// </summary>
    public partial class WinAbout : Window
    {
        public WinAbout()
        {
            InitializeComponent();
            Captions();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts the link's URI as a process so the system opens it, and marks the event
            // handled so navigation stops here.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            WinRegister winRegister = new WinRegister();
            winRegister.ShowDialog();

            // DialogResult is nullable, so a cancelled or closed dialog leaves the labels
            // unchanged.
            if (winRegister.DialogResult == true)
            {
                lblRegUser.Text = App.IsRegister ? Languages.Resource.registeredUser : Languages.Resource.unregisteredUser;
                lblRegName.Text = App.IsRegister ? ClsRegister.GetSettingRegName() : "";
            }
        }

        private void Captions()
        {
            // The arguments are swapped so the about text comes first; for example, "About" and
            // "QB" give "About QB".
            Title = string.Format("{1} {0}", Languages.Resource.appName, Languages.Resource.about);

            labelAppName.Text = Languages.Resource.appName;
            btnClose.Content = Languages.Resource.close;

            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo x = FileVersionInfo.GetVersionInfo(assembly.Location);

            labelVersiyon.Text = string.Format("Version {0}", x.FileVersion);
            labelCopyright.Text = string.Format("{0}", x.LegalCopyright);

            txtDescription.Text = Languages.Resource.appDesc;

            btnRegister.Content = Languages.Resource.register;
            lblRegUser.Text = App.IsRegister ? Languages.Resource.registeredUser : Languages.Resource.unregisteredUser;
            lblRegName.Text = App.IsRegister ? ClsRegister.GetSettingRegName() : "";
        }
    }
}
