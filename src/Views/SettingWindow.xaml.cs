/*
 * Settings window bound to the shared view model in Global.ViewModel; closing it only hides it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace MelteDor.Views;

public partial class SettingWindow : Window
{
    public SettingWindow()
    {
        // MVVM
        this.DataContext = Global.ViewModel;
        InitializeComponent();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
        // A closed WPF window cannot be shown again, so cancelling keeps this instance reusable.
        e.Cancel = true;
        Hide();
    }
}
