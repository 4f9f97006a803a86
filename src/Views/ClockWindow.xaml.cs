/*
 * Clock window bound to the shared view model: a left-button press drags it, closing saves the
 * settings and asks before closing if that fails, and once closed the application shuts down.
 */
using MelteDor.ViewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace MelteDor.Views
{
	/// <summary>
	/// ClockWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class ClockWindow : Window
	{
		const string SAVE_ERR = "Save setting file failed, all setting will be lost. Do you still want to close?";
		const string FILE = "MelteDor.jcfg";

		public ClockWindow()
		{
			DataContext = Global.ViewModel;

			InitializeComponent();
		}

		private void Window_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton == MouseButton.Left)
				DragMove();
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			if (ClockModel.Save(Global.ViewModel, FILE) == false)
			{
				// No is the default button, so the close is cancelled unless the user explicitly
				// picks Yes.
				if (MessageBox.Show(SAVE_ERR, Title, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) != MessageBoxResult.Yes)
					e.Cancel = true;
			}
		}

		private void Window_Closed(object sender, System.EventArgs e)
		{
			Application.Current.Shutdown();
		}

		private void Window_Deactivated(object sender, System.EventArgs e)
		{
			if (Global.ViewModel.Topmost)
			{
				// Turning Topmost off and on again puts the window back on top after it loses
				// activation.
				Topmost = false;
				Topmost = true;
			}
		}
	}
}
