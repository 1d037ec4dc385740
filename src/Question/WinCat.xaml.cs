/*
 * Dialog for entering one category name. A half-second idle timer keeps the Save button enabled
 * only while the text box holds a non-empty name that differs from strCat. The button handler
 * closes the window with DialogResult true, and the caller then reads txtCategory itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuestionBank.Question
{
	/// <summary>
	/// Interaction logic for WinCat.xaml
	/// </summary>
	public partial class WinCat : Window
	{
		/// <summary>
		/// Name the dialog was opened with, used only to tell whether the text has changed; it
		/// stays null for a new category, so any non-empty text enables Save.
		/// </summary>
		public string strCat { get; set; }

		public WinCat()
		{
			InitializeComponent();

			TusKontrol();
			Captions();
		}

		//..................................................
		private void Captions()
		{
			Title = "";
			tbCategory.Text = Languages.Resource.category;
			btnSave.Content = Languages.Resource.save;
			btnCancel.Content = Languages.Resource.cancel;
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
			btnSave.IsEnabled = ( txtCategory.Text != "" ) && ( txtCategory.Text != strCat ) ;
		}

		//..................................................
		private void btn_Click( object sender, RoutedEventArgs e )
		{
			DialogResult = true;
			Close();
		}
	}
}
