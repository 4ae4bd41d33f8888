// Stand-in for the HA client service, the Windows service that the panel talks to over named
// pipes. It keeps the HA client's status, answers the panel's requests from the client
// configuration in its folder, and lets a person send the service's other messages from standard
// input: progress TEXT, files TEXT, recovery TEXT, state STATE.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using HAUtility.Configuration;
using HAUtility.DataDefinition;
using PipeLibrary;

namespace HAClientService
{
    /// <summary>
    /// Reads each service-pipe request with BinaryFormatter and logs its type. For status,
    /// registration, unregistration and HA disable it sets IsHAEnable in the saved configuration
    /// where asked, then answers with an UPDATE_SERVICE_STATUS message on the UI pipe; any other
    /// request type is only logged. Every status it sends goes through SendStatus, which updates
    /// the process-wide status singleton, so OldState keeps the last state that differed.
    /// </summary>
    static class Program
    {
        private static readonly HAClientStatus status = HAClientStatus.GetInstance();
        private static readonly ClientConfigurations configurations = new ClientConfigurations();

        static void Main()
        {
            NiwPipe servicePipe = new NiwPipe(PIPE_NAME.HA_SERVICE_PIPE, false, 10);
            servicePipe.OnReceive += OnServiceRequest;
            NiwPipe recoveryPipe = new NiwPipe(PIPE_NAME.HA_REC_FILE_RECOVERY_UI_TO_SERVICE_PIPE, false, 10);
            recoveryPipe.OnReceive += message => Console.WriteLine("recovery request: " + RECFILERECOVERY_MESSAGE.Deserialize(message).Type);
            Console.WriteLine("HA client service stand-in: listening on " + PIPE_NAME.HA_SERVICE_PIPE);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] command = line.Trim().Split(new[] { ' ' }, 2);
                string text = command.Length > 1 ? command[1] : "";
                switch (command[0])
                {
                    case "progress":
                        SendToUi(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_PROGRESS, text);
                        break;
                    case "files":
                        SendToUi(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_TARGET_FILE_INFO, text);
                        break;
                    case "recovery":
                        Console.WriteLine("sent: " + NiwPipe.Send(PIPE_NAME.HA_REC_FILE_RECOVERY_SERVICE_TO_UI_PIPE, Encoding.UTF8.GetBytes(text)));
                        break;
                    case "state":
                        HAClientState state;
                        if (Enum.TryParse(text, true, out state))
                        {
                            SendStatus(state);
                        }
                        break;
                    default:
                        Console.WriteLine("commands: progress TEXT | files TEXT | recovery TEXT | state STATE");
                        break;
                }
            }
            // Without standard input the service goes on answering the pipe.
            Thread.Sleep(Timeout.Infinite);
        }

        private static void OnServiceRequest(byte[] bytes)
        {
            PIPE_CLIENT_MESSAGE request;
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                request = (PIPE_CLIENT_MESSAGE)new BinaryFormatter().Deserialize(ms);
            }
            Console.WriteLine("request: " + request.Type);
            switch (request.Type)
            {
                case PIPE_CLIENT_MESSAGE_TYPE.SERVICE_STATUS:
                    SendStatus(status.State);
                    break;
                case PIPE_CLIENT_MESSAGE_TYPE.SERVICE_REGISTRATION:
                    SetHAEnable(true);
                    SendStatus(configurations.IsActive ? HAClientState.ACTIVE : HAClientState.STANDBY);
                    break;
                case PIPE_CLIENT_MESSAGE_TYPE.SERVICE_UNREGISTRATION:
                case PIPE_CLIENT_MESSAGE_TYPE.SERVICE_HADISABLE:
                    SetHAEnable(false);
                    SendStatus(HAClientState.DISABLE);
                    break;
            }
        }

        private static void SetHAEnable(bool enable)
        {
            configurations.LoadConfiguration(false);
            configurations.IsHAEnable = enable;
            Console.WriteLine("configuration saved: " + configurations.UpdateConfiguration(true));
            SendToUi(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_CONFIG_FILE, null);
        }

        private static void SendStatus(HAClientState state)
        {
            if (state != status.State)
            {
                status.OldState = status.State;
            }
            status.State = state;
            status.WaitingState = configurations.IsActive ? HAClientState.ACTIVE : HAClientState.STANDBY;
            status.ErrInfo = null;
            SendToUi(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_STATUS, status);
        }

        private static void SendToUi(PIPE_CLIENT_MESSAGE_TYPE type, object data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, new PIPE_CLIENT_MESSAGE(type) { Data = data });
                Console.WriteLine(type + " sent: " + NiwPipe.Send(PIPE_NAME.HA_UI_PIPE, ms.ToArray()));
            }
        }
    }
}
