// Small working replacement for outside code that src/ imports: the providers' logger.
using NLog;

namespace Evrifen.Teamcity.Loggers
{
    public interface IProviderLogger
    {
        void Error(string message);
    }

    public class TeamcityLogger : IProviderLogger
    {
        private readonly Logger _logger;

        public TeamcityLogger(Logger logger)
        {
            _logger = logger;
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }
    }
}
