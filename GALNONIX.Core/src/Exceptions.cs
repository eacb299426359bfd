/*
 * Shows modal error dialogs titled with the application's product name, one for an unexpected
 * exception and one for a rejected command line; each call blocks until the user presses OK.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace GALNONIX.Core
{
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1#", Justification = "Hey! This is a halting error. SOMETHING WENT WRONG! AND IS NOT RECOVERABLE!")]
    public static class Exceptions
    {
        public static void ShowDetails(Exception ex)
        {
            var title = Application.ProductName + " | ERROR";
            // Concatenation inserts the exception's ToString text, which carries its type, message
            // and stack trace.
            MessageBox.Show("Something went wrong!" + Environment.NewLine + Environment.NewLine + ex, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowBadCommandline(string commandLine)
        {
            var title = Application.ProductName + " | Bad command line";
            MessageBox.Show("Bad command line:" + Environment.NewLine + Environment.NewLine + commandLine, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
