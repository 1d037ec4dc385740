/*
 * Dialog for entering a new question or editing an existing one; the caller reads its fields after
 * ShowDialog returns with DialogResult true. The category combo box is filled from clsCat behind a
 * placeholder with Tag "0" and then preselected from a saved setting. A timer enables Save: for a
 * new question (quesId 0) once the question and answer A are not empty, for an edit only when
 * IsChange finds a difference from the record loaded in Window_Loaded. Save stores the category
 * index in settings before closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using QuestionBank.Languages;
using System.Windows.Threading;
using System.Data;
using QuestionBank.Class;
using System.Runtime.CompilerServices;

namespace QuestionBank.Question
{
    /// <summary>
    /// Interaction logic for WinQuesNew.xaml
    /// </summary>
    public partial class WinQuesNew : Window
    {
        /// <summary>
        /// 0 means a new question; the caller sets it after construction, so it is first read in
        /// Window_Loaded rather than in the constructor.
        /// </summary>
        public int quesId { get; set; }
        /// <summary>
        /// Stored copy of the edited question, loaded only when quesId is not 0; IsChange reads it
        /// only in that case.
        /// </summary>
        clsQues ques;
        /// <summary>
        /// Category index when the dialog loaded, used by IsChange as the baseline.
        /// </summary>
        private int cbSelIndex = 0;
        public WinQuesNew()
        {
            InitializeComponent();
            Captions();
            TusKontrol();
            FillCat();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (quesId != 0)
            {
                ques = new clsQues();
                ques.Id = quesId;
                ques.GetData();
                // Loaded runs after the caller has chosen the stored category, so this records
                // that choice.
                cbSelIndex = cbCat.SelectedIndex;
            }
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            switch (button.Name)
            {
                case "btnSave":
                    // The index, not the category id, is saved; the next FillCat selects the same
                    // position, e.g. index 2 selects the second category after the placeholder.
                    Properties.Settings.Default.categoryIndex = cbCat.SelectedIndex;
                    Properties.Settings.Default.Save();
                    DialogResult = true;
                    this.Close();
                    break;
            }
        }

        private void Captions()
        {
            this.Title = Resource.questions;
            tbCategory.Text = Resource.category;
            btnSave.Content = Resource.save;
            btnCancel.Content = Resource.cancel;
        }

        private void TusKontrol()
        {
            // Polls every 500 ms at idle priority to update btnSave and is stopped when the window
            // closes.
            DispatcherTimer Timer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, (s, e) => DegisimKontrol(), App.Current.Dispatcher);
            Closed += (s, e) => Timer.Stop();
        }

        private void DegisimKontrol()
        {
            if (quesId != 0)
                btnSave.IsEnabled = IsChange();
            else
                btnSave.IsEnabled = txtQuestion.Text != "" && txtAnswerA.Text != "";
        }

        private bool IsChange()
        {
            // An empty question or answer A keeps Save disabled even when other fields changed.
            if (txtQuestion.Text == "") return false;
            if (txtAnswerA.Text == "") return false;
            if (ques.Question != txtQuestion.Text) return true;
            if (ques.AnswerA != txtAnswerA.Text) return true;
            if (ques.AnswerB != txtAnswerB.Text) return true;
            if (ques.AnswerC != txtAnswerC.Text) return true;
            if (ques.AnswerD != txtAnswerD.Text) return true;
            if (ques.AnswerE != txtAnswerE.Text) return true;

            // The category is compared by position in the list, not by its id.
            if (cbCat.SelectedIndex != cbSelIndex) return true;

            return false;

        }
        private void FillCat()
        {
            cbCat.Items.Clear();
            clsCat Cat = new clsCat();
            DataTable dt = Cat.CatList();
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Content = "-- " + Resource.select + " --";
            cbi.Tag = "0";
            cbCat.Items.Add(cbi);
            foreach (DataRow dr in dt.Rows)
            {
                cbi = new ComboBoxItem();
                cbi.Content = dr.Field<string>("name");
                cbi.Tag = dr.Field<int>("id").ToString();
                cbCat.Items.Add(cbi);
            }
            // The placeholder at index 0 is selected first, then the index saved by the last Save
            // is applied.
            cbCat.SelectedIndex = 0;
            cbCat.SelectedIndex = Properties.Settings.Default.categoryIndex; ;
        }
    }
}
