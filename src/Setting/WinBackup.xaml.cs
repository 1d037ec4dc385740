/*
 * Manages backup files shown as a list of creation times, with each item carrying its file path in
 * Tag. Backup asks ClsBackup for a new backup and rebuilds the list. Restore hands the selected
 * file back to ClsBackup after a confirmation. Save copies it into a folder the user picks and
 * remembers that folder in the settings. A polling timer enables Restore and Save only while an
 * item is selected, and both rely on this when they read SelectedItem.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using System.IO;
using QuestionBank.Class;

namespace QuestionBank.Setting
{
	public partial class WinBackup : Window
	{
		public WinBackup()
		{
			InitializeComponent();

			Captions();
			CreateBackupList();

			TusKontrol();
		}

		//..................................................
		private void btn_Click( object sender, RoutedEventArgs e )
		{
			Button btn = (Button)sender;

			switch ( btn.Name )
			{
				case "btnBackup":
					Backup();
					break;

				case "btnRestore":
					Restore();
					break;

				case "btnSave":
					Save();
					break;
			}
		}

		//..................................................
		private void Captions()
		{
			Title = Languages.Resource.backup;
			tbBackupList.Text = Languages.Resource.backupList;

			btnBackup.Content = Languages.Resource.backup;
			btnRestore.Content = Languages.Resource.restore;
			btnSave.Content = Languages.Resource.save;
			btnClose.Content = Languages.Resource.close;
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
			bool islem = ( lstBackup.SelectedItems.Count == 0 ? false : true ) ;
			btnSave.IsEnabled = islem;
			btnRestore.IsEnabled = islem;
		}

		//..................................................
		private void CreateBackupList()
		{
			// Clearing first means each call shows exactly what BackupList returns now, with no
			// duplicates from earlier calls.
			lstBackup.Items.Clear();

			ClsBackup bk = new ClsBackup();
			List<FileProperty> lst = bk.BackupList();

			for ( int k = 0; k < lst.Count; k++ )
			{
				// The creation time is what the user sees, while the full path in Tag is what
				// Restore and Save act on.
				ListBoxItem lbi = new ListBoxItem
				{
					Foreground = new SolidColorBrush(Colors.Blue),
					Content = lst[k].FileCreateTime.ToString(),
					Tag = lst[k].FullPath
				};

				lstBackup.Items.Add( lbi );
			}
		}

		//..................................................
		private void Backup()
		{
			ClsBackup bk = new ClsBackup();
			bk.Backup();
			// tabloyu yenilemek için bekliyor.
			System.Threading.Thread.Sleep( 500 );

			// The half-second pause above blocks the UI thread before the list is read again. The
			// message then shows the path of the first entry returned.
			List<FileProperty> lst = bk.BackupList();

			MessageBox.Show( $"{Languages.Resource.msgBackup}\n{lst[0].FullPath}", "",
							MessageBoxButton.OK, MessageBoxImage.Information );

			CreateBackupList();
		}
		//..................................................
		private void Restore()
		{
			ListBoxItem lbi = lstBackup.SelectedItem as ListBoxItem;

			// The formatted prompt names the backup by its displayed time, and answering No
			// returns before anything is restored.
			if ( MessageBox.Show( string.Format( Languages.Resource.replacData, lbi.Content ), Languages.Resource.appName, MessageBoxButton.YesNo )
					== MessageBoxResult.No )
				return;

			// wait cursor
			using ( new WaitCursor() )
			{
				// Only the restore itself runs under the wait cursor, which is disposed before the
				// result message appears.
				string fileName = lbi.Tag.ToString();
				ClsBackup bk = new ClsBackup();
				bk.Restore( fileName );
			}

			MessageBox.Show( Languages.Resource.msgRestore, "", MessageBoxButton.OK, MessageBoxImage.Information );
		}

		//..................................................
		private void Save()
		{
			try
			{
				string saveFullPath = "";

				using ( new WaitCursor() )
				{
					ListBoxItem lbi = lstBackup.SelectedItem as ListBoxItem;
					string FilePath = lbi.Tag.ToString();
					string FileName = Path.GetFileName( FilePath );

					using ( System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog() )
					{
						// The folder dialog opens at the last folder saved to, taken from the
						// application settings.
						fd.SelectedPath = Properties.Settings.Default.saveFolder;
						// Cancelling returns early with no message, and the using blocks still
						// dispose the dialog and the wait cursor.
						if ( fd.ShowDialog() != System.Windows.Forms.DialogResult.OK )
							return;

						saveFullPath = fd.SelectedPath + "\\" + FileName ;
						// The copy overwrites a file of the same name. The folder is remembered
						// only after the copy succeeds, because an exception skips the settings
						// lines.
						File.Copy( FilePath, saveFullPath, true );
						Properties.Settings.Default.saveFolder = fd.SelectedPath;
						Properties.Settings.Default.Save();
					}
				}

				MessageBox.Show( saveFullPath + "\n" + Languages.Resource.msgSaveSucces, "", MessageBoxButton.OK, MessageBoxImage.Information );
			}
			catch
			{
				// Any exception in the copy or the settings save ends here with a general failure
				// message.
				MessageBox.Show( Languages.Resource.msgSaveFail, "", MessageBoxButton.OK, MessageBoxImage.Information );
			}
		}
	}
}
