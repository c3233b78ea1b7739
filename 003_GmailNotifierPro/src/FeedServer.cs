/*
 * Serves XML from FeedExporter to clients connecting to a loopback TCP port taken from
 * configuration. WatchSettings applies the settings once and again on each change hint.
 * ApplySettings starts a background thread when the server is enabled and idle or the port has
 * changed, and stops the listener when disabled. That thread takes syncRoot to stop any old
 * listener and bind a new one, then releases it and accepts sockets in a loop. Each accepted
 * socket gets one asynchronous receive, whose callback parses the first tokens, sends a header and
 * body, and closes the connection.
 */
using GmailNotifierPro;
using BelroRia;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

internal sealed class FeedServer
{
    /// <summary>
    /// Port of the running accept loop; ApplySettings compares it with the configured port to
    /// decide on a restart.
    /// </summary>
    private int currentPort;
    private bool isRunning;
    private TcpListener listener;
    private FeedExporter feedExporter;
    /// <summary>
    /// Ends the accept loop; Stop sets it and stops the listener, so a blocked AcceptSocket throws
    /// and the loop checks the flag again.
    /// </summary>
    private bool stopRequested;
    /// <summary>
    /// Guards starting and stopping the listener. Monitor is reentrant, so ListenLoop can call Stop
    /// while already holding it.
    /// </summary>
    private object syncRoot = new object();

    public FeedServer()
    {
    }

    public void WatchSettings()
    {
        this.ApplySettings();
        // The handler is raised from whatever thread signals the change, which is why
        // ApplySettings locks.
        GNconfig.ChangeHintEvent += (sender, e) => {
            this.ApplySettings();
        };
    }

    private void ApplySettings()
    {
        object lockObject;
        Monitor.Enter(lockObject = this.syncRoot);
        try
        {
            // When enabled and running on one port, a config change to another port starts a new
            // thread, whose Stop closes the old listener first.
            if (GNconfig.Data.FeedServerEnabled && (!this.isRunning || (this.currentPort != GNconfig.Data.FeedServerPort)))
            {
                // Returns at once; the new thread blocks on syncRoot until this method releases
                // it.
                this.StartListenerThread();
            }
            else if (!GNconfig.Data.FeedServerEnabled && this.isRunning)
            {
                this.Stop();
            }
        }
        finally
        {
            Monitor.Exit(lockObject);
        }
    }

    private void Stop()
    {
        object lockObject;
        Monitor.Enter(lockObject = this.syncRoot);
        try
        {
            try
            {
                Logger.LogMessage(StringDecoder.Decode(-870388617));
                this.stopRequested = true;
                if (this.listener != null)
                {
                    this.listener.Stop();
                    this.listener = null;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception, true, null);
            }
        }
        finally
        {
            Monitor.Exit(lockObject);
        }
        this.isRunning = false;
    }

    private void StartListenerThread()
    {
        Thread thread = new Thread(new ThreadStart(this.ListenLoop));
        thread.IsBackground = true;
        thread.Start();
    }

    private void ListenLoop()
    {
        object lockObject;
        Monitor.Enter(lockObject = this.syncRoot);
        try
        {
            try
            {
                this.Stop();
                // The 1000 ms pause holds syncRoot, so other settings changes wait until the new
                // listener is bound or fails.
                Thread.Sleep(0x3e8);
                if (this.feedExporter == null)
                {
                    this.feedExporter = new FeedExporter();
                }
                // Bound to loopback only, so only connections from the same machine are accepted.
                this.listener = new TcpListener(IPAddress.Loopback, GNconfig.Data.FeedServerPort);
                Logger.LogMessage(StringDecoder.Decode(-870388590) + GNconfig.Data.FeedServerPort);
                this.listener.Start();
                // Set only after Start succeeds; if binding throws, isRunning stays false and the
                // thread returns below.
                this.stopRequested = false;
                this.isRunning = true;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception, false, StringDecoder.Decode(-870388559));
            }
        }
        finally
        {
            Monitor.Exit(lockObject);
        }
        if (!this.isRunning)
        {
            return;
        }
        this.currentPort = GNconfig.Data.FeedServerPort;
        while (!this.stopRequested)
        {
            try
            {
                // Blocks until a client connects, outside the lock, so Stop can take syncRoot and
                // break the wait.
                Socket client = this.listener.AcceptSocket();
                if (client.Connected)
                {
                    ClientState state = new ClientState();
                    state.SetSocket(client);
                    // One receive of at most 4096 bytes; data arriving in later packets is never
                    // read.
                    client.BeginReceive(state.GetBuffer(), 0, state.GetBuffer().Length, SocketFlags.None, new AsyncCallback(this.OnReceive), state);
                }
            }
            catch (SocketException exception2)
            {
                // Interrupted errors, and any error once a stop was requested, come from Stop and
                // are not logged.
                if (!this.stopRequested && (exception2.SocketErrorCode != SocketError.Interrupted))
                {
                    Logger.LogException(exception2, true, null);
                }
            }
            catch (Exception exception3)
            {
                Logger.LogException(exception3, true, null);
            }
        }
    }

    private void OnReceive(IAsyncResult result)
    {
        try
        {
            ClientState asyncState = result.AsyncState as ClientState;
            Socket socket = asyncState.GetSocket();
            int count = socket.EndReceive(result);
            if (count > 0)
            {
                // Bytes are read as ASCII and split on spaces with empty entries dropped; fewer
                // than three tokens, or a first token that differs ignoring case, gets no reply.
                string[] parts = Encoding.ASCII.GetString(asyncState.GetBuffer(), 0, count).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if ((parts.Length > 2) && parts[0].Equals(StringDecoder.Decode(-870388521), StringComparison.InvariantCultureIgnoreCase))
                {
                    string str = parts[1];
                    // The second token must match exactly, case included, to get the feed; any
                    // other value gets the fixed fallback body.
                    if (str.Equals(StringDecoder.Decode(-870388515)))
                    {
                        byte[] buffer = Encoding.UTF8.GetBytes(this.feedExporter.BuildFeedXml());
                        // The length passed to the header is the UTF-8 byte count, not the
                        // character count, so a body of "é" reports 2.
                        byte[] buffer2 = Encoding.ASCII.GetBytes(string.Format(StringDecoder.Decode(-870388539), StringDecoder.Decode(-870389019), buffer.Length));
                        socket.Send(buffer2);
                        socket.Send(buffer);
                    }
                    else
                    {
                        byte[] buffer3 = Encoding.UTF8.GetBytes(StringDecoder.Decode(-870388389));
                        byte[] buffer4 = Encoding.ASCII.GetBytes(string.Format(StringDecoder.Decode(-870388405), StringDecoder.Decode(-870389019), buffer3.Length));
                        socket.Send(buffer4);
                        socket.Send(buffer3);
                    }
                }
            }
            // Reached after a reply, after an ignored request, and when the receive returns 0
            // bytes, so each connection is closed after one exchange.
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }
        catch (Exception exception)
        {
            Logger.LogException(exception, true, null);
        }
    }

    /// <summary>
    /// Carries the accepted socket and its 4096-byte receive buffer through BeginReceive's state
    /// argument to OnReceive.
    /// </summary>
    private sealed class ClientState
    {
        private byte[] buffer;
        private Socket socket;

        public ClientState()
        {
            this.SetBuffer(new byte[0x1000]);
        }

        public byte[] GetBuffer()
        {
            return this.buffer;
        }

        public void SetBuffer(byte[] value)
        {
            this.buffer = value;
        }

        public Socket GetSocket()
        {
            return this.socket;
        }

        public void SetSocket(Socket value)
        {
            this.socket = value;
        }
    }
}
