using System;
using System.Text;
using System.Windows.Forms;
using HAClientUi.Handler;
using HAUtility.Configuration;
using HAUtility.DataDefinition;

namespace HAClientUi
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // A running instance that takes the popup request opens its panel instead.
            if (PipeHandler.RequestTrayIconPopup())
            {
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HATrayContext());
        }
    }

    /// <summary>
    /// The tray icon of the HA client. It receives the service's messages and hands them to the
    /// panel, which starts hidden.
    /// </summary>
    public class HATrayContext : ApplicationContext, IPipeListener
    {
        private readonly ClientConfigurations configurations = new ClientConfigurations();
        private readonly NotifyIcon trayIcon;
        private readonly PipeHandler pipeHandler;

        public HAClient Panel { get; private set; }

        public HATrayContext()
        {
            pipeHandler = new PipeHandler(this);
            Panel = new HAClient(configurations, pipeHandler);
            // The handle makes the pipe thread's calls go through the UI thread.
            IntPtr handle = Panel.Handle;
            // A status reply that came before the panel existed was dropped: ask again.
            pipeHandler.RequestServiceStatus();

            trayIcon = new NotifyIcon { Icon = Properties.Resources.HAClient, Text = "HA Client", Visible = true };
            trayIcon.DoubleClick += delegate { ShowPanel(); };
        }

        private void ShowPanel()
        {
            Panel.BeginInvoke(new MethodInvoker(delegate
            {
                Panel.Show();
                Panel.WindowState = FormWindowState.Normal;
                Panel.Activate();
            }));
        }

        /// <summary>
        /// Runs on the pipe thread: the UI thread may be waiting for this status.
        /// </summary>
        public void OnUpdateServiceStatus(HAClientStatus status)
        {
            HAClientStatus current = HAClientStatus.GetInstance();
            current.State = status.State;
            current.OldState = status.OldState;
            current.WaitingState = status.WaitingState;
            current.ErrInfo = status.ErrInfo;
            Panel?.UpdateUIFromClientStatus();
        }

        public void OnUpdateConfigFile()
        {
            configurations.LoadConfiguration(false);
            Panel?.BeginInvoke(new MethodInvoker(Panel.UpdateUIFromConfigFile));
        }

        public void OnUpdateServiceProgress(string svrProgress)
        {
            Panel?.Invoke(new MethodInvoker(delegate { Panel.OnUpdateServiceProgress(svrProgress); }));
        }

        public void OnUpdateTargetFileInfo(string fileLst)
        {
            Panel?.ShowTargetFileInfo(fileLst);
        }

        public void OnPipeMessageFromRecFileRecovery(byte[] message)
        {
            Panel?.ShowRecFileRecoveryMessage(Encoding.UTF8.GetString(message));
        }

        public void OnPipeMessageForTrayIcon(byte[] message)
        {
            if (Panel != null && Encoding.ASCII.GetString(message) == "POPUP")
            {
                ShowPanel();
            }
        }
    }
}
