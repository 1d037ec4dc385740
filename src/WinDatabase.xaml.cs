/*
 * Shows one of three database tables, chosen in a combo box, in a grid, and lets the user add,
 * edit or delete rows through dialog windows. It also runs operations on the whole database file:
 * backup, restore, compact, Excel export, print, print preview and join data. The constructor sets
 * the captions and fills the combo. Setting the combo's selection raises SelectionChanged, which
 * calls Listele to load the grid, and a timer then keeps the toolbar buttons in step with the
 * selection. dataTable1 holds the rows last loaded, and every successful add, edit or delete
 * reloads it. Export and print read straight from the grid's columns and items, so they reflect
 * whichever table is showing.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using QuestionBank.Languages;
using QuestionBank.Question;
using QuestionBank.Setting;
using QuestionBank.Class;
using System.Windows.Input;
using QuestionBank.Properties;
using QuestionBank.Print;
using QuestionBank.JoinData;


namespace QuestionBank
{
    /// <summary>
    /// Interaction logic for WinDatabase.xaml
    /// </summary>
    public partial class WinDatabase : Window
    {
        /// <summary>
        /// Becomes true after Restore copies another database file into place; this class only sets
        /// it.
        /// </summary>
        public bool renew = false;

        /// <summary>
        /// Rows last loaded by Listele and bound to the grid. Edit maps the selected grid item back
        /// to an index in this table, so it must match what the grid shows.
        /// </summary>
        DataTable dataTable1;

        public WinDatabase()
        {
            InitializeComponent();
            // Captions come first. FillCombo then sets SelectedIndex to 0, which loads the
            // questions table before the window is shown.
            Caption();
            FillCombo();
            TusKontrol();
        }
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;
            // Dispatches on the item's x:Name, so these strings must match the XAML names; an
            // unmatched name does nothing.
            switch (menuItem.Name)
            {
                case "mnuBackup": Backup(); break;
                case "mnuRestore": Restore(); break;
                case "mnuRepair": Repair(); break;
                case "mnuExcel": ExcelTab(); break;
                case "mnuPreview": PrintPreview(); break;
                case "mnuPrint": Print(); break;
                case "mnuJoinData": OpenJoinData(); break;
            }
        }
        private void cb1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Restore briefly sets SelectedIndex to -1 to force a reload, and this guard skips
            // that passing state.
            if (cb1.SelectedIndex == -1) return;
            ComboBoxItem item = cb1.SelectedItem as ComboBoxItem;
            // The Tag is the table name assigned in FillCombo, for example "tbUser".
            String tag = item.Tag.ToString();
            Listele(tag);
        }
        private void btnTool_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            // Like the menu handler, this matches on control names, so renaming a button in XAML
            // silently disables it.
            switch (btn.Name)
            {
                case "btnAdd": AddNew(); break;
                case "btnEdit": Edit(); break;
                case "btnDelete": Delete(); break;
            }
        }
        
        #region Methods

        private void Caption()
        {
            mnuFile.Header = Resource.file;
            mnuBackup.Header = Resource.backup;
            mnuRestore.Header = Resource.restore;
            mnuRepair.Header = Resource.repair;
            mnuPreview.Header = Resource.preview;
            mnuPrint.Header = Resource.print;
            mnuExcel.Header = Resource.excel;
            mnuJoinData.Header = Resource.joinData;

            btnAdd.ToolTip = Resource.add;
            btnEdit.ToolTip = Resource.edit;
            btnDelete.ToolTip = Resource.delete;

            btnClose.Content = Resource.close;
        }
        private void FillCombo()
        {
            // Each Tag is the table name passed to Listele and to the Database calls; Content is
            // only the localized label.
            cbi0.Content = Resource.questions; cbi0.Tag = "tbQues";
            cbi1.Content = Resource.user; cbi1.Tag = "tbUser";
            cbi2.Content = Resource.category; cbi2.Tag = "tbCat";
            // Selecting index 0 raises SelectionChanged, which loads "tbQues".
            cb1.SelectedIndex = 0;
        }
        private void Listele(String table)
        {
            Database cD = new Database();
            // The whole table is fetched again on every call, so callers use Listele to refresh
            // after any change.
            dataTable1 = cD.GetDataTable(table);

            if (table == "tbUser")
            {
                // The pass column is dropped from the local copy before binding, so the grid, the
                // Excel export and the printout never contain it. Remove throws if the loaded
                // table has no such column.
                dataTable1.Columns.Remove("pass");
            }

            dataGrid1.DataContext = dataTable1.DefaultView;
            // The count is read from the grid after binding, so it equals the number of loaded
            // rows.
            txtCount.Text = dataGrid1.Items.Count.ToString();
        }
        private void TusKontrol()
        {
            // This constructor overload starts the timer at once. Every 500 ms, at ApplicationIdle
            // priority, it calls DegisimKontrol, so button states are polled rather than driven by
            // selection events.
            var dispatcherTimer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(500), System.Windows.Threading.DispatcherPriority.ApplicationIdle, (s, e) => DegisimKontrol(), System.Windows.Application.Current.Dispatcher);
            // The timer runs on the application dispatcher rather than the window's lifetime, so
            // it is stopped on Closed to keep it from calling into a closed window.
            Closed += (s, e) => dispatcherTimer.Stop();
        }
        private void DegisimKontrol()
        {
            // Add needs only a chosen table; Edit and Delete need at least one selected grid row.
            btnAdd.IsEnabled = cb1.SelectedIndex >= 0;
            btnEdit.IsEnabled = dataGrid1.SelectedItems.Count != 0;
            btnDelete.IsEnabled = dataGrid1.SelectedItems.Count != 0;
        }
        private void Backup()
        {
            this.Cursor = Cursors.Wait;
            var fBrowserD = new System.Windows.Forms.FolderBrowserDialog();

            String bF = Settings.Default.backupFolder;
            // An empty setting falls back to the user's Documents folder.
            if (bF == "") bF = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fBrowserD.SelectedPath = bF;

            var result = fBrowserD.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The copy goes into a Data subfolder of the chosen folder. For example, choosing
                // D:\Bak writes D:\Bak\Data\ followed by the file name.
                if (!Directory.Exists(fBrowserD.SelectedPath + "\\Data"))
                {
                    Directory.CreateDirectory(fBrowserD.SelectedPath + "\\Data");
                }

                // Overwrite is true, so backing up to the same folder again replaces the earlier
                // copy.
                File.Copy(App.dataPath + App.dataName + "." + App.dataExten, fBrowserD.SelectedPath + "\\Data\\" + App.dataName + "." + App.dataExten, true);

                // The chosen folder is remembered. Restore opens its dialog in that folder's Data
                // subfolder, which is where this method writes.
                Settings.Default.backupFolder = fBrowserD.SelectedPath;
                Settings.Default.Save();
            }
            this.Cursor = Cursors.Arrow;
        }
        private void Restore()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "Microsoft Access Database (*.mdb)|*.mdb";
            String bF = Settings.Default.backupFolder;
            if (bF == "") bF = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The dialog starts where Backup writes its copies, with the default database name
            // filled in.
            dialog.InitialDirectory = bF + "\\Data\\";
            dialog.FileName = App.dataName + "." + App.dataExten;
            dialog.DefaultExt = ".mdb";

            bool? res1 = dialog.ShowDialog();
            if (res1 == true)
            {
                this.Cursor = Cursors.Wait;
                if (File.Exists(App.dataPath + App.dataName + "." + App.dataExten))
                {
                    // The current file is kept under a numbered name before it is replaced. The
                    // number is the count of files in dataPath whose names start with dataName. If
                    // only the live file exists, the count is 1, and the copy becomes dataName[1]
                    // with the same extension.
                    var dbCount = Directory.GetFiles(App.dataPath, App.dataName + "*").Count().ToString();
                    File.Copy(App.dataPath + App.dataName + "." + App.dataExten, App.dataPath + App.dataName + "[" + dbCount + "]." + App.dataExten);
                    // The live file is deleted because the File.Copy below is called without
                    // overwrite and would throw if the target existed.
                    File.Delete(App.dataPath + App.dataName + "." + App.dataExten);
                }

                File.Copy(dialog.FileName, App.dataPath + App.dataName + "." + App.dataExten);
                // Going to -1 and then back to 0 raises SelectionChanged even when index 0 was
                // already selected. This reloads the grid from the restored file and switches the
                // view back to questions.
                cb1.SelectedIndex = -1;
                cb1.SelectedIndex = 0;
                renew = true;
            }
            this.Cursor = Cursors.Arrow;
        }
        private void Repair()
        {
            this.Cursor = Cursors.Wait;
            var msg = Resource.msgRepair;
            string db1 = App.dataPath + App.dataName + "." + App.dataExten;
            // DAO compacts into this temporary file, which then replaces the live file and is
            // removed.
            string db2 = App.dataPath + "tmpDB" + "." + App.dataExten;

            var daoEngine = new Microsoft.Office.Interop.Access.Dao.DBEngine();
            try
            {
                daoEngine.CompactDatabase(db1, db2, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                // These steps run only after CompactDatabase succeeds. If any step throws, the
                // remaining steps are skipped and the failure message is shown.
                File.Delete(App.dataPath + App.dataName + "." + App.dataExten);
                File.Copy(App.dataPath + "tmpDB" + "." + App.dataExten, App.dataPath + App.dataName + "." + App.dataExten);
                File.Delete(App.dataPath + "tmpDB" + "." + App.dataExten);
            }
            catch (Exception ex)
            {
                // The message carries the full exception text after the localized failure text.
                msg = Resource.msgRepairFail + "\n" + ex;
            }
            finally
            {
                // Runs on both paths, showing either the success text or the failure text built
                // above.
                System.Windows.MessageBox.Show(msg, Resource.appName);
            }
            this.Cursor = Cursors.Arrow;
        }
        private void ExcelTab()
        {
            this.Cursor = Cursors.Wait;

            var xlApp = new Microsoft.Office.Interop.Excel.Application();
            xlApp.Workbooks.Add(1);
            // Excel is made visible before filling, so the user watches the sheet being built and
            // owns it afterwards.
            xlApp.Visible = true;
            Microsoft.Office.Interop.Excel.Worksheet sheet1 = (Microsoft.Office.Interop.Excel.Worksheet)xlApp.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range head = sheet1.get_Range("A1");
            // Bolds the whole first row, which receives the column headers.
            head.EntireRow.Font.Bold = true;

            // Add header
            for (int j = 0; j < dataGrid1.Columns.Count; j++)
            {
                // Excel cells are 1-based, so grid column j goes to sheet column j + 1, and row 1
                // holds the headers.
                sheet1.Cells[1, j + 1] = dataGrid1.Columns[j].Header.ToString();
            }
            // Add data
            for (int i = 0; i < dataGrid1.Items.Count; i++)
            {
                for (int j = 0; j < dataGrid1.Columns.Count; j++)
                {
                    // Data starts at row 2. Grid column j is read from ItemArray[j], which assumes
                    // the grid columns appear in the same order as the DataTable columns. Items
                    // are read in the grid's current order.
                    sheet1.Cells[i + 2, j + 1] = (dataGrid1.Items[i] as DataRowView).Row.ItemArray[j].ToString();
                }
            }
            this.Cursor = Cursors.Arrow;
        }
        private void OpenJoinData()
        {
            ComboBoxItem item = cb1.SelectedItem as ComboBoxItem;
            String tag = "";
            // The tag is captured before the dialog opens. With no table selected it stays empty
            // and the reload below is skipped.
            if (item != null) tag = item.Tag.ToString();

            WinJoin win2 = new WinJoin();
            win2.Title = Resource.joinData;
            win2.ShowDialog();

            if (win2.DialogResult == true)
            {
                MessageBox.Show(Resource.msgJoinData, Resource.appName);
                if (tag != "")
                {
                    Listele(tag);
                }
            }
        }
        private void PrintPreview()
        {
            var tmpDoc = App.dataPath + "tmpDoc" + ".xps";
            // FileMode.Create overwrites any earlier preview file in dataPath.
            Package package = Package.Open(tmpDoc, FileMode.Create);
            XpsDocument doc = new XpsDocument(package);
            XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(doc);
            FlowDocument fdQ = CreateFlowTable();
            writer.Write(((IDocumentPaginatorSource)fdQ).DocumentPaginator);
            // The document and package are closed before the preview window opens, so the XPS file
            // is complete on disk.
            doc.Close(); package.Close();
            WinPreview win1 = new WinPreview();
            win1.Show();
        }
        private void Print()
        {
            FlowDocument fdQ = CreateFlowTable();
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            // ShowDialog is not called, so the job goes to the printer the PrintDialog selects by
            // default, without asking the user.
            printDialog.PrintDocument(((IDocumentPaginatorSource)fdQ).DocumentPaginator, "Printing");
        }
        private FlowDocument CreateFlowTable()
        {
            FlowDocument flow = new FlowDocument();
            // Each entry starts at the header's length in characters and is raised to the longest
            // cell text in that column.
            int[] colWid = new int[dataGrid1.Columns.Count];
            for (int j = 0; j < dataGrid1.Columns.Count; j++)
            {
                colWid[j] = dataGrid1.Columns[j].Header.ToString().Length;
            }
            // Add data
            for (int i = 0; i < dataGrid1.Items.Count; i++)
            {
                for (int j = 0; j < dataGrid1.Columns.Count; j++)
                {
                    int vL = (dataGrid1.Items[i] as DataRowView).Row.ItemArray[j].ToString().Length;
                    if (colWid[j] < vL)
                    {
                        colWid[j] = vL;
                    }

                }
            }

            var table1 = new Table();

            for (int i = 0; i < colWid.Count(); i++)
            {
                var xTab = new TableColumn();
                var lenC = new GridLengthConverter();
                // The width is the character count times 14, as device-independent pixels. For
                // example, header "name" (4 characters) with a longest value of 10 characters
                // gives 140.
                xTab.Width = (GridLength)lenC.ConvertFromString((colWid[i] * 14).ToString());
                table1.Columns.Add(xTab);
            }

            // The header row gets its own group with a light gray, bold style.
            TableRowGroup group = new TableRowGroup();
            group.Background = new SolidColorBrush(Colors.LightGray);
            group.FontWeight = FontWeights.Bold;

            TableRow row1 = new TableRow();
            for (int j = 0; j < dataGrid1.Columns.Count; j++)
            {
                String itm = dataGrid1.Columns[j].Header.ToString();
                row1.Cells.Add(new TableCell(new Paragraph(new Run(itm))));
            }
            group.Rows.Add(row1);
            table1.RowGroups.Add(group);

            // Add data
            for (int i = 0; i < dataGrid1.Items.Count; i++)
            {
                // Each data row gets its own group with a white background and normal weight, so
                // the header style does not carry over.
                group = new TableRowGroup(); ;
                group.Background = new SolidColorBrush(Colors.White);
                group.FontWeight = FontWeights.Normal;

                row1 = new TableRow();
                for (int j = 0; j < dataGrid1.Columns.Count; j++)
                {
                    String itm = (dataGrid1.Items[i] as DataRowView).Row.ItemArray[j].ToString();
                    row1.Cells.Add(new TableCell(new Paragraph(new Run(itm))));

                }
                group.Rows.Add(row1);
                table1.RowGroups.Add(group);
            }

            flow.Blocks.Add(table1);
            // ColumnWidth sets the text-column width FlowDocument uses when it paginates;
            // PagePadding gives a 60-unit margin on every side.
            flow.ColumnWidth = 1000;
            flow.PagePadding = new Thickness(60);

            return flow;
        }

        private void AddNew()
        {
            if (cb1.SelectedIndex == -1) return;
            ComboBoxItem item = cb1.SelectedItem as ComboBoxItem;
            String tag = item.Tag.ToString();
            switch (tag)
            {
                case "tbQues":
                    WinQuesNew win2 = new WinQuesNew();
                    win2.ShowDialog();

                    if (win2.DialogResult == true)
                    {
                        clsQues obj = new clsQues();
                        // The category id comes from the selected item's Tag, so the dialog must
                        // return with a category selected, or the cast and parse fail.
                        obj.CatId = int.Parse((win2.cbCat.SelectedItem as ComboBoxItem).Tag.ToString());
                        obj.Question = win2.txtQuestion.Text;
                        obj.AnswerA = win2.txtAnswerA.Text;
                        obj.AnswerB = win2.txtAnswerB.Text;
                        obj.AnswerC = win2.txtAnswerC.Text;
                        obj.AnswerD = win2.txtAnswerD.Text;
                        obj.AnswerE = win2.txtAnswerE.Text;
                        // The question and category branches reload without checking the Save
                        // result; only the user branch reloads when Save returns true.
                        obj.Save();
                        Listele("tbQues");
                    }
                    break;
                case "tbCat":
                    WinCat win1 = new WinCat();
                    win1.ShowDialog();
                    if (win1.DialogResult == true)
                    {
                        clsCat ob2 = new clsCat();
                        ob2.Name = win1.txtCategory.Text;
                        ob2.Save();
                        Listele("tbCat");
                    }
                    break;
                case "tbUser":
                    WinUser win3 = new WinUser();
                    win3.ShowDialog();

                    if (win3.DialogResult == true)
                    {
                        clsUser obj = new clsUser();
                        obj.Name = win3.txtName.Text;
                        obj.UserName = win3.txtUser.Text;
                        obj.Pass = win3.txtPass.Text;
                        if (obj.Save())
                        {
                            Listele("tbUser");
                        }
                    }
                    break;
                default: return;
            }
        }
        private void Edit()
        {
            if (cb1.SelectedIndex == -1) return;
            ComboBoxItem item = cb1.SelectedItem as ComboBoxItem;
            // selRow starts as the grid index. When the selected item is a DataRowView, its
            // position in dataTable1.Rows is used instead, so editing still targets the right row
            // after the grid is sorted.
            int selRow = dataGrid1.SelectedIndex;
            DataRowView selView = dataGrid1.SelectedItem as DataRowView;
            if (selView != null) selRow = dataTable1.Rows.IndexOf(selView.Row);
            switch (item.Tag.ToString())
            {
                case "tbQues":
                    clsQues obj1 = new clsQues();
                    // The row supplies only the id; GetData then loads the full record into obj1.
                    int Id = dataTable1.Rows[selRow].Field<int>("id");
                    obj1.Id = Id;
                    obj1.GetData();
                    WinQuesNew win2 = new WinQuesNew();
                    win2.quesId = Id;
                    win2.txtQuestion.Text = obj1.Question;
                    win2.txtAnswerA.Text = obj1.AnswerA;
                    win2.txtAnswerB.Text = obj1.AnswerB;
                    win2.txtAnswerC.Text = obj1.AnswerC;
                    win2.txtAnswerD.Text = obj1.AnswerD;
                    win2.txtAnswerE.Text = obj1.AnswerE;
                    // Preselects the category whose Tag matches CatId. There is no break, so the
                    // last match wins, and no match leaves nothing selected.
                    for (int i = 0; i < win2.cbCat.Items.Count; i++)
                    {
                        if ((win2.cbCat.Items[i] as ComboBoxItem).Tag.ToString() == obj1.CatId.ToString())
                        {
                            win2.cbCat.SelectedIndex = i;
                        }
                    }
                    win2.ShowDialog();

                    if (win2.DialogResult == true)
                    {
                        obj1.CatId = int.Parse((win2.cbCat.SelectedItem as ComboBoxItem).Tag.ToString());
                        obj1.Question = win2.txtQuestion.Text;
                        obj1.AnswerA = win2.txtAnswerA.Text;
                        obj1.AnswerB = win2.txtAnswerB.Text;
                        obj1.AnswerC = win2.txtAnswerC.Text;
                        obj1.AnswerD = win2.txtAnswerD.Text;
                        obj1.AnswerE = win2.txtAnswerE.Text;
                        obj1.Update();
                        Listele("tbQues");
                    }
                    break;
                case "tbCat":
                    WinCat win1 = new WinCat();
                    win1.txtCategory.Text = dataTable1.Rows[selRow]["name"].ToString();
                    // The dialog receives the unedited name alongside the editable text box.
                    win1.strCat = dataTable1.Rows[selRow]["name"].ToString();
                    win1.ShowDialog();
                    if (win1.DialogResult == true)
                    {
                        clsCat ob2 = new clsCat();
                        ob2.Name = win1.txtCategory.Text;
                        // The id comes from the same row that was shown, so Update targets the
                        // record that was edited.
                        ob2.Id = dataTable1.Rows[selRow].Field<int>("id");
                        ob2.Update();
                        Listele("tbCat");
                    }
                    break;
                case "tbUser":

                    clsUser ob = new clsUser();
                    ob.Id = dataTable1.Rows[selRow].Field<int>("id");
                    // GetUser loads the full record, including the password, which the grid lacks
                    // because Listele removed that column.
                    ob.GetUser();

                    WinUser win3 = new WinUser();
                    win3.txtName.Text = ob.Name;
                    win3.txtUser.Text = ob.UserName;
                    win3.txtPass.Text = ob.Pass;
                    win3.ShowDialog();

                    if (win3.DialogResult == true)
                    {
                        ob.Name = win3.txtName.Text;
                        ob.UserName = win3.txtUser.Text;
                        ob.Pass = win3.txtPass.Text;
                        // The grid reloads only when Update reports success.
                        if (ob.Update())
                        {
                            Listele("tbUser");
                        }
                    }
                    break;
            }
        }
        private void Delete()
        {
            if (cb1.SelectedIndex == -1) return;
            ComboBoxItem item = cb1.SelectedItem as ComboBoxItem;
            String tag = item.Tag.ToString();
            DataRowView drv = dataGrid1.SelectedItem as DataRowView;
            if (drv == null) return;
            // The id is parsed from the row's "id" column, whatever the table.
            int id = int.Parse(drv["id"].ToString());
            String str1 = drv[1].ToString();
            if (tag == "tbQues")
            {
                // The confirmation text is the value at column index 1, or at index 2 for the
                // questions table.
                str1 = drv[2].ToString();
            }
            if (MessageBox.Show(str1 + "\n" + Resource.msgDelete, Resource.appName, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Database db = new Database();
                // Deletion goes through the shared Database class by table name and id, and the
                // grid is then reloaded from the file.
                db.Delete(tag, id);
                Listele(tag);
            }
        }

        #endregion
    }
}
