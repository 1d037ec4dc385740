/*
 * Sets up the exam settings page by filling its captions from the localized resource, listing each
 * category as a checkbox, and restoring the saved choices. Categories come from clsCat.CatList. A
 * box is ticked when its id is among the saved catList ids. The question count, selection mode and
 * category mode come from the saved settings.
 */
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace QuestionBank.Exam;

/// <summary>
/// PageExam.xaml etkileşim mantığı
/// </summary>
public partial class PageExam : Page
{
    public PageExam()
    {
        InitializeComponent();
        Captions();
        Listele();
        GetSetting();
    }

    private void Captions()
    {
        tbQuesNumber.Text = Languages.Resource.quesNumber;
        gbSelectMode.Header = Languages.Resource.selectMode;
        rbManual.Content = Languages.Resource.manual;
        rbRandom.Content = Languages.Resource.random;
        gbCategory.Header = Languages.Resource.category;
        rbGeneral.Content = Languages.Resource.general;
        rbSelectCat.Content = Languages.Resource.selectCat;
    }

    private void Listele()
    {
        // The categories checked last time are kept as their ids joined by commas.
        var catList = Properties.Settings.Default.catList.Split(',');
        Class.clsCat clsCat = new();
        foreach (DataRow row in clsCat.CatList().Rows)
        {
            CheckBox cb = new();
            cb.Tag = row.Field<int>("id");
            cb.Content = row.Field<string>("name");
            // Tag holds a boxed int, so its text is compared with whole split pieces. For example,
            // id 1 against a saved "12,3" gives no match, because array Contains tests equality,
            // not substring.
            cb.IsChecked = catList.Contains(cb.Tag.ToString());
            lstCategory.Items.Add(cb);
        }
    }

    private void GetSetting()
    {
        txtQuesNumber.Text = Properties.Settings.Default.quesCount.ToString();
        // A selMode of 0 picks manual mode. Any other value picks random mode.
        rbManual.IsChecked = Properties.Settings.Default.selMode == 0;
        rbRandom.IsChecked = Properties.Settings.Default.selMode != 0;
        // A category of 0 picks general. Any other value picks the checked category list.
        rbGeneral.IsChecked = Properties.Settings.Default.category == 0;
        rbSelectCat.IsChecked = Properties.Settings.Default.category != 0;
    }
}
