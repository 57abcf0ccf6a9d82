/*
 * Error record whose package name is looked up from its id on every read.
 */
namespace WwiseSetupUX
{
    public class ErrorInfo
    {
        public string Message { get; set; }
        public string PackageId { get; set; }
        public string PackageName { get { return InstallationViewModel.GetPackageName(PackageId); } }
        public int Status { get; set; }
    }
}
