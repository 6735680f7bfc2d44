using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Common.ImageRecorders;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Debian's pyftpdlib at the ftp-host setting's port, serving a fresh folder.
    /// </summary>
    public class FtpFixture : IDisposable
    {
        private readonly Process _server;

        public FtpFixture()
        {
            // Each fixture serves its own new temporary folder, so files left by an earlier run
            // cannot satisfy the assertions.
            Root = Directory.CreateTempSubdirectory("common-ftp").FullName;
            // Only the port is taken from the ftp-host setting; the server itself always binds
            // 127.0.0.1.
            var port = new Uri(ConfigurationManager.AppSettings["ftp-host"]).Port;
            // pyftpdlib's -w option gives the configured user write access, which both upload
            // tests need.
            _server = Process.Start("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -u {1} -P {2} -d {3} -w",
                port, ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"], Root));
            // Polls until the server accepts a connection. The filter catches failures while tries
            // is 0 to 99, so after 101 failed attempts and about ten seconds of sleeps the
            // SocketException escapes and the fixture fails.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Dispose();
                    return;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public string Root { get; }

        public void Dispose()
        {
            // Kill is followed by WaitForExit so the server process is gone before Dispose
            // returns.
            _server.Kill();
            _server.WaitForExit();
        }
    }

    public class ImageRecorderTests : IClassFixture<FtpFixture>
    {
        private readonly FtpFixture _ftp;

        public ImageRecorderTests(FtpFixture ftp)
        {
            _ftp = ftp;
        }

        /// <summary>
        /// A caller's recorder that copies a remote poster.
        /// </summary>
        private class PosterRecorder : ImageLocalRecorder
        {
            private readonly string _localRoot;

            public PosterRecorder(string remoteFile, string localRoot) : base(remoteFile)
            {
                _localRoot = localRoot;
            }

            protected override string GetExtension() => ".jpg";
            public override string GetLocalPathFile() => Path.Combine(_localRoot, "Affiches", "poster.jpg");
            public override string GetPublicPathFile() => "http://127.0.0.1/images/Affiches/poster.jpg";
            /// <summary>
            /// The FTP directory is built on the ftp-host setting, so uploads reach the fixture's
            /// server; GetFtpFilePath appends the file name to it.
            /// </summary>
            public override string GetFtpDirectoryPath() => ConfigurationManager.AppSettings["ftp-host"] + "/Affiches/2026";
            public override string GetFtpFilePath() => GetFtpDirectoryPath() + "/poster.jpg";
        }

        [Fact]
        public void SeanceImageGoesToItsFtpPath()
        {
            // The expected paths show how request parts become folders. Spaces and the apostrophe
            // turn into underscores, the date becomes a day_month_year folder, and 20:30 becomes
            // the file name 20_30.png. All three locations share one relative path.
            var recorder = new MovieSeanceImageLocalRecorder(new MovieSeanceImageRequest("m1", new DateTime(2026, 12, 13), "Salle l'Odéon", "3D VF", "20:30"));
            const string path = "/Movies/m1/Seances/13_12_2026/Salle_l_Odéon/3D_VF";

            // The local path joins its segments with backslashes after the
            // /tmp/common-tests/images root, and the test pins that exact string.
            Assert.Equal("/tmp/common-tests/images\\Movies\\m1\\Seances\\13_12_2026\\Salle_l_Odéon\\3D_VF\\20_30.png", recorder.GetLocalPathFile());
            Assert.Equal("http://127.0.0.1/images" + path + "/20_30.png", recorder.GetPublicPathFile());
            Assert.Equal("ftp://127.0.0.1:2121" + path + "/20_30.png", recorder.GetFtpFilePath());

            // Root is fresh, so this first upload must also create every folder of the path. The
            // second upload to the same path replaces the first, which the { 4, 5 } content
            // checks.
            recorder.SaveFileByFtp(new byte[] { 1, 2, 3 });
            recorder.SaveFileByFtp(new byte[] { 4, 5 });

            Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(_ftp.Root + path + "/20_30.png"));
        }

        [Fact]
        public void RemoteImageIsCopiedToDiskAndToFtp()
        {
            var work = Directory.CreateTempSubdirectory("common-remote").FullName;
            var remote = Path.Combine(work, "remote.jpg");
            File.WriteAllBytes(remote, new byte[] { 9, 8, 7 });
            var recorder = new PosterRecorder(new Uri(remote).AbsoluteUri, Path.Combine(work, "local"));

            // Neither the local Affiches folder nor its FTP counterpart exists beforehand, so both
            // saves must create their folders.
            recorder.SaveFileToLocal();
            recorder.SaveFileByFtpFromRemote();

            Assert.Equal(new byte[] { 9, 8, 7 }, File.ReadAllBytes(recorder.GetLocalPathFile()));
            Assert.Equal(new byte[] { 9, 8, 7 }, File.ReadAllBytes(Path.Combine(_ftp.Root, "Affiches", "2026", "poster.jpg")));
        }
    }
}
