using System;
using System.IO;
using System.Threading;

namespace Galbemex.Core.v2.IO
{
    /// <summary>
    /// Reads and writes whole text files under a file lock: readers share the file with other
    /// readers, a writer holds it alone. While another process holds the file the call retries.
    /// </summary>
    public static class ReaderWriterLockedFile
    {
        const int Retries = 50;
        const int RetryWaitMilliseconds = 100;

        public static string ReadTextFile(string path)
        {
            return Locked(() =>
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var reader = new StreamReader(stream, true))
                {
                    return reader.ReadToEnd();
                }
            });
        }

        public static void WriteTextFile(string path, string text)
        {
            Locked(() =>
            {
                using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                using (var writer = new StreamWriter(stream))
                {
                    writer.Write(text);
                }
                return text;
            });
        }

        static string Locked(Func<string> access)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    return access();
                }
                catch (IOException e) when (attempt < Retries && !(e is FileNotFoundException) && !(e is DirectoryNotFoundException))
                {
                    Thread.Sleep(RetryWaitMilliseconds);
                }
            }
        }
    }
}
