/*
 * Maps numeric codes to English display text through one dictionary keyed by int. LANG_CODE
 * members, ERROR_CODE and ErrorMessageType values, and bare numbers all share that one key space.
 * Both TransLanguage overloads end in the same lookup, which never returns null: a code the table
 * lacks comes back as its own digits.
 */
using System.Collections.Generic;
using HAUtility.DataDefinition;

namespace HAUtility.LangLib
{
    /// <summary>
    /// Members count up from 1, so HA_FAKEACTIVE is 19; TARGET_SERVICE restarts the count at 30, so
    /// VERSION is 41. The values from 20 to 29 belong to no member.
    /// </summary>
    public enum LANG_CODE
    {
        HA_CLIENT = 1,
        SETUP,
        CLIENT_MODE,
        CLIENT_SETTING,
        NETWORK_CARD,
        HOST_ADDRESS,
        SERVER_SETTING,
        HOST_ADDRESS_SERVER,
        SERVER_PORT,
        SERVER_PASSWORD,
        LABEL_COLOR_INDEX,
        REGISTRY,
        UNREGISTRY,
        APPLY,
        OK,
        NOTIFY_MSG_TARGET_SERVICE_CHK,
        HA_ACTIVE,
        HA_STANDBY,
        HA_FAKEACTIVE,
        /// <summary>
        /// Inserting a member above this line shifts every later value in the first run. Adding six
        /// members there would make the last one 25, which the table already holds as a bare
        /// number.
        /// </summary>
        TARGET_SERVICE = 30,
        DATA_RECOVERY,
        RECOVERY_CONFIGURATION,
        TARGET_FILE_INFO,
        RECOVERY_STATUS,
        RETRY,
        CANCEL,
        PROPERTY,
        HOME_PATH,
        TARGET_SERVICE_LIST_PATH,
        RECORDING_SERVER_PATH,
        VERSION
    }

    /// <summary>
    /// One table of codes to English text: the LANG_CODE values, the ERROR_CODE and
    /// ErrorMessageType values, and the message codes that the panel names by number.
    /// </summary>
    public static class LangManager
    {
        /// <summary>
        /// The collection initializer adds each pair with Add, so a duplicate key throws while the
        /// class initializes and every TransLanguage call then fails. Every code placed here,
        /// whichever enum or number it comes from, must be distinct from every other.
        /// </summary>
        private static readonly Dictionary<int, string> table = new Dictionary<int, string>
        {
            { (int)LANG_CODE.HA_CLIENT, "HA Client" },
            { (int)LANG_CODE.SETUP, "Setup" },
            { (int)LANG_CODE.CLIENT_MODE, "Client Mode" },
            { (int)LANG_CODE.CLIENT_SETTING, "Client Setting" },
            { (int)LANG_CODE.NETWORK_CARD, "Network Card" },
            { (int)LANG_CODE.HOST_ADDRESS, "Host Address" },
            { (int)LANG_CODE.SERVER_SETTING, "Server Setting" },
            { (int)LANG_CODE.HOST_ADDRESS_SERVER, "Server Address" },
            { (int)LANG_CODE.SERVER_PORT, "Server Port" },
            { (int)LANG_CODE.SERVER_PASSWORD, "Password" },
            { (int)LANG_CODE.LABEL_COLOR_INDEX, "Color Index" },
            { (int)LANG_CODE.REGISTRY, "Enable" },
            { (int)LANG_CODE.UNREGISTRY, "Disable" },
            { (int)LANG_CODE.APPLY, "Apply" },
            { (int)LANG_CODE.OK, "OK" },
            { (int)LANG_CODE.NOTIFY_MSG_TARGET_SERVICE_CHK, "Check at least one target service." },
            { (int)LANG_CODE.HA_ACTIVE, "ACTIVE" },
            { (int)LANG_CODE.HA_STANDBY, "STANDBY" },
            { (int)LANG_CODE.HA_FAKEACTIVE, "FAKEACTIVE" },
            { (int)LANG_CODE.TARGET_SERVICE, "Target Service" },
            { (int)LANG_CODE.DATA_RECOVERY, "Data Recovery" },
            { (int)LANG_CODE.RECOVERY_CONFIGURATION, "Recovery Configuration" },
            { (int)LANG_CODE.TARGET_FILE_INFO, "Target Files" },
            { (int)LANG_CODE.RECOVERY_STATUS, "Recovery Status" },
            { (int)LANG_CODE.RETRY, "Retry" },
            { (int)LANG_CODE.CANCEL, "Cancel" },
            { (int)LANG_CODE.PROPERTY, "Property" },
            { (int)LANG_CODE.HOME_PATH, "HA Home Path" },
            { (int)LANG_CODE.TARGET_SERVICE_LIST_PATH, "Target Service List" },
            { (int)LANG_CODE.RECORDING_SERVER_PATH, "Recording Server Config Path" },
            { (int)LANG_CODE.VERSION, "Version" },
            { 25, "Requesting ..." },
            { 1021, "Check the server address and port." },
            { 1024, "The network card is not connected." },
            { 1046, "Enter the server password." },
            { (int)ERROR_CODE.OK, "Success" },
            { (int)ERROR_CODE.NONE, "None" },
            { (int)ERROR_CODE.APPLY_CHECK, "Check the fields." },
            { (int)ERROR_CODE.NOTIFY_MSG_TARGET_SERVICE_CHK, "Check at least one target service." },
            { (int)ERROR_CODE.FAIL_START_SERVICE, "Failed to start the HA service." },
            { (int)ERROR_CODE.FAIL_LOAD_CONFIG, "Failed to load the configuration file." },
            { (int)ERROR_CODE.FAIL_SAVE_CONFIG, "Failed to save the configuration file." },
            { (int)ErrorMessageType.REFERENCE_EVENT_LOG, "See the event log for details." }
        };

        /// <summary>
        /// Starts as English, the same default as ClientConfigurations.Language.
        /// </summary>
        public static string Language { get; private set; } = "English";

        public static void SetLanguage(string language)
        {
            Language = language;
        }

        /// <summary>
        /// Casting to int sends enum members through the same table as the raw message codes.
        /// </summary>
        public static string TransLanguage(LANG_CODE code)
        {
            return TransLanguage((int)code);
        }

        /// <summary>
        /// The text of the code, or the code itself where the table has none.
        /// </summary>
        public static string TransLanguage(int code)
        {
            // For example, TransLanguage(1022) finds no entry and returns "1022", while
            // TransLanguage(1021) returns the server address message.
            string text;
            return table.TryGetValue(code, out text) ? text : code.ToString();
        }
    }
}
