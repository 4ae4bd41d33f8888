using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace PipeLibrary
{
    public enum PipeErrCode
    {
        ERR_SUCCESS,
        ERR_TIMEOUT,
        ERR_SEND
    }

    public delegate void PipeReceiveHandler(byte[] message);

    /// <summary>
    /// A named pipe that carries one message per connection: a sender connects, writes the bytes
    /// and closes, and the listener raises OnReceive with them.
    /// </summary>
    public class NiwPipe
    {
        private readonly string pipeName;
        private readonly PipeTransmissionMode transmissionMode;
        private readonly int maxInstances;

        public event PipeReceiveHandler OnReceive;

        public NiwPipe(string pipeName, bool isMessageMode, int maxInstances)
        {
            this.pipeName = pipeName;
            this.transmissionMode = isMessageMode ? PipeTransmissionMode.Message : PipeTransmissionMode.Byte;
            this.maxInstances = maxInstances;
            new Thread(Listen) { IsBackground = true, Name = pipeName }.Start();
        }

        private void Listen()
        {
            NamedPipeServerStream server = null;
            while (true)
            {
                NamedPipeServerStream connected = null;
                try
                {
                    connected = server ?? NewServer();
                    server = null;
                    connected.WaitForConnection();
                    // The next instance listens before this one closes: a sender that connects
                    // meanwhile waits for it instead of being dropped with the last instance.
                    server = NewServer();
                    using (MemoryStream message = new MemoryStream())
                    {
                        connected.CopyTo(message);
                        OnReceive?.Invoke(message.ToArray());
                    }
                }
                catch (Exception)
                {
                    Thread.Sleep(100);
                }
                finally
                {
                    connected?.Dispose();
                }
            }
        }

        private NamedPipeServerStream NewServer()
        {
            return new NamedPipeServerStream(pipeName, PipeDirection.In, maxInstances, transmissionMode);
        }

        /// <summary>
        /// Sends one message; ERR_TIMEOUT when no listener takes it within a second.
        /// </summary>
        public static PipeErrCode Send(string pipeName, byte[] message)
        {
            try
            {
                using (NamedPipeClientStream client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
                {
                    client.Connect(1000);
                    client.Write(message, 0, message.Length);
                    client.Flush();
                }
                return PipeErrCode.ERR_SUCCESS;
            }
            catch (TimeoutException)
            {
                return PipeErrCode.ERR_TIMEOUT;
            }
            catch (Exception)
            {
                return PipeErrCode.ERR_SEND;
            }
        }
    }
}
