/*
 * Drives the view models over BurnEngine, which plays Burn's part. xUnit builds a new instance for
 * each test, so every test starts with empty call records and its own handler subscriptions. The
 * Model is set before RootViewModel, because InstallationViewModel's constructor subscribes to
 * events through it. The tests raise Burn's callbacks through IBootstrapperApplication and then
 * check the root view model or the recorded engine calls.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Versioning;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;

namespace WwiseSetupUX.Tests
{
    /// <summary>
    /// The view models as WwiseSetupApplication.Run joins them, over an engine that plays Burn.
    /// </summary>
    public class ViewModelTests
    {
        private readonly BurnEngine burn;
        private readonly WwiseSetupApplication application = new WwiseSetupApplication();
        private readonly RootViewModel root;

        public ViewModelTests()
        {
            burn = BurnEngine.AttachTo(application);
            burn.Strings["WwiseVersion"] = "2019.1.2";
            // Model is static, so this assignment replaces any Model left behind by another test.
            WwiseSetupApplication.Model = new Model(application);
            root = new RootViewModel();
        }

        /// <summary>
        /// Calls the application's OnError the way Burn would; the zeros and the empty array fill
        /// arguments that the handler doesn't read.
        /// </summary>
        private void RaiseError(int code, string message)
        {
            ((IBootstrapperApplication)application).OnError(ErrorType.ExePackage, "Package", code, message, 0, 0, new string[0], 0);
        }

        [Fact]
        public void BurnFindsTheApplicationAndTheWindowShowsTheBundleVersion()
        {
            var attribute = typeof(WwiseSetupApplication).Assembly.GetCustomAttribute<BootstrapperApplicationAttribute>();
            Assert.Equal(typeof(WwiseSetupApplication), attribute.BootstrapperApplicationType);
            Assert.Equal("Talvovik Wwise Setup - 2019.1.2", root.Title);
        }

        [Fact]
        public void SetupFailureIsShownOnTheMessageLine()
        {
            var changed = new List<string>();
            root.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            RaiseError(unchecked((int)2147942405), "Burn's text");
            Assert.StartsWith("The authentication method is not supported.", root.Message);
            Assert.True(root.HasMessage);
            // Message changes first and HasMessage follows, so exactly these two notifications
            // arrive, in this order.
            Assert.Equal(new[] { "Message", "HasMessage" }, changed);

            // A code that Errors doesn't know shows Burn's own text.
            RaiseError(1, "Burn's text");
            Assert.Equal("Burn's text", root.Message);

            // Detach removes the error handler, so the later error leaves the previous message in
            // place.
            root.Detach();
            RaiseError(2, "After detach");
            Assert.Equal("Burn's text", root.Message);
        }

        [Fact]
        public void DownloadUsesTheCredentialsTypedOnTheInstallationScreen()
        {
            InstallationViewModel installation = root.InstallationViewModel;
            installation.Username = "user";
            installation.Password = "secret";
            var host = (IBootstrapperApplication)application;

            Assert.Equal(Result.Download, host.OnResolveSource("Package", "Payload", "local.msi", "https://example.test/p.msi"));
            // BurnEngine records each call other than a variable read as the method name and its
            // arguments, joined by spaces.
            Assert.Equal(new[] { "SetDownloadSource Package Payload https://example.test/p.msi user secret" }, burn.Calls);

            // Without a download source Burn is left to its own choice.
            Assert.NotEqual(Result.Download, host.OnResolveSource("Package", "Payload", "local.msi", null));
            // Still a single record, because no SetDownloadSource call was made for the null
            // source.
            Assert.Single(burn.Calls);
        }

        [Fact]
        public void RefreshAsksBurnToDetectAgainButItsButtonStaysDisabled()
        {
            root.Refresh();
            Assert.Equal(new[] { "Detect 0" }, burn.Calls);

            // A direct Refresh call reaches Burn, yet the command's predicate refuses to run it.
            Assert.False(root.RefreshCommand.CanExecute(null));
            Assert.True(root.CloseCommand.CanExecute(null));
            // Two reads return the same command object, so every binding sees a single instance.
            Assert.Same(root.CloseCommand, root.CloseCommand);
        }

        [Fact]
        [UnsupportedOSPlatform("windows")] // the programs are shell scripts
        public void HiddenClickRunsEveryProgramOfTheInstallationInTurn()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string log = Path.Combine(folder, "ran.log");
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            foreach (string program in new[] { "first.exe", "bin/second.exe" })
            {
                string path = Path.Combine(folder, program);
                // Each program only writes its name once it is about to exit.
                File.WriteAllText(path, "#!/bin/sh\nsleep 0.3\necho " + Path.GetFileName(program) + " >> '" + log + "'\n");
                File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            }
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "not a program");
            burn.Strings["InstallFolder"] = folder;

            // The *.exe pattern picks up the program inside bin and leaves out readme.txt.
            var exeFiles = Helpers.GetFilesRecursive(InstallationViewModel.Instance.InstallLocation, "*.exe");
            WaitForApplicationWindow.WaitFor(exeFiles);

            var ran = File.ReadAllLines(log);
            // The lines are sorted because the order in which GetFiles returns files is not fixed.
            Array.Sort(ran);
            Assert.Equal(new[] { "first.exe", "second.exe" }, ran);
            Directory.Delete(folder, true);
        }
    }
}
