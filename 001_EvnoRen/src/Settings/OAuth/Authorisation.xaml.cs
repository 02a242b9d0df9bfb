/*
 * This window opens a web browser at the given uri and shows each visited URL. It splits that
 * URL's query into key/value pairs, where a later duplicate key overwrites an earlier one. A part
 * without '=' is skipped, so "?a=1&b" keeps only a. When action=callback arrives along with
 * oauth_verifier, the verifier is stored in Code, DialogResult is set to true and the window
 * closes. Otherwise Code stays empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace EvnoRen.Settings.OAuth {
    public partial class Authorisation : Window
    {
        private string code = string.Empty;
        public Authorisation(Uri uri)
        {
            this.InitializeComponent();
            this.web_browser.Navigate(uri);
        }

        public string Code {
            get { return this.code; }
        }

        private void WebBrowser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            this.txt_url.Text = e.Uri.ToString();
            if (String.IsNullOrEmpty(e.Uri.Query))
                return;

            var parts = e.Uri.Query.Substring(1).Split('&');
            var queryParams = new Dictionary<string, string>();
            foreach (var part in parts){
                var kvPair = part.Split('=');
                if (kvPair.Length < 2)
                    continue;
                queryParams[kvPair[0]] = kvPair[1];
            }

            if (queryParams.ContainsKey("action") && queryParams["action"] == "callback" && 
                queryParams.ContainsKey("oauth_verifier")){
                this.code = queryParams["oauth_verifier"];
                this.DialogResult = true;
                this.Close();
            }
        }
    }
}
