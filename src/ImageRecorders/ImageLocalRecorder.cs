/*
 * Base for recorders that copy a remote image to a local path or an FTP server, with subclasses
 * supplying the local, public and FTP paths. SaveFileToLocal creates the target directory before
 * downloading. The two FTP methods first create the remote directory through FtpTools.MakeFtpDir,
 * using the ftp-user and ftp-password app settings. They then upload either bytes downloaded from
 * RemoteFile or bytes from the caller.
 */
using Evrifen.Teamcity.Loggers;
using Evrifen.Service.Utilities;
using MongoDB.Bson;
using NLog;
using System.Configuration;
using System.IO;
using System.Net;

namespace Common.ImageRecorders
{
	public abstract class ImageLocalRecorder : IImageLocalRecorder
	{
		/// <summary>
		/// RemoteFile stays null when the parameterless constructor is used. In that case only
		/// SaveFileByFtp(byte[]) and the path getters have what they need.
		/// </summary>
		protected readonly string RemoteFile;
		protected static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());

		protected abstract string GetExtension();
		public abstract string GetLocalPathFile();
		public abstract string GetPublicPathFile();
		public abstract string GetFtpDirectoryPath();
		public abstract string GetFtpFilePath();

		protected ImageLocalRecorder(string remoteFile)
		{
			RemoteFile = remoteFile;
		}

		protected ImageLocalRecorder() { }

		public void CreateLocalPath()
		{
			var directory = Path.GetDirectoryName(GetLocalPathFile());

			// Path.GetDirectoryName returns null for a root path, so the error is logged and no
			// directory is created.
			if (directory == null) {
				Logger.Error("directory cannot be null");
				return;
			}

			var directoryInfo = new DirectoryInfo(directory);

			if (!directoryInfo.Exists)
				directoryInfo.Create();
		}

		public void SaveFileToLocal()
		{
			CreateLocalPath();
			using (var client = new WebClient())
				client.DownloadFile(RemoteFile, GetLocalPathFile());
		}

		public void SaveFileByFtpFromRemote()
		{
			FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"],
				ConfigurationManager.AppSettings["ftp-password"], null);
			using (var client = new WebClient
			{
				Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"],
					ConfigurationManager.AppSettings["ftp-password"])
			})
			{
				// The whole image is held in memory between download and upload.
				var fileData = client.DownloadData(RemoteFile);
				client.UploadData(GetFtpFilePath(), fileData);
			}
		}

		public void SaveFileByFtp(byte[] filedata)
		{
			FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"],
				ConfigurationManager.AppSettings["ftp-password"], null);
			using (var client = new WebClient
			{
				Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"],
					ConfigurationManager.AppSettings["ftp-password"])
			})
			{
				client.UploadData(GetFtpFilePath(), filedata);
			}
		}
	}
}
