// Stand-in for the AxsUtils file utility library, which can't be had. It reads a file's
// properties with System.IO.
using System.IO;

namespace AxsUtils
{
    /// <summary>
    /// Properties of one file, as text.
    /// </summary>
    public class FileProperties
    {
        private string fileName = "";

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        private FileInfo Info
        {
            get { return new FileInfo(fileName); }
        }

        public string FullPath { get { return Info.FullName; } }
        public string Size { get { return Info.Length.ToString(); } }
        public string LastAccessDate { get { return Info.LastAccessTime.ToString(); } }
        public string LastModifiedDate { get { return Info.LastWriteTime.ToString(); } }
        public string CreationDate { get { return Info.CreationTime.ToString(); } }
    }
}
