// Stand-in for Rebex FileLogWriter and LogLevel: hands on to MailKit's ProtocolLogger.
using System.IO;
using MailKit;

namespace Rebex
{
    public enum LogLevel
    {
        Debug
    }

    public class FileLogWriter
    {
        private readonly string path;

        public FileLogWriter(string path, LogLevel level)
        {
            this.path = path;
        }

        internal IProtocolLogger CreateLogger()
        {
            return new ProtocolLogger(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), false);
        }
    }
}
