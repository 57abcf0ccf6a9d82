/*
 * Code-behind of the main window, which builds its XAML content and opens the options dialog on
 * click.
 */
using System.Windows;

namespace WwiseSetupUX
{
    /// <summary>
    /// Interaction logic for RootView.xaml
    /// </summary>
    public partial class RootView : Window
    {
        public RootView()
        {
            this.InitializeComponent();
        }

        private void Options_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the options window, owned by this one, is closed.
            new OptionsView { Owner = this }.ShowDialog();
        }
    }
}
