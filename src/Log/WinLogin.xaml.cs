/*
 * Login dialog that shows localized captions and polls its fields every half second, enabling OK
 * only when both the user name and the password are longer than four characters. Pressing OK
 * closes the window with a true DialogResult for the caller of ShowDialog to read.
 */
using System;
using System.Data;
using System.Windows;

namespace QuestionBank.Log
{
    /// <summary>
    /// WinLogin.xaml etkileşim mantığı
    /// </summary>
    public partial class WinLogin : Window
    {
        public DataTable dataTable1;

        public WinLogin()
        {
            InitializeComponent();
            // This DispatcherTimer constructor starts the timer at once, and the Closed handler
            // stops it so polling ends with the window.
            TusKontrol();
            Captions();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #region ItemClick

        private void TusKontrol()
        {
            System.Windows.Threading.DispatcherTimer _timer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(500),
                System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                (s, e) => { DegisimKontrol(); },
                Application.Current.Dispatcher);
            Closed += (s, e) => _timer.Stop();
        }

        private void DegisimKontrol()
        {
            // Five characters in each box enable OK, while four in either keep it disabled.
            btnOK.IsEnabled = (txtUser.Text.Length > 4 && txtPass.Password.Length > 4);
        }

        #endregion ItemClick

        private void Captions()
        {
            this.Title = Languages.Resource.signin;
            tbUser.Text = Languages.Resource.user;
            tbPass.Text = Languages.Resource.password;
            btnOK.Content = Languages.Resource.ok;
            btnCancel.Content = Languages.Resource.cancel;
            tbExp.Text = Languages.Resource.msg_signin;
        }
    }
}
