/*
 * Dialog that collects a name, a user name and a password. A polling timer enables OK only when
 * all three fields hold at least five characters, and OK closes with DialogResult true so the
 * caller can read the boxes.
 */
using QuestionBank.Class;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace QuestionBank.Setting
{
	/// <summary>
	/// Interaction logic for winUser.xaml
	/// </summary>
	public partial class WinUser : Window
	{
		public WinUser()
		{
			InitializeComponent();

			TusKontrol();
			Captions();
		}

		private void btnOK_Click( object sender, RoutedEventArgs e )
		{
			DialogResult = true;
			Close();
		}

		//..................................................
		private void txtName_LostFocus( object sender, RoutedEventArgs e )
		{
			TextBox txt = (TextBox)sender;
			// Title-cases the text when focus leaves, so "ada lovelace" becomes "Ada Lovelace";
			// words already in all capitals are left as they are.
			txt.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase( txt.Text );
		}

		//..................................................
		private void TusKontrol()
		{
			// for DispatcherTimer setup
			System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer( TimeSpan.FromMilliseconds( 500 ), System.Windows.Threading.DispatcherPriority.ApplicationIdle, delegate ( object s, EventArgs e ) { DegisimKontrol(); }, Application.Current.Dispatcher );
			Closed += delegate { dispatcherTimer.Stop(); };
		}

		//..................................................
		private void DegisimKontrol()
		{
			// Length > 4 means five or more characters, so "Alice" passes while "Bob" keeps OK
			// disabled.
			btnOK.IsEnabled = txtName.Text.Length > 4 && txtUser.Text.Length > 4 && txtPass.Text.Length > 4 ;
		}

		//..................................................
		private void Captions()
		{
			tbName.Text = Languages.Resource.name;
			tbUser.Text = Languages.Resource.user;
			tbPass.Text = Languages.Resource.password;
			btnCancel.Content = Languages.Resource.cancel;
			btnOK.Content = Languages.Resource.ok;
		}
	}
}
