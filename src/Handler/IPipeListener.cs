/*
 * Callbacks a pipe consumer implements to get service status, config changes, raw recovery or tray
 * messages, target file lists and progress text.
 */
using HAUtility.DataDefinition;

namespace HAClientUi.Handler
{
    public interface IPipeListener
    {
        void OnUpdateServiceStatus(HAClientStatus status);

        void OnUpdateConfigFile();

        void OnPipeMessageFromRecFileRecovery(byte[] message);

        void OnPipeMessageForTrayIcon(byte[] message);

        void OnUpdateTargetFileInfo(string fileLst);
        
        void OnUpdateServiceProgress(string svrProgress);
    }
}
