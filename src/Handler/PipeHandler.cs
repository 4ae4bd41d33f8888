/*
 * Connects this UI process to a background service and two helper processes over named pipes,
 * sending requests and receiving status messages. Raw messages from the service pipe are only
 * enqueued by OnServiceMessage into a static, lock-guarded queue, and a background thread drains
 * it, deserializes each entry and calls the matching IPipeListener method. Messages from the
 * record-file-recovery and tray-icon pipes go straight to listener callbacks without the queue.
 * Outgoing requests are serialized to bytes and sent with the static NiwPipe.Send, so the sending
 * methods do not use the receiving pipes.
 */
using System;
using System.IO;

using PipeLibrary;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using HAUtility.DataDefinition;
using System.Text;

namespace HAClientUi.Handler
{
    public class PipeHandler
    {
        /// <summary>
        /// Cap on queued service messages; reaching it empties the queue instead of dropping only
        /// the oldest entry.
        /// </summary>
        private readonly static int MAX_QUEUE_COUNT = 256;
        /// <summary>
        /// Static, so every PipeHandler instance and the static thread procedure share this one
        /// queue; it is guarded by the lock object below.
        /// </summary>
        private static Queue<byte[]> messageQueueFromClientService = new Queue<byte[]>();
        private static object lockMessageQueueFromClientService = new object(); 
        
        private readonly NiwPipe fromServicePipe;
        
        /// <summary>
        /// Only SendToService uses this instance; the handler thread deserializes with its own
        /// formatter that has a type binder.
        /// </summary>
        private readonly BinaryFormatter formatter; // for serializing and deserializing
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly NiwPipe pipeFromHARecFileRecovery;

        private readonly NiwPipe pipeTrayIcon;
        private readonly IPipeListener pipeListener;
        private Thread threadMessageHandler;

        /// <summary>
        /// A null listener skips the two direct subscriptions, but the handler thread still
        /// receives it and would fail on the first dispatched service message.
        /// </summary>
        public PipeHandler(IPipeListener pipeListener)
        {
            this.pipeListener = pipeListener;

            // set service pipe
            fromServicePipe = new NiwPipe(PIPE_NAME.HA_UI_PIPE, false, 10);
            // This callback only queues the bytes; parsing and listener calls happen on the
            // handler thread.
            fromServicePipe.OnReceive += OnServiceMessage;

            // init serialization
            formatter = new BinaryFormatter();

            // When message received, call this.pipeListener's method.
            threadMessageHandler = new Thread(threadProcMessageHandler) { IsBackground = true };
            // The listener is passed as the thread argument because threadProcMessageHandler is
            // static and cannot read instance fields.
            threadMessageHandler.Start(pipeListener);

            pipeFromHARecFileRecovery = new NiwPipe(PIPE_NAME.HA_REC_FILE_RECOVERY_SERVICE_TO_UI_PIPE, false, 10);
            if(pipeListener != null)
            {
                pipeFromHARecFileRecovery.OnReceive += pipeListener.OnPipeMessageFromRecFileRecovery;
            }

            // set pipe for tray icon
            pipeTrayIcon = new NiwPipe(PIPE_NAME.HA_CLIENT_TRAYICON_PIPE, false, 10);
            if (pipeTrayIcon != null && pipeListener != null)
            {
                pipeTrayIcon.OnReceive += pipeListener.OnPipeMessageForTrayIcon;
            }
        }

        public bool RequestRegistration()
        {
            return SendToService(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_REGISTRATION);
        }

        public bool RequestUnregistration()
        {
            return SendToService(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_UNREGISTRATION);
        }

        public bool RequestServiceStatus()
        {
            return SendToService(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_STATUS);
        }

        public bool RequestHADisable()
        {
            return SendToService(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_HADISABLE);
        }

        /// <summary>
        /// Static and stateless: sends plain ASCII bytes to the tray icon pipe and returns true
        /// only when Send reports ERR_SUCCESS.
        /// </summary>
        public static bool RequestTrayIconPopup()
        {
            string msg = "POPUP";
            return NiwPipe.Send(PIPE_NAME.HA_CLIENT_TRAYICON_PIPE, Encoding.ASCII.GetBytes(msg)) == PipeErrCode.ERR_SUCCESS;
        }

        public bool RequestHATargetServiceList()
        {
            return SendToService(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_TARGETLIST);
        }

        /// <summary>
        /// Runs for the life of the process as a background thread, so it ends with the process and
        /// never returns on its own.
        /// </summary>
        private static void threadProcMessageHandler(object obj)
        {
            BinaryFormatter formatter = new BinaryFormatter { Binder = new ServiceMessageBinder() };
            IPipeListener pipeListener = (IPipeListener)obj;
            ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            MemoryStream ms = null;
            byte[] rawMessage;
            PIPE_CLIENT_MESSAGE message;

            while (true)
            {
                // Polls every 100 ms while the queue looks empty, so a message waits at most about
                // that long before processing.
                if (messageQueueFromClientService.Count <= 0)
                {
                    Thread.Sleep(100);
                    continue;
                }

                lock (lockMessageQueueFromClientService)
                {
                    // The count is checked again under the lock, so Dequeue is only called on a
                    // non-empty queue even if the earlier read was outdated.
                    if (messageQueueFromClientService.Count > 0)
                    {
                        rawMessage = messageQueueFromClientService.Dequeue();
                        try
                        {
                            ms = new MemoryStream(rawMessage);
                            // The binder restricts which types this call may create; a rejected
                            // type, a corrupt payload or a failed cast throws, is logged by the
                            // catch below, and that message is dropped.
                            message = (PIPE_CLIENT_MESSAGE)formatter.Deserialize(ms);
                            // Debug logging is skipped for these two message types only; every
                            // other type is logged before dispatch.
                            if (message.Type != PIPE_CLIENT_MESSAGE_TYPE.UPDATE_TARGET_FILE_INFO &&
				    message.Type != PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_PROGRESS)
                            {
                                log.Debug(string.Format("[PipeHandler] OnServiceMessage : Message from service - {0}", message.Type));
                            }
                            // Listener callbacks run while the queue lock is held, so
                            // OnServiceMessage blocks until each callback returns. Types without a
                            // case are logged and then ignored.
                            switch (message.Type)
                            {
                                case PIPE_CLIENT_MESSAGE_TYPE.UPDATE_TARGET_FILE_INFO:
                                    // Data is cast to the type each callback expects; a mismatch
                                    // throws InvalidCastException and is handled by the catch.
                                    if (message.Data != null)
                                    {
                                        pipeListener.OnUpdateTargetFileInfo((string)message.Data);
                                    }
                                    break;
                                case PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_PROGRESS:
                                    if (message.Data != null)
                                    {
                                        pipeListener.OnUpdateServiceProgress((string)message.Data);
                                    }
                                    break;
                                case PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_STATUS:
                                    if (message.Data != null)
                                    {
                                        pipeListener.OnUpdateServiceStatus((HAClientStatus)message.Data);
                                    }
                                    break;
                                case PIPE_CLIENT_MESSAGE_TYPE.UPDATE_CONFIG_FILE:
                                    pipeListener.OnUpdateConfigFile();
                                    break;
                            }
                            ms.Dispose();
                            // Nulling the stream keeps the finally block from disposing it a
                            // second time; the finally disposes it when an exception skipped this
                            // line.
                            ms = null;
                        }
                        catch (Exception e)
                        {
                            log.Error(string.Format("OnServiceMessage {0}", e));
                        }
                        finally
                        {
                            if (ms != null)
                            {
                                ms.Dispose();
                                ms = null;
                            }                            
                        }
                    }
                }

            } // while
        }

        /// <summary>
        /// Enqueues under the same lock the handler thread uses, so enqueue and dequeue never
        /// overlap.
        /// </summary>
        private void OnServiceMessage(byte[] message)
        {
            lock(lockMessageQueueFromClientService)
            {
                try
                {
                    if (messageQueueFromClientService == null)
                    {
                        messageQueueFromClientService = new Queue<byte[]>();
                    }
                    else if (messageQueueFromClientService.Count >= MAX_QUEUE_COUNT)
                    {
                        log.Debug("[PipeHandler] OnServiceMessage : this.messageQueueFromServerUi.Clear()");
                        messageQueueFromClientService.Clear();
                    }
                    messageQueueFromClientService.Enqueue(message);
                }
                catch (Exception e)
                {
                    log.Error(string.Format("[PipeHandler] OnServiceMessage : exception - e{0}\n{1}",
                        e.Message, e.StackTrace));
                }
            }
        }

        /// <summary>
        /// Serializes a message that carries only its type and sends it to the service pipe.
        /// Returns true only on ERR_SUCCESS; send errors and exceptions are logged and yield false.
        /// </summary>
        private bool SendToService(PIPE_CLIENT_MESSAGE_TYPE type)
        {
            bool result = false;
            MemoryStream ms = new MemoryStream();
            try
            {
                this.formatter.Serialize(ms, new PIPE_CLIENT_MESSAGE(type));
                log.Debug(string.Format("SendToService [PIPE_NAME :{0}][message : {1}]", PIPE_NAME.HA_SERVICE_PIPE, type));
                PipeErrCode err = NiwPipe.Send(PIPE_NAME.HA_SERVICE_PIPE, ms.ToArray());
                if (err != PipeErrCode.ERR_SUCCESS)
                {
                    log.Error(string.Format("SendToService : Error - {0}", err.ToString()));
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                log.Error(string.Format("SendToService : Exception - {0}", e.Message));
            }
            finally
            {
                // Runs on every path, including serialization exceptions, so the stream is always
                // released.
                ms.Dispose();
                ms = null;
            }

            return result;
        }

        public void RequestRecFileRecoveryTranslationCancel()
        {
            SendToRecFileRecovery(RECFILERECOVERY_PIPE_MESSAGE_TYPE.TRANSLATION_CANCEL, null);
        }

        public void RequestRecFileRecoveryTranslationRetry()
        {
            SendToRecFileRecovery(RECFILERECOVERY_PIPE_MESSAGE_TYPE.TRANSLATION_RETRY, null);
        }

        /// <summary>
        /// Does nothing when the manager returns no message for the type. The result of Send is not
        /// checked, so callers get no failure indication; both current callers pass null data.
        /// </summary>
        private void SendToRecFileRecovery(RECFILERECOVERY_PIPE_MESSAGE_TYPE type, Object data)
        {
            RECFILERECOVERY_MESSAGE message = RECFILERECOVERY_PIPE_MESSAGE_MANAGER.Get(type);
            if (message != null)
            {
                message.SetData(data);
                NiwPipe.Send(PIPE_NAME.HA_REC_FILE_RECOVERY_UI_TO_SERVICE_PIPE, message.Serialize());
            }
        }

        /// <summary>
        /// Lets a message from the service hold only the types of the data definitions.
        /// </summary>
        private class ServiceMessageBinder : SerializationBinder
        {
            /// <summary>
            /// Ignores assemblyName and looks the name up only in the assembly that defines
            /// PIPE_CLIENT_MESSAGE. It accepts only types in that type's namespace; any other name,
            /// or one not found, throws SerializationException and stops deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = typeof(PIPE_CLIENT_MESSAGE).Assembly.GetType(typeName);
                if (type == null || type.Namespace != typeof(PIPE_CLIENT_MESSAGE).Namespace)
                {
                    throw new SerializationException("Unexpected type in a service message: " + typeName);
                }
                return type;
            }
        }
    } // class
}
