using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QuestionBank.Exam;

/// <summary>
/// PageQues1.xaml etkileşim mantığı
/// </summary>
public partial class PageQues1 : Page
{
    /// <summary>
    /// The chosen question ids, in exam order. WinExam sets it before Navigate, so the tree is
    /// built on Loaded.
    /// </summary>
    public List<int> selList { get; set; }

    public PageQues1()
    {
        InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        Listele();
    }

    private void Listele()
    {
        treeView1.Items.Clear();
        Class.Database db = new();
        for (var i = 0; i < selList.Count; i++)
        {
            DataRow row = db.GetDataRow("tbQues", selList[i]);
            TreeViewItem nodeRoot = new();
            nodeRoot.Tag = selList[i];
            nodeRoot.Header = new TextBlock { Text = (i + 1) + ". " + row.Field<string>("question") };
            nodeRoot.IsExpanded = true;

            // Answer A is the right one; each answer keeps its own letter in Tag and is shown
            // under a new letter in a shuffled order.
            var letters = new[] { "A", "B", "C", "D", "E" }.Where(l => row["answer" + l].ToString() != "").ToList();
            var order = Class.clsRandom.RandList(letters.Count);
            for (var j = 0; j < order.Length; j++)
            {
                TreeViewItem nodeCh = new();
                nodeCh.Header = new TextBlock
                {
                    Tag = letters[order[j]],
                    Text = (char)('a' + j) + ") " + row["answer" + letters[order[j]]]
                };
                nodeRoot.Items.Add(nodeCh);
            }
            treeView1.Items.Add(nodeRoot);
        }
    }
}
