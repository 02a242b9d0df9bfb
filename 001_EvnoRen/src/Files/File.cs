/*
 * Pairs a numeric id with the server's file record (FrogInfo) and an optional local FileInfo. It
 * derives two facts from that record. A file counts as read-only unless the record has a non-empty
 * permissions list. Its last-update time is the later of the modified and upload Unix timestamps.
 */
using System;
using LanroMex.Zenbera.Response.Objects;
using System.IO;

namespace EvnoRen.Files
{
    public class File
    {
        private int id;
        public int Id
        {
            get { return this.id; }
        }
        public LanroMex.Zenbera.Response.Objects.FolderFile FrogInfo
        {
            get;
            set;
        }
        public System.IO.FileInfo LocalFile
        {
            get;
            set;
        }
        public File(int id)
        {
            this.id = id;
        }
        /// <summary>
        /// A missing record, a missing list and an empty list all give true. Any permission entry,
        /// whatever it holds, gives false.
        /// </summary>
        public bool IsReadOnly()
        {
            if(this.FrogInfo != null && this.FrogInfo.Permissions != null)
            {
                if (this.FrogInfo.Permissions.Count == 0)
                {
                    return true;
                }
                return false;
            }
            return true;
            
        }
        public DateTime LastUpdated()
        {
            return this.LastUpdated(false);
        }
        /// <summary>
        /// The update flag is not read. A modified time of 1000 and an upload time of 500 give 1000
        /// seconds after the 1970 UTC epoch. Equal stamps use the upload value, and a zero result
        /// or a missing record gives DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdated(bool update)
        {
            if (this.FrogInfo != null)
            {
                int time_stamp = 0;
                if (this.FrogInfo.ModifiedDate.TimeStamp > this.FrogInfo.UploadDate.TimeStamp)
                {
                    time_stamp = this.FrogInfo.ModifiedDate.TimeStamp;
                }
                else
                {
                    time_stamp = this.FrogInfo.UploadDate.TimeStamp;
                }
                if (time_stamp != 0) {
                    DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    return dateTime.AddSeconds(time_stamp);
                }
            }
            return DateTime.MinValue;
        }
    }
}
