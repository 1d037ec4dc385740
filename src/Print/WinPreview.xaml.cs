/*
 * Opens tmpDoc.xps under App.dataPath read-only and shows its fixed document sequence in
 * XpsReader; the exam print and question list windows write that file before creating this window.
 */
using QuestionBank.Print;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;

namespace QuestionBank.Print
{
    /// <summary>
    /// Interaction logic for WinPreview.xaml
    /// </summary>
    public partial class WinPreview : Window
    {
        public WinPreview()
        {
            InitializeComponent();
            XpsDocument doc = new XpsDocument(App.dataPath+"tmpDoc.xps", FileAccess.Read);
            XpsReader.Document = doc.GetFixedDocumentSequence();
            doc.Close();
        }
    }
}
