using System.Windows;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

[assembly: BootstrapperApplication(typeof(WwiseSetupUX.WwiseSetupApplication))]

namespace WwiseSetupUX
{
    /// <summary>
    /// The class that Burn's managed host creates and runs.
    /// </summary>
    public class WwiseSetupApplication : BootstrapperApplication
    {
        public static Model Model { get; internal set; }
        public static Window View { get; private set; }

        protected override void Run()
        {
            Model = new Model(this);
            RootViewModel viewModel = new RootViewModel();
            View = new RootView { DataContext = viewModel };

            // Closing the main window ends the dispatcher, and with it this method.
            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            View.Closed += (sender, e) => dispatcher.InvokeShutdown();
            View.Show();
            Dispatcher.Run();

            viewModel.Detach();
            this.Engine.Quit(0);
        }
    }
}
