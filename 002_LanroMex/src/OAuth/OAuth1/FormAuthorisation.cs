/*
 * Shows the provider's authorisation page in an embedded browser and captures the verification
 * code the user is given. The form starts with a Cancel result. After each navigation it looks for
 * an oauth_verifier in a callback query string, or else for the code in the page text. When it
 * finds one it stores Code, sets OK, sends the browser to /app/logout on the same scheme and host,
 * and hides itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

namespace LanroMex.OAuth.OAuth1
{
    /// <summary>
    /// Used for getting the verification code for a user.
    /// OAuth 1.0 Implementation only.
    /// </summary>
    public class FormAuthorisation : Form
    {
        /// <summary>
        /// Null until a navigation yields a code; Code returns it unchanged.
        /// </summary>
        private string code;

        private IContainer components;
        private WebBrowser webBrowserAuthorisation;
        private TextBox textBoxAddress;

        /// <summary>
        /// OAuth 1.0a Constructor
        /// </summary>
        /// <param name="url">The authorisation URL for the provider</param>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public FormAuthorisation(Uri url)
        {
            InitializeComponent();

            // Set before navigating so that closing without a captured code reports Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.webBrowserAuthorisation.Navigate(url);
        }

        /// <summary>
        /// The code obtained by the user
        /// </summary>
        public string Code
        {
            get { return code; }
        }

        private void WebBrowserAuthorisationNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            this.textBoxAddress.Text = e.Url.ToString();

            // If there is no query string, return
            if (string.IsNullOrEmpty(e.Url.Query))
                return;

            // Get the query string parameters
            var queryStringparts = e.Url.Query.Substring(1).Split('&');
            // For the query ?action=callback&oauth_verifier=abc, this ends up holding
            // action=callback and oauth_verifier=abc.
            var queryStringDictionary = new Dictionary<string, string>();
            foreach (var queryStringPart in queryStringparts)
            {
                // Only the first two pieces are used, so a value containing '=' is cut at that
                // character, and a part without '=' is skipped.
                var parts = queryStringPart.Split('=');
                if (parts.Length < 2)
                    continue;
                // A name that appears twice in one query string keeps its last value.
                queryStringDictionary[parts[0]] = parts[1];
            }

            // Callback action. OAuth 1.0a 
            if (queryStringDictionary.ContainsKey("action") && queryStringDictionary["action"] == "callback")
            {
                // A callback without oauth_verifier leaves the form shown and the result at
                // Cancel.
                if (queryStringDictionary.ContainsKey("oauth_verifier"))
                {
                    code = queryStringDictionary["oauth_verifier"];
                    DialogResult = DialogResult.OK;
                    webBrowserAuthorisation.Navigate(string.Format("{0}://{1}/app/logout", webBrowserAuthorisation.Url.Scheme, webBrowserAuthorisation.Url.Host));
                    Hide();
                }
            }
            // OAuth 1.0. The verification code is displayed on the page.
            else if (webBrowserAuthorisation.DocumentText.Contains("The verification code is: "))
            {
                // Takes the 40 characters after the first <strong> that follows the marker; 8 is
                // the length of <strong>, and Substring throws if fewer than 40 characters remain.
                var index = webBrowserAuthorisation.DocumentText.IndexOf("The verification code is:");
                var startIndex = webBrowserAuthorisation.DocumentText.IndexOf("<strong>", index);
                this.code = webBrowserAuthorisation.DocumentText.Substring(startIndex + 8, 40);
                DialogResult = DialogResult.OK;
                webBrowserAuthorisation.Navigate(string.Format("{0}://{1}/app/logout", webBrowserAuthorisation.Url.Scheme, webBrowserAuthorisation.Url.Host));
                Hide();
            }
        }

        private void FormAuthorisation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close forces Cancel; other close reasons keep any OK already set.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Places a read-only address box above a browser anchored on all sides, and wires the
        /// Navigated and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowserAuthorisation = new System.Windows.Forms.WebBrowser();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // webBrowserAuthorisation
            // 
            this.webBrowserAuthorisation.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.webBrowserAuthorisation.Location = new System.Drawing.Point(4, 29);
            this.webBrowserAuthorisation.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserAuthorisation.Name = "webBrowserAuthorisation";
            this.webBrowserAuthorisation.Size = new System.Drawing.Size(626, 418);
            this.webBrowserAuthorisation.TabIndex = 1;
            this.webBrowserAuthorisation.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.WebBrowserAuthorisationNavigated);
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.BackColor = System.Drawing.Color.White;
            this.textBoxAddress.Location = new System.Drawing.Point(4, 3);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.ReadOnly = true;
            this.textBoxAddress.Size = new System.Drawing.Size(626, 20);
            this.textBoxAddress.TabIndex = 0;
            // 
            // FormAuthorisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 452);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.webBrowserAuthorisation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormAuthorisation";
            this.Text = "EvnoRen - Authorisation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAuthorisation_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
