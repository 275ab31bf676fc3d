/*
 * Stand-ins for helpers of the host program's library. The host is not rebuilt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ClrLib
{
    public class XmlHelper
    {
        /// <summary>
        /// Deserializes the XML file at sFilePath; the callers always pass true for the flag.
        /// </summary>
        public T Deserialize<T>(string sFilePath, bool boIsFile)
        {
            using (StreamReader reader = new StreamReader(sFilePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// A window handle as an owner window. A handle of 0 stands for the process's main window, the
    /// first open form, as Process.MainWindowHandle is always 0 under Mono.
    /// </summary>
    public class WindowsWrapper : IWin32Window
    {
        private IntPtr m_handle;

        public WindowsWrapper(IntPtr handle)
        {
            m_handle = handle;
        }

        public IntPtr Handle
        {
            get
            {
                if (m_handle == IntPtr.Zero && Application.OpenForms.Count > 0)
                {
                    return Application.OpenForms[0].Handle;
                }
                return m_handle;
            }
        }
    }
}
