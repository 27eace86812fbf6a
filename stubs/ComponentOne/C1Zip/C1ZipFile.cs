// Stand-in for the ComponentOne library's C1.C1Zip: a zip archive, handed on to System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace C1.C1Zip
{
    public class C1ZipFile
    {
        private readonly List<C1ZipEntry> _entries = new List<C1ZipEntry>();

        public bool OverwriteHidden { get; set; }
        public bool OverwriteReadOnly { get; set; }
        public bool OverwriteSystem { get; set; }
        public IList<C1ZipEntry> Entries => _entries;

        // Reads the archive into memory, so the file is not held open afterwards.
        public void Open(string fileName)
        {
            _entries.Clear();
            using (var archive = new ZipArchive(new MemoryStream(File.ReadAllBytes(fileName)), ZipArchiveMode.Read))
            {
                foreach (var e in archive.Entries)
                {
                    using (var s = e.Open())
                    {
                        var data = new MemoryStream();
                        s.CopyTo(data);
                        _entries.Add(new C1ZipEntry(this, e.FullName, data.ToArray()));
                    }
                }
            }
        }
    }
}
