/*
 * Defines the states, codes, pipe names and message classes that the other parts of the program
 * exchange. The message classes and the status are marked serializable, so BinaryFormatter can
 * turn them into bytes for the named pipes and for Redis. Error codes start at 2000 and message
 * types at 3000. RECFILERECOVERY_PIPE_MESSAGE_MANAGER.Get builds recovery messages, and they are
 * converted to and from bytes by Serialize and Deserialize.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace HAUtility.DataDefinition
{
    public enum HAClientState
    {
        DISABLE,
        ENABLING,
        ENABLE,
        ACTIVE,
        STANDBY,
        FAKEACTIVE,
        WAITING,
        FAILURE
    }

    /// <summary>
    /// Every value is also a code of the language table.
    /// </summary>
    public enum ERROR_CODE
    {
        /// <summary>
        /// Later members count up from 2000, so NONE is 2001 and FAIL_SAVE_CONFIG is 2006;
        /// inserting a member in the middle shifts every later code and the language entry it
        /// selects.
        /// </summary>
        OK = 2000,
        NONE,
        APPLY_CHECK,
        NOTIFY_MSG_TARGET_SERVICE_CHK,
        FAIL_START_SERVICE,
        FAIL_LOAD_CONFIG,
        FAIL_SAVE_CONFIG
    }

    /// <summary>
    /// Every value is also a code of the language table.
    /// </summary>
    public enum ErrorMessageType
    {
        /// <summary>
        /// Starting at 3000 keeps message types apart from the 2000 to 2006 range of ERROR_CODE.
        /// </summary>
        REFERENCE_EVENT_LOG = 3000
    }

    /// <summary>
    /// HAClientStatus is serializable and holds an ErrorInfo, so this attribute is needed for the
    /// status to serialize; data must also hold a serializable object or serialization throws.
    /// </summary>
    [Serializable]
    public class ErrorInfo
    {
        public ERROR_CODE errorCode;
        public ErrorMessageType errorType;
        public object data;

        public ErrorInfo(ERROR_CODE errorCode, ErrorMessageType errorType, object data)
        {
            this.errorCode = errorCode;
            this.errorType = errorType;
            this.data = data;
        }
    }

    /// <summary>
    /// The state of the HA client as the service reports it; one instance per process.
    /// </summary>
    [Serializable]
    public class HAClientStatus
    {
        /// <summary>
        /// Created once when the type is first used; GetInstance returns this same object each
        /// time, but a deserialized status is a separate object and does not replace it.
        /// </summary>
        private static readonly HAClientStatus instance = new HAClientStatus();

        /// <summary>
        /// All three states start as DISABLE until something assigns them.
        /// </summary>
        public HAClientState State { get; set; } = HAClientState.DISABLE;
        public HAClientState OldState { get; set; } = HAClientState.DISABLE;
        public HAClientState WaitingState { get; set; } = HAClientState.DISABLE;
        public ErrorInfo ErrInfo { get; set; }

        public static HAClientStatus GetInstance()
        {
            return instance;
        }
    }

    public static class PIPE_NAME
    {
        public const string HA_UI_PIPE = "HA_UI_PIPE";
        public const string HA_SERVICE_PIPE = "HA_SERVICE_PIPE";
        public const string HA_CLIENT_TRAYICON_PIPE = "HA_CLIENT_TRAYICON_PIPE";
        public const string HA_REC_FILE_RECOVERY_SERVICE_TO_UI_PIPE = "HA_REC_FILE_RECOVERY_SERVICE_TO_UI_PIPE";
        public const string HA_REC_FILE_RECOVERY_UI_TO_SERVICE_PIPE = "HA_REC_FILE_RECOVERY_UI_TO_SERVICE_PIPE";
    }

    public enum PIPE_CLIENT_MESSAGE_TYPE
    {
        SERVICE_REGISTRATION,
        SERVICE_UNREGISTRATION,
        SERVICE_STATUS,
        SERVICE_HADISABLE,
        SERVICE_TARGETLIST,
        UPDATE_TARGET_FILE_INFO,
        UPDATE_SERVICE_PROGRESS,
        UPDATE_SERVICE_STATUS,
        UPDATE_CONFIG_FILE
    }

    /// <summary>
    /// A request to the service or a notice from it; the service side sets Data.
    /// </summary>
    [Serializable]
    public class PIPE_CLIENT_MESSAGE
    {
        public PIPE_CLIENT_MESSAGE_TYPE Type { get; set; }
        public object Data { get; set; }

        public PIPE_CLIENT_MESSAGE(PIPE_CLIENT_MESSAGE_TYPE type)
        {
            Type = type;
        }
    }

    public enum RECFILERECOVERY_PIPE_MESSAGE_TYPE
    {
        TRANSLATION_CANCEL,
        TRANSLATION_RETRY
    }

    /// <summary>
    /// A request to the recorded-file recovery service.
    /// </summary>
    [Serializable]
    public class RECFILERECOVERY_MESSAGE
    {
        /// <summary>
        /// The setters are private, so Type is fixed by the constructor and Data changes only
        /// through SetData.
        /// </summary>
        public RECFILERECOVERY_PIPE_MESSAGE_TYPE Type { get; private set; }
        public object Data { get; private set; }

        public RECFILERECOVERY_MESSAGE(RECFILERECOVERY_PIPE_MESSAGE_TYPE type)
        {
            Type = type;
        }

        public void SetData(object data)
        {
            Data = data;
        }

        /// <summary>
        /// BinaryFormatter writes the whole object graph, Data included, so a Data value of a
        /// non-serializable type makes this throw.
        /// </summary>
        public byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, this);
                return ms.ToArray();
            }
        }

        public static RECFILERECOVERY_MESSAGE Deserialize(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                // The cast throws InvalidCastException if the bytes hold a serialized object of
                // any other type.
                return (RECFILERECOVERY_MESSAGE)new BinaryFormatter().Deserialize(ms);
            }
        }
    }

    public static class RECFILERECOVERY_PIPE_MESSAGE_MANAGER
    {
        /// <summary>
        /// A new message of the type, or null for a value that names no message type.
        /// </summary>
        public static RECFILERECOVERY_MESSAGE Get(RECFILERECOVERY_PIPE_MESSAGE_TYPE type)
        {
            // For example, values 0 and 1 give new messages, while a cast value such as 5 gives
            // null, so callers must check the result.
            return Enum.IsDefined(typeof(RECFILERECOVERY_PIPE_MESSAGE_TYPE), type) ? new RECFILERECOVERY_MESSAGE(type) : null;
        }
    }

    public enum REDIS_CHANNEL
    {
        /// <summary>
        /// RedisPublisher uses the member name as the channel string, so renaming this member
        /// changes the channel that messages are published on.
        /// </summary>
        CLIENT_TO_SERVER
    }

    public enum REDIS_MESSAGE_TYPE
    {
        CHECK_CLIENT_ALIVE_REQ
    }

    /// <summary>
    /// A message on a Redis channel between the HA client and the HA server.
    /// </summary>
    [Serializable]
    public class REDIS_MESSAGE
    {
        public string Sender;
        public string Receiver;
        public string ServiceName;
        public REDIS_MESSAGE_TYPE Type;
        public string ClientAddress;
        public string ServerAddress;
        public string ClientNetworkCardMAC;
        public object Data;

        public REDIS_MESSAGE(string sender, string receiver, string serviceName, REDIS_MESSAGE_TYPE type,
            string clientAddress, string serverAddress, string clientNetworkCardMAC, object data)
        {
            Sender = sender;
            Receiver = receiver;
            ServiceName = serviceName;
            Type = type;
            ClientAddress = clientAddress;
            ServerAddress = serverAddress;
            ClientNetworkCardMAC = clientNetworkCardMAC;
            Data = data;
        }
    }
}
