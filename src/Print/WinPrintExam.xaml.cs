using QuestionBank.Languages;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;

namespace QuestionBank.Print
{
    /// <summary>
    /// Interaction logic for WinPrintExam.xaml
    /// </summary>
    public partial class WinPrintExam : Window
    {
        private int pNo { get; set; }
        /// <summary>
        /// examNum picks the stored exam files and is appended to the caption. For example, 3 shows
        /// the examination caption followed by "3".
        /// </summary>
        public WinPrintExam(int examNum)
        {
            InitializeComponent();
            Captions();
            pNo = examNum;
            tbPaper.Text = Resource.examination + examNum.ToString();
        }

        private void Captions()
        {
            Title = Resource.print;
            btnPrint.Content = Resource.print;
            btnClose.Content = Resource.close;
            cbiExamKey.Content = Resource.examKey;
            cbiExamPaper.Content = Resource.examPaper;
        }


        private void btn_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            switch (button.Name)
            {
                case "btnPrint":
                    PrintDoc();
                    break;
            }
        }

        private void PrintDoc()
        {
            ComboBoxItem cbi = cbExam.SelectedItem as ComboBoxItem;
            // The file name is Tag + number + ".xps". With pNo 3, "key" gives "key3.xps" and
            // "Paper" gives "Paper3.xps". SelectedIndex="0" keeps an item selected.
            string fName = cbi.Tag.ToString() + pNo.ToString() + ".xps";
            // The copy overwrites tmpDoc.xps because WinPreview only reads that path. It throws if
            // the source file is missing.
            System.IO.File.Copy(App.dataPath + "Exam\\" + fName, App.dataPath + "tmpDoc.xps", true);
            WinPreview ePreview = new WinPreview();
            ePreview.Show();
        }

    }
}
