/*
 * Edits the picture, caption and body formatting options and writes them to the user settings. The
 * constructor fills the alignment lists, sets the labels, then loads the stored values, so the
 * settings' align indexes land on items that already exist. The font and colour choices live in
 * fields until SaveSetting copies them, with the other controls, into Properties.Settings.Default.
 * SaveSetting does not call Save on the settings itself.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using QuestionBank.Languages;
using System.Drawing;
using System.Windows.Forms;

namespace QuestionBank.Setting {
    /// <summary>
    /// Interaction logic for PageForm.xaml
    /// </summary>
    public partial class PageForm : Page {
        /// <summary>
        /// Pending font and colour choices. GetSetting loads them, the font dialogs replace them on
        /// OK, and SaveSetting writes them back.
        /// </summary>
        Font capFont, bodyFont;
        System.Drawing.Color capFontCol, bodyColor;

        public PageForm() {
            InitializeComponent();
            // Listeler must run before GetSetting, or setting SelectedIndex from the stored align
            // values would point into empty lists.
            Listeler();
            Captions();
            GetSetting();
        }

        /// <summary>
        /// Each toggle TextBlock's Tag must hold the name of a Grid on this page. Clicking "-"
        /// collapses that Grid and shows "+", and clicking "+" shows it again.
        /// </summary>
        private void TextBlock_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            var tb = (TextBlock)sender;
            var grd = (Grid)FindName(tb.Tag.ToString());
            grd.Visibility = tb.Text.Equals("-") ? Visibility.Collapsed : Visibility.Visible;
            tb.Text = tb.Text.Equals("-") ? "+" : "-";
        }

        /// <summary>
        /// Only the chosen path is put in the text box, and only on OK. The file is not opened or
        /// checked here.
        /// </summary>
        private void btnImageBrow_Click(object sender, RoutedEventArgs e) {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Title = Resource.image;
            dlg.Filter = "All supported graphics|*.jpg;*.jpeg;*.png|" +
                "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|" +
                "Portable Network Graphic (*.png)|*.png";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                txtImagePath.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// The dialog opens on the current caption font and colour. On OK it stores the new choice
        /// and restyles the caption text box as a live preview.
        /// </summary>
        private void btnFontCap_Click(object sender, RoutedEventArgs e) {
            var dlg = new FontDialog();
            dlg.ShowColor = true;
            dlg.Font = capFont;
            dlg.Color = capFontCol;
            var res = dlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK) {
                capFont = dlg.Font;
                capFontCol = dlg.Color;
                txtCapFont.Text = capFont.ToString();
                txtCapFont.ToolTip = txtCapFont.Text;
                // The size number is copied as it is, so the default 8.25pt font gives a FontSize
                // of 8.25.
                txtCapText.FontFamily = new System.Windows.Media.FontFamily(dlg.Font.FontFamily.Name);
                txtCapText.FontSize = dlg.Font.Size;
                txtCapText.FontWeight = dlg.Font.Bold ? FontWeights.Bold : FontWeights.Regular;
                txtCapText.FontStyle = dlg.Font.Italic ? FontStyles.Italic : FontStyles.Normal;
                // The WinForms colour is turned into a WPF brush channel by channel, keeping
                // alpha.
                var col = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(dlg.Color.A, dlg.Color.R, dlg.Color.G, dlg.Color.B));
                txtCapText.Foreground = col;
            }
        }
        
        /// <summary>
        /// Same as the caption font button, but the body choice only updates the description text
        /// and has no preview.
        /// </summary>
        private void btnFontBody_Click(object sender, RoutedEventArgs e) {
            var dlg = new FontDialog();
            dlg.ShowColor = true;
            dlg.Font = bodyFont;
            dlg.Color = bodyColor;
            var res = dlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK) {
                bodyFont = dlg.Font;
                bodyColor = dlg.Color;
                txtBodyFont.Text = bodyFont.ToString();
                txtBodyFont.ToolTip = txtBodyFont.Text;
            }
        }

        private void txtImageHeight_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            int y = (int)e.Key;
            // Every key is marked handled unless it is a digit, a number-pad digit or Backspace,
            // so only those keys reach the box. A shifted digit or pasted text still gets in, so
            // SaveSetting keeps the stored height when the text is not a number.
            e.Handled = (y >= (int)Key.D0 && y <= (int)Key.D9) || (y >= (int)Key.NumPad0 && y <= (int)Key.NumPad9) || (y.Equals((int)Key.Back)) ? false : true;
        }
        
        private void Captions() {
            lblImage.Text = Resource.image;
            lblCaption.Text = Resource.caption;
            lblBody.Text = Resource.body;
            lblSelImage.Text = Resource.image;
            lblCapText.Text = Resource.text;
            lblCapFont.Text = Resource.font;
            lblBodyFont.Text = Resource.font;
            lblImageAlign.Text = Resource.align;
            lblCapAlign.Text = Resource.align;
            lblImageHeight.Text = Resource.height;
            lblProperties.Text = Resource.properties;
        }

        /// <summary>
        /// Both lists are filled in the same order: none, left, center, right. The stored
        /// imageAlign and capAlign values are these positions, 0 to 3, so changing the order
        /// changes what saved numbers mean.
        /// </summary>
        private void Listeler() {
            var aln = new ComboBoxItem { Content = Resource.none };
            cbImageAlign.Items.Add(aln);
            aln = new ComboBoxItem { Content = Resource.left };
            cbImageAlign.Items.Add(aln);
            aln = new ComboBoxItem { Content = Resource.center };
            cbImageAlign.Items.Add(aln);
            aln = new ComboBoxItem { Content = Resource.right };
            cbImageAlign.Items.Add(aln);

            aln = new ComboBoxItem { Content = Resource.none };
            cbCapAlign.Items.Add(aln);
            aln = new ComboBoxItem { Content = Resource.left };
            cbCapAlign.Items.Add(aln);
            aln = new ComboBoxItem { Content = Resource.center };
            cbCapAlign.Items.Add(aln);
            aln = new ComboBoxItem { Content = Resource.right };
            cbCapAlign.Items.Add(aln);
            
            // These starting selections are replaced straight away by GetSetting.
            cbImageAlign.SelectedIndex = 1;
            cbCapAlign.SelectedIndex = 2;
        }

        private void GetSetting() {
            txtImagePath.Text = Properties.Settings.Default.imageParth;
            cbImageAlign.SelectedIndex = Properties.Settings.Default.imageAlign;
            // A stored double such as 10 shows as "10", but 10.5 shows as "10.5". SaveSetting
            // cannot parse that as an int, so such a value is kept unchanged.
            txtImageHeight.Text = Properties.Settings.Default.imageHeight.ToString();
            capFont = Properties.Settings.Default.capFont;
            capFontCol = Properties.Settings.Default.capFontCol;
            txtCapText.Text = Properties.Settings.Default.capText.ToString();
            txtCapFont.Text = Properties.Settings.Default.capFont.ToString();
            // Builds the same caption preview as btnFontCap_Click, but from the stored font and
            // colour.
            txtCapText.FontSize = capFont.Size;
            txtCapText.FontFamily = new System.Windows.Media.FontFamily(capFont.FontFamily.Name);
            txtCapText.FontWeight = capFont.Bold ? FontWeights.Bold : FontWeights.Regular;
            txtCapText.FontStyle = capFont.Italic ? FontStyles.Italic : FontStyles.Normal;
            var col = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(capFontCol.A, capFontCol.R, capFontCol.G, capFontCol.B));
            txtCapText.Foreground = col;
            cbCapAlign.SelectedIndex = Properties.Settings.Default.capAlign;
            bodyFont = Properties.Settings.Default.bodyFont;
            bodyColor = Properties.Settings.Default.bodyColor;
            txtBodyFont.Text = Properties.Settings.Default.bodyFont.ToString();
        }

        public void SaveSetting() {
            // An empty height is saved as 0 instead of keeping the stored height.
            if (txtImageHeight.Text == "") { txtImageHeight.Text = "0";}
            Properties.Settings.Default.imageParth = txtImagePath.Text;
            Properties.Settings.Default.imageAlign = cbImageAlign.SelectedIndex;
            // The setting is a double but the text is parsed as an int. For example, "25" is
            // stored as 25.0, and anything else keeps the previous height.
            Properties.Settings.Default.imageHeight = int.TryParse(txtImageHeight.Text, out int height) ? height : Properties.Settings.Default.imageHeight;
            Properties.Settings.Default.capText = txtCapText.Text;
            Properties.Settings.Default.capFont = capFont;
            Properties.Settings.Default.capFontCol = capFontCol;
            Properties.Settings.Default.capAlign = cbCapAlign.SelectedIndex;
            Properties.Settings.Default.bodyFont = bodyFont;
            Properties.Settings.Default.bodyColor = bodyColor;
        }
    }
}
