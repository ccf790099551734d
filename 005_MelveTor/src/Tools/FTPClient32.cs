/*
 * Wraps the WinINet API for FTP work and HTTP downloads. An InternetAccess opens a WinINet session
 * handle, and its FtpConnect opens an FTP connection on that session and returns it as an
 * FtpConnection. Most FtpConnection methods make one native call and pass the result to
 * CheckResult or CheckHandle, which throw FtpException naming the failed operation.
 * DownloadFileViaHTTP reads a URL over the session handle in chunks into a local file, either on a
 * BackgroundWorker or inline, and raises progress and completion events. Both classes derive from
 * InternetHandle, which holds the native handle and closes it on Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Collections;

namespace MelveTor.Tools
{
	/// <summary>
	/// A class to manage FTP details
	/// </summary>
	public static class FTPClient32
	{
		/// <summary>
		/// The DllImports here set no CharSet, so they default to Ansi. That makes the ByValTStr
		/// fields fixed ANSI buffers of 260 and 14 characters, filled in place by FtpFindFirstFile
		/// and InternetFindNextFile.
		/// </summary>
		[SuppressMessage("Microsoft.Portability", "CA1901:PInvokeDeclarationsShouldBePortable", MessageId = "size")]
		public struct WIN32_FIND_DATA
		{
			public uint fileAttributes;
			public System.Runtime.InteropServices.ComTypes.FILETIME creationTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME lastAccessTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME lastWriteTime;
			public uint fileSizeHigh;
			public uint fileSizeLow;
			public uint reserved0;
			public uint reserved1;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string fileName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
			public string alternateFileName;
		}

		#region Instantiation

		/// <summary>
		/// A struct wrapping the find data of an FTP directory entry
		/// </summary>
		public struct FtpFile
		{
			/// <summary>
			/// File attribute flags of the entry
			/// </summary>
			public readonly uint Attributes;
			public readonly System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
			public readonly System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
			public readonly System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
			public readonly ulong FileSize;
			public readonly string Name;

			public FtpFile(WIN32_FIND_DATA data)
			{
				this.Attributes = data.fileAttributes;
				this.CreationTime = data.creationTime;
				this.LastAccessTime = data.lastAccessTime;
				this.LastWriteTime = data.lastWriteTime;
				// The native size comes as two 32-bit halves, so the high word is shifted up and
				// OR-ed with the low word. For example, high 1 and low 5 give 4294967296 + 5 =
				// 4294967301.
				this.FileSize = ((ulong)data.fileSizeHigh << 32) | data.fileSizeLow;
				this.Name = data.fileName;
			}
		}
		#endregion
		#region ENumerations

		/// <summary>
		/// Passed as the flags argument of InternetOpen by the second InternetAccess constructor,
		/// so the values can be combined.
		/// </summary>
		[Flags]
		public enum InterneAccessFlags : uint
		{
			None = 0,
			Asynchronous = 0x10000000,
			WorkInOfflineMode = 0x01000000
		}

		/// <summary>
		/// Passed as the access type of InternetOpen. The parameterless InternetAccess constructor
		/// passes 0, which matches SystemDefault.
		/// </summary>
		public enum InternetAccessProxySettings : uint
		{
			SystemDefault = 0,
			DirectConnection = 1,
			NamedProxy = 3,
			SystemDefaultNoAutoProxy = 4
		}

		public enum TransferType : uint
		{
			Ascii = 1,
			Binary = 2
		}

		[Flags]
		public enum CachingFlags : uint
		{
			/// <summary>
			/// No caching flags
			/// </summary>
			None = 0,
			/// <summary>
			/// Hyperlink caching
			/// </summary>
			Hyperlink = 0x00000400,
			/// <summary>
			/// Need File caching
			/// </summary>
			NeedFile = 0x00000010,
			/// <summary>
			/// Don't cache
			/// </summary>
			DontCache = 0x04000000,
			/// <summary>
			/// Reload HTML page
			/// </summary>
			Reload = 0x80000000,
			/// <summary>
			/// Resynchronize HTML page
			/// </summary>
			Resynchronize = 0x00000800,
		}
		#endregion
		#region Nested type: FtpConnection

		/// <summary>
		/// Represents a connection to an ftp server.
		/// </summary>
		public class FtpConnection : InternetHandle
		{
			/// <summary>
			/// Used in GetDirectoryContents both to spot an empty listing after the first find and
			/// to end the loop after the last entry, so neither case throws.
			/// </summary>
			private const int ERROR_NO_MORE_FILES = 18;

			#region Native wininet methods

			[DllImport("wininet.dll")]
			private static extern int FtpSetCurrentDirectory(IntPtr handle, string directory);

			[DllImport("wininet.dll")]
			private static extern int FtpCreateDirectory(IntPtr handle, string directory);

			[DllImport("wininet.dll")]
			private static extern int FtpRemoveDirectory(IntPtr handle, string directory);

			[DllImport("wininet.dll")]
			private static extern int FtpRenameFile(IntPtr handle, string currentFileName, string newFileName);

			[DllImport("wininet.dll")]
			private static extern int FtpDeleteFile(IntPtr handle, string file);

			[DllImport("wininet.dll")]
			private static extern IntPtr FtpFindFirstFile(IntPtr handle, string searchString, ref WIN32_FIND_DATA findData,
				uint flags, IntPtr context);

			[DllImport("wininet.dll")]
			private static extern int InternetFindNextFile(IntPtr handle, ref WIN32_FIND_DATA data);

			[DllImport("wininet.dll")]
			private static extern int FtpGetCurrentDirectory(IntPtr handle, [Out] StringBuilder directory, ref int stringLength);

			[DllImport("wininet.dll")]
			private static extern int FtpGetFile(IntPtr handle, string remoteFile, string localFile, int failIfExists,
				uint flagsAndAttributes, uint flags, ref uint context);

			[DllImport("wininet.dll")]
			private static extern int FtpPutFile(IntPtr handle, string localFile, string remoteFile, uint dwFlags, ref uint dwContext);

			#endregion
			/// <summary>
			/// Only FtpConnect creates this, handing over a connection handle that this object then
			/// owns and closes on Dispose.
			/// </summary>
			internal FtpConnection(IntPtr handle)
			{
				this.myHandle = handle;
			}

			public void SetDirectory(string directory)
			{
				CheckResult(FtpSetCurrentDirectory(this.myHandle, directory), "Changing directory to " + directory);
			}

			public void CreateDirectory(string directory)
			{
				CheckResult(FtpCreateDirectory(this.myHandle, directory), "Creating directory " + directory);
			}

			public void RemoveDirectory(string directory)
			{
				CheckResult(FtpRemoveDirectory(this.myHandle, directory), "Removing directory " + directory);
			}

			public void RenameFile(string currentFileName, string newFileName)
			{
				CheckResult(FtpRenameFile(this.myHandle, currentFileName, newFileName),
					"Renaming file " + currentFileName + " to " + newFileName);
			}

			public string GetCurrentDirectory()
			{
				// Sized to 260 characters; bufSize carries that capacity into the call.
				var str = new StringBuilder(260);
				var bufSize = str.Capacity;

				var result = FtpGetCurrentDirectory(this.myHandle, str, ref bufSize);
				CheckResult(result, "Getting the current directory");

				// On success the native call writes the actual length back into bufSize, so only
				// that many characters are taken and any unused buffer is dropped.
				return str.ToString(0, bufSize);
			}

			public void DeleteFile(string file)
			{
				CheckResult(FtpDeleteFile(this.myHandle, file), "Deleting file " + file);
			}

			public void DownloadFile(string remoteFile, string localFile, bool failIfExists,
				FileAttributes localFileAttributes, TransferType transferType, CachingFlags cachingFlags)
			{
				uint context = 0; //Must start with zero
				// Transfer type and caching flags share one native flags argument. Binary (2) with
				// Reload (0x80000000) gives 0x80000002. failIfExists is turned into the 1 or 0
				// that the native call expects.
				CheckResult(
					FtpGetFile(this.myHandle, remoteFile, localFile, failIfExists ? 1 : 0, (uint)localFileAttributes,
						(uint)transferType | (uint)cachingFlags, ref context), "Downloading of file " + remoteFile);
			}

			public void UploadFile(string localFile, string remoteFile, TransferType transferType, CachingFlags cachingFlags) {
				uint context = 0; //Must start with zero
				CheckResult(FtpPutFile(this.myHandle, localFile, remoteFile, ((uint)transferType | (uint)cachingFlags), ref context), "Upload of file " + localFile);
			}

			/// <summary>
			/// Returns all entries matching searchString. An empty listing yields an empty array
			/// rather than an exception. The search handle is closed after the loop ends
			/// normally, and also when a failure inside the loop throws.
			/// </summary>
			public FtpFile[] GetDirectoryContents(string searchString, CachingFlags flags)
			{
				var findData = new WIN32_FIND_DATA();
				var handle = FtpFindFirstFile(this.myHandle, searchString, ref findData, (uint)flags, IntPtr.Zero);
				// A zero handle with ERROR_NO_MORE_FILES means nothing matched, so an empty array
				// is returned. Any other zero handle goes to CheckHandle and throws.
				if (handle == IntPtr.Zero && GetLastError() == ERROR_NO_MORE_FILES)
				{
					return new FtpFile[0];
				}

				CheckHandle(handle, "Fetching directory content");

				ArrayList fileList = new ArrayList();
				// FtpFindFirstFile already returned the first entry in findData, so it is stored
				// before the loop asks for the next ones.
				fileList.Add(new FtpFile(findData));
				try
				{
					while (true)
					{
						int result = InternetFindNextFile(handle, ref findData);
						// A failed call with ERROR_NO_MORE_FILES is the normal end of the listing.
						// Any other failure falls through to CheckResult and throws, which lands
						// in the catch below.
						if (result == 0 && GetLastError() == ERROR_NO_MORE_FILES)
						{
							break;
						}
						CheckResult(result, "Fetching directory content");

						fileList.Add(new FtpFile(findData));
					}
				}
				catch
				{
					// The search handle is closed before rethrowing. The close result is not
					// checked here, so the original exception is the one that propagates.
					InternetCloseHandle(handle);
					throw;
				}
				// On the normal path a failure to close the search handle is reported like any
				// other error.
				CheckResult(InternetCloseHandle(handle), "Fetching directory content");

				return (FtpFile[])fileList.ToArray(typeof(FtpFile));
			}
		}
		#endregion
		#region Nested type: FtpException

		/// <summary>
		/// An exception class that represents an ftp error.
		/// </summary>
		public class FtpException : Exception
		{
			public FtpException(string s) : base(s)
			{
			}
		}
		#endregion
		#region Nested type: InternetAccess

		/// <summary>
		/// Represents access to the internet
		/// </summary>
		public class InternetAccess : InternetHandle
		{

			/// <summary>
			/// Holds the worker from the latest DownloadFileViaHTTP call. Each call replaces it, so
			/// CancelHTTPDownload acts on the most recent download only.
			/// </summary>
			private BackgroundWorker worker;
			
			public event Win32DownloadProgressChangedEventHandler DownloadProgressChanged;
			
			public event AsyncCompletedEventHandler DownloadFileCompleted;

			public const ushort DefaultFtpPort = 21;
			private const uint INTERNET_SERVICE_FTP = 1;
			private const uint INTERNET_FLAG_PASSIVE = 0x8000000;

			#region Native methods
			[DllImport("wininet.dll")]
			private static extern IntPtr InternetOpen(string agent, uint accessType, string proxyName, string proxyBypass, uint flags);

			[DllImport("wininet.dll", SetLastError = true)]
			public static extern IntPtr InternetOpenUrl(
				IntPtr hInternet,
				string lpszUrl,
				string lpszHeaders,
				int dwHeadersLength,
				int dwFlags,
				ref IntPtr dwContext);

			[DllImport("wininet.dll", SetLastError = true)]
			private static extern bool InternetReadFile(
				IntPtr hFile,
				byte[] lpBuffer,
				int dwNumberOfBytesToRead,
				ref int lpdwNumberOfBytesRead);

			[DllImport("wininet.dll")]
			private static extern IntPtr InternetConnect(IntPtr hInternet, string server, ushort port, string username, string password,
				uint service, uint flags, IntPtr context);

			[DllImport("wininet.dll", SetLastError = true)]
			private static extern bool HttpQueryInfo(IntPtr hRequest, QueryInfoFlags dwInfoLevel, byte[] lpvBuffer,
				ref int lpdwBufferLength, ref int lpdwIndex);
			#endregion
			#region Nested type: Win32DownloadProgressChangedEventArgs

			/// <summary>
			/// Provides data for the DownloadProgressChanged event.
			/// </summary>
			public class Win32DownloadProgressChangedEventArgs : ProgressChangedEventArgs
			{
				private long bytesReceived;
				private long totalBytesToReceive;

				/// <summary>
				/// Percent is bytesReceived * 100 / totalBytesToReceive, computed in long before
				/// the int cast. For example, 2048 of 8192 bytes gives 25. A zero total reports 100
				/// rather than dividing by zero.
				/// </summary>
				public Win32DownloadProgressChangedEventArgs(long bytesReceived, long totalBytesToReceive, object userState)
					: base((totalBytesToReceive == 0) ? 100 : ((int)((bytesReceived * 100) / totalBytesToReceive)), userState)
				{
					this.bytesReceived = bytesReceived;
					this.totalBytesToReceive = totalBytesToReceive;
				}

				public long BytesReceived
				{
					get { return this.bytesReceived; }
					set { this.bytesReceived = value; }
				}

				public long TotalBytesToReceive
				{
					get { return this.totalBytesToReceive; }
					set { this.totalBytesToReceive = value; }
				}
			}
			#endregion
			#region Nested type: Win32DownloadProgressChangedEventHandler

			/// <summary>
			/// Represents a method that will handle the DownloadProgressChanged event.
			/// </summary>
			[SuppressMessage("Microsoft.Usage", "CA2243:AttributeStringLiteralsShouldParseCorrectly", MessageId = "OnlyFilesAndFormatStrings")]
			public delegate void Win32DownloadProgressChangedEventHandler(object sender, Win32DownloadProgressChangedEventArgs e);
			#endregion
			#region Instantiation

			public InternetAccess()
			{
				this.myHandle = InternetOpen("FTPClient32", 0, null, null, 0);
				CheckHandle(this.myHandle, "Initializing Internet access");
			}

			public InternetAccess(
				string agent,
				InternetAccessProxySettings accessType,
				string proxyName,
				string proxyBypass,
				InterneAccessFlags flags)
			{
				this.myHandle = InternetOpen(agent, (uint)accessType, proxyName, proxyBypass, (uint)flags);
				CheckHandle(this.myHandle, "Initializing Internet access");
			}

			public void CancelHTTPDownload()
			{
				if (this.worker != null)
				{
					// BackgroundWorker.CancelAsync throws unless WorkerSupportsCancellation is
					// true, so the flag is set first. The request only raises CancellationPending,
					// which worker_DoWork polls before each read.
					this.worker.WorkerSupportsCancellation = true;
					worker.CancelAsync();
				}
			}

			public void DownloadFileViaHTTP(string fileName, string localFileName)
			{
				DownloadFileViaHTTP(fileName, localFileName, true);
			}
			
			public void DownloadFileViaHTTP(string fileName, string localFileName, bool async)
			{
				this.worker = new BackgroundWorker();
				worker.DoWork += new DoWorkEventHandler(worker_DoWork);
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

				object[] fileNames = new object[2] { fileName, localFileName };

				// In async mode the worker runs worker_DoWork on a thread-pool thread. Any
				// exception it throws is caught by BackgroundWorker and reaches
				// worker_RunWorkerCompleted as e.Error.
				if (async == true)
				{
					this.worker.RunWorkerAsync(fileNames);
				}
				else
				{ 
					// The inline path runs the same handlers directly on the caller's thread. An
					// exception from worker_DoWork propagates to the caller, and the completion
					// call below is then skipped. When it is reached, it passes a null error and
					// the cancel flag.
					DoWorkEventArgs args = new DoWorkEventArgs(fileNames);
					worker_DoWork(this, args);
					worker_RunWorkerCompleted(this, new RunWorkerCompletedEventArgs(args.Result, null, args.Cancel));
				}
			}

			void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
			{
				if (this.DownloadFileCompleted != null)
				{
					// The completion event passes on the worker's error and cancellation state.
					this.DownloadFileCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, null));
				}
			}
			
			void worker_DoWork(object sender, DoWorkEventArgs e)
			{
				IntPtr dwContext = IntPtr.Zero; // no context but required
				IntPtr hInternet = IntPtr.Zero;
				
				// open the 'hInternet' session
				object[] fileNames = e.Argument as object[];
				// The argument is the two-element array built in DownloadFileViaHTTP: the URL
				// first, then the local path.
				string fileName = fileNames[0] as string;
				string localFileName = fileNames[1] as string;

				try
				{
					// open the HTTP request
					hInternet = InternetOpenUrl(
					this.Handle,
					fileName,
					null,
					0,
					0,
					ref dwContext);

					if (hInternet != IntPtr.Zero)
					{
						int data_len = 4096;  // default size
						// This stays at 100 unless a Content-Length header parses as a
						// non-negative int. It is the total handed to the progress event.
						int totalDownloadSize = 100;

						// get Content-Length header
						string cl = GetHeader(hInternet, QueryInfoFlags.HTTP_QUERY_CONTENT_LENGTH);

						if (cl != null)
						{
							int outVal = 0;
							if (Int32.TryParse(cl, out outVal) && outVal >= 0)
							{
								totalDownloadSize = outVal;
							}
						}

						byte[] data = new byte[data_len];
						int buf_size = Math.Min(4096, data.Length);
						int dwBytesRead = 0;
						int totalBytesRead = 0;

						using (FileStream fs = new FileStream(localFileName, FileMode.Create))
						{
							bool endReached = false;
							while (!endReached)
							{
								// Returning here exits through the using block and the finally, so
								// the partial file is closed and the request handle released.
								// e.Cancel marks the result as cancelled.
								if (this.worker != null && this.worker.CancellationPending)
								{
									endReached = true;
									e.Cancel = true;
									return;
								}

								// dwBytesRead is overwritten on each call with the byte count
								// placed at the start of data, which is then written to the file.
								bool retVal = InternetReadFile(hInternet, data, buf_size, ref dwBytesRead);

								if (retVal != true)
								{
									throw new Win32Exception(
									Marshal.GetLastWin32Error(),
									"InternetReadFile: Unable to read response from \"" + fileName.ToString() + "\"");
								}

								// A successful read of zero bytes means the response is exhausted,
								// which ends the loop.
								if (dwBytesRead != 0)
								{
									fs.Write(data, 0, dwBytesRead);
									totalBytesRead += dwBytesRead;

									if (this.DownloadProgressChanged != null)
									{
										// Exceptions from progress handlers are swallowed, so a
										// failing subscriber does not abort the download.
										try
										{
											Win32DownloadProgressChangedEventArgs pcea = new Win32DownloadProgressChangedEventArgs(totalBytesRead, totalDownloadSize, null);
											this.DownloadProgressChanged(this, pcea);
										} catch (Exception) {
										}
									}

								}
								else
									endReached = true;
							}
						}
					}
					else
					{
						throw new Win32Exception(
						Marshal.GetLastWin32Error(),
						"InternetOpenUrl: Unable to open \"" + fileName + "\"");
					}
				}
				finally
				{
					// hInternet is zero when InternetOpenUrl failed, so only a handle that was
					// actually opened is closed.
					if (hInternet != IntPtr.Zero)
						InternetCloseHandle(hInternet);
				}
			}

			private static string GetHeader(IntPtr hRequest, QueryInfoFlags desiredHeader)
			{
				// len goes in as the buffer size, and on success it holds the number of bytes
				// HttpQueryInfo wrote.
				byte[] data = new byte[1024];  // enough for any request header
				int len = data.Length;
				int index = 0;
				string retVal = String.Empty;

				bool headerQuery = HttpQueryInfo(
					hRequest,
					desiredHeader,
					data,
					ref len,
					ref index);

				// The header value is decoded as ASCII from the returned length. A failed query
				// gives null, which the caller treats as no Content-Length.
				if (headerQuery)
					retVal = System.Text.Encoding.ASCII.GetString(data, 0, len);
				else
					return null;

				return retVal;
			}
			#endregion
			#region NativeMethods
			#region Nested type: QueryInfoFlags

			[Flags]
			private enum QueryInfoFlags
			{
				HTTP_QUERY_CONTENT_LENGTH = 0x05,
				HTTP_QUERY_CONTENT_ENCODING = 0x1D
			}
			#endregion
			#endregion
			#region Methods
			public FtpConnection FtpConnect(string server, ushort port, string username, string password, bool passive)
			{
				server = server.Replace("ftp://", "");

				// INTERNET_FLAG_PASSIVE is added only when passive is true; otherwise the flags
				// are 0. The returned handle belongs to the new FtpConnection.
				IntPtr handle = InternetConnect(this.myHandle, server, port, username, password, INTERNET_SERVICE_FTP,
					passive ? INTERNET_FLAG_PASSIVE : 0, IntPtr.Zero);
				CheckHandle(handle, "Connecting to " + server);
				return new FtpConnection(handle);
			}
			#endregion
		}
		#endregion

		#region Nested type: InternetHandle

		/// <summary>
		/// A class thay can hold and automatically release a handle to the Internet.
		/// </summary>
		public class InternetHandle : IDisposable
		{
			protected IntPtr myHandle;

			private const uint ERROR_INTERNET_EXTENDED_ERROR = 12003;

			[DllImport("wininet.dll")]
			public static extern int InternetCloseHandle(IntPtr hInternet);

			[DllImport("kernel32.dll")]
			protected static extern int GetLastError();

			#region IDisposable Members

			public void Dispose()
			{
				if (this.myHandle != IntPtr.Zero)
				{
					// If the close fails, CheckResult throws before the handle is zeroed. After a
					// successful close, the zeroing makes any later Dispose a no-op.
					CheckResult(InternetCloseHandle(this.myHandle), "Disposing of " + this.GetType().Name);
					this.myHandle = IntPtr.Zero;
				}
			}

			#endregion

			[DllImport("wininet.dll")]
			private static extern int InternetGetLastResponseInfo(ref uint errorCode,
				[Out] StringBuilder buffer, ref int bufferLength);

			/// <summary>
			/// Checks the result of a win32 call and if it's not what was expected it 
			/// raises an exception.
			/// </summary>
			protected static void CheckResult(int win32BOOLResult, string duringOperation)
			{
				// Win32 BOOL results use 0 for failure, so any non-zero value passes.
				if (win32BOOLResult == 0)
				{
					ReportError(duringOperation);
				}
			}

			protected static void CheckHandle(IntPtr handle, string duringOperation)
			{
				if (handle == IntPtr.Zero)
				{
					ReportError(duringOperation);
				}
			}

			/// <summary>
			/// Always throws an FtpException, so CheckResult and CheckHandle never return normally
			/// after a failure. It must run straight after the failing call so GetLastError still
			/// holds that call's code.
			/// </summary>
			private static void ReportError(string duringOperation)
			{
				var error = GetLastError();

				if (error == ERROR_INTERNET_EXTENDED_ERROR)
				{
					// It's an internet error so we can retrieve further details. 
					var extInfo = new StringBuilder(2000);
					var extInfoCapacity = extInfo.Capacity;
					uint errCode = 0;
					// On return extInfoCapacity holds the length of the server's response text,
					// which the next line uses to cut the string.
					InternetGetLastResponseInfo(ref errCode, extInfo, ref extInfoCapacity);

					var errorMessage = extInfo.ToString(0, extInfoCapacity);
					throw new FtpException(duringOperation + " failed because " + errorMessage + ".");
				}

				// For other codes, Win32Exception supplies the system message text for the code.
				var ex = new Win32Exception(error);
				throw new FtpException(duringOperation + " failed because " + ex.Message + ".");
			}

			public IntPtr Handle
			{
				get { return this.myHandle; }
			}
		}
		#endregion
	}
}
