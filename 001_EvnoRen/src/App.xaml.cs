/*
 * Only one copy of the application runs at a time, and a named mutex in the Global namespace
 * enforces this. A later copy passes its command-line arguments to the running one over the
 * EvnoRenPipe named pipe, one per line, and then shuts down. Only the first copy loads
 * MainWindow.xaml.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows;

namespace EvnoRen
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private static string appGuid = "fe1a6e50-dc83-49d1-b683-acb3f91325ad";

        /// <summary>
        /// The first process owns the mutex as it creates it, so its zero-wait WaitOne succeeds. In
        /// a later process the mutex already exists and is owned, so WaitOne returns false at once.
        /// </summary>
        private static readonly Mutex mutex = new Mutex(true, "Global\\" + appGuid);

        protected override void OnStartup(StartupEventArgs e)
        {

            base.OnStartup(e);

            if (!mutex.WaitOne(TimeSpan.Zero, true))
            {
                try
                {
                    using (var client = new NamedPipeClientStream(".", "EvnoRenPipe", PipeDirection.Out, PipeOptions.Asynchronous))
                    {
                        // Waits up to 2000 ms for the running copy's EvnoRenPipe server, then throws
                        // TimeoutException, and this copy exits without handing on its arguments.
                        client.Connect(2000);
                        // Disposing the writer flushes the written lines before the pipe closes.
                        using (var streamWriter = new StreamWriter(client))
                        {
                            foreach (string arg in e.Args)
                            {
                                streamWriter.WriteLine(arg);
                            }
                        }
                    }
                }
                catch (TimeoutException)
                {
                }
                
                mutex.Close();
                Current.Shutdown();
            }
            else
            {
                // Only the copy that holds the mutex sets StartupUri, so a later copy never opens
                // a window.
                StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
            }
        }
    }
}
