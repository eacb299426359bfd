using System;
using System.IO;

namespace GALNONIX.Common
{
    /// <summary>
    /// A serializable record of one file's details, the element of FileList.
    /// </summary>
    [Serializable]
    public class FileInfoSerializable
    {
        public FileInfoSerializable()
        {
        }

        public FileInfoSerializable(FileInfo file)
        {
            Name = file.Name;
            FullName = file.FullName;
            Length = file.Length;
            LastWriteTimeUtc = file.LastWriteTimeUtc;
        }

        public string Name { get; set; }

        public string FullName { get; set; }

        public long Length { get; set; }

        public DateTime LastWriteTimeUtc { get; set; }
    }
}
