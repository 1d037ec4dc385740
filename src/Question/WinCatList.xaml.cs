/*
 * Lists the categories from clsCat.CatList and lets the user add, rename or delete them through
 * toolbar buttons picked by name. Listele fills dataTable1 and adds one TextBlock per row in the
 * same order, so the list box SelectedIndex doubles as a row index for edit and delete. Each
 * change goes through a WinCat dialog or a confirmation box, is stored through clsCat, and is
 * followed by a full reload. A polling timer keeps Edit and Delete disabled while nothing is
 * selected.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuestionBank.Class;
using QuestionBank.Languages;

namespace QuestionBank.Question
{
	/// <summary>
	/// Interaction logic for WinCatList.xaml
	/// </summary>
	public partial class WinCatList : Window
	{
		/// <summary>
		/// Rows last loaded by Listele and read by position through listBox1.SelectedIndex, so it
		/// has to be reloaded together with the list items.
		/// </summary>
		private DataTable dataTable1;


		public WinCatList()
		{
			InitializeComponent();

			Captions();
			TusKontrol();
			Listele();
		}

		//..................................................
		private void btnTool_Click( object sender, RoutedEventArgs e )
		{
			Button btn = (Button)sender;

			switch ( btn.Name )
			{
				case "btnNew":
					CatNew();
					break;

				case "btnEdit":
					CatEdit();
					break;

				case "btnDelete":
					Delete();
					break;
			}
		}

		//..................................................
		private void Captions()
		{
			Title = Resource.categories;
			btnNew.ToolTip = Resource.add;
			btnEdit.ToolTip = Resource.edit;
			btnDelete.ToolTip = Resource.delete;
			btnClose.Content = Resource.close;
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
			btnEdit.IsEnabled = ( listBox1.SelectedItems.Count == 0 ? false : true );
			btnDelete.IsEnabled = ( listBox1.SelectedItems.Count == 0 ? false : true );
		}

		//..................................................
		private void CatNew()
		{
			WinCat win = new WinCat();
			win.ShowDialog();

			if ( win.DialogResult == true )
			{
				clsCat cat = new clsCat();
				cat.Name = win.txtCategory.Text;
				cat.Save();
				Listele();
			}
		}

		//..................................................
		private void CatEdit()
		{
			WinCat win = new WinCat();
			win.txtCategory.Text = dataTable1.Rows[listBox1.SelectedIndex]["name"].ToString();
			// Passing the current name as strCat keeps Save disabled in the dialog until the name
			// is actually changed.
			win.strCat = dataTable1.Rows[listBox1.SelectedIndex]["name"].ToString();
			win.ShowDialog();

			if ( win.DialogResult == true )
			{
				clsCat cat = new clsCat();
				cat.Name = win.txtCategory.Text;
				// The id comes from the row at the selected position, so the rename targets the
				// category the user clicked.
				cat.Id = dataTable1.Rows[listBox1.SelectedIndex].Field<int>( "id" );
				cat.Update();
				Listele();
			}
		}

		//..................................................
		private void Delete()
		{
			string msg = dataTable1.Rows[listBox1.SelectedIndex].Field<string>( "name" );
			// The row's name heads the prompt, and any answer but Yes leaves the category in
			// place.
			if ( MessageBox.Show( msg + "\n" + Resource.msgDelete, Resource.appName, MessageBoxButton.YesNo ) == MessageBoxResult.Yes )
			{
				clsCat cat = new clsCat();
				cat.Id = dataTable1.Rows[listBox1.SelectedIndex].Field<int>( "id" );
				cat.Name = dataTable1.Rows[listBox1.SelectedIndex].Field<string>( "name" );
				cat.Delete();
				Listele();
			}
		}

		//..................................................
		private void Listele1()
		{
			clsCat cat = new clsCat();
			dataTable1 = cat.CatList();

			listBox1.ItemsSource = dataTable1.AsDataView();
		}

		//..................................................
		private void Listele()
		{
			// Items are added directly rather than through ItemsSource. Clearing first keeps them
			// aligned row for row with the freshly loaded dataTable1.
			listBox1.Items.Clear();
			Color[] clr = new Color[ 2 ] { Colors.Beige, Colors.WhiteSmoke };

			clsCat cat = new clsCat();
			dataTable1 = cat.CatList();

			int k = 0;
			foreach ( DataRow row in dataTable1.Rows )
			{
				// k is raised before use, so the first row gets clr[1] (WhiteSmoke), the second
				// gets clr[0] (Beige), and so on alternately.
				k++;
				var iem = new TextBlock();
				iem.TextWrapping = System.Windows.TextWrapping.Wrap;
				iem.Background = new SolidColorBrush( clr[ k % 2 ] );
				iem.Width = 240;
				iem.Tag = row.Field<int>( "id" ).ToString();
				iem.Text = row.Field<string>( "name" );
				listBox1.Items.Add( iem );
			}
		}

		//..................................................
		private void btn_Click( object sender, RoutedEventArgs e )
		{
		}
	}
}
