/*
 * Provides temporary-file helpers: GetTempPath builds a path in the system temp folder that no
 * file occupies yet, with the requested extension, and AutoFile deletes the file at a given path
 * when disposed or, if never disposed, when the garbage collector finalizes it.
 */
using Evtenia.Utils;
using System;
using System.IO;

namespace Evtenia
{
    public static class FileUtils
    {
        public class AutoFile : IDisposable
        {
            private string filePath;

            public AutoFile(string fullPath)
            {
                filePath = fullPath;
            }

            /// <summary>
            /// The try/catch matters because an unhandled exception thrown on the finalizer thread
            /// ends the process, so failures are only logged here.
            /// </summary>
            ~AutoFile()
            {
                try
                {
                    Clear();
                }
                catch (Exception e)
                {
                    Trace.LogErr(e);
                }
            }

            private void Clear()
            {
                Trace.LogInf(String.Format("Evtenia.FileUtils.Clear() : this.filePath = '{0}'", filePath));

                if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    File.Delete(filePath);
                    // The path is cleared only after a successful delete, so a later Clear does
                    // nothing, while a failed delete leaves the path set for another attempt.
                    filePath = null;
                }
            }

            public void Dispose()
            {
                Clear();
                // After explicit cleanup the finalizer is not needed, so it is suppressed.
                GC.SuppressFinalize(this);
            }
        }

        public static string GetTempPath(string fileExtension)
        {
            string tempPath = null;
            do
            {
                // The random name carries its own extension, which the next line replaces; the
                // loop draws a new name while the candidate already exists.
                tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                tempPath = Path.ChangeExtension(tempPath, fileExtension);
            } while (File.Exists(tempPath));
            return tempPath;
        }
    }
}
