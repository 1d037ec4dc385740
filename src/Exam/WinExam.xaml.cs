/*
 * A three-step wizard in one Frame that builds an exam and saves it as two XPS files. The field
 * sayfa tracks the step: 0 shows PageExam for the count and categories, 1 shows PageQues0 for
 * picking questions from the filtered table, and 2 shows PageQues1, whose tree becomes the
 * document. A DispatcherTimer polls the pages every half second to enable the buttons, while Next
 * and Back move between steps and Next creates the later pages. Saving takes a new exam number,
 * writes an answer key and a paper, and opens WinPrintExam for that number.
 */
using QuestionBank.Print;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace QuestionBank.Exam;

/// <summary>
/// WinExam.xaml etkileşim mantığı
/// </summary>
public partial class WinExam : Window
{
    private readonly PageExam pageExam;
    private PageQues0 pageQues0;
    private PageQues1 pageQues1;
    private DataTable dataQues;
    /// <summary>
    /// The current step, from 0 to 2; Next raises it only after a successful navigation, and Back
    /// lowers it.
    /// </summary>
    private int sayfa { get; set; }
    /// <summary>
    /// Question ids ticked on PageQues0, which are passed on to PageQues1.
    /// </summary>
    private List<int> selList { get; set; }
    public WinExam()
    {
        InitializeComponent();
        Captions();
        TusKontrol();
        btnBack.IsEnabled = false;
        pageExam = new();
        frame1.Navigate(pageExam);
    }

    private void btn_Click(object sender, RoutedEventArgs e)
    {
        var btn = (Button)sender;
        switch (btn.Name)
        {
            case "btnBack":
                Back();
                break;
            case "btnNext":
                Next();
                break;
            case "btnSave":
                SaveExam();
                break;
            case "btnClose":
                Close();
                break;
        }
    }

    private void Captions()
    {
        btnBack.Content = Languages.Resource.back;
        btnNext.Content = Languages.Resource.next;
        btnSave.Content = Languages.Resource.save;
        btnClose.Content = Languages.Resource.close;
    }

    private void TusKontrol()
    {
        // This DispatcherTimer constructor starts the timer at once, running DegisimKontrol at
        // idle priority every 500 ms until the window closes.
        DispatcherTimer dispatcherTimer = new DispatcherTimer(
                    TimeSpan.FromMilliseconds(500), // Interval
                    DispatcherPriority.ApplicationIdle,
                    new EventHandler((s, e) => DegisimKontrol()), // Handler
                    Application.Current.Dispatcher // Dispatcher
         );
        Closed += (s, e) => dispatcherTimer.Stop();
    }

    private void DegisimKontrol()
    {
        if (sayfa == 0)
        {
            // If tipi sorusu sayısı yazılmışsa boş değilse buton açık yaz
            btnNext.IsEnabled = IsNumeric(pageExam.txtQuesNumber.Text);
        }
        else if (sayfa == 1)
        {
            // Next stays off until pageQues0.quesNum equals the count typed on the first page; for
            // example, 20 typed and 19 reached keeps it off.
            btnNext.IsEnabled = pageQues0.quesNum == int.Parse(pageExam.txtQuesNumber.Text);
        }
        else if (sayfa == 2)
        {
            btnNext.IsEnabled = false;
        }

        btnBack.IsEnabled = sayfa != 0;
        btnSave.IsEnabled = sayfa == 2;
    }

    private void Back()
    {
        sayfa--;
        frame1.GoBack();
        btnNext.IsEnabled = true;
        btnBack.IsEnabled = sayfa != 0;
    }

    private void Next()
    {
        btnBack.IsEnabled = true;
        if (sayfa == 0)
        {
            // QuesCount fills dataQues before this check. If fewer questions match than requested,
            // the step stays at 0 and no page is made.
            if (QuesCount() < int.Parse(pageExam.txtQuesNumber.Text))
            {
                MessageBox.Show("Yeterli soru yok.");
                return;
            }
            // Settings are saved before PageQues0 is built, because it is given selMode from them.
            SetCheck();
            pageQues0 = new PageQues0(dataQues, Properties.Settings.Default.selMode);
            frame1.Navigate(pageQues0);
        }
        else if (sayfa == 1)
        {
            // A fresh PageQues1 is built on each pass, so going back, ticking other questions and
            // going forward rebuilds it from the new selList.
            QuesList();
            pageQues1 = new PageQues1();
            pageQues1.selList = selList;
            frame1.Navigate(pageQues1);
        }
        sayfa++;
    }

    private int QuesCount()
    {
        Class.clsQues clsQues = new Class.clsQues();
        dataQues = clsQues.QuesList();
        if (pageExam.rbSelectCat.IsChecked == true)
        {
            List<int> selCat = new();
            for (var i = 0; i < pageExam.lstCategory.Items.Count; i++)
            {
                var cb = pageExam.lstCategory.Items[i] as CheckBox;
                if (cb.IsChecked == true)
                {
                    selCat.Add(int.Parse(cb.Tag.ToString()));
                }
            }
            // This keeps rows whose catId is among the ticked category Tags; if none are ticked,
            // no rows match.
            var result = dataQues.AsEnumerable().Where(r => selCat.Contains(r.Field<int>("catId"))).ToList();
            dataQues = new DataTable();
            if (result.Count != 0)
            {
                // CopyToDataTable throws on an empty sequence, so an empty match leaves a new
                // table with no rows and the count is 0.
                dataQues = result.CopyToDataTable();
            }
        }
        return dataQues.Rows.Count;
    }

    private void QuesList()
    {
        selList = new();
        for (var i = 0; i < pageQues0.listBox1.Items.Count; i++)
        {
            // Each list item is a StackPanel whose first child is a CheckBox carrying the question
            // id in its Tag.
            var d = pageQues0.listBox1.Items[i] as StackPanel;
            var cb = d.Children[0] as CheckBox;
            if (cb.IsChecked == true)
            {
                selList.Add(int.Parse(cb.Tag.ToString()));
            }
        }
    }
    /// <summary>
    /// Accepts what int.TryParse accepts: "12" gives true, while "12a" or an empty box gives false.
    /// </summary>
    public static bool IsNumeric(string s) => int.TryParse(s, out _);

    private void SetCheck()
    {
        string catList = "";
        for (int i = 0; i < pageExam.lstCategory.Items.Count; i++)
        {
            var cb = pageExam.lstCategory.Items[i] as CheckBox;
            if (cb.IsChecked == true)
            {
                catList += cb.Tag + ",";
            }
        }
        if (catList != "")
        {
            // Tags 3 and 7 build "3,7,", and the trailing comma is cut to give "3,7".
            catList = catList.Substring(0, catList.Length - 1);
        }
        Properties.Settings.Default.catList = catList;
        Properties.Settings.Default.selMode = pageExam.rbManual.IsChecked == true ? 0 : 1;
        Properties.Settings.Default.category = pageExam.rbGeneral.IsChecked == true ? 0 : 1;
        Properties.Settings.Default.quesCount = int.Parse(pageExam.txtQuesNumber.Text);
        Properties.Settings.Default.Save();
    }

    private void SaveExam()
    {
        // The number is stored before any file is written, so each save gets a new number.
        var examNum = Properties.Settings.Default.examNum + 1;
        Properties.Settings.Default.examNum = examNum;
        Properties.Settings.Default.Save();
        SaveKey(examNum);
        SavePaper(examNum);
        WinPrintExam winPrintExam = new(examNum);
        winPrintExam.ShowDialog();
    }

    private void SaveKey(int examNum)
    {
        // The path is joined by plain concatenation, so App.dataPath must end with a separator and
        // the Exam folder must exist. FileMode.Create replaces an older file of the same number.
        var package = System.IO.Packaging.Package.Open(App.dataPath + "Exam/Key" + examNum.ToString() + ".xps", System.IO.FileMode.Create);
        XpsDocument doc = new XpsDocument(package);
        XpsDocumentWriter xdw = XpsDocument.CreateXpsDocumentWriter(doc);
        var flow = CreateFlowTable("key");
        xdw.Write(((IDocumentPaginatorSource)flow).DocumentPaginator);
        doc.Close();
        package.Close();
    }

    private void SavePaper(int examNum)
    {
        var package = System.IO.Packaging.Package.Open(App.dataPath + "Exam/Paper" + examNum.ToString() + ".xps", System.IO.FileMode.Create);
        XpsDocument doc = new XpsDocument(package);
        XpsDocumentWriter xdw = XpsDocument.CreateXpsDocumentWriter(doc);
        var flow = CreateFlowTable("paper");
        xdw.Write(((IDocumentPaginatorSource)flow).DocumentPaginator);
        doc.Close();
        package.Close();
    }

    private FlowDocument CreateFlowTable(string format)
    {
        var ques = pageQues1.treeView1;
        FlowDocument doc = new FlowDocument();
        Class.clsHead head = new Class.clsHead();
        doc = head.GetHead(doc);

        Table table = new Table();

        for (int i = 0; i < ques.Items.Count; i++)
        {
            TableRowGroup group1 = new TableRowGroup();

            group1.Background = new SolidColorBrush(Colors.White);
            group1.FontWeight = FontWeights.Normal;
            TableRow row1 = new TableRow();
            var nodeRoot = ques.Items[i] as TreeViewItem;
            row1.Cells.Add(new TableCell(new Paragraph(new Run((nodeRoot.Header as TextBlock).Text) { FontWeight = FontWeights.Bold })));
            // Only the paper pass counts uses, so writing both the key and the paper adds one per
            // question, not two.
            if (format == "paper") SoruSaydir(int.Parse(nodeRoot.Tag.ToString()));
            group1.Rows.Add(row1);
            table.RowGroups.Add(group1);
            CevaplariYaz(table, nodeRoot, format);
        }

        doc.Blocks.Add(table);
        // A column width of 1000 keeps the table in a single column instead of splitting the page.
        doc.ColumnWidth = 1000;
        doc.PagePadding = new Thickness(60);
        return doc;
    }

    private void CevaplariYaz(Table table, TreeViewItem node, string format)
    {
        for (int i = 0; i < node.Items.Count; i++)
        {
            TableRowGroup group2 = new TableRowGroup();
            TableRow row2 = new TableRow();
            var nodeCh = node.Items[i] as TreeViewItem;
            var txt = nodeCh.Header as TextBlock;
            Run run1 = new Run();
            // In the key, the answer whose TextBlock Tag is "A" is bold; the paper prints every
            // answer the same way.
            if (txt.Tag.ToString() == "A" && format == "key")
            {
                run1.FontWeight = FontWeights.Bold;
            }
            // Three spaces indent each answer under its question row.
            run1.Text = "   " + txt.Text;
            row2.Cells.Add(new TableCell(new Paragraph(run1)));
            group2.Rows.Add(row2);
            table.RowGroups.Add(group2);
        }
    }

    private void SoruSaydir(int id)
    {
        Class.clsExam clsexam = new Class.clsExam();
        clsexam.NumUpdate(id);
    }
}
