// Stand-in for the outside library Melih.FTPClient (no registry serves it): only the members that
// 003_RalmeVia calls. The FTP work is handed on to the FluentFTP package.
using System;
using FluentFTP;
using FluentFTP.Exceptions;

namespace Melih.FTPClient
{
    public enum DataConnectionType
    {
        Active,
        Passive
    }

    public enum FileTransferType
    {
        Binary
    }

    public class FileTransferEventArgs : EventArgs
    {
        public FileTransferEventArgs(long bytesTransferred, long totalFileLength)
        {
            BytesTransferred = bytesTransferred;
            TotalFileLength = totalFileLength;
        }

        public long BytesTransferred { get; private set; }
        public long TotalFileLength { get; private set; }
    }

    /// <summary>
    /// One FTP session: FTPOpen, FTPConnect (log in), directory changes and binary uploads
    /// relative to the current remote directory, FTPClose.
    /// </summary>
    public class FTPClient : IDisposable
    {
        private FtpClient client;
        private string password;

        public string Host { get; set; }
        public int Port { get; set; } = 21;
        public string User { get; set; }

        public event EventHandler<FileTransferEventArgs> OnFileUploadDataSent;

        public void SetPassword(string password)
        {
            this.password = password;
        }

        public void FTPOpen()
        {
            client = new FtpClient(Host, Port);
        }

        public void FTPConnect()
        {
            client.Credentials = new System.Net.NetworkCredential(User, password);
            client.Connect();
        }

        /// <summary>
        /// Changes into the directory, creating it first when missing; an empty name goes to the root.
        /// </summary>
        public void FTPSetDirectoryWithCreate(string directory)
        {
            if (directory.Length == 0)
            {
                client.SetWorkingDirectory("/");
                return;
            }
            if (!client.DirectoryExists(directory))
                client.CreateDirectory(directory);
            client.SetWorkingDirectory(directory);
        }

        public void FTPPutFile(string localFile, string remoteFile, FileTransferType transferType, DataConnectionType connectionType)
        {
            client.Config.DataConnectionType = connectionType == DataConnectionType.Passive ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
            long length = new System.IO.FileInfo(localFile).Length;
            FtpStatus status = client.UploadFile(localFile, remoteFile, FtpRemoteExists.Overwrite, false, FtpVerify.None, progress =>
            {
                if (OnFileUploadDataSent != null)
                    OnFileUploadDataSent(this, new FileTransferEventArgs(progress.TransferredBytes, length));
            });
            if (status == FtpStatus.Failed)
                throw new FtpException("Upload of " + localFile + " failed");
        }

        public void FTPClose()
        {
            client.Disconnect();
        }

        public void Dispose()
        {
            if (client != null)
                client.Dispose();
        }
    }
}
