/*
 * Opens a FileStream with read and write access over a file handle supplied by the caller.
 */
using System.IO;

namespace Galbemex.Core.v2.IO
{
    public class WriterLockedFileStream : FileStream
    {
        public WriterLockedFileStream (Microsoft.Win32.SafeHandles.SafeFileHandle fh) : 
            base(fh, System.IO.FileAccess.ReadWrite)
        {
        }
    }
}
