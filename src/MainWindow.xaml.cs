/*
 * Hosts the application shell. Construction runs Open, which hides the window behind a splash,
 * applies captions, the saved language and the window size, asks for a login, loads PageMain into
 * frame1, checks registration and then shows itself; a periodic backup is started after that.
 * Toolbar buttons open modal dialogs that dim the window while they are open, and changing the
 * language rebuilds the captions and the page. logCount is shared by the login and password-change
 * retry limits, and the App.userId set at login picks the row the password change edits.
 */
namespace QuestionBank
{
    using Class;
    using Languages;
    using Log;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        PageMain pageMain;
        /// <summary>
        /// Counts failed attempts for both LoginOpen and Hyperlink_Click; each path stops once it
        /// reaches 3.
        /// </summary>
        int logCount = 0;

        public MainWindow()
        {
            InitializeComponent();
            Open();

            ClsBackup backup = new ClsBackup();
            backup.PeriodicBackup();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Properties.Settings.Default.winState = WindowState.ToString();
            Properties.Settings.Default.winWidth = Width;
            Properties.Settings.Default.winHeight = Height;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Repeats the password-change dialog until it is cancelled, a new password is saved, the
        /// logged-in user's row is missing, or three attempts fail. For example, after a third
        /// wrong old password logCount is 3 and the loop ends without saving.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            logCount = 0;
            while (true)
            {
                WinPassChange win = new WinPassChange();
                win.ShowDialog();
                if (win.DialogResult == true)
                {
                    string oldPass = win.txtOldPass.Password.ToString();
                    string pass1 = win.txtPass1.Password.ToString();

                    Database dc = new Database();
                    DataTable dt = dc.GetDataTable("tbUser");
                    DataRow dtrow = dt.AsEnumerable().FirstOrDefault(row => row.Field<int>("id") == App.userId);
                    if (dtrow == null) break;

                    if (dtrow.Field<string>("pass") != oldPass)
                    {
                        MessageBox.Show(Resource.msg_incorrectpass);
                        logCount++;
                        if (logCount < 3) continue;
                        else break;
                    }
                    else
                    {
                        // Looks for a row with this user name whose password already equals the
                        // new one; a match counts as a failed attempt, just like a wrong old
                        // password.
                        DataRow dr = dt.AsEnumerable().Where(rv => rv.Field<string>("pass") == pass1 && rv.Field<string>("userName") == tbName.Tag.ToString()).SingleOrDefault<DataRow>();
                        if (dr != null)
                        {
                            MessageBox.Show(Resource.msg_incorrectpass);
                            logCount++;
                            if (logCount < 3) continue;
                            else break;
                        }
                        else
                        {
                            // Passes the table, the current user's id, the column name and the new
                            // password to Database.Update.
                            dc.Update("tbUser", App.userId, "pass", pass1);
                            break;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Dispatches on the button's Name, so the XAML names must match these strings exactly.
        /// btnBuy hands a web address to Process.Start, which opens it with the shell's default
        /// handler.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
             switch (btn.Name)
            {
                case "btnSettings":
                    Setting();
                    break;
                case "btnDatabase":
                    Database();
                    break;
                case "btnBackup":
                    Backup();
                    break;
                case "btnHelp":
                    Help();
                    break;
                case "btnAbout":
                    About();
                    break;
                case "btnBuy":
                    Process.Start("https://www.teltenix.com/QuestionBank");
                    break;
                case "btnExit":
                    Application.Current.Shutdown();
                    break;
            }
        }

        /// <summary>
        /// Like Database, Backup and About, this dims the window to 0.8 only while the dialog is
        /// open, because ShowDialog returns only after the dialog closes.
        /// </summary>
        private void Setting()
        {
            Setting.WinSetting win = new Setting.WinSetting();
            win.Title = Resource.setting;
            Opacity = 0.8;
            win.ShowDialog();
            Opacity = 1;
        }

        private void Database()
        {
            WinDatabase win = new WinDatabase();
            win.Title = Resource.database;
            Opacity = 0.8;
            win.ShowDialog();
            Opacity = 1;
        }

        private void Backup()
        {
            Setting.WinBackup win = new Setting.WinBackup();
            Opacity = 0.8;
            win.ShowDialog();
            Opacity = 1;
        }

        /// <summary>
        /// Tries BaseDirectory\&lt;language&gt;\Help.pdf first. For example, language "tr" gives
        /// ...\tr\Help.pdf. If starting that throws, it tries the en copy, and if that also fails
        /// it shows a message.
        /// </summary>
        private void Help()
        {
            try
            {
                string lan = Properties.Settings.Default.language;
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + lan + "\\Help.pdf");
            }
            catch
            {
                try
                {
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "en\\Help.pdf");
                }
                catch
                {
                    MessageBox.Show(Resource.helpNotFound);
                }
            }
        }

        private void About()
        {
            WinAbout win = new WinAbout();
            win.Title = Resource.about;
            Opacity = 0.8;
            win.ShowDialog();
            Opacity = 1;
        }

        private void cbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            ComboBoxItem cbi = cb.SelectedItem as ComboBoxItem;
            Properties.Settings.Default.language = cbi.Tag.ToString();
            Properties.Settings.Default.Save();
            // Changing Resource.Culture affects later resource lookups only, so Captions and a
            // fresh PageMain are needed to redraw texts that are already shown.
            Resource.Culture = new CultureInfo(Properties.Settings.Default.language);
            Captions();
            pageMain = new PageMain();
            frame1.Navigate(pageMain);
        }

        /// <summary>
        /// The splash stays visible for at least one second because Thread.Sleep holds the UI
        /// thread. Captions runs both before and after LangList. The login happens before frame1 is
        /// filled and before the window is shown.
        /// </summary>
        private void Open()
        {
            WinLogo winSplash = new WinLogo();
            Hide();
            winSplash.Show();
            Thread.Sleep(1000);
            Captions();
            LangList();
            Captions();
            WinDimen();
            LoginOpen();
            pageMain = new PageMain();
            frame1.Navigate(pageMain);
            RegisterControl();
            winSplash.Close();
            Show();
        }

        private void Captions()
        {
            Title = Resource.appName;
            tbHeader.Text = Resource.appName;
            tbLanguage.Text = Resource.language;
            btnExit.Content = Resource.exit;
            btnSettings.ToolTip = Resource.setting;
            btnDatabase.ToolTip = Resource.database;
            btnBackup.ToolTip = Resource.backup;
            btnHelp.ToolTip = Resource.help;
            btnAbout.ToolTip = Resource.about;
            btnBuy.ToolTip = Resource.buy;
        }

        /// <summary>
        /// Each item's Tag is the culture name that cbLanguage_SelectionChanged saves and applies.
        /// A saved language other than "en" or "tr" leaves neither item selected.
        /// </summary>
        private void LangList()
        {
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Name = "cbiEn";
            cbi.Tag = "en";
            cbi.Content = Resource.en;
            if (Properties.Settings.Default.language == "en") cbi.IsSelected = true;
            cbLanguage.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Name = "cbiTr";
            cbi.Tag = "tr";
            cbi.Content = Resource.tr;
            if (Properties.Settings.Default.language == "tr") cbi.IsSelected = true;
            cbLanguage.Items.Add(cbi);
        }

        /// <summary>
        /// Only the stored string "Normal" restores the saved width and height. Window_Closing
        /// stores WindowState.ToString(), so "Maximized", "Minimized" or any other value opens the
        /// window maximized.
        /// </summary>
        private void WinDimen()
        {
            string windowState = Properties.Settings.Default.winState;
            if(windowState.Equals("Normal"))
            {
                WindowState = WindowState.Normal;
                Width = Properties.Settings.Default.winWidth;
                Height = Properties.Settings.Default.winHeight;
            }
            else
            {
                WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// If tbUser has no rows, no login is asked for and App.userId stays 0. Otherwise each
        /// dialog shown increments logCount and a failed match calls LoginOpen again. With three
        /// wrong entries the calls see logCount 0, 1 and 2 and show the dialog, and the fourth call
        /// sees 3 and shuts down.
        /// </summary>
        private void LoginOpen()
        {
            if (logCount == 3)
            {
                Application.Current.Shutdown();
            }
            else
            {
                Database dc = new Database();
                DataTable dt = dc.GetDataTable("tbUser");
                if (dt.Rows.Count != 0)
                {
                    logCount++;
                    WinLogin win = new WinLogin();
                    win.ShowDialog();
                    if(win.DialogResult == false)
                    {
                        Application.Current.Shutdown();
                    }
                    else if (win.DialogResult == true)
                    {
                        // Requires an exact ordinal match of both the user name and the password
                        // against the same row.
                        DataRow rows = dt.AsEnumerable().Where(r => r.Field<string>("userName") == win.txtUser.Text && r.Field<string>("pass") == win.txtPass.Password).FirstOrDefault<DataRow>();
                        if (rows == null)
                        {
                            LoginOpen();
                            return;
                        }
                        App.userId = rows.Field<int>("id");
                        tbName.Text = rows.Field<string>("name");
                        // The user name is kept in tbName.Tag because Hyperlink_Click later
                        // matches rows by it.
                        tbName.Tag = rows.Field<string>("userName").ToString();

                        // Increments the row's num counter and passes it to Update as a string.
                        int num = rows.Field<int>("num") + 1;
                        dc.Update("tbUser", App.userId, "num", num.ToString());
                    }
                }
                
            }
        }

        /// <summary>
        /// After RegisterKontrol runs, btnBuy is visible whenever App.IsRegister is false;
        /// WinRegister collapses it again after a successful registration.
        /// </summary>
        private void RegisterControl()
        {
            Class.ClsRegister cls = new Class.ClsRegister();
            cls.RegisterKontrol();
            btnBuy.Visibility = App.IsRegister == false ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
