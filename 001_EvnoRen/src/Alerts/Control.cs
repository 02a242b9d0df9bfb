/*
 * A single shared Alert window reports file download and upload progress and errors, and this
 * lazily created Control feeds it. The Alert is created hidden in the constructor. Start calls
 * stop any armed close timer and show a message with loading on. Finish calls replace that message
 * with one without loading and arm the close timer. DownloadFinished also raises FileDownloaded to
 * subscribers, and FileChangedResult returns the user's Yes or No.
 */
using System;
using System.Windows;
using EvnoRen.Files;

namespace EvnoRen.Alerts
{
    public class Control
    {
        private static Control instance;
        private Alert alert;

        private Control()
        {
            alert = new Alert();
            alert.Hide();
        }

        /// <summary>
        /// The first call creates the Control, and with it the hidden Alert; later calls return
        /// that same object.
        /// </summary>
        public static Control Instance()
        {
            if (instance == null){
                instance = new Control();
            }
            return instance;
        }

        public MessageBoxResult FileChangedResult(){
            // The alert window is passed as the owner of the message box.
            return MessageBox.Show(getAlertForm(), "The copy of the file on the Frog Server is newer than your local copy." + Environment.NewLine + Environment.NewLine + "Would you like to update your local copy to the file on the Frog server?", "Newer Version", MessageBoxButton.YesNo);
        }

        public Alert getAlertForm(){
            return alert;
        }

        public delegate void EventHandlerFile(File file);

        public event Control.EventHandlerFile FileDownloaded;
        
        public void Message(string message, bool display_loading){
            alert.Message(message, display_loading);
        }

        public void Error(Exception ex){
            // The exception's message is prefixed with "Error: ", and the string overload then
            // shows it and arms the close timer.
            Error("Error: " + ex.Message);
        }

        public void Error(String message){
            alert.Error(message);
            alert.StartCloseTimer();
        }

        public void InvalidPermissionsToDownload(EvnoRen.Files.File file){
            MessageBox.Show("No Permission to Download File");
        }

        public void InvalidPermissionsToUpload(EvnoRen.Files.File file){
            
        }

        public void DownloadStarted(EvnoRen.Files.File file){
            // true shows loading. DownloadFinished later replaces this with false and starts the
            // close timer; a timer still armed by an earlier message is stopped first.
            alert.StopCloseTimer();
            alert.Message("Downloading " + file.FrogInfo.Name, true);
        }

        public void DownloadFinished(EvnoRen.Files.File file){
            alert.Message("Download Finished", false);
            alert.StartCloseTimer();

            // The null check is needed because raising an event that has no subscribers would
            // throw NullReferenceException.
            if (FileDownloaded != null)
                FileDownloaded(file);
        }

        public void ReadOnlyFile(EvnoRen.Files.File file){
            alert.ReadOnly(file);
            alert.StartCloseTimer();
        }

        public void UploadStarted(File file){
            // As in DownloadStarted, an armed close timer is stopped, so the loading message stays
            // up until UploadFinished.
            alert.StopCloseTimer();
            alert.Message("Uploading " + file.FrogInfo.Name, true);
        }

        public void UploadFinished(File file){
            alert.Message("Upload Finished", false);
            alert.StartCloseTimer();
        }
    }
}
