/*
 * One entry in an account's recent-files list, with the file id stored as an XML attribute.
 * Account sorts the entries by DateDownloaded, newest first.
 */
using System;
using System.Xml.Serialization;

namespace EvnoRen.Settings.Account
{
    [XmlRoot(ElementName = "RecentFile")]
    public class RecentFile
    {
        #region Constructors
        public RecentFile()
        {
        }
        #endregion

        #region Properties
        [XmlAttribute]
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime DateDownloaded { get; set; }
        #endregion
    }
}
