// Stand-in for FTPLib, an outside FTP client library that can't be had. It holds only the members
// that FormUploadStatus calls and hands the work on to the FluentFTP package.
using System.IO;
using FluentFTP;

namespace FTPLib
{
    public class FTP
    {
        private FtpClient client;
        private FileStream localStream = null;
        private Stream remoteStream = null;
        private byte[] block = new byte[8192];

        /// <summary>
        /// The local file's length, set by OpenUpload.
        /// </summary>
        public long FileSize = 0;

        /// <summary>
        /// The bytes of the current upload sent so far.
        /// </summary>
        public long BytesTotal = 0;

        /// <summary>
        /// Connects and logs in. The server may carry a port, as in "127.0.0.1:2121".
        /// </summary>
        public FTP(string server, string user, string password)
        {
            string host = server;
            int port = 21;
            int i = server.LastIndexOf(':');
            if (i > 0)
            {
                host = server.Substring(0, i);
                port = int.Parse(server.Substring(i + 1));
            }
            client = new FtpClient(host, user, password, port);
            // The caller moves finished files one folder up with targets such as "../name.xml".
            client.Config.SanitizeTraversal = false;
            client.Connect();
        }

        public bool IsConnected
        {
            get { return client.IsConnected; }
        }

        public void ChangeDir(string path)
        {
            client.SetWorkingDirectory(path);
        }

        public void MakeDir(string path)
        {
            client.CreateDirectory(path);
        }

        public void RemoveFile(string path)
        {
            client.DeleteFile(path);
        }

        public void RenameFile(string from, string to)
        {
            client.Rename(from, to);
        }

        /// <summary>
        /// Starts sending localFile as remoteName; DoUpload sends it block by block.
        /// </summary>
        public void OpenUpload(string localFile, string remoteName)
        {
            localStream = new FileStream(localFile, FileMode.Open, FileAccess.Read);
            FileSize = localStream.Length;
            BytesTotal = 0;
            remoteStream = client.OpenWrite(remoteName, FtpDataType.Binary, false);
        }

        /// <summary>
        /// Sends the next block and returns its byte count; the call that returns 0 completes the
        /// transfer.
        /// </summary>
        public int DoUpload()
        {
            int count = localStream.Read(block, 0, block.Length);
            if (count > 0)
            {
                remoteStream.Write(block, 0, count);
                BytesTotal += count;
                return count;
            }
            remoteStream.Close();
            localStream.Close();
            client.GetReply();
            return 0;
        }

        public void Disconnect()
        {
            client.Disconnect();
        }
    }
}
