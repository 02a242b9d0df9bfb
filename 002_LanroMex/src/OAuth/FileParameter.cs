using System;
using System.IO;
using System.Threading;

namespace LanroMex.OAuth
{
    /// <summary>
    /// Parameter with a Content-Type
    /// </summary>
    public class FileParameter : Parameter
    {
        #region Members
        /// <summary>
        /// Content-Type for this parameter
        /// </summary>
        private string contentType;
        /// <summary>
        /// Path to the file on the disk
        /// </summary>
        private string path;
        #endregion

        #region Properties
        /// <summary>
        /// Content-Type
        /// </summary>
        public string ContentType
        {
            // Read-only. It is set once in the constructor.
            get
            {
                return contentType;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Construct a new Content-Type parameter
        /// </summary>
        /// <param name="name"></param>
        /// <param value="string"></param>
        /// <param name="contentType"></param>
        public FileParameter( string name, string value, string contentType, string path )
            : base( name, value )
        {
            // The path is stored and the file is read later in GetData, not at construction.
            this.contentType = contentType;
            this.path = path;
        }
        /// <summary>
        /// Gets the file as bytes
        /// </summary>
        /// <returns></returns>
        public byte[] GetData()
        {
            // Assigned only on a successful read.
            byte[] result;
            // Three attempts in total, so at most two sleeps of one second each.
            int retries = 3;
            while ( true )
            {
                try
                {
                    // FileShare.ReadWrite allows the open while another process still writes the
                    // file.
                    using ( FileStream fileStream = new FileStream( path,
                        FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) )
                    {
                        // The buffer is sized from Length, so a file of 2 GB or more does not fit
                        // in an int.
                        result = new byte[ fileStream.Length ];
                        // A single Read call is assumed to fill the whole buffer.
                        fileStream.Read( result, 0, (int)fileStream.Length );
                        break;
                    }
                }
                catch ( IOException io )
                {
                    // Only IOException is retried. Other exceptions escape on the first attempt.
                    retries--;
                    if ( retries == 0 )
                        throw io;
                    // Waits one second before the next attempt.
                    Thread.Sleep( 1000 );
                }
            }
            return result;
        }
        #endregion
    }
}
