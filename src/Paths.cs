using System.IO;

namespace Intel.SSR.Common.Paths
{
    /// <summary>
    /// Folders that the library reads its files from.
    /// </summary>
    public class Paths
    {
        /// <summary>
        /// The process's current directory, where the default ModulsDB.xml is looked for.
        /// </summary>
        public static string CurrentDirectory
        {
            get { return Directory.GetCurrentDirectory(); }
        }
    }
}
