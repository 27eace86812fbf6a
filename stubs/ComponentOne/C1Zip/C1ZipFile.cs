// Stand-in for the ComponentOne library's C1.C1Zip: a zip archive, handed on to System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace C1.C1Zip
{
    public class C1ZipFile
    {
        private readonly List<C1ZipEntry> _entries = new List<C1ZipEntry>();
        private string _fileName;

        public bool OverwriteHidden { get; set; }
        public bool OverwriteReadOnly { get; set; }
        public bool OverwriteSystem { get; set; }
        public IList<C1ZipEntry> Entries => _entries;

        // Reads the archive into memory, so the file is not held open afterwards.
        public void Open(string fileName)
        {
            _fileName = fileName;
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

        // Starts a new, empty archive at fileName, replacing a file there.
        public void Create(string fileName)
        {
            _fileName = fileName;
            _entries.Clear();
            Save();
        }

        // Adds a copy of the file, under its own name, to the archive and writes the archive.
        public void Add(string sourceFile)
        {
            _entries.Add(new C1ZipEntry(this, Path.GetFileName(sourceFile), File.ReadAllBytes(sourceFile)));
            Save();
        }

        private void Save()
        {
            using (var archive = new ZipArchive(File.Create(_fileName), ZipArchiveMode.Create))
            {
                foreach (var e in _entries)
                {
                    using (var s = archive.CreateEntry(e.FileName).Open())
                        s.Write(e.Data, 0, e.Data.Length);
                }
            }
        }
    }
}
