using System.IO;
using System.Xml.Serialization;

namespace ValbeZa.MarketplaceManager
{
    /// <summary>
    /// Keeps the marketplace state as XML in one file.
    /// </summary>
    internal sealed class Saver
    {
        private readonly string _path;

        public Saver(string path)
        {
            _path = path;
        }

        public void Save<T>(T state)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            using (var stream = File.Create(_path))
                new XmlSerializer(typeof(T)).Serialize(stream, state);
        }

        /// <summary>
        /// The state kept in the file, or the one in the given file when it has none yet; default when neither exists.
        /// </summary>
        public T Load<T>(string defaultsPath)
        {
            var path = File.Exists(_path) ? _path : defaultsPath;
            if (!File.Exists(path))
                return default(T);
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
