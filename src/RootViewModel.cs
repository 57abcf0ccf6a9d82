/*
 * Main-window view model that builds its title from the engine's WwiseVersion string variable and
 * creates a child installation view model linked back to itself. Refresh and detach calls pass
 * straight to that child, and commands are fetched from the base class by name.
 */
using System;
using System.Windows.Input;

namespace WwiseSetupUX
{
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    /// <summary>
    /// The ViewModel for the application's main window.
    /// </summary>
    public class RootViewModel : PropertyNotifyBase
    {
        // Construction

        public RootViewModel()
        {
            // Reads the static application model, so it must be assigned before this constructor
            // runs.
            Version = WwiseSetupApplication.Model.Engine.StringVariables["WwiseVersion"];
            Title = "Talvovik Wwise Setup - " + Version;
            // Created last, so the child receives a parent whose Title and Version are already
            // set.
            this.InstallationViewModel = new InstallationViewModel(this);
        }

        // Properties

        public InstallationViewModel InstallationViewModel { get; private set; }

        public ICommand CloseCommand
        {
            get
            {
                return this.GetCommand("Close", param => WwiseSetupApplication.View.Close());
            }

        }
        public ICommand RefreshCommand
        {
            get
            {
                // The second lambda always returns false, so this command never reports itself as
                // executable.
                return this.GetCommand("Refresh", param => this.Refresh(), param => false);
            }
        }

        public string Title { get; private set; }
        public string Version { get; private set; }

        // Methods
        public void Refresh()
        {
            this.InstallationViewModel.Refresh();
        }

        internal void Detach()
        {
            InstallationViewModel.Detach();
        }

        public bool HasMessage
        {
            get
            {
                // True only when the message is neither null nor empty.
                return false == String.IsNullOrEmpty(this.message);
            }
        }
    
        public String Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
                this.OnPropertyChanged("Message");
                // HasMessage has no setter of its own, so its change is raised here to keep
                // bindings in step.
                this.OnPropertyChanged("HasMessage");
            }
        }

        private String message;
    }
}
