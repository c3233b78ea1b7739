/*
 * Receives mail-composition requests from other processes over named pipes and turns each into an
 * in-app notification. The constructor starts a background thread that opens a per-user pipe and a
 * system-wide one, each allowing one instance and waiting for connections asynchronously. The
 * thread then polls every two seconds until the application restarts, and closes both pipes.
 * OnPipeConnected reads the client's messages, decodes them in HandlePipeMessage, disconnects and
 * starts waiting again, so each pipe serves one client at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using BelroRia;
using Newtonsoft.Json.Linq;
using GmailNotifierPro;

internal sealed class MailPipeListener
{
    private NamedPipeServerStream _NamedPipeServerStream1;
    private NamedPipeServerStream _NamedPipeServerStream2;
    private IAsyncResult _IAsyncResult;

    public MailPipeListener()
    {
        Thread thread = new Thread(this.ListenForCommands);
        thread.IsBackground = true;
        thread.Start();
    }

    private void ListenForCommands()
    {
        String username = Environment.UserName;
        // Unix pipes (Mono) have no message mode: there a message is what the sender writes before closing.
        PipeTransmissionMode mode = Environment.OSVersion.Platform == PlatformID.Unix ? PipeTransmissionMode.Byte : PipeTransmissionMode.Message;

        try
        {
            if (username.Contains(@"\"))
            {
                username = username.Substring(username.LastIndexOf(@"\") + 1);
            }

            String pipeName = @"\\.\pipe\GmailNotifier" + username;
            _NamedPipeServerStream2 = new NamedPipeServerStream(pipeName, PipeDirection.In, 1, mode, PipeOptions.Asynchronous);
            _IAsyncResult = _NamedPipeServerStream2.BeginWaitForConnection(new AsyncCallback(this.OnPipeConnected), _NamedPipeServerStream2);
            Logger.LogMessage(@"Listening for commands on the named pipe of " + username);
        }
        catch (Exception e)
        {
            Logger.LogException(e, false, @"Error setting up named pipe listener " + username);
        }
        
        try
        {
            // A failure here is logged and only the per-user pipe serves.
            _NamedPipeServerStream1 = new NamedPipeServerStream(@"\\.\pipe\GmailNotifier", PipeDirection.In, 1, mode, PipeOptions.Asynchronous);
            _IAsyncResult = _NamedPipeServerStream1.BeginWaitForConnection(new AsyncCallback(this.OnPipeConnected), _NamedPipeServerStream1);
        }
        catch (Exception)
        {
            Logger.LogMessage(@"Error setting up legacy system-wide named pipe listener. During in-place upgrading this is normal.");
        }

        // Both waits complete in callbacks; this loop only keeps the thread alive until a restart
        // is flagged, then falls through to close the pipes.
        while (true)
        {
            if (MainApplicationContext.IsRestarting())
            {
                break;
            }
            Thread.Sleep(2000);
        }

        try
        {
            if (_NamedPipeServerStream2 != null)
            {
                _NamedPipeServerStream2.Close();
            }
            if (_NamedPipeServerStream1 != null)
            {
                _NamedPipeServerStream1.Close();
            }
        }
        catch (Exception)
        {
            // do nothing, ignore...
        }            
    }

    /// <summary>
    /// Runs when a client connects. During a restart, or when the wait was cancelled, it returns
    /// without re-arming, which ends listening on that pipe. Other errors from EndWaitForConnection
    /// are logged and reading is still attempted.
    /// </summary>
    private void OnPipeConnected(IAsyncResult iar)
    {
        if (MainApplicationContext.IsRestarting())
        {
            return;
        }

        NamedPipeServerStream pipeServer = iar.AsyncState as NamedPipeServerStream;
        try
        {
            pipeServer.EndWaitForConnection(iar);
        }
        catch (OperationCanceledException)
        {
            return;
        }
        catch (Exception e)
        {
            Logger.LogException(e, true);
        }

        Boolean res = false;
        byte[] bytes = null;
        try
        {
            // Each pass reads one message into a fresh buffer, and an empty read ends the loop. In
            // message mode the inner loop stops when IsMessageComplete is true, so a 10,000-byte
            // message arrives as 4096 + 4096 + 1808. In byte mode it reads until Read returns 0,
            // so the whole stream forms one message.
            while (pipeServer.CanRead)
            {
                byte[] buffer = new byte[4096];
                MemoryStream memoryStream = new MemoryStream();
                Int32 totalBytesRead = 0;
                Int32 bytesRead;

                do
                {
                    bytesRead = pipeServer.Read(buffer, 0, buffer.Length);
                    memoryStream.Write(buffer, 0, bytesRead);
                    totalBytesRead += bytesRead;
                } while (pipeServer.ReadMode == PipeTransmissionMode.Message ? !pipeServer.IsMessageComplete : bytesRead > 0);

                bytes = memoryStream.ToArray();
                if (bytes.Length == 0)
                {
                    break;
                }

                if (!MainApplicationContext.IsLoaded())
                {
                    // An unloaded application is marked loaded only within 30 seconds of start;
                    // later messages leave the flag as it is.
                    if (MainApplicationContext.GetStartTime().AddSeconds(30) > DateTime.UtcNow)
                    {
                        MainApplicationContext.SetLoaded(true);
                    }
                }

                res = HandlePipeMessage(new BinaryRecordReader(bytes));
                // HandlePipeMessage returns the reader's error flag, so the raw bytes are logged
                // only when decoding hit an error.
                if (res)
                {
                    Logger.LogInfo(Encoding.Default.GetString(bytes));
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true);
            if (bytes != null)
            {
                Logger.LogInfo(Encoding.Default.GetString(bytes));
            }
        }

        // Disconnecting frees the single server instance so BeginWaitForConnection can accept the
        // next client.
        try
        {
            pipeServer.Disconnect();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true);
        }

        try
        {
            _IAsyncResult = pipeServer.BeginWaitForConnection(new AsyncCallback(this.OnPipeConnected), pipeServer);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true);
            if (bytes != null)
            {
                Logger.LogInfo(Encoding.Default.GetString(bytes));
            }
        }
    }

    /// <summary>
    /// Decodes fields in a fixed order: title, then body text. Next comes a count of recipients,
    /// each a type number and an address, then a count of attachments, each a storage path and a
    /// display name. A missing display name is taken from the storage path's file name. Recipient
    /// types other than To, Cc and Bcc are read and dropped. Zero or negative counts skip their
    /// loop.
    /// </summary>
    private Boolean HandlePipeMessage(BinaryRecordReader pipeMessage)
    {
        MailInfo mailInfo = new MailInfo();
        mailInfo.Title = pipeMessage.ReadString();
        
        mailInfo.SetBodyText(pipeMessage.ReadString());
        
        for (Int32 i = pipeMessage.ReadInt32(); i > 0; i--)
        {
            ContactItemType contactItemType = (ContactItemType)pipeMessage.ReadInt32();
            String address = pipeMessage.ReadString();
            ContactItem myAddress = new ContactItem(null, address);
            if (contactItemType == ContactItemType.To)
            {
                if (mailInfo.ToList == null)
                {
                    mailInfo.ToList = new List<ContactItem>();
                }
                mailInfo.ToList.Add(myAddress);
            }
            else if (contactItemType == ContactItemType.Cc)
            {
                if (mailInfo.CcList == null)
                {
                    mailInfo.CcList = new List<ContactItem>();
                }
                mailInfo.CcList.Add(myAddress);
            }
            else if (contactItemType == ContactItemType.Bcc)
            {
                if (mailInfo.BccList == null)
                {
                    mailInfo.BccList = new List<ContactItem>();
                }
                mailInfo.BccList.Add(myAddress);
            }
        }

        for (Int32 i = pipeMessage.ReadInt32(); i > 0; i--)
        {
            MailAttachment mailAttachment = new MailAttachment();
            mailAttachment.StorageFilename = pipeMessage.ReadString();
            mailAttachment.Filename = pipeMessage.ReadString();
            if (String.IsNullOrEmpty(mailAttachment.Filename) && !String.IsNullOrEmpty(mailAttachment.StorageFilename))
            {
                mailAttachment.Filename = PathHelper.GetFileName(mailAttachment.StorageFilename);
            }
            mailInfo.MailAttachmentList.Add(mailAttachment);
        }

        MainApplicationContext context = MainApplicationContext.GetInstance();
        // The notification is built on the tray icon's UI thread through BeginInvoke, so the pipe
        // callback queues it and returns without waiting.
        context.GetTrayIcon().BeginInvoke(new MethodInvoker(delegate()
        {
            AccountContext notification = new AccountContext();
            notification.SetSession(MailPriority.MailTo);
            notification.SetInfo(mailInfo);
            AttachmentHelper.AddNotification(notification);
        }));
        return pipeMessage.GetHasError();
    }
}
