/*
 * Receives remote-control commands over a Windows named pipe and raises one event per message
 * type. Listen opens a single-instance, inbound, asynchronous pipe and waits for a client. The
 * callback then loops: it reads an id byte, looks up its parser in messageParsers_, and lets the
 * parser read the payload and raise the event. When the stream ends or an unknown id arrives, the
 * connection is closed and Listen runs again unless Dispose has set disposed_.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;

using PuttVis3D.RemoteControl.Messages;

namespace PuttVis3D.RemoteControl
{
    public class Server : IDisposable
    {
        private readonly string pipeName_;

        /// <summary>
        /// Maps each message id byte to a lambda that parses that message's payload from the reader
        /// and passes the result to the matching event.
        /// </summary>
        private readonly IDictionary<byte, Action<BinaryReader>> messageParsers_;

        private NamedPipeServerStream pipeServer_;

        private bool disposed_;

        private IAsyncResult waitingForClient_;

        /// <summary>
        /// Creates a new server
        /// </summary>
        /// <param name="pipeName">Windows pipe name</param>
        public Server(string pipeName = @"\\.\pipe\MitaRix_PuttVis3D")
        {
            pipeName_ = pipeName;

            messageParsers_ = new Dictionary<byte, Action<BinaryReader>>
            {
                {LoadPrimary.MessageId, reader => { if (OnMessageLoadPrimary != null) OnMessageLoadPrimary(LoadPrimary.Parse(reader)); }},
                {LoadSecondary.MessageId, reader => { if (OnMessageLoadSecondary != null) OnMessageLoadSecondary(LoadSecondary.Parse(reader)); }},
                {LoadPrimaryAndSecondary.MessageId, reader => { if (OnMessageLoadPrimaryAndSecondary != null) OnMessageLoadPrimaryAndSecondary(LoadPrimaryAndSecondary.Parse(reader)); }},
                {SwapAndLoadPrimary.MessageId, reader => { if (OnMessageSwapAndLoadPrimary != null) OnMessageSwapAndLoadPrimary(SwapAndLoadPrimary.Parse(reader)); }},
                {SelectFromPrimary.MessageId, reader => { if (OnMessageSelectFromPrimary != null) OnMessageSelectFromPrimary(SelectFromPrimary.Parse(reader)); }},
            };
        }

        public event Action<LoadPrimary> OnMessageLoadPrimary;
        public event Action<LoadSecondary> OnMessageLoadSecondary;
        public event Action<LoadPrimaryAndSecondary> OnMessageLoadPrimaryAndSecondary;
        public event Action<SwapAndLoadPrimary> OnMessageSwapAndLoadPrimary;
        public event Action<SelectFromPrimary> OnMessageSelectFromPrimary;

        /// <summary>
        /// Start listening for connections
        /// </summary>
        public void Listen()
        {
            // A maximum of one instance is allowed for this pipe name. The using block around the
            // BinaryReader closes the previous stream before the callback calls Listen again.
            pipeServer_ = new NamedPipeServerStream(pipeName_, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            // Returns at once. The pipe is passed as async state so the callback uses the stream
            // that began this wait even after pipeServer_ is replaced.
            waitingForClient_ = pipeServer_.BeginWaitForConnection(BeginWaitForConnectionCallback, pipeServer_);
        }

        private void BeginWaitForConnectionCallback(IAsyncResult asyncResult)
        {
            var pipeServer = (NamedPipeServerStream)asyncResult.AsyncState;

            try
            {
                // If Dispose closes the pipe during the wait or a read, ObjectDisposedException is
                // absorbed by the outer catch, so control still reaches the disposed_ check.
                pipeServer.EndWaitForConnection(asyncResult);
                using (var reader = new BinaryReader(pipeServer))
                {
                    while (true)
                    {
                        try
                        {
                            // Every message starts with one id byte. An EndOfStreamException here
                            // means the client closed the pipe between messages.
                            var command = reader.ReadByte();

                            Action<BinaryReader> parser;
                            // Example: byte 4 selects the SelectFromPrimary parser, which reads
                            // two more bytes as the index. A byte of 5 or more has no parser, so
                            // reading stops.
                            if (!messageParsers_.TryGetValue(command, out parser))
                            {
                                // Unknown message, the rest of the stream cannot be interpreted
                                break;
                            }

                            try
                            {
                                // An EndOfStreamException inside a parser means the payload was
                                // cut short, so the partial message is dropped and the connection
                                // ends.
                                parser(reader);
                            }
                            catch (EndOfStreamException)
                            {
                                // End of message
                                break;
                            }
                        }
                        catch (EndOfStreamException)
                        {
                            // Lost connection
                            break;
                        }
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }

            // After a connection ends, a fresh pipe is opened for the next client unless the
            // server has been disposed.
            if (!disposed_)
                Listen();
        }

        public void Dispose()
        {
            // Set before closing, so the callback that the close wakes does not start listening
            // again.
            disposed_ = true;
            pipeServer_.Close();
            pipeServer_.Dispose();
        }
    }
}
