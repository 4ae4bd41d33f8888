using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using HAUtility.DataDefinition;
using HAUtility.Network;

namespace HAUtility.Configuration
{
    /// <summary>
    /// Reads and writes the plain key=value files of the HA client.
    /// </summary>
    public static class KeyValueFile
    {
        public static Dictionary<string, string> Read(string path)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path))
            {
                int index = line.IndexOf('=');
                if (index > 0)
                {
                    values[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
            return values;
        }

        public static void Write(string path, IEnumerable<KeyValuePair<string, string>> values)
        {
            File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    /// <summary>
    /// The client configuration file that the panel and the HA client service share. Every
    /// settable property is one key of the file.
    /// </summary>
    public class ClientConfigurations
    {
        public static readonly string ConfigPath = Path.Combine(HAEnvironment.HA_HOME_PATH, "HAClientConfig.ini");

        private static readonly PropertyInfo[] settings = typeof(ClientConfigurations).GetProperties().Where(p => p.CanWrite).ToArray();

        public string ServerAddress { get; set; } = "";
        public int ServerPort { get; set; }
        public string ClientAddress { get; set; } = "";
        /// <summary>
        /// The NIC key of the client card (NetworkConfigurator.MakeNICKey).
        /// </summary>
        public string ClientNetworkCard { get; set; } = "";
        public string TargetNetworkCard1 { get; set; } = "";
        public string TargetNetworkCard2 { get; set; } = "";
        public string TargetAddress1 { get; set; } = "";
        public string TargetAddress2 { get; set; } = "";
        public string TargetSubnet1 { get; set; } = "";
        public string TargetSubnet2 { get; set; } = "";
        public bool IsActive { get; set; }
        public bool IsHAEnable { get; set; }
        public string Language { get; set; } = "English";

        public string ClientNetworkCardMAC
        {
            get { return NetworkConfigurator.GetMACFromKey(ClientNetworkCard); }
        }

        /// <summary>
        /// Reads the file; with update, writes what was read back to it.
        /// </summary>
        public ERROR_CODE LoadConfiguration(bool update)
        {
            try
            {
                Dictionary<string, string> values = KeyValueFile.Read(ConfigPath);
                foreach (PropertyInfo setting in settings)
                {
                    string value;
                    if (values.TryGetValue(setting.Name, out value))
                    {
                        setting.SetValue(this, Convert.ChangeType(value, setting.PropertyType));
                    }
                }
            }
            catch (Exception)
            {
                return ERROR_CODE.FAIL_LOAD_CONFIG;
            }
            return update ? UpdateConfiguration(false) : ERROR_CODE.OK;
        }

        /// <summary>
        /// Writes the file; with reload, reads it back so that the values are those it holds.
        /// </summary>
        public ERROR_CODE UpdateConfiguration(bool reload)
        {
            try
            {
                KeyValueFile.Write(ConfigPath, settings.Select(s => new KeyValuePair<string, string>(s.Name, Convert.ToString(s.GetValue(this)) ?? "")));
            }
            catch (Exception)
            {
                return ERROR_CODE.FAIL_SAVE_CONFIG;
            }
            return reload ? LoadConfiguration(false) : ERROR_CODE.OK;
        }
    }

    /// <summary>
    /// The configuration of the recorded-file recovery, read from its own key=value file.
    /// </summary>
    public class RecoveryConfigurationHandler
    {
        public static readonly string ConfigPath = Path.Combine(HAEnvironment.HA_HOME_PATH, "HARecoveryConfig.ini");

        private static readonly RecoveryConfigurationHandler instance = new RecoveryConfigurationHandler();

        public Dictionary<string, string> Settings { get; private set; } = new Dictionary<string, string>();

        public static RecoveryConfigurationHandler GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Reads the file; with update, writes what was read back to it.
        /// </summary>
        public ERROR_CODE Load(bool update)
        {
            try
            {
                Settings = KeyValueFile.Read(ConfigPath);
                if (update)
                {
                    KeyValueFile.Write(ConfigPath, Settings);
                }
                return ERROR_CODE.OK;
            }
            catch (Exception)
            {
                return ERROR_CODE.FAIL_LOAD_CONFIG;
            }
        }
    }
}
