/*
 * Holds a serializable list of FileInfoSerializable entries, created empty by the constructor and
 * grown one entry at a time through Add.
 */
using System;
using System.Collections.Generic;

namespace GALNONIX.Common
{
    [Serializable]
    public class FileList
    {
        public FileList()
        {
            this.filez = new List<FileInfoSerializable>();
        }

        public List<FileInfoSerializable> filez { get; set; }

        public void Add( FileInfoSerializable m )
        {
            this.filez.Add( m );
        }
    }
}
