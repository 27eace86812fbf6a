// Stand-in for the ComponentOne library's C1.C1Zip: one entry of an archive read by C1ZipFile.
using System.IO;

namespace C1.C1Zip
{
    public class C1ZipEntry
    {
        private readonly C1ZipFile _owner;
        private readonly byte[] _data;

        internal C1ZipEntry(C1ZipFile owner, string fileName, byte[] data)
        {
            _owner = owner;
            FileName = fileName;
            _data = data;
        }

        public string FileName { get; }

        internal byte[] Data => _data;

        // Writes the entry's content to destFileName, replacing a file there (read-only ones when the archive allows it).
        public void Extract(string destFileName)
        {
            if (File.Exists(destFileName) && _owner.OverwriteReadOnly)
                File.SetAttributes(destFileName, FileAttributes.Normal);
            File.WriteAllBytes(destFileName, _data);
        }
    }
}
