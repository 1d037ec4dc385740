/*
 * Lists saved exams found as Key files in the Exam folder under the data path, highest number
 * first, and opens the chosen one modally in WinPrintExam. The list is built once in the
 * constructor. A half-second timer enables OK only while a row is selected. ExamList serves both
 * as the ListView's ItemsSource and as the lookup for the selected index, which keeps the two
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace QuestionBank.Print
{
    /// <summary>
    /// WinPrintSel.xaml etkileşim mantığı
    /// </summary>
    public partial class WinPrintSel : Window
    {
        private List<ExamItem> ExamList;

        public WinPrintSel()
        {
            InitializeComponent();
            Captions();
            TusKontrol();
            FileList();
        }

        private void Captions()
        {
            gvcExamName.Header = Languages.Resource.examination;
            gvcExamDate.Header = Languages.Resource.time;
            btnOk.Content = Languages.Resource.ok;
            btnClose.Content = Languages.Resource.close;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            var btn = (System.Windows.Controls.Button)sender;
            switch (btn.Name)
            {
                case "btnOk":
                    // SelectedIndex can index ExamList directly because the list view is bound to
                    // that same sorted list. ShowDialog blocks here until the exam window closes.
                    WinPrintExam x = new WinPrintExam(ExamList[listView1.SelectedIndex].Num);
                    x.ShowDialog();
                    break;
            }
        }

        #region ItemClick

        private void TusKontrol()
        {
            DispatcherTimer _timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500),
                DispatcherPriority.ApplicationIdle,
                (s, e) => { DegisimKontrol(); },
                Application.Current.Dispatcher);
            Closed += (s, e) => _timer.Stop();
        }

        private void DegisimKontrol()
        {
            btnOk.IsEnabled = listView1.SelectedItems.Count > 0;
        }

        #endregion ItemClick

        private void FileList()
        {
            ExamList = new List<ExamItem>();
            var path = App.dataPath + "Exam\\";
            List<FileInfo> fileList = new List<FileInfo>();

            // The pattern accepts any extension. DirectoryInfo.GetFiles throws if the Exam folder
            // does not exist.
            foreach (var item in new DirectoryInfo(path).GetFiles("Key*.*"))
            {
                fileList.Add(item);
            }
            foreach (var item in fileList)
            {
                // Key12.xps gives 12. Whatever remains after stripping must be an integer, or
                // int.Parse below throws.
                var num = item.Name.Replace(".xps", "").Replace("Key", "");
                var exam = Languages.Resource.examination + num;
                ExamList.Add(new ExamItem
                {
                    ExamName = exam,
                    ExamDate = item.CreationTime.ToString(),
                    Num = int.Parse(num)
                });
            }
            // Sorting descending means exams numbered 3, 10 and 7 are shown as 10, 7, 3.
            ExamList = ExamList.OrderByDescending(a => a.Num).ToList();
            listView1.ItemsSource = ExamList;
        }
    }

    public class ExamItem
    {
        public string ExamName { get; set; }
        public string ExamDate { get; set; }
        public int Num { get; set; }
    }
}
