using System.Windows;
using System.Windows.Threading;

namespace QuestionBank
{
    /// <summary>
    /// Interaction logic for WinLogo.xaml
    /// </summary>
    public partial class WinLogo : Window
    {
        public WinLogo()
        {
            InitializeComponent();
            evrelor.Text = "Copyright © Evrelor 2017";
        }
    }
}
