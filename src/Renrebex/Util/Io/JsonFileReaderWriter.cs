using System.IO;
using SimpleJSON;

namespace Renrebex.Util.Io {
    /// <summary>
    /// A JSON file: read whole, written whole.
    /// </summary>
    public class JsonFileReaderWriter {
        private readonly string Path;

        public JsonFileReaderWriter(string path) {
            Path = path;
        }

        /// <summary>
        /// Null when the file is not there.
        /// </summary>
        public JSONNode ReadJson() {
            return File.Exists(Path) ? JSON.Parse(File.ReadAllText(Path)) : null;
        }

        public void WriteJson(JSONNode json) {
            File.WriteAllText(Path, json.ToString());
        }
    }
}
