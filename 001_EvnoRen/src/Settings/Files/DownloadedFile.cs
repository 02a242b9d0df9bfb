/*
 * This XML record pairs a Frog file id, written as the Id attribute, with a LastUpdatedDate
 * element. The date holds DateTime.MinValue until it is set or read.
 */
using System;
using System.Xml.Serialization;

namespace EvnoRen.Settings.Files
{
    [XmlRoot(ElementName = "DownloadedFile")]
    public class DownloadedFile
    {
        private Int32 id;
        private DateTime last_updated_date = DateTime.MinValue;

        public DownloadedFile() { }


        [XmlAttribute("Id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlElement("LastUpdatedDate")]
        public DateTime LastUpdatedDate
        {
            get { return last_updated_date; }
            set { last_updated_date = value; }
        }
    }
}
