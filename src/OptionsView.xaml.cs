using System.Windows;

namespace WwiseSetupUX
{
    /// <summary>
    /// Interaction logic for OptionsView.xaml
    /// </summary>
    public partial class OptionsView : Window
    {
        public OptionsView()
        {
            // Loads the markup from OptionsView.xaml before named elements are used.
            this.InitializeComponent();
        }
    }
}
