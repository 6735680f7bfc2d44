/*
 * Contract for saving an image locally and over FTP, and for giving its local, public and FTP
 * paths.
 */
namespace Common.ImageRecorders
{
    public interface IImageLocalRecorder
    {
        string GetLocalPathFile();
        string GetPublicPathFile();
        string GetFtpDirectoryPath();
        string GetFtpFilePath();
        void CreateLocalPath();
        void SaveFileToLocal();
        void SaveFileByFtpFromRemote();
        void SaveFileByFtp(byte[] filedata);
    }
}
