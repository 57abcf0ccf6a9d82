using System.Windows.Controls;

namespace WwiseSetupUX
{
    /// <summary>
    /// Interaction logic for TitleControl.xaml
    /// </summary>
    public partial class TitleControl : UserControl
    {
        public TitleControl()
        {
            // Loads the markup from TitleControl.xaml before named elements are used.
            this.InitializeComponent();
        }
    }
}
