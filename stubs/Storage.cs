// Stand-in for Microsoft.Xna.Framework.Storage (the XNA storage device), which MonoGame does not have.
// The device is one folder on this machine: $PU_STORAGE_DIR, else <local application data>/ProjectUniverseXNA.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        readonly string RootPath;

        public StorageDevice()
        {
            RootPath = Environment.GetEnvironmentVariable("PU_STORAGE_DIR");
            if (string.IsNullOrEmpty(RootPath))
                RootPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProjectUniverseXNA");
        }

        public bool IsConnected { get { return true; } }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(Directory.CreateDirectory(System.IO.Path.Combine(RootPath, titleName)).FullName);
        }
    }

    public class StorageContainer : IDisposable
    {
        public readonly string Path;

        internal StorageContainer(string path)
        {
            Path = path;
        }

        public void Dispose()
        {
        }
    }
}
