/*
 * Checks the parts of the setup program that need no engine: the error-code text, the web request
 * user agent, the package names read from the bundle data file, and the licence files built into
 * the assembly's resources.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using Xunit;

namespace WwiseSetupUX.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ErrorCodesGiveTheirTextAndUnknownCodesNothing()
        {
            Assert.StartsWith("The authentication method is not supported.", Errors.GetErrorString(2147942405));
            // An unknown code yields an empty string, which callers treat as no text.
            Assert.Equal("", Errors.GetErrorString(1));
        }

        [Fact]
        public void WebRequestsNameTheInstallerVersion()
        {
            var model = new Model(new WwiseSetupApplication());
            string fileVersion = FileVersionInfo.GetVersionInfo(typeof(Model).Assembly.Location).FileVersion;
            // The user agent is the fixed prefix followed directly by the assembly's file version,
            // with no separator.
            Assert.Equal("WixInstall" + fileVersion, model.CreateWebRequest("http://localhost/").UserAgent);
        }

        [Fact]
        public void ErrorInfoNamesThePackageFromTheBundleData()
        {
            string folder = Path.GetDirectoryName(typeof(ErrorInfo).Assembly.Location);
            // The data file is written beside the assembly, the folder from which
            // InstallationViewModel.GetPackageName reads it, so the lookups run against exactly
            // this content.
            File.WriteAllText(Path.Combine(folder, "BootstrapperApplicationData.xml"),
                "<BootstrapperApplicationData xmlns=\"http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData\">" +
                "<WixPackageProperties Package=\"Core\" DisplayName=\"Authoring tool\" />" +
                "<WixPackageProperties Package=\"Sdk\" DisplayName=\"SDK\" />" +
                "</BootstrapperApplicationData>");

            var error = new ErrorInfo { PackageId = "Core" };
            Assert.Equal("Authoring tool", error.PackageName);
            error.PackageId = "Sdk";
            Assert.Equal("SDK", error.PackageName);
            error.PackageId = "Unknown";
            // An id absent from the file gives null, not an empty name.
            Assert.Null(error.PackageName);
        }

        [Fact]
        public void EveryLicenceThatTheInstallationScreenLoadsIsBuiltIn()
        {
            var assembly = typeof(ErrorInfo).Assembly;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("WwiseSetupUX.g.resources")))
            {
                // Keys are compared as stored, so each licence name must match exactly, including
                // the escaped space in the DirectX name.
                var names = reader.Cast<System.Collections.DictionaryEntry>().Select(entry => (string)entry.Key).ToList();
                foreach (string licence in new[] { "eula.txt", "legalmcdsp.txt", "legalaudioease.txt", "legalizotope.txt",
                    "legalgac.txt", "legaliosono.txt", "legalauro.txt", "directx%20end%20user%20eula.txt", "legalcrankcaseaudiorev.txt" })
                {
                    Assert.Contains(licence, names);
                }
            }
        }
    }
}
