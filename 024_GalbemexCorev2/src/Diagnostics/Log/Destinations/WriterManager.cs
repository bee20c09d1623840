/*
 * Keeps one open StreamWriter per log file path in a synchronized table and flushes each message
 * to disk as it is written. The first write to a path creates the writer. Any earlier log of that
 * name and any open-ended timestamped copies are renamed with their end time, and a new file named
 * with the current start time is opened. ArchiveFile rotates a writer whose file has reached a
 * given size: it closes the writer, moves the file into an archive directory under an end-time
 * name and reopens it under the old name. CloseFile and Dispose close writers. Write, CloseFile
 * and ArchiveFile take the table lock before a writer's own lock, so the locks are always taken in
 * the same order.
 */
#region using

using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using System.Globalization;

#endregion using

namespace Galbemex.Core.v2.Diagnostics.Log.Destinations
{
    internal class WriterManager : IDisposable
    {
    public WriterManager()
    {
    }

    #region Static members

    /// <summary>
    /// Shared instance returned by GetInstance; the public constructor still allows other
    /// instances.
    /// </summary>
    private static WriterManager m_instance = new WriterManager();

    internal static WriterManager GetInstance()
    {
      return m_instance;
    }

    #endregion Static members

    #region Singleton members

    /// <summary>
    /// Maps the path given to Write onto its writer. ArchiveFile looks entries up by
    /// FileInfo.FullName, so the two match only when callers pass full paths.
    /// </summary>
    private Hashtable m_writerTable = System.Collections.Hashtable.Synchronized(
                                                                                 new Hashtable() );
    private Random m_random;
    internal void Write( string filepath, string message )
    {
      StreamWriter w = StreamWriter.Null;
      lock( m_writerTable )
      {
        if( m_writerTable[ filepath ] == null )
        {
          // If creation fails, CreateWriter returns StreamWriter.Null, which is cached like any
          // other writer. Later messages to this path are then discarded until the entry is closed
          // or replaced.
          w = CreateWriter( filepath, false );

          if( !m_writerTable.Contains( filepath ) )
          {
            m_writerTable.Add( filepath, w );
          }
        }
        else
        {
          w = ( StreamWriter ) m_writerTable[ filepath ];
        }

        // Written while the table lock is held so a close or archive cannot close the writer in
        // between; Flush puts each message on disk at once.
        lock( w )
        {
          w.Write( message );
          w.Flush();
        }
      }
    }

    internal void CloseFile( string filepath )
    {
      FileInfo file = new FileInfo( filepath );

      TextWriter w = null;

      lock( m_writerTable )
      {
        if( m_writerTable[ file.FullName ] != null )
        {
          w = ( TextWriter ) m_writerTable[ filepath ];
          lock( w )
          {
            try
            {
              // The entry is removed only if closing succeeds; after an exception it stays in the
              // table.
              w.Close();
              w.Dispose();
              m_writerTable.Remove( filepath );
            }
            catch( Exception e )
            {
              string errormessage = "failed to close writer with filepath: " + filepath;
              Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
            }
          }
        }
      }
    }

    internal void ArchiveFile( string file
                               , string archivepath
                               , long archiveSize )
    {
      if( String.IsNullOrEmpty( file ) )
      {
        throw new ArgumentNullException( "file" );
      }
      if( String.IsNullOrEmpty( archivepath ) )
      {
        throw new ArgumentNullException( "archivepath" );
      }

      TextWriter w = TextWriter.Null;

      FileInfo file1 = new FileInfo( file );
      lock( m_writerTable )
      {
        if( m_writerTable[ file1.FullName ] != null )
        {
          w = ( TextWriter ) m_writerTable[ file1.FullName ];

          // Nothing happens until the writer's file has reached archiveSize bytes. The real file
          // name comes from the FileStream, because the table key has no timestamp.
          if( ( ( StreamWriter ) w ).BaseStream != null &&
              ( ( StreamWriter ) w ).BaseStream.Length >= archiveSize )
          {
            FileInfo file2 = new FileInfo( ( ( FileStream ) ( ( StreamWriter ) w ).BaseStream ).Name );

            lock( w )
            {
              try
              {
                // Closed first so that the file can be moved.
                w.Close();
              }
              catch( Exception e )
              {
                string errormessage = "Failed to close writer to file to be archived: " + file2.FullName;
                Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
              }



              //depending on which settings are chosen to be used for a archiving log files the receiving file
              //this may or may not be the same as the original file.
              FileInfo file3 = new FileInfo( Path.Combine( archivepath
                                                           , GetFileWithEndTime( file2 ).Name ) );

              try
              {
                // Example: a writer on app_T1-.log is moved to app_T1-W.log in archivepath, where
                // W is its last write time. If the move fails the file stays where it is, and the
                // reopen below appends to it.
                File.Move( file2.FullName, file3.FullName );
              }
              catch( Exception e )
              {
                string errormessage = "Failed to move log file to archive: file"
                                      + file2.FullName
                                      + ", new file: " + file3.FullName;
                Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
              }
              // archive true reopens the exact old name with OpenOrCreate and renames nothing, so
              // writing continues in a fresh file that keeps the original start-time name.
              TextWriter oldwriter = CreateWriter( file2.FullName, true );
              // The table entry is swapped under the same key while both locks are still held, so
              // Write never picks up the closed writer.
              if( m_writerTable.ContainsKey( file1.FullName ) )
              {
                m_writerTable.Remove( file1.FullName );
                m_writerTable.Add( file1.FullName, oldwriter );
              }
            }
          }
        }
      }
    }

    private StreamWriter CreateWriter( string file
        , bool archive )
    {
      StreamWriter w = StreamWriter.Null;

      // A null or empty path gives StreamWriter.Null without touching the disk.
      if( file != null && file.Length > 0 )
      {
        try
        {
          FileInfo logfile = new FileInfo( file );

          //check exising files
          if( !archive && logfile.Exists )
          {
            // Only for a new writer: earlier logs are renamed first, so the new start-time file is
            // kept apart from them.
            MoveExistingFiles( logfile );
          }

          //make sure the directory exists
          DirectoryInfo dir = logfile.Directory;
          if( dir != null && !dir.Exists )
          {
            dir.Create();
          }

          FileInfo tempFile = null;
          bool success = false;

          // Each attempt builds a new start-time name, so a name that is in use or locked can be
          // avoided on the next try. The empty using block only checks that the file can be
          // created, and FileMode.Create truncates it.
          for( int i = 0; !success && i < 5; i++ ) // Try 5 times before giving up
          {
            try
            {
              if( !archive )
              {
                tempFile = GetFileWithStartTime( logfile );
              }
              else
              {
                tempFile = logfile;
              }

              using( tempFile.Open( archive ? FileMode.OpenOrCreate : FileMode.Create
                                    , FileAccess.Write
                                    , FileShare.Read ) )
              {
              }
              success = true;
            }
            catch( Exception e )
            {
              string errormessage = "Create writer failed: " + file;
              Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
              success = false;
            }
          }

          // Reached even when all five attempts failed. The constructor then works on the last
          // name tried, and any exception goes to the outer catch, which returns
          // StreamWriter.Null. The writer appends in UTF-8 with an 8192-character buffer.
          w = new StreamWriter( tempFile.FullName, true, Encoding.UTF8, 8192 );
        }
        catch( Exception e )
        {
          string errormessage = "Create writer failed: " + file;
          Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
        }
      }
      return w;
    }

    private void MoveExistingFiles( FileInfo file
                                    )
    {
      // For app.log the pattern is app*-.log. It matches files whose start-time names still end in
      // a hyphen, which are logs that have no end time yet.
      string fileSearch = Path.GetFileNameWithoutExtension( file.FullName ) + "*-"
                          + Path.GetExtension( file.FullName );
      List<FileInfo> oldFiles = new List<FileInfo>();

      // Get all old log-files in directory to recognize them later to be able to rename the previously running log-file.
      if( file.Directory != null && file.Directory.Exists )
      {
        FileInfo[] oldlogs = file.Directory.GetFiles( fileSearch );

        for( int no = 0; no < oldlogs.GetLength( 0 ); no++ )
        {
          // The file itself is excluded so that it is renamed only once, by the block below.
          if( !oldlogs[ no ].FullName.Equals( file.FullName ) )
          {
            oldFiles.Add( oldlogs[ no ] );
          }
        }
      }

      // Rename the log-file (if it exists) - this is done for old files.

      if( file.Exists )
      {
        // The plain file has no start time in its name, so it gets both times: app.log becomes
        // app_C-W.log, from its creation and last write times.
        FileInfo newFile = GetFileWithEndTime( file );

        try
        {
          File.Move( file.FullName, newFile.FullName );
        }
        catch( Exception e )
        {
          string errormessage = "Failed to move log file: file" + file.FullName + ", new file: "
                                + newFile.FullName;
          Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
        }
      }

      // Rename the old logs (if any)
      foreach( FileInfo oldFile in oldFiles )
      {
        // An open-ended name gets only its last write time appended: app_T1-.log becomes
        // app_T1-W.log.
        FileInfo renamedOldFile = GetFileWithEndTime( oldFile );

        try
        {
          File.Move( oldFile.FullName, renamedOldFile.FullName );
        }
        catch( Exception e )
        {
          string errormessage = "Failed to move log file: file" + file.FullName + ", new file: "
                                + renamedOldFile.FullName;
          Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
        }
      }
    }

    private FileInfo GetFileWithStartTime( FileInfo file )
    {
      string part1 = GetTimestampFileString( DateTime.Now );

      // Example: app.log becomes app_T-.log in the same directory. The trailing hyphen marks a
      // file whose end time is not yet known, which MoveExistingFiles searches for.
      string s = String.Format( CultureInfo.InvariantCulture
                                , "{0}_{1}-{2}"
                                , Path.GetFileNameWithoutExtension( file.FullName )
                                , part1
                                , Path.GetExtension( file.FullName ) );

      return new FileInfo( Path.Combine( file.Directory.FullName, s ) );
    }

    private FileInfo GetFileWithEndTime( FileInfo file )
    {
      string part2 = GetTimestampFileString( file.LastWriteTime );
      string part1 = GetTimestampFileString( file.CreationTime );

      string s = null;

      // A name that ends in a hyphen already carries its start time, so only the end time is
      // added; other names get both creation and last write time.
      if( Path.GetFileNameWithoutExtension( file.FullName ).EndsWith( "-" ) )
      {
        s = String.Format( CultureInfo.InvariantCulture
                           , "{0}{1}{2}"
                           , Path.GetFileNameWithoutExtension( file.FullName )
                            , part2
                           , Path.GetExtension( file.FullName ) );
      }
      else
      {
        s = String.Format( CultureInfo.InvariantCulture
                           , "{0}_{1}-{2}{3}"
                           , Path.GetFileNameWithoutExtension( file.FullName )
                           , part1
                           , part2
                           , Path.GetExtension( file.FullName ) );
      }
      return new FileInfo( Path.Combine( file.Directory.FullName, s ) );
    }

    private string GetTimestampFileString( DateTime time )
    {
      string s = "";

      if( m_random == null ) m_random = new Random();

      // The format contains no colons or slashes, so the result can be used inside a file name.
      s = time.ToString( "yyyy-MM-dd-hh-mm-ss.FFFFFFF" );
      return s;
    }

    #endregion Singleton members

    ~WriterManager()
    {
      // The finalizer passes false, so the writers, which may already have been finalized, are
      // left alone.
      Dispose( false );
    }

    #region IDisposable Members

    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    #endregion IDisposable Members

    #region IDisposableMembers

    private bool disposed;

    protected virtual void Dispose( bool disposing )
    {
      // The flag makes repeated calls do nothing. Only an explicit Dispose closes the writers in
      // the table.
      if( !disposed )
      {
        if( disposing )
        {
          foreach( System.IO.TextWriter t in m_writerTable.Values )
          {
            t.Close();
          }
        }
        disposed = true;
      }
    }

    #endregion IDisposableMembers
  }
}
