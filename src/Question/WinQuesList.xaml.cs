/*
 * Shows every question in listBox1, built from a DataTable that Listele reloads, and lets the user
 * add, edit and delete questions through the WinQuesNew dialog or export the same table to Excel,
 * an XPS preview or a printer. quesId holds the id of the selected item and is 0 when nothing is
 * selected. A DispatcherTimer polls quesId to enable Edit and Delete. dataTable1 is shared state
 * read by Delete, ExcelTab and CreateFlowTable, so every change to the questions reloads it.
 * Preview first writes tmpDoc.xps and only then opens WinPreview, which reads that file.
 */
using System;
using QuestionBank.Languages;
using System.Data;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using QuestionBank.Class;
using QuestionBank.Print;

namespace QuestionBank.Question
{
    /// <summary>
    /// Interaction logic for WinQuesList.xaml
    /// </summary>
    public partial class WinQuesList : Window
    {
        /// <summary>
        /// Rows with an int "id" and a string "question" column from clsQues.QuesList; row order
        /// gives the numbering in the list, the Excel sheet and the printout.
        /// </summary>
        private DataTable dataTable1;
        /// <summary>
        /// Id of the selected question, parsed from the item's Tag; 0 means no selection and keeps
        /// Edit and Delete disabled.
        /// </summary>
        private int quesId { get; set; }
        public WinQuesList()
        {
            InitializeComponent();
            Captions();
            TusKontrol();
            Listele();
        }

        /// <summary>
        /// Dispatches on the menu item's Name; names without a case do nothing here.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;
            switch (menuItem.Name)
            {
                case "mnuExcel":
                    ExcelTab();
                    break;
                case "mnuPreview":
                    PrintPreview();
                    break;
                case "mnuPrint":
                    Print();
                    break;
            }
        }

        private void btnTool_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            switch (button.Name)
            {
                case "btnNew":
                    QuesNew();
                    break;
                case "btnEdit":
                    QuesEdit();
                    break;
                case "btnDelete":
                    Delete();
                    break;
            }
        }

        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TextBlock selected = listBox1.SelectedItem as TextBlock;
            // Tag holds the id as a string set by Listele; a null selection, for example when
            // Listele clears the items, resets quesId to 0.
            quesId = selected == null ? 0 : int.Parse(selected.Tag.ToString());
        }

        private void Captions()
        {
            btnNew.ToolTip = Resource.add;
            btnEdit.ToolTip = Resource.edit;
            btnDelete.ToolTip = Resource.delete;
            mnuFile.Header = Resource.file;
            mnuExcel.Header = Resource.excel;
            mnuPreview.Header = Resource.preview;
            mnuPrint.Header = Resource.print;
            btnClose.Content = Resource.close;
        }

        private void TusKontrol()
        {
            // This constructor starts the timer at once; every 500 ms at idle priority it syncs
            // the Edit and Delete buttons with quesId, so no other handler has to update them.
            DispatcherTimer Timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, (s, e) => DegisimKontrol(), App.Current.Dispatcher);
            // The timer runs on the application dispatcher, not the window's lifetime, so it is
            // stopped explicitly when the window closes.
            Closed += (s, e) => Timer.Stop();
        }

        private void DegisimKontrol()
        {
            btnDelete.IsEnabled = btnEdit.IsEnabled = quesId != 0;
        }

        private void QuesNew()
        {
            // The dialog is not opened when ClsRegister.RegControl returns false.
            if (!ClsRegister.RegControl()) return;
            WinQuesNew quesNew = new WinQuesNew();
            quesNew.ShowDialog();
            // WinQuesNew sets DialogResult to true only from its Save button, so cancelling or
            // closing the dialog adds nothing.
            if (quesNew.DialogResult == true)
            {
                clsQues Ques = new clsQues();
                // The category Tag holds the id as a string; if the placeholder item is selected
                // its Tag "0" gives CatId 0.
                Ques.CatId = int.Parse((quesNew.cbCat.SelectedItem as ComboBoxItem).Tag.ToString());
                Ques.Question = quesNew.txtQuestion.Text;
                Ques.AnswerA = quesNew.txtAnswerA.Text;
                Ques.AnswerB = quesNew.txtAnswerB.Text;
                Ques.AnswerC = quesNew.txtAnswerC.Text;
                Ques.AnswerD = quesNew.txtAnswerD.Text;
                Ques.AnswerE = quesNew.txtAnswerE.Text;
                Ques.Save();
                Listele();
            }
        }
        private void QuesEdit()
        {
            clsQues Ques = new clsQues();
            // The same id goes to the dialog so that its Loaded handler loads the stored record as
            // the baseline for detecting changes.
            int Id = this.quesId;
            Ques.Id = Id;
            Ques.GetData();
            WinQuesNew quesNew = new WinQuesNew();
            quesNew.quesId = Id;
            quesNew.txtQuestion.Text = Ques.Question;
            quesNew.txtAnswerA.Text = Ques.AnswerA;
            quesNew.txtAnswerB.Text = Ques.AnswerB;
            quesNew.txtAnswerC.Text = Ques.AnswerC;
            quesNew.txtAnswerD.Text = Ques.AnswerD;
            quesNew.txtAnswerE.Text = Ques.AnswerE;
            // Selects the category whose Tag matches the stored CatId; with no match, the index
            // FillCat took from settings stays. This must come before ShowDialog, since the
            // dialog's Loaded handler records this index as its baseline.
            for (int i = 0; i < quesNew.cbCat.Items.Count; i++)
            {
                if ((quesNew.cbCat.Items[i] as ComboBoxItem).Tag.ToString() == Ques.CatId.ToString())
                {
                    quesNew.cbCat.SelectedIndex = i;
                }
            }
            quesNew.ShowDialog();
            if (quesNew.DialogResult == true)
            {
                Ques.CatId = int.Parse((quesNew.cbCat.SelectedItem as ComboBoxItem).Tag.ToString());
                Ques.Question = quesNew.txtQuestion.Text;
                Ques.AnswerA = quesNew.txtAnswerA.Text;
                Ques.AnswerB = quesNew.txtAnswerB.Text;
                Ques.AnswerC = quesNew.txtAnswerC.Text;
                Ques.AnswerD = quesNew.txtAnswerD.Text;
                Ques.AnswerE = quesNew.txtAnswerE.Text;
                Ques.Update();
                // Delete, export and print read dataTable1, so it is reloaded with the new text.
                dataTable1 = Ques.QuesList();
                TextBlock tb = listBox1.SelectedItem as TextBlock;
                // Only the selected TextBlock is rewritten, keeping its number, e.g. SelectedIndex
                // 2 shows "3. ", so the list is not rebuilt and the selection remains.
                tb.Text = (listBox1.SelectedIndex + 1).ToString() + ". " + quesNew.txtQuestion.Text;
            }
        }
        private void Delete()
        {
            // Finds the question text for the confirmation message; if no row matches,
            // FirstOrDefault gives null and the message shows only the prompt.
            string Name = dataTable1.AsEnumerable()
                .Where(r => r.Field<int>("id") == quesId)
                .Select(r => r.Field<string>("question"))
                .FirstOrDefault();
            if (MessageBox.Show(Name + "\n" + Resource.msgDelete, Resource.appName, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                clsQues Ques = new clsQues();
                Ques.Id = quesId;
                Ques.Delete();
                // Reloading rebuilds the numbering and refreshes dataTable1 so the deleted row no
                // longer appears in exports.
                Listele();
            }
        }
        private void Listele()
        {
            listBox1.Items.Clear();
            // i is incremented before use, so row 1 gets _Color[1] (WhiteSmoke), row 2 Beige, and
            // so on alternately.
            Color[] _Color = { Colors.Beige, Colors.WhiteSmoke };
            clsQues Quess = new clsQues();
            dataTable1 = Quess.QuesList();
            int i = 0;
            foreach (DataRow dr in dataTable1.Rows)
            {
                i++;
                TextBlock tb = new TextBlock();
                tb.TextWrapping = TextWrapping.Wrap;
                tb.Background = new SolidColorBrush(_Color[i % 2]);
                tb.Width = 530;
                // The id is stored as a string so SelectionChanged can parse it back into quesId.
                tb.Tag = dr.Field<int>("id").ToString();
                tb.Text = i.ToString() + ". " + dr.Field<string>("question");
                listBox1.Items.Add(tb);
            }
        }
        private void ExcelTab()
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
            Excel.Application ExcelApp = (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            ExcelApp.Workbooks.Add(1);
            ExcelApp.Visible = true;
            Excel.Worksheet WS = (Excel.Worksheet)ExcelApp.ActiveSheet;
            // Row 1 is made bold through cell a1's entire row before the header text is written.
            Excel.Range headerRange = WS.Range["a1"];
            headerRange.EntireRow.Font.Bold = true;
            WS.Cells[1, 1] = Resource.row;
            WS.Cells[1, 2] = Resource.questions;

            // Data starts at sheet row 2 under the header; table row 0 goes to sheet row 2 with
            // the number "1".
            for (int i = 0; i < dataTable1.Rows.Count; i++)
            {
                WS.Cells[i + 2, 1] = (i + 1).ToString();
                WS.Cells[i + 2, 2] = dataTable1.Rows[i].Field<string>("question");
            }
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void PrintPreview()
        {
            // FileMode.Create replaces any earlier tmpDoc.xps, including one copied there by the
            // exam print window.
            Package package = Package.Open(App.dataPath + "tmpDoc.xps", FileMode.Create);
            XpsDocument doc = new XpsDocument(package);
            XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(doc);

            FlowDocument fd = CreateFlowTable();
            IDocumentPaginatorSource idocument = fd as IDocumentPaginatorSource;
            writer.Write(idocument.DocumentPaginator);

            // The document and package are closed so that writing is finished before WinPreview
            // opens the same file for reading.
            doc.Close();
            package.Close();

            WinPreview winPreview = new WinPreview();
            winPreview.Show();
        }

        private void Print()
        {
            FlowDocument fd = CreateFlowTable();
            IDocumentPaginatorSource idocument = fd as IDocumentPaginatorSource;

            PrintDialog PD = new PrintDialog();
            PD.PrintDocument(idocument.DocumentPaginator, "Printing");
        }

        private FlowDocument CreateFlowTable()
        {
            FlowDocument fd = new FlowDocument();

            clsHead Hd = new clsHead();
            // GetHead receives the new document and returns the one to use, with its heading
            // content, so the result is assigned back.
            fd = Hd.GetHead(fd);

            Table table = new Table();

            TableColumn col1 = new TableColumn();
            GridLengthConverter gridLengthConvert = new GridLengthConverter();
            // The number column width comes from the length of the "row" caption times 14, given
            // as a plain number string in device-independent pixels; a 3-character caption gives
            // "42", so 42 pixels.
            col1.Width = (GridLength)gridLengthConvert.ConvertFromString((Resource.row.Length * 14).ToString());
            table.Columns.Add(col1);

            for (int i = 0; i < dataTable1.Rows.Count; i++)
            {
                // Each question gets its own row group, with the number cell right-aligned, e.g.
                // "1. ".
                TableRowGroup tRowGroup = new TableRowGroup();
                tRowGroup.Background = new SolidColorBrush(Colors.White);
                tRowGroup.FontWeight = FontWeights.Normal;
                TableRow tRow = new TableRow();
                tRow.Cells.Add(new TableCell(new Paragraph(new Run((i + 1).ToString() + ". "))
                { TextAlignment = TextAlignment.Right }));
                tRow.Cells.Add(new TableCell(new Paragraph(new Run(dataTable1.Rows[i].Field<string>("question")))));
                tRowGroup.Rows.Add(tRow);
                table.RowGroups.Add(tRowGroup);
            }
            fd.Blocks.Add(table);
            // A column width of 1000 is wider than the page content, so the document lays out in
            // one column instead of splitting the page into several.
            fd.ColumnWidth = 1000;
            fd.PagePadding = new Thickness(60);
            return fd;
        }
    }
}
