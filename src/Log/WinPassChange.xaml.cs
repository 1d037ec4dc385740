/*
 * Password-change dialog that checks its three password boxes every half second and enables OK
 * only for an acceptable change. Pressing OK closes it with a true DialogResult. Captions come
 * from the localized resources, and the title reuses the sign-in text.
 */
using System;
using System.Windows;

namespace QuestionBank.Log
{
    /// <summary>
    /// WinPassChange.xaml etkileşim mantığı
    /// </summary>
    public partial class WinPassChange : Window
    {
        public WinPassChange()
        {
            InitializeComponent();
            Captions();
            TusKontrol();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #region ItemClick

        private void TusKontrol()
        {
            // The timer starts as soon as it is constructed. The Closed handler stops it so the
            // check does not keep running after the window is gone.
            System.Windows.Threading.DispatcherTimer _timer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(500),
                System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                (s, e) => { DegisimKontrol(); },
                Application.Current.Dispatcher);
            Closed += (s, e) => _timer.Stop();
        }

        private void DegisimKontrol()
        {
            // All four conditions must hold. For example, an old password abcde with abcdef typed
            // twice enables OK, while abcde typed twice as the new password does not, because it
            // matches the old one.
            btnOK.IsEnabled = (
                              txtOldPass.Password.Length > 4 &&
                              txtPass1.Password.Length > 4 &&
                              txtPass1.Password == txtPass2.Password &&
                              txtOldPass.Password != txtPass1.Password);
        }

        #endregion ItemClick

        private void Captions()
        {
            this.Title = Languages.Resource.signin;
            tbOldPass.Text = Languages.Resource.oldPass;
            tbPass1.Text = Languages.Resource.newPass;
            tbPass2.Text = Languages.Resource.newPass;
            btnOK.Content = Languages.Resource.ok;
            btnCancel.Content = Languages.Resource.cancel;
            tbExp.Text = Languages.Resource.changePass;
        }
    }
}
