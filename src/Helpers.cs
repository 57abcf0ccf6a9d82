using System.IO;

namespace WwiseSetupUX
{
    public static class Helpers
    {
        /// <summary>
        /// Every file matching the pattern in the folder and all its subfolders.
        /// </summary>
        public static string[] GetFilesRecursive(string folder, string pattern)
        {
            return Directory.GetFiles(folder, pattern, SearchOption.AllDirectories);
        }
    }
}
