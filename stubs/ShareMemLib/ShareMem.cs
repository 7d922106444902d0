// Stand-in for ShareMemLib, the shared-memory helper that the main program and the renderer use;
// not the original library. Named memory over System.IO.MemoryMappedFiles: Init picks a name,
// WriteDa writes a 4-byte little-endian length then the ASCII text, Read copies the raw bytes.
// Names that were Init'ed stay open (readable by other processes) until Close is called on them.
using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace ShareMemLib
{
    public class ShareMem
    {
        private readonly Dictionary<string, MemoryMappedFile> _open = new Dictionary<string, MemoryMappedFile>();
        private string _name;

        /// <summary>Opens the named memory, creating it when no process has it; 0 on success.</summary>
        public int Init(string name, int size)
        {
            try
            {
                if (!_open.ContainsKey(name)) { _open[name] = MemoryMappedFile.CreateOrOpen(name, size); }
                _name = name;
                return 0;
            }
            catch (Exception) { return 1; }
        }

        /// <summary>Copies length bytes from the memory, from offset on, into data; 0 on success.</summary>
        public int Read(ref byte[] data, int offset, int length)
        {
            try
            {
                using (var view = _open[_name].CreateViewAccessor())
                {
                    view.ReadArray(offset, data, 0, length);
                }
                return 0;
            }
            catch (Exception) { return 1; }
        }

        /// <summary>Writes the text's length (4 bytes, little-endian) and then its ASCII bytes; 0 on success.</summary>
        public int WriteDa(string text)
        {
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                using (var view = _open[_name].CreateViewAccessor())
                {
                    view.WriteArray(0, BitConverter.GetBytes(bytes.Length), 0, 4);
                    view.WriteArray(4, bytes, 0, bytes.Length);
                }
                return 0;
            }
            catch (Exception) { return 1; }
        }

        /// <summary>Releases the memory last named by Init.</summary>
        public void Close()
        {
            MemoryMappedFile map;
            if (_name != null && _open.TryGetValue(_name, out map))
            {
                map.Dispose();
                _open.Remove(_name);
            }
        }
    }
}
