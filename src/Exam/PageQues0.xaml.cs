/*
 * Lists every row of the question table as a checkbox beside wrapped question text, and keeps
 * quesNum equal to the number of ticked boxes. The Checked and Unchecked handlers update that
 * count and redraw the caption. In mode 1, a random set of saved quesCount questions is ticked
 * when the page is built. The handlers are attached in Listele, so RandomSelect must run after it
 * for its ticks to be counted.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace QuestionBank.Exam;

/// <summary>
/// PageQues0.xaml etkileşim mantığı
/// </summary>
public partial class PageQues0 : Page
{
    /// <summary>
    /// How many questions are checked; WinExam enables Next when it equals the wanted number.
    /// </summary>
    public int quesNum { get; private set; }

    public PageQues0(DataTable dataQues, int selMode)
    {
        InitializeComponent();
        Listele(dataQues);
        if (selMode == 1)
        {
            RandomSelect();
        }
        Captions();
    }

    private void Captions()
    {
        // Shows the ticked count over the wanted count, for example 3 / 10 after three ticks with
        // quesCount 10.
        tbQuesNum.Text = Languages.Resource.questionNumber + ": " + quesNum + " / " + Properties.Settings.Default.quesCount;
    }

    private void Listele(DataTable dataQues)
    {
        foreach (DataRow row in dataQues.Rows)
        {
            CheckBox cb = new();
            cb.Tag = row.Field<int>("id");
            cb.VerticalAlignment = VerticalAlignment.Center;
            // Both events share one handler, so each tick adds one and each untick takes one away.
            cb.Checked += CheckBox_Changed;
            cb.Unchecked += CheckBox_Changed;
            TextBlock tb = new();
            tb.Text = row.Field<string>("question");
            tb.TextWrapping = TextWrapping.Wrap;
            tb.Width = 500;
            tb.Margin = new Thickness(5, 0, 0, 0);
            StackPanel sp = new();
            sp.Orientation = Orientation.Horizontal;
            sp.Children.Add(cb);
            sp.Children.Add(tb);
            listBox1.Items.Add(sp);
        }
    }

    private void RandomSelect()
    {
        // RandList gives the indexes 0 to Count-1 in a shuffled order. Taking its first quesCount
        // entries picks that many distinct questions.
        var order = Class.clsRandom.RandList(listBox1.Items.Count);
        for (var i = 0; i < Properties.Settings.Default.quesCount; i++)
        {
            // Each item is the StackPanel built in Listele, and its first child is the checkbox.
            // Setting IsChecked raises Checked, which counts the question.
            var sp = listBox1.Items[order[i]] as StackPanel;
            (sp.Children[0] as CheckBox).IsChecked = true;
        }
    }

    private void CheckBox_Changed(object sender, RoutedEventArgs e)
    {
        var cb = (CheckBox)sender;
        // Only a value of true counts as a tick. False or null counts as an untick.
        quesNum += cb.IsChecked == true ? 1 : -1;
        Captions();
    }
}
