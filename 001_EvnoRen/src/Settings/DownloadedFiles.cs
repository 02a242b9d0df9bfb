using System.Collections.Generic;
using System.Xml.Serialization;
using EvnoRen.Settings.Files;

namespace EvnoRen.Settings
{
    /// <summary>
    /// Each entry is written as its own DownloadedFiles element, with no wrapping list element
    /// around them.
    /// </summary>
    public class DownloadedFiles
    {
        public DownloadedFiles()
        {
            ListOfDownloadedFiles = new List<DownloadedFile>();
        }
        [XmlElement("DownloadedFiles")]
        public List<DownloadedFile> ListOfDownloadedFiles { get; set; }

        /// <summary>
        /// returns the Frog Downloaded File by Frogs ID
        /// </summary>
        /// <param name="id">Frog ID of the file</param>
        /// <returns></returns>
        public DownloadedFile GetById(int id){
            // A linear scan. With duplicate Ids the first match wins, and an unknown Id returns
            // null.
            foreach (DownloadedFile df in ListOfDownloadedFiles){
                if (df.Id == id) return df;
            }
            return null;
        }
    }
}
