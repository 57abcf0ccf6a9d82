/*
 * Routes Burn's error and source-resolution events for the installation screen. Errors become the
 * root view model's message, and a payload that has a download URL is fetched with the typed
 * username and password. The constructor subscribes to the bootstrapper's events and Detach
 * removes the same two handlers, so until Detach runs this instance keeps reacting.
 * InstallLocation and GetPackageName read Burn state and the bundle data file on each use and
 * cache nothing.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace WwiseSetupUX
{
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    /// <summary>
    /// The ViewModel for the installation screen.
    /// </summary>
    public class InstallationViewModel : PropertyNotifyBase
    {
        // Construction

        public InstallationViewModel(RootViewModel root)
        {
            this.root = root;
            // The most recently constructed instance is the one static callers reach through
            // Instance.
            Instance = this;
            WwiseSetupApplication.Model.Bootstrapper.Error += this.OnError;
            WwiseSetupApplication.Model.Bootstrapper.ResolveSource += this.OnResolveSource;
        }

        // Properties

        public static InstallationViewModel Instance { get; private set; }

        public string Username
        {
            get { return this.username; }
            set { this.SetValue(ref this.username, value, "Username"); }
        }

        public string Password
        {
            get { return this.password; }
            set { this.SetValue(ref this.password, value, "Password"); }
        }

        public string InstallLocation
        {
            // Read from the engine on each access, so no change notification is raised when the
            // folder variable changes.
            get { return WwiseSetupApplication.Model.Engine.StringVariables["InstallFolder"]; }
        }

        // Methods

        /// <summary>
        /// The DisplayName of the package, from the BootstrapperApplicationData.xml that Burn writes
        /// beside this assembly; null for an id that the file doesn't list.
        /// </summary>
        public static string GetPackageName(string packageId)
        {
            XNamespace ns = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData";
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The file is loaded anew on every call, and the string cast of a missing attribute is
            // null, so an element without Package never matches a non-null id.
            XDocument data = XDocument.Load(Path.Combine(folder, "BootstrapperApplicationData.xml"));
            return data.Descendants(ns + "WixPackageProperties")
                .Where(package => (string)package.Attribute("Package") == packageId)
                .Select(package => (string)package.Attribute("DisplayName"))
                .FirstOrDefault();
        }

        public void Refresh()
        {
            WwiseSetupApplication.Model.Engine.Detect();
        }

        internal void Detach()
        {
            WwiseSetupApplication.Model.Bootstrapper.Error -= this.OnError;
            WwiseSetupApplication.Model.Bootstrapper.ResolveSource -= this.OnResolveSource;
        }

        private void OnError(object sender, ErrorEventArgs e)
        {
            // Codes that Errors doesn't know give "", and then Burn's own text is shown.
            string message = Errors.GetErrorString((uint)e.ErrorCode);
            // The view shows whatever is set on the root's Message; for example, code 1 is
            // unknown, so Burn's ErrorMessage is shown.
            this.root.Message = message.Length > 0 ? message : e.ErrorMessage;
        }

        private void OnResolveSource(object sender, ResolveSourceEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.DownloadSource))
            {
                WwiseSetupApplication.Model.Engine.SetDownloadSource(e.PackageOrContainerId, e.PayloadId,
                    e.DownloadSource, this.Username, this.Password);
                // Burn keeps its own result when DownloadSource is null or empty, because e.Result
                // is then left untouched.
                e.Result = Result.Download;
            }
        }

        private readonly RootViewModel root;
        private string username;
        private string password;
    }
}
