/*
 * Listens on a named pipe for text messages and runs Files.NamedPipeDownload with each one on the
 * main window's dispatcher. owner, ownerInvoker and pipeName must be set before createPipeServer
 * runs. That method loops forever serving one client at a time, and returns only if creating the
 * pipe fails. Invoker pairs a window with a string delegate so code on another thread can run it
 * on the UI thread.
 */
using System;
using System.IO.Pipes;
using System.Text;
using EvnoRen.Files;
using EvnoRen.NamedPipe;
using EvnoRen.Settings.Account;

namespace EvnoRen.NamedPipe
{
    public class Invoker
    {
        /// <summary>
        /// The handler run on the window's dispatcher; createPipeServer assigns it before serving.
        /// </summary>
        public Action<string> sDel;
        private MainWindow owner;
        public Invoker(MainWindow w_owner)
        {
            owner = w_owner;
        }
        /// <summary>
        /// Waits until the handler has run on the UI thread; BeginInvoke below only queues it and
        /// returns.
        /// </summary>
        public void Invoke(string sArg)
        {
            owner.Dispatcher.Invoke(sDel, new[] { sArg });
        }
        public void BeginInvoke(string sArg)
        {
            owner.Dispatcher.BeginInvoke(sDel, new[] { sArg });
        }
    }
    public class Server
    {
        public static MainWindow owner = null;
        public static Invoker ownerInvoker;
        public static string pipeName;
        static NamedPipeServerStream pipeServer;
        /// <summary>
        /// Size of each read; longer messages arrive over several reads.
        /// </summary>
        static readonly int BufferSize = 256;

        public static void createPipeServer()
        {
            // One stateful decoder keeps a multi-byte character that is split across reads; it is
            // reset after each message so nothing carries into the next one.
            Decoder decoder = Encoding.Default.GetDecoder();

            Byte[] bytes = new Byte[BufferSize];
            char[] chars = new char[BufferSize];
            int numBytes = 0;
            StringBuilder msg = new StringBuilder();

            ownerInvoker.sDel = Controller.Instance().Files().NamedPipeDownload;

            try
            {
                // One instance, inbound only, in message mode, so IsMessageComplete marks where
                // each client write ends.
                pipeServer = new NamedPipeServerStream(pipeName, PipeDirection.In, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);

                while (true)
                {
                    pipeServer.WaitForConnection();

                    try
                    {
                        // Reads message after message until a read returns 0 bytes, which happens
                        // when the client closes its end.
                        do
                        {
                            msg.Length = 0;
                            do
                            {
                                // A 600-byte message arrives as reads of 256, 256 and 88 bytes;
                                // IsMessageComplete becomes true after the last.
                                numBytes = pipeServer.Read(bytes, 0, BufferSize);

                                if (numBytes > 0)
                                {
                                    int count = decoder.GetCharCount(bytes, 0, numBytes);
                                    decoder.GetChars(bytes, 0, numBytes, chars, 0);
                                    msg.Append(chars, 0, count);
                                }
                            }
                            while (numBytes > 0 && !pipeServer.IsMessageComplete);

                            decoder.Reset();

                            if (numBytes > 0)
                            {
                                // Invoke is synchronous, so each download request is handed over
                                // on the UI thread before the next message is read.
                                ownerInvoker.Invoke(msg.ToString());
                            }
                        }
                        while (numBytes != 0);
                    }
                    catch (Exception e)
                    {
                        // A failed message ends only its own connection; the server goes on waiting.
                        System.Windows.MessageBox.Show(e.Message);
                    }

                    // Frees the single instance so the next client can connect.
                    pipeServer.Disconnect();
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }
    }
}
