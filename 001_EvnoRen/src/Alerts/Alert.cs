/*
 * Shows a small pop-up window near the bottom-right corner of the screen's work area. Plain
 * messages get a resource brush, and errors and read-only notices get red. Each public method can
 * be called from any thread, because it queues its UI work onto the application dispatcher with
 * BeginInvoke. There a private helper sets the background and label and calls Show. A
 * System.Threading.Timer hides the window once, three seconds after StartCloseTimer. Showing a
 * message never starts that timer, and the window is only hidden, so one instance is reused.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;

using EvnoRen.Files;

namespace EvnoRen.Alerts
{
    /// <summary>
    /// Interaction logic for Alert.xaml
    /// </summary>
    public partial class Alert : Window
    {
        /// <summary>
        /// One-shot timer shared by StartCloseTimer, StopCloseTimer and the timer's hide path. Its
        /// callback runs on a thread-pool thread.
        /// </summary>
        Timer close_timer;
        public Alert()
        {
            this.InitializeComponent();

            Rect workArea = SystemParameters.WorkArea;
            // Offsets are measured from the work area, which leaves out the taskbar. A 1920x1040
            // work area gives Top 920 and Left 1600.
            this.Top = (int)workArea.Bottom - 120;
            this.Left = (int)workArea.Right - 320;

            // An infinite due time and period keep the timer idle until StartCloseTimer arms it.
            close_timer = new Timer(new TimerCallback(CloseWindow), this, Timeout.Infinite, Timeout.Infinite);
        }
        public void StartCloseTimer()
        {
            // Calling this again before the timer fires restarts the three-second countdown. There
            // is no repeat period.
            close_timer.Change(3000, Timeout.Infinite);
        }
        public void StopCloseTimer()
        {
            close_timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
        /// <summary>
        /// Runs off the UI thread, so the Hide call has to be queued on the dispatcher instead of
        /// made directly.
        /// </summary>
        private void CloseWindow(object o)
        {
            StopCloseTimer();
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Hide();
            }));
        }

        public void CloseAll()
        {
            StopCloseTimer();
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Hide();
            }));
        }

        public void Message(string message, bool display_loading)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Update(message , display_loading);
            }));
        }
        void Update(string message, bool display_loading)
        {
            this.Background = (Brush)System.Windows.Application.Current.Resources["FrogBlue"];
            this.lbl_message.Content = message;

            Show();
        }

        public void ReadOnly(Files.File file)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                ReadOnlyFile(file);
            }));
        }
        /// <summary>
        /// Recolours and relabels, then shows the window, which may have been hidden.
        /// </summary>
        void ReadOnlyFile(Files.File file)
        {
            this.Background = Brushes.IndianRed;
            this.lbl_message.Content = file.FrogInfo.Name + " is Read Only";

            Show();
        }

        public void Error(String message)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                ErrorAlert(message);
            }));
        }
        /// <summary>
        /// Like the read-only notice, this shows the window.
        /// </summary>
        private void ErrorAlert(string error_message)
        {
            this.Background = Brushes.IndianRed;
            this.lbl_message.Content = error_message;

            Show();
        }
    }
}
