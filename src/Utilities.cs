using System.Reflection;

namespace MelmeVo
{
    /// <summary>
    /// Helpers shared by the pages.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Version of the program's assembly, as page 2's footer prints it, e.g. "1.0.0.0".
        /// </summary>
        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }
}
