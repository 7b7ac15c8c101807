// Stand-in for the client's UI API entry point (COM), which can't be had here.
using System;

namespace SAPbouiCOM
{
    public class SboGuiApi
    {
        private Application m_application;

        /// <summary>
        /// The connection string is an opaque token: it is only checked for being present, never
        /// decoded. Each connect gets a fresh client.
        /// </summary>
        public void Connect(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentException("No connection string was given.");
            }

            m_application = new Application();
        }

        public Application GetApplication(int connectionNumber)
        {
            if (m_application == null)
            {
                throw new InvalidOperationException("Connect to the client first.");
            }

            return m_application;
        }
    }
}
