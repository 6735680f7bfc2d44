// Small working replacement for outside code that src/ imports: FTP helpers of the service's utilities.
using System;
using System.Net;

namespace Evrifen.Service.Utilities
{
    public static class FtpTools
    {
        /// <summary>
        /// Makes every missing level of an ftp:// directory path. A level that exists already is no
        /// error.
        /// </summary>
        public static void MakeFtpDir(string ftpPath, string user, string password, IWebProxy proxy)
        {
            var uri = new Uri(ftpPath);
            var current = uri.GetLeftPart(UriPartial.Authority);
            foreach (var level in uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                current += "/" + level;
                var request = (FtpWebRequest)WebRequest.Create(current);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.Credentials = new NetworkCredential(user, password);
                request.Proxy = proxy;
                try
                {
                    using (request.GetResponse()) { }
                }
                catch (WebException e) when ((e.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                }
            }
        }
    }
}
