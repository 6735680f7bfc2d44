/*
 * Builds the file paths for one movie showing's image as Movies/movie
 * id/Seances/date/room/format/time.png, under a configured local root, public root or FTP host.
 * MovieSeanceImageRequest turns its inputs into path-friendly segments when it is constructed.
 */
using System;
using System.Configuration;

namespace Common.ImageRecorders
{
	public class MovieSeanceImageRequest
	{
		public MovieSeanceImageRequest(string movieId, DateTime date, string room, string format, string time)
		{
			MovieId = movieId;
			// Day, month and year are joined by underscores so the date contains no separator
			// characters.
			Date = date.ToString("dd_MM_yyyy");
			// Spaces and apostrophes become underscores, for example "Salle 1" becomes "Salle_1".
			// A null room, format or time throws here.
			Room = room.Replace(" ", "_").Replace("'", "_");
			Format = format.Replace(" ", "_");
			// Colons are also replaced, for example "20:30" becomes "20_30".
			Time = time.Replace(" ", "_").Replace(":", "_");
		}

		public string MovieId { get; set; }
		public string Date { get; set; }
		public string Room { get; set; }
		public string Format { get; set; }
		public string Time { get; set; }
	}

	public class MovieSeanceImageLocalRecorder : ImageLocalRecorder
	{
		private readonly MovieSeanceImageRequest _request;

		/// <summary>
		/// Uses the parameterless base constructor, so RemoteFile is null and images must be
		/// supplied as bytes through SaveFileByFtp.
		/// </summary>
		public MovieSeanceImageLocalRecorder(MovieSeanceImageRequest request)
		{
			_request = request;
		}

		protected override string GetExtension()
		{
			return ".png";
		}

		public override string GetLocalPathFile()
		{
			// The local path uses backslashes, while the public and FTP paths use forward slashes.
			return string.Format("{0}\\Movies\\{1}\\Seances\\{2}\\{3}\\{4}\\{5}.png",
				ConfigurationManager.AppSettings["images-local-location"], _request.MovieId,
				_request.Date, _request.Room, _request.Format, _request.Time);
		}

		public override string GetPublicPathFile()
		{
			return string.Format("{0}/Movies/{1}/Seances/{2}/{3}/{4}/{5}.png",
				ConfigurationManager.AppSettings["images-public-location"], _request.MovieId,
				_request.Date, _request.Room, _request.Format, _request.Time);
		}

		public override string GetFtpDirectoryPath()
		{
			return string.Format("{0}/Movies/{1}/Seances/{2}/{3}/{4}",
				ConfigurationManager.AppSettings["ftp-host"], _request.MovieId,
				_request.Date, _request.Room, _request.Format);
		}

		public override string GetFtpFilePath()
		{
			// Reuses GetFtpDirectoryPath so the uploaded file lands in exactly the directory that
			// MakeFtpDir created.
			return string.Format("{0}/{1}.png", GetFtpDirectoryPath(), _request.Time);
		}
	}
}
