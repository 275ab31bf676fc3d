/*
 * Stand-in for the host program's directories: the install folder and the user folders it was
 * made from. The host is not rebuilt.
 */
namespace weldavik.bridge
{
    public interface IDirectories
    {
        string[] userDirectories();
        string installDirectory();
    }

    public class Directories : IDirectories
    {
        private string m_sInstallDirectory;
        private string[] m_userDirectories;

        public Directories(string sInstallDirectory, params string[] userDirectories)
        {
            m_sInstallDirectory = sInstallDirectory;
            m_userDirectories = userDirectories;
        }

        public string[] userDirectories()
        {
            return m_userDirectories;
        }

        public string installDirectory()
        {
            return m_sInstallDirectory;
        }
    }
}
