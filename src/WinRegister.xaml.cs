/*
 * Collects a name, an e-mail and a key split across four five-character boxes, and enables OK only
 * when the name is long enough and all 20 key characters are present. It then awaits
 * ClsRegister.Register. Success sets App.IsRegister, collapses the main window's buy button and
 * closes with DialogResult true. Each failure reselects the key, and the third failure closes the
 * window.
 */
namespace QuestionBank
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    using System.Diagnostics;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for WinRegister.xaml
    /// </summary>
    public partial class WinRegister : Window
    {
        /// <summary>
        /// Counts failed registration attempts in this window instance only.
        /// </summary>
        int tryCount = 0;
        public WinRegister()
        {
            InitializeComponent();
            Captions();
            TusKontrol();
        }

        private async void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Joins the boxes with hyphens, for example "AAAAA-BBBBB-CCCCC-DDDDD", 23 characters
            // in all; Trim removes only leading and trailing whitespace.
            string appKey = Alan1.Text + "-" + Alan2.Text + "-" + Alan3.Text + "-" + Alan4.Text;
            // The wait cursor is disposed only after the awaited Register call and the message box
            // have finished.
            using (new Class.WaitCursor())
            {
                Class.ClsRegister cls = new Class.ClsRegister();
                bool IsRegister = await cls.Register(txtName.Text, txtEmail.Text, appKey.Trim(), "qbank1");
                if (IsRegister)
                {
                    App.IsRegister = true;
                    MessageBox.Show(Languages.Resource.passOk, "Evrelor Software", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    MainWindow mainWin = (MainWindow)App.Current.MainWindow;
                    mainWin.btnBuy.Visibility = Visibility.Collapsed;
                    DialogResult = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(Languages.Resource.passWrong);
                    // Selects up to five characters in each box, so the key can be retyped over
                    // the old text.
                    Alan1.Select(0, 5);
                    Alan2.Select(0, 5);
                    Alan3.Select(0, 5);
                    Alan4.Select(0, 5);
                    Alan1.Focus();
                    tryCount = tryCount + 1;
                    // On the third failure the window closes without DialogResult being set to
                    // true.
                    if (tryCount == 3)
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Moves focus forward as soon as a box holds five characters, and from the last box to OK.
        /// </summary>
        private void Alan_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (textBox.Text.Length == 5)
            {
                switch (textBox.Name)
                {
                    case "Alan1":
                        Alan2.Focus();
                        break;
                    case "Alan2":
                        Alan3.Focus();
                        break;
                    case "Alan3":
                        Alan4.Focus();
                        break;
                    case "Alan4":
                        btnOK.Focus();
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the link's absolute URI through the shell; setting Handled stops the window's own
        /// navigation.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void Captions()
        {
            lblOnline.Text = Languages.Resource.onlineRegister;
            lblEmail.Text = Languages.Resource.email;
            lblPassword.Text = Languages.Resource.password;
            lblName.Text = Languages.Resource.nameSurname;
            Title = Languages.Resource.register;
            btnOK.Content = Languages.Resource.ok;
            btnCancel.Content = Languages.Resource.cancel;
        }

        /// <summary>
        /// This DispatcherTimer constructor starts the timer, which calls DegisimKontrol about
        /// every 500 ms at idle priority.
        /// </summary>
        private void TusKontrol()
        {
            DispatcherTimer dt = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, (s, e) => { DegisimKontrol(); }, Application.Current.Dispatcher);
        }

        private void DegisimKontrol()
        {
            string alan = Alan1.Text + Alan2.Text + Alan3.Text + Alan4.Text;
            // A name needs at least 5 characters, so "Anna" keeps OK disabled, and the four boxes
            // together must hold exactly 20 characters.
            btnOK.IsEnabled = (txtName.Text.Length > 4 && alan.Length == 20) ? true : false;
        }
    }
}
