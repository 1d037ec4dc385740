/*
 * Provides the menu page shown in MainWindow's frame. Each button opens a modal window while the
 * main window is dimmed, and help opens a PDF for the saved language. A new instance is built at
 * startup and whenever the language changes, so its captions always reflect the current culture.
 */
namespace QuestionBank
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Diagnostics;

    /// <summary>
    /// Interaction logic for PageMain.xaml
    /// </summary>
    public partial class PageMain : Page
    {
        /// <summary>
        /// Taken from App.Current.MainWindow in the constructor; the cast requires that window to
        /// be a MainWindow.
        /// </summary>
        MainWindow mainWin { get; set; }
        public PageMain()
        {
            InitializeComponent();
            Captions();
            mainWin = (MainWindow)App.Current.MainWindow;
        }

        /// <summary>
        /// Opacity is lowered before the switch and restored after it. Because every branch ends in
        /// ShowDialog, the main window stays dimmed exactly as long as the opened dialog.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            mainWin.Opacity = 0.8;
            switch (btn.Name)
            {
                case "btnQuestions":
                    QuesList();
                    break;
                case "btnCategories":
                    CatList();
                    break;
                case "btnExam":
                    OpenExam();
                    break;
                case "btnSetting":
                    OpenSetting();
                    break;
                case "btnDatabase":
                    OpenDb();
                    break;
                case "btnPrint":
                    OpenPrint();
                    break;
                case "btnHelp":
                    OpenHelp();
                    break;
                case "btnAbout":
                    OpenAbout();
                    break;
            }
            mainWin.Opacity = 1.0;

        }

        /// <summary>
        /// Only these four buttons get localized text here; the other buttons handled in btn_Click
        /// get no text from this method.
        /// </summary>
        private void Captions()
        {
            btnQuestions.Content = Languages.Resource.questions;
            btnCategories.Content = Languages.Resource.categories;
            btnExam.Content = Languages.Resource.examination;
            btnPrint.Content = Languages.Resource.print;
        }

        private void QuesList()
        {
            Question.WinQuesList win = new Question.WinQuesList();
            win.Title = Languages.Resource.questions;
            win.ShowDialog();
        }

        private void CatList()
        {
            Question.WinCatList win = new Question.WinCatList();
            win.Title = Languages.Resource.categories;
            win.ShowDialog();
        }

        private void OpenExam()
        {
            Exam.WinExam win = new Exam.WinExam();
            win.Title = Languages.Resource.examination;
            win.ShowDialog();
        }

        private void OpenSetting()
        {
            Setting.WinSetting win = new Setting.WinSetting();
            win.Title = Languages.Resource.setting;
            win.ShowDialog();
        }

        private void OpenDb()
        {
            WinDatabase win = new WinDatabase();
            win.Title = Languages.Resource.database;
            win.ShowDialog();
        }

        private void OpenPrint()
        {
            Print.WinPrintSel win = new Print.WinPrintSel();
            win.Title = Languages.Resource.print;
            win.ShowDialog();
        }

        /// <summary>
        /// Looks under a Help subfolder, for example BaseDirectory\Help\tr\Help.pdf. If that
        /// throws, it falls back to Help\en\Help.pdf, then to a message.
        /// </summary>
        private void OpenHelp()
        {
            try
            {
                string lan = Properties.Settings.Default.language;
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Help\\" + lan + "\\Help.pdf");
            }
            catch
            {
                try
                {
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Help\\en\\Help.pdf");
                }
                catch
                {
                    MessageBox.Show(Languages.Resource.helpNotFound);
                }
            }
        }

        private void OpenAbout()
        {
            WinAbout win = new WinAbout();
            win.Title = Languages.Resource.about;
            win.ShowDialog();
        }

    }
}
