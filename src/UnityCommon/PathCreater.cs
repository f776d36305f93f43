using System.IO;

namespace UnityCommon
{
    public class PathCreater
    {
        /// <summary>
        /// Creates the folders of a file's path (the file itself is not created).
        /// </summary>
        public static void CreatePathHaveFileName(string path)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
    }
}
