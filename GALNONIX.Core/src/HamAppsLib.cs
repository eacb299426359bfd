using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace GALNONIX.Core
{
    /// <summary>
    /// Every tool in the family stores profile data under this one folder.
    /// </summary>
    public static class HamAppsLib
    {
        /* ALL HAM-APPS APPLICATIONS MUST SAVE THEIR PROFILE(S) HERE! */

        /// <summary>
        /// Creates the directory only when <paramref name="create"/> is set.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Halting issue! Can not continue!")]
        public static DirectoryInfo ProfileDir(bool create = false)
        {
            string p;
            try
            {
                // Per-user local application data, so settings and logs are not roamed between
                // machines.
                p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VALVARA");
                if (create)
                {
                    // CreateDirectory succeeds when the folder already exists, so repeated calls
                    // are harmless.
                    return Directory.CreateDirectory(p);
                }
            }
            catch
            {
                throw;
            }

            return new DirectoryInfo(p);
        }
    }
}
