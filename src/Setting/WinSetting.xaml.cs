/*
 * Settings dialog that hosts a form page and a user page in two frames. OK asks the form page to
 * store its values, persists the settings and closes with DialogResult true. Reset, after a
 * confirmation, restores the default settings and closes.
 */
using QuestionBank.Setting;
using System.Windows;
using System.Windows.Controls;

namespace QuestionBank.Setting
{
	public partial class WinSetting : Window
	{
		/// <summary>
		/// Both pages are created with the window and kept in fields, so Save reaches the same
		/// instance the frame shows.
		/// </summary>
		PageForm pageForm = new PageForm();
		PageUser pageUser = new PageUser();

		public WinSetting()
		{
			InitializeComponent();

			Captions();

			frameForm.Navigate( pageForm );
			frameUser.Navigate( pageUser );
		}

		//..................................................
		private void btn_Click( object sender, RoutedEventArgs e )
		{
			Button btn = (Button)sender;

			switch ( btn.Name )
			{
				case "btnReset":
					if ( MessageBox.Show( Languages.Resource.reset_msg, Languages.Resource.appName, MessageBoxButton.YesNo )
							== MessageBoxResult.Yes )
					{
						// Reached only on Yes; the window then closes without setting
						// DialogResult.
						Properties.Settings.Default.Reset();
						Close();
					}
					break;

				case "btnOK":
					Save();
					break;
			}
		}

		//..................................................
		private void Captions()
		{
			Title = Languages.Resource.setting;
			tabFormat.Header = Languages.Resource.pageFormat;
			tabUser.Header = Languages.Resource.user;
			btnOK.Content = Languages.Resource.ok;
			btnCancel.Content = Languages.Resource.cancel;
			btnReset.Content = Languages.Resource.reset;
		}

		//..................................................
		private void Save()
		{
			pageForm.SaveSetting();

			Properties.Settings.Default.Save();
			DialogResult = true;
			Close();
		}
	}
}
