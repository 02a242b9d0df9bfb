using System.Collections.Generic;
using System.Xml.Serialization;
using EvnoRen.Settings.Account;

namespace EvnoRen.Settings
{
    /// <summary>
    /// Wrapper class that will store all settings for EvnoRen
    /// </summary>
    public class Accounts
    {
        #region Constructors
        /// <summary>
        /// Constructor for the Accounts class.
        /// </summary>
        public Accounts()
        {
            // Starts empty, so the list can be used without a null check even when the XML has no
            // Account elements.
            ListOfAccounts = new List<EvnoRen.Settings.Account.Account>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// A list of accounts available to the application
        /// </summary>
        [XmlElement("Account")]
        public List<EvnoRen.Settings.Account.Account> ListOfAccounts { get; set; }
        #endregion
    }
}
