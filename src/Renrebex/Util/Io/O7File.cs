/*
 * Deletes a file by its path through File.Delete.
 */
using System.IO;

namespace Renrebex.Util.Io {
    public static class O7File {
        public static void Delete(string path) {
            File.Delete(path);
        }
    }
}
