using System;
using System.IO;

namespace GALNONIX.Common
{
    public static class FileLib
    {
        /// <summary>
        /// Async void: callers cannot await completion or catch I/O errors, and a write started
        /// before an earlier one finishes may find the file still open. A null file is silently
        /// ignored.
        /// </summary>
        public static async void WriteLineAsync(this String text, FileInfo file, bool append = true)
        {
            if (file is null) return;
            using (StreamWriter outputFile = new StreamWriter(file.FullName, append))
                await outputFile.WriteLineAsync(text);
        }

        /// <summary>
        /// Same as WriteLineAsync, but prefixes the line with DateTimeLib.UtcNowDateTime() and " -
        /// ".
        /// </summary>
        public static async void WriteLineWithTimeStampAsync(this String text, FileInfo file, bool append = true)
        {
            if (file is null) return;
            using (StreamWriter outputFile = new StreamWriter(file.FullName, append))
                await outputFile.WriteLineAsync($"{DateTimeLib.UtcNowDateTime()} - {text}");
        }

        /// <summary>
        /// Truncates the file to zero length if it already exists; disposing at once releases the
        /// handle so the file can be reopened immediately.
        /// </summary>
        public static void CreateEmptyFile(string filename)
        {
            var f = File.Create(filename);
            f.Dispose();
        }

        public static void CreateEmptyFile(FileInfo file)
        {
            var f = file.Create();
            f.Dispose();
        }
    }
}
