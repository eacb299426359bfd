using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace GALNONIX.Common
{
    public static class FileLib
    {
        // Writes are taken one at a time, so a line written while an earlier one is still open waits
        // for it instead of failing on the shared file.
        private static readonly SemaphoreSlim WriteLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Callers can await the returned task to know the line is written and to catch I/O errors.
        /// A null file is silently ignored.
        /// </summary>
        public static async Task WriteLineAsync(this String text, FileInfo file, bool append = true)
        {
            if (file is null) return;
            await WriteLock.WaitAsync().ConfigureAwait(false);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(file.FullName, append))
                    await outputFile.WriteLineAsync(text).ConfigureAwait(false);
            }
            finally
            {
                WriteLock.Release();
            }
        }

        /// <summary>
        /// Same as WriteLineAsync, but prefixes the line with DateTimeLib.UtcNowDateTime() and " -
        /// ".
        /// </summary>
        public static Task WriteLineWithTimeStampAsync(this String text, FileInfo file, bool append = true)
        {
            return $"{DateTimeLib.UtcNowDateTime()} - {text}".WriteLineAsync(file, append);
        }

        /// <summary>
        /// Truncates the file to zero length if it already exists; disposing at once releases the
        /// handle so the file can be reopened immediately.
        /// </summary>
        public static void CreateEmptyFile(string filename)
        {
            File.Create(filename).Dispose();
        }

        public static void CreateEmptyFile(FileInfo file)
        {
            file.Create().Dispose();
        }
    }
}
