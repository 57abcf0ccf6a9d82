/*
 * Wraps a bootstrapper application so other code can reach its command and engine, and builds web
 * requests whose user agent carries the running assembly's file version. That version is read on
 * first access and cached in a private field, so later reads skip the file lookup.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace WwiseSetupUX
{
    public class Model
    {
        public Model(BootstrapperApplication bootstrapper)
        {
            Bootstrapper = bootstrapper;
        }

        // Properties

        public BootstrapperApplication Bootstrapper { get; private set; }
        public Command Command { get { return Bootstrapper.Command; } }
        public Engine Engine { get { return Bootstrapper.Engine; } }
        public Version Version
        {
            get
            {
                if (null == version)
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(assembly.Location);
                    // The Version constructor throws if the file version string is missing or not
                    // in dotted numeric form.
                    version = new Version(fileVersion.FileVersion);
                }
                return version;
            }
        }

        // Methods

        public HttpWebRequest CreateWebRequest(string uri)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
            request.UserAgent = "WixInstall" + this.Version.ToString();
            return request;
        }
        /// <summary>
        /// Stays null until the Version getter first runs.
        /// </summary>
        private Version version;
    }
}
