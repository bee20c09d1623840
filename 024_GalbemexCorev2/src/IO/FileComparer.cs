/*
 * Compares two files, byte arrays or streams byte by byte. It reports whether their sizes and
 * contents match and, on request, where the first differing byte sits. Every entry point ends in
 * the Stream overload: the path overload wraps names in FileInfo, the FileInfo overload checks
 * existence and may answer from lengths alone, and CompareAny turns each argument into a stream
 * first. When findDifferencePosition is false, a length mismatch returns at once without reading
 * any content.
 */
using System;
using System.IO;

namespace Galbemex.Core.v2.IO
{
    public static class FileComparer
    {

        public static Result Compare(string fileName1, string fileName2, bool findDifferencePosition)
        {
            return Compare(new FileInfo(fileName1), new FileInfo(fileName2), findDifferencePosition);
        }

        /// <summary>
        /// Accepts any mix of string paths, FileInfo, byte arrays and streams. Both streams are
        /// disposed when the comparison returns or throws, and that includes a Stream passed in by
        /// the caller.
        /// </summary>
        public static Result CompareAny(object file1, object file2, bool findDifferencePosition)
        {
            using (Stream stream1 = GetObjectStream(file1))
            {
                using (Stream stream2 = GetObjectStream(file2))
                {
                    return Compare(stream1, stream2, findDifferencePosition);
                }
            }
        }

        /// <summary>
        /// A string is treated as a file path and goes through the FileInfo branch, which opens the
        /// file read-only, so a missing file makes the FileStream constructor throw. Any other
        /// argument type raises a plain Exception.
        /// </summary>
        private static Stream GetObjectStream(object file)
        {
            if (file is string)
            {
                return GetObjectStream(new FileInfo(file as string));
            }
            else if (file is FileInfo)
            {
                return new FileStream((file as FileInfo).FullName, FileMode.Open, FileAccess.Read);
            }
            else if (file is byte[])
            {

                return new MemoryStream(file as byte[]);

            }
            else if (file is Stream)
            {
                return file as Stream;
            }
            else throw new Exception("GetObjectStream expected Stream, Byte[], FileInfo or string representing a file");
        }

        public static Result Compare(FileInfo fileInfo1, FileInfo fileInfo2, bool findDifferencePosition)
        {
            if (!fileInfo1.Exists) throw new FileNotFoundException("The first compared file does not exist", fileInfo1.FullName);
            if (!fileInfo2.Exists) throw new FileNotFoundException("The second compared file does not exist", fileInfo2.FullName);
            // Here the lengths alone decide the answer, so files of different sizes are reported
            // as different without either file being opened.
            if (fileInfo1.Length != fileInfo2.Length && !findDifferencePosition)
            {
                Result result = new Result();
                result.IdenticalSize = false;
                result.IdenticalContent = false;
                return result;
            }
            using (FileStream stream1 = new FileStream(fileInfo1.FullName, FileMode.Open, FileAccess.Read))
            {
                using (FileStream stream2 = new FileStream(fileInfo2.FullName, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        return Compare(stream1, stream2, findDifferencePosition);
                    }
                    catch (Exception e)
                    {
                        // The wrapped exception keeps the original as InnerException and adds both
                        // full paths to the message.
                        Exception tle = new Exception("Something went wrong when comparing files:\n" + fileInfo1.FullName + "\n" + fileInfo2.FullName, e);
                        throw tle;
                    }
                    finally
                    {
                        stream1.Close();
                        stream2.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Both lengths are read up front, so both streams must support Length.
        /// </summary>
        public static Result Compare(Stream stream1, Stream stream2, bool findDifferencePosition)
        {
            Result result = new Result();
            result.IdenticalSize = stream1.Length == stream2.Length;
            // With findDifferencePosition true, the scan still runs, so a position can be reported
            // even when the sizes differ.
            if (stream1.Length != stream2.Length)
            {
                result.IdenticalContent = false;
                result.IdenticalSize = false;
                if (!findDifferencePosition)
                {
                    return result;
                }
            }
            const int bufferSize = 4096;
            byte[] buffer1 = new Byte[bufferSize];
            byte[] buffer2 = new Byte[bufferSize];
            bool identical = true;
            bool bufferSizeRead = true;
            int filePosition = 0;
            int lineCount = 0;
            int linePosition = 0;

            // Reading goes on in 4096-byte blocks only while no difference has been found and both
            // reads returned a full block. The first short or unequal read ends the loop once that
            // block has been checked.
            while (identical & bufferSizeRead)
            {
                int read1 = stream1.Read(buffer1, 0, bufferSize);
                int read2 = stream2.Read(buffer2, 0, bufferSize);
                bufferSizeRead = read1 == read2 && read1 == bufferSize;

                // Only the bytes that both reads delivered are compared, so when one stream ends
                // early the extra bytes of the longer one are never examined.
                for (int byteToTest = Math.Min(read1, read2), i = 0; i < byteToTest; i++)
                {
                    // Worked example: "ab\ncd" against "ab\nce" gives DifferentAtPosition 5 (a
                    // 1-based byte offset), DifferentAtLine 1 (0-based, counting LF bytes) and
                    // DifferentAtLinePos 2. This is because CR and LF bytes do not advance the
                    // column and an LF resets it to 0.
                    filePosition++;
                    if (buffer1[i] != 0x0A && buffer1[i] != 0x0D) linePosition++;
                    if (buffer1[i] != buffer2[i])
                    {
                        result.DifferentAtPosition = filePosition;
                        result.DifferentAtLine = lineCount;
                        result.DifferentAtLinePos = linePosition;
                        result.IdenticalContent = false;
                        return result;
                    }
                    else if (buffer1[i] == 0x0A)
                    {
                        linePosition = 0;
                        lineCount++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The defaults mean identical content, a size not yet known to match and no difference
        /// position. The position fields stay at -1 whenever no differing byte was located.
        /// </summary>
        public class Result
        {
            public bool IdenticalContent = true;
            public bool IdenticalSize = false;
            public int DifferentAtPosition = -1;
            public int DifferentAtLine = -1;
            public int DifferentAtLinePos = -1;
        }

    }
}
