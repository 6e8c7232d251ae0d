// Stand-in for the host program's application object: the folders and names that a page asks for,
// and help that only prints the topic.
using System;
using System.IO;
using CTSoftInterop;

namespace ToolHost
{
    public class StandInApplication : ICTSoftApplication
    {
        readonly string m_path;
        readonly string m_global_app_data_path;

        /// <param name="path">The folder of the page's assembly.</param>
        /// <param name="global_app_data_path">The per-user data folder, created if missing.</param>
        public StandInApplication(string path, string global_app_data_path)
        {
            m_path = path.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            m_global_app_data_path = global_app_data_path.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            Directory.CreateDirectory(m_global_app_data_path);
        }

        public string Path { get { return m_path; } }

        public string GlobalAppDataPath { get { return m_global_app_data_path; } }

        public string CompanyName { get { return "ToolHost"; } }

        public string Name { get { return "DriveSetup"; } }

        public void ShowHelp(string topic)
        {
            Console.WriteLine("help " + topic);
        }
    }
}
