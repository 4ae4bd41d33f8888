using System;

namespace HAUtility
{
    /// <summary>
    /// Fixed values shared by the panel and the HA client service.
    /// </summary>
    public static class HAEnvironment
    {
        /// <summary>
        /// The folder of the running program; the configuration files live here.
        /// </summary>
        public static readonly string HA_HOME_PATH = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>
        /// Seconds that a start or a server connection check waits at least.
        /// </summary>
        public const int HA_START_TIMEOUT = 10;

        /// <summary>
        /// Stands between two addresses of one target card.
        /// </summary>
        public const string DELIMITER_IP_ADDRESS = ",";

        public const string HA_CLIENT_SERVICE_NAME = "HAClientService";
        public const string HA_RECOVERY_SERVICE_NAME = "HARecoveryService";
    }
}
