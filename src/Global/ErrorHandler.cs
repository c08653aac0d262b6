#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;

#endregion

#region VellaNo.Global
namespace VellaNo.Global
{
    public static class ErrorHandler
    {
        /// <summary>
        /// Appends the error to VellaNo.log beside the executable and, when show is set, tells
        /// the user in a message box over owner.
        /// </summary>
        public static void LogError(Exception ex, string source, bool show, Form owner)
        {
            string logFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "VellaNo.log");
            File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + source + ": " + ex + Environment.NewLine);
            if (show)
            {
                MessageBox.Show(owner, ex.Message, source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
#endregion
