/*
 * Implements the client's main window, where it loads the client and recovery configuration, shows
 * the client's state and saves edited settings back through the configuration handler. The
 * constructor loads configuration, fills the controls, asks the pipe handler for service status,
 * sets up the other tab pages and starts the service checker. Status changes go through
 * UpdateUIFromClientStatus, which picks one Display method per HAClientState. Each of those sets
 * the status label and button through DisplayMessage and locks or unlocks the input controls.
 * Apply copies the IP table, network card combo boxes and address fields into the shared
 * configuration handler and saves it. Several methods check InvokeRequired so that control updates
 * run on the UI thread when the caller is another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ServiceProcess;
using System.Reflection;
using System.IO;
using System.Diagnostics;


using HAUtility;
using HAUtility.Configuration;
using HAUtility.DataDefinition;
using PipeLibrary;
using HAClientUi.Handler;
using HAUtility.LangLib;
using log4net;
using HAUtility.Util;
using HAUtility.Util.LogHelper;


namespace HAClientUi
{
    public partial class HAClient : System.Windows.Forms.Form
    {
        /// <summary>
        /// Singleton status object; UpdateUIFromClientStatus reads its State, ErrInfo, OldState and
        /// WaitingState to choose what to display.
        /// </summary>
        public HAClientStatus clientStatus = HAClientStatus.GetInstance();
        private object lockObj = new Object();
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Each of these three maps a combo box item index to the string Apply stores as the
        /// matching network card. Apply looks up the box's SelectedIndex with TryGetValue, so a
        /// missing index is handled rather than thrown.
        /// </summary>
        private Dictionary<int, string> targetNICList = new Dictionary<int, string>();
        private Dictionary<int, string> target2NICList = new Dictionary<int, string>();
        private Dictionary<int, string> clientNICList = new Dictionary<int, string>();
        /// <summary>
        /// Subnets Apply pairs with a typed target address when no IP/subnet list has been built
        /// for that card.
        /// </summary>
        private string targetNic1Subnet = string.Empty;
        private string targetNic2Subnet = string.Empty;
        private string selectedNIC = "";
        private string serverPassword = "";
        /// <summary>
        /// Last text LogPrint added; only a message equal to it is skipped, so the same text can
        /// appear again after a different one.
        /// </summary>
        private string lastLogString = "";
        private object[] dataGridRows = new Object[255];
        /// <summary>
        /// Padding is set in the constructor: zero for the normal style and 200 pixels of left
        /// padding for the "Faraway" style.
        /// </summary>
        private DataGridViewCellStyle cellStyle_Normal = new DataGridViewCellStyle();
        private DataGridViewCellStyle cellStyle_Faraway = new DataGridViewCellStyle();
        private DateTime lastRequestTime = System.DateTime.Now;
        private bool expandIPList = true;
        private Object lockServerStatus = new Object();
        private Object isServerAliveLocker = new Object();
        /// <summary>
        /// Reads and writes of isServerAlive both take isServerAliveLocker, so threads never read
        /// and write the flag at the same time.
        /// </summary>
        private bool IsServerAliveStatus
        {
            get
            {
                lock (isServerAliveLocker)
                {
                    return isServerAlive;
                }
            }
            set
            {
                lock (isServerAliveLocker)
                {
                    isServerAlive = value;
                }
            }
        }
        private string testClientAddress = "";
        private string testRedisAddress = "";
        private string testClientNetworkCardMAC = "";
        /// <summary>
        /// Starts from HAEnvironment.HA_START_TIMEOUT.
        /// </summary>
        private long testTimeout = HAEnvironment.HA_START_TIMEOUT;
        /// <summary>
        /// Auto-reset event: each Set in UpdateUIFromClientStatus releases at most one waiting
        /// thread, and then the event resets itself.
        /// </summary>
        private EventWaitHandle waitRedisStatusEvent = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// Stored in the HA home directory.
        /// </summary>
        private string configTargetListPath = HAEnvironment.HA_HOME_PATH + @"\HATargetServiceList.ini";

        private string strMGPath = "";

        /// <summary>
        /// DirectoryInfo.FullName resolves the three ".." steps. For a home path C:\A\B\C\D this
        /// gives C:\A\Recording Server\Config\FailoverRS.
        /// </summary>
        private string strRSPath = new DirectoryInfo(HAEnvironment.HA_HOME_PATH + @"\..\..\..\Recording Server\Config\FailoverRS").FullName;

        private string strVMGPath = "";

        private string mgRegPath = "";
        private string vmgRegPath = "";

        LogItem logItem = new LogItem();

        /// <summary>
        /// Handles a '|'-separated progress message from the service side. Every message must have
        /// at least four fields, because indices 0 to 3 are read. The literal "Repair
        /// Timer|Working..||" splits into "Repair Timer", "Working..", "" and "". It therefore also
        /// takes the else branch below and writes "Repair Timer Working.." plus two trailing spaces
        /// into the recovery row.
        /// </summary>
        public void OnUpdateServiceProgress(string svrProgress)
        {
            log.Debug(string.Format("[HAClient] HAClient : PROGRESS UPDATED!!!!!!!!!!!!!  - {0}", svrProgress));

            // Only this exact string changes the status button. The colour flips on every such
            // message, so a stream of them makes the button blink.
            if (svrProgress == "Repair Timer|Working..||")
            {
                if (this.buttonStatus.InvokeRequired)
                {
                    this.buttonStatus.Invoke(new MethodInvoker(delegate
                    {
                        this.buttonStatus.ForeColor = System.Drawing.Color.Black;
                        // Toggles between the ARGB(255, 255, 128) shade and Color.Yellow. Any
                        // other starting colour goes to the ARGB shade first.
                        if (this.buttonStatus.BackColor == System.Drawing.Color.FromArgb(255, 255, 128))
                        {
                            this.buttonStatus.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            this.buttonStatus.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                        }
                        this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                    }));
                }
                else
                {
                    this.buttonStatus.ForeColor = System.Drawing.Color.Black;
                    if (this.buttonStatus.BackColor == System.Drawing.Color.FromArgb(255, 255, 128))
                    {
                        this.buttonStatus.BackColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        this.buttonStatus.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                    }
                    this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                }
                // Requests a repaint so the new colour shows.
                this.buttonStatus.Invalidate();
            }

            // A first field containing TARGET_IP sends fields 1 to 3 to the virtual IP rows. Any
            // other message sends fields 0 to 3 to the recovery row.
            if (svrProgress.Split('|')[0].Contains("TARGET_IP"))
            {
                foreach (DataGridViewRow r in dataGridViewIPTable.Rows)
                {
                    // The (bool) cast requires every row to hold a non-null bool in this cell.
                    if ((bool)r.Cells["VirtualIP"].Value == true)
                    {
                        // Every row with VirtualIP checked gets the text; there is no break here.
                        r.Cells["status"].Value = svrProgress.Split('|')[1] + " " +
                        svrProgress.Split('|')[2] + " " +
                        svrProgress.Split('|')[3];
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow r in dataGridViewIPTable.Rows)
                {
                    if ((bool)r.Cells["RecoveryIP"].Value == true)
                    {
                        r.Cells["status"].Value = svrProgress.Split('|')[0] + " " +
                        svrProgress.Split('|')[1] + " " +
                        svrProgress.Split('|')[2] + " " +
                        svrProgress.Split('|')[3];
                        // Only the first row with RecoveryIP checked receives the status.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The order of steps matters. Controls must exist before configuration is copied into
        /// them, and configuration must be loaded before UpdateUIFromConfigFile reads it.
        /// LoadLanguage runs after the page setup so that it can translate those pages. The service
        /// checker starts only at the end.
        /// </summary>
        public HAClient(ClientConfigurations configurationHandler, PipeHandler pipeHandler)
        {
            InitializeComponent();

            this.Icon = HAClientUi.Properties.Resources.HAClient;

            // The window is built hidden and is shown later by other code.
            this.Visible = false;

            _clientConfigHandler = configurationHandler;

            this.pipeHandler = pipeHandler;

            // A failed load does not stop construction. The state and the error code are shown,
            // and the rest of the UI is still set up from whatever values the handler holds.
            ERROR_CODE ret = configurationHandler.LoadConfiguration(false);
            if (ret != ERROR_CODE.OK)
            {
                log.Debug(string.Format("[HAClient] HAClient : LoadConfiguration Not OK..  - {0}", ret));
                DisplayMessage(clientStatus.State + " : " + ret.ToString());
            }
            // 1.Load Recovery Configuration 
            _recoveryConfigHandler = RecoveryConfigurationHandler.GetInstance();
            _recoveryConfigHandler.Load(false); // only load... not update 
            // 2.Update UI from Configuration
            UpdateUIFromConfigFile();
            // 3.Request registry status 
            LogPrint("[PIPE] RequestServiceStatus..");
            // The reply arrives asynchronously through the pipe handler; the UI is filled from the
            // configuration file before it comes.
            pipeHandler.RequestServiceStatus();

            // Each of these Init calls sets up its own tab or view before LoadLanguage translates
            // it.
            InitDataRecovery();

            // Only the padding differs between the two cell styles.
            cellStyle_Normal.Padding = new Padding(0, 0, 0, 0);
            cellStyle_Faraway.Padding = new Padding(0, 200, 0, 0);

            InitTargetServicePage();

            InitPropertyPage();

            InitVersionView();

            LoadLanguage();

            // Creates the service checker once; a later call does nothing while the checker
            // exists.
            StartHAClientServices();
        }
        /// <summary>
        /// Closing the window is cancelled and the form is only hidden, so the form object and its
        /// state survive and it can be shown again.
        /// </summary>
        private void HAClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }
        public void LoadLanguage()
        {
            // The language is set before any text is fetched, so every TransLanguage call below
            // uses the new language.
            LangManager.SetLanguage(_clientConfigHandler.Language);

            this.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.HA_CLIENT));
            SetupPage.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.SETUP));
            labelClientMode.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.CLIENT_MODE));
            groupBoxClientMode.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.CLIENT_MODE));
            labelClientSetting.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.CLIENT_SETTING));
            labelClientNetworkCard.Text = string.Format("{0} :", LangManager.TransLanguage(LANG_CODE.NETWORK_CARD));
            labelClientAddress.Text = string.Format("{0} :", LangManager.TransLanguage(LANG_CODE.HOST_ADDRESS));
            labelServerSetting.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.SERVER_SETTING));
            labelServerAddress.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.HOST_ADDRESS_SERVER));
            labelServerPort.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.SERVER_PORT));
            labelServerPassword.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.SERVER_PASSWORD));
            labelColorIndex.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.LABEL_COLOR_INDEX));
            buttonRegister.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.REGISTRY));
            buttonUnregister.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.UNREGISTRY));
            buttonApply.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.APPLY));
            buttonOk.Text = string.Format("{0}", LangManager.TransLanguage(LANG_CODE.OK));
            // Re-runs the state display because the Display methods also put translated text on
            // the status label and button.
            UpdateUIFromClientStatus();

            // Each tab page then translates its own controls.
            LoadLanguageTargetServicePage();
            LoadLanguageTabPageDataRecovery();
            LoadLanguagePropertyPage();
            LoadLanguageVersionView();
        }
        /// <summary>
        /// Copies the form's settings into the configuration handler and saves them. It returns OK,
        /// APPLY_CHECK for a port that does not parse, NOTIFY_MSG_TARGET_SERVICE_CHK when no target
        /// service is checked, or the error from UpdateConfiguration. enableMessagebox only
        /// controls the port and save-error pop-ups. The target-service box is shown regardless.
        /// </summary>
        private ERROR_CODE Apply(bool enableMessagebox, bool bSaveCall = false)
        {
            log.Debug("Apply Start ");

            // Set if any row in the IP table has the matching box checked.
            bool ChkRecovery = false;
            bool ChkVirtualIP = false;
            foreach (DataGridViewRow r in dataGridViewIPTable.Rows)
            {
                if ((bool)r.Cells["RecoveryIP"].Value == true)
                {
                    ChkRecovery = true;
                }
                if ((bool)r.Cells["VirtualIP"].Value == true)
                {
                    ChkVirtualIP = true;
                }
            }
            // With no selection, every row gets the error mark. The virtual-IP wording depends on
            // whether Active mode is chosen. These marks do not stop the save.
            foreach (DataGridViewRow r in dataGridViewIPTable.Rows)
            {
                if (ChkRecovery == false)
                {
                    r.Cells["RecoveryIP"].ErrorText = "SELECT THE IP ADDRESS!";
                }
                if (ChkVirtualIP == false)
                {
                    if (radioButtonActive.Checked == true)
                        r.Cells["VirtualIP"].ErrorText = "SELECT THE VIRTUAL IP ADDRESS!";
                    else
                        r.Cells["VirtualIP"].ErrorText = "SELECT THE NIC FOR THE FAILOVER";
                }
                         
            }
           
            //remote all checkbox selected , pop up messagebox
            if (checkedListBoxTargetService.CheckedIndices.Count == 0)
            {
                // Switches to the second tab, where the target service list is, and puts focus on
                // that list.
                ClientTab.SelectTab(1);
                checkedListBoxTargetService.Focus();
                // The callback runs on a thread-pool thread, so both colour changes go through
                // Invoke. The 5-second sleep blocks only that pool thread.
                TimerCallback tcb = delegate(object obj)
                {
                    checkedListBoxTargetService.Invoke(new MethodInvoker(delegate { checkedListBoxTargetService.ForeColor = System.Drawing.Color.Red; }));
                    System.Threading.Thread.Sleep(5000);
                    checkedListBoxTargetService.Invoke(new MethodInvoker(checkedListBoxTargetService.ResetForeColor));
                };
                // The timer is kept until the message box is closed, then released.
                System.Threading.Timer timerDefault = new System.Threading.Timer(tcb, null, 100, -1);
                TopMostMessageBox.Show(string.Format("{0}", LangManager.TransLanguage(LANG_CODE.NOTIFY_MSG_TARGET_SERVICE_CHK)));
                timerDefault.Dispose();

                // Returns before any field is copied, so nothing is saved.
                return ERROR_CODE.NOTIFY_MSG_TARGET_SERVICE_CHK;
            }
           // Missing IP selections only move focus to the IP table on the first tab; the save
           // continues below.
           if (ChkRecovery == false || ChkVirtualIP == false)
           {
               ClientTab.SelectTab(0);
               dataGridViewIPTable.Focus();
           }
            //  comboBox have the client address 
            if (!String.IsNullOrWhiteSpace(this.comboBoxClientAddress.Text))
            {
                // When the combo box is blank, the handler keeps its earlier ClientAddress and the
                // else branch only logs both values.
                _clientConfigHandler.ClientAddress = this.comboBoxClientAddress.Text;
            }
            else
            {
                //__ But,, comboBoxClientAddress.Text is Empty... Why?? but ClientAddress have the value`
                log.Debug(string.Format("[Apply] ComboBox Client Address is NullOrWhiteSpace!! [ClientAddress : {0}] [ComboBoxClientAddress : {1}]", _clientConfigHandler.ClientAddress, this.comboBoxClientAddress.Text));
            }

            // Copied as typed, even when empty.
            _clientConfigHandler.ServerAddress = this.textBoxServerAddress.Text;

            // If the selected index has no entry (for example, SelectedIndex -1 when nothing is
            // chosen), ClientNetworkCard keeps its old value. The two target cards below are
            // blanked instead.
            if (clientNICList.Count > 0)
            {
                int index = comboBoxClientNetworkCard.SelectedIndex;
                string macaddr;
                if (clientNICList.TryGetValue(index, out macaddr))
                {
                    _clientConfigHandler.ClientNetworkCard = macaddr;
                }
            }
            // Target card 1 is cleared when the list is empty or the selected index has no entry.
            if (targetNICList.Count > 0)
            {
                int index = comboBoxTargetNetworkCard.SelectedIndex;
                string macaddr;
                if (targetNICList.TryGetValue(index, out macaddr))
                {
                    _clientConfigHandler.TargetNetworkCard1 = macaddr;
                }
                else
                {
                    _clientConfigHandler.TargetNetworkCard1 = "";
                }
            }
            else
            {
                _clientConfigHandler.TargetNetworkCard1 = "";
            }

            // Uses the same rules for the second target card and its combo box.
            if (target2NICList.Count > 0)
            {
                int index = comboBoxTargetNetworkCard2.SelectedIndex;
                string macaddr;
                if (target2NICList.TryGetValue(index, out macaddr))
                {
                    _clientConfigHandler.TargetNetworkCard2 = macaddr;
                }
                else
                {
                    _clientConfigHandler.TargetNetworkCard2 = "";
                }
            }
            else
            {
                _clientConfigHandler.TargetNetworkCard2 = "";
            }


            // The Standby radio button needs no field of its own; not Active is stored as false.
            _clientConfigHandler.IsActive = radioButtonActive.Checked;

            // IsHAEnable is only logged here; Apply never changes it.
            if (_clientConfigHandler.IsHAEnable)
            {
                log.Debug("Apply Start = TRUE");
            }
            else
            {
                log.Debug("Apply Start = FALSE");
            }

            try
            {
                // int.Parse throws on empty, non-numeric or out-of-range text. The early return
                // skips the save, but the handler properties assigned above keep their new values
                // in memory.
                _clientConfigHandler.ServerPort = int.Parse(this.textBoxServerPort.Text);
            }
            catch (Exception)
            {
                if (enableMessagebox)
                {
                    TopMostMessageBox.Show("Check the fields!- ServerPort ");
                }
                return ERROR_CODE.APPLY_CHECK;
            }

            // Order of precedence: the built IP/subnet list, then the typed address with the
            // stored subnet, then empty strings for both.
            if (targetNic1IPSubnetList != null && targetNic1IPSubnetList.Count > 0)
            {
                _clientConfigHandler.TargetAddress1 = targetNic1IPSubnetList.ToIPString();
                _clientConfigHandler.TargetSubnet1 = targetNic1IPSubnetList.ToSubnetString();
            }
            else if (!string.IsNullOrEmpty(this.textBoxTargetAddress.Text))
            {
                _clientConfigHandler.TargetAddress1 = this.textBoxTargetAddress.Text;
                _clientConfigHandler.TargetSubnet1 = this.targetNic1Subnet;
            }
            else
            {
                _clientConfigHandler.TargetAddress1 = string.Empty;
                _clientConfigHandler.TargetSubnet1 = string.Empty;
            }

            // The list is emptied after use. A later Apply without a new selection therefore falls
            // back to the text box.
            if (targetNic1IPSubnetList != null)
                targetNic1IPSubnetList.Clear();

            // Same precedence for the second target card.
            if (targetNic2IPSubnetList != null && targetNic2IPSubnetList.Count > 0)
            {
                _clientConfigHandler.TargetAddress2 = targetNic2IPSubnetList.ToIPString();
                _clientConfigHandler.TargetSubnet2 = targetNic2IPSubnetList.ToSubnetString();
            }
            else if (!String.IsNullOrEmpty(this.textBoxTargetAddress2.Text))
            {
                _clientConfigHandler.TargetAddress2 = this.textBoxTargetAddress2.Text;
                _clientConfigHandler.TargetSubnet2 = this.targetNic2Subnet;
            }
            else
            {
                _clientConfigHandler.TargetAddress2 = string.Empty;
                _clientConfigHandler.TargetSubnet2 = string.Empty;
            }

            // Save configuration
            ERROR_CODE updateResult = _clientConfigHandler.UpdateConfiguration(true);

            // The error code's integer value doubles as the language code for its message text.
            string localizedUpdateResult = string.Format("{0}", LangManager.TransLanguage((int)updateResult));
            // On success no message box is shown.
            if (updateResult == ERROR_CODE.OK)
            {
                log.Debug(string.Format("[HAClient] Apply : updateResult - {0}", localizedUpdateResult));
                log.Debug("Apply End ");
                return ERROR_CODE.OK;
            }
            log.Debug(string.Format("[HAClient] Apply : updateResult - {0}", localizedUpdateResult));

            // The failure code is returned whether or not the message is shown.
            if (enableMessagebox)
            {
                TopMostMessageBox.Show(localizedUpdateResult);
            }
            
            return updateResult;
        }

        /// <summary>
        /// The null check keeps a second call from creating another checker.
        /// </summary>
        private void StartHAClientServices()
        {
            if (_HAServiceChecker == null)
            {
                _HAServiceChecker = new HAServiceChecker();
                _HAServiceChecker.StartHAServiceChecker();
            }
        }
        /// <summary>
        /// Requires StartHAClientServices to have run first, because _HAServiceChecker is
        /// dereferenced without a check.
        /// </summary>
        private void StopHAClientServices()
        {
            _HAServiceChecker.StopHAServiceChecker();
        }
        /// <summary>
        /// Sets the event before the switch, so every status update releases a waiter whatever the
        /// state. A state with no case leaves the display unchanged.
        /// </summary>
        public void UpdateUIFromClientStatus()
        {
            waitRedisStatusEvent.Set();

            switch (clientStatus.State)
            {
                case HAClientState.DISABLE:
                    DisplayDisable(clientStatus.ErrInfo);
                    break;
                case HAClientState.ACTIVE:
                    DisplayActive();
                    break;
                case HAClientState.STANDBY:
                    DisplayStandby();
                    break;
                case HAClientState.FAKEACTIVE:
                    DisplayFakeActive();
                    break;
                case HAClientState.WAITING:
                    DisplayWaiting(clientStatus.OldState, clientStatus.WaitingState);
                    break;
                case HAClientState.FAILURE:
                    DisplayFailure();
                    break;
            }
        }
        /// <summary>
        /// Adds a message to the top of the status list with a "MM-dd, HH:mm:ss : " prefix.
        /// </summary>
        public void LogPrint(string message)
        {
            if (lastLogString.Equals(message)) // Ignore the duplicated message
            {
                return;
            }

            // When 1000 entries exist, the oldest (bottom) entry is removed before inserting, so
            // the list never holds more than 1000.
            if (listBoxStatus.Items.Count > 999)
            {
                listBoxStatus.Items.RemoveAt(listBoxStatus.Items.Count - 1);
            }

            listBoxStatus.Items.Insert(0, DateTime.Today.ToString("MM-dd,") + " " + DateTime.Now.ToString("HH:mm:ss") + " : " + message);
            lastLogString = message;
        }
        /// <summary>
        /// Sets the status label and chooses the status button's colours from keywords in the
        /// message, then logs the message. Matching is a case-sensitive substring test, and the
        /// first matching branch wins. "FAKEACTIVE" is tested before "ACTIVE" because it contains
        /// "ACTIVE". "Waiting ACTIVE -&gt; STANDBY..." matches "Waiting" first and turns purple. A
        /// message with no keyword updates only the label and the log.
        /// </summary>
        private void DisplayMessage(string message)
        {
            if (this.labelStatus.InvokeRequired)
            {
                this.labelStatus.Invoke(new MethodInvoker(delegate
                {
                    this.labelStatus.Text = message;
                    // A request in progress shows purple with a wait cursor and hides the expand
                    // button.
                    if (message.Contains("Requesting"))
                    {
                        this.buttonStatus.Text = message;
                        this.buttonStatus.ForeColor = System.Drawing.Color.White;
                        this.buttonStatus.BackColor = System.Drawing.Color.Purple;
                        this.buttonStatus.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        this.buttonExpand.Visible = false;
                    }
                    else if (message.Contains("Waiting") || message.Contains("FAILURE"))
                    {
                        this.buttonStatus.Text = message;
                        this.buttonStatus.ForeColor = System.Drawing.Color.White;
                        this.buttonStatus.BackColor = System.Drawing.Color.Purple;
                        this.buttonStatus.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        this.buttonExpand.Visible = false;
                    }
                    else if (message.Contains("FAKEACTIVE"))
                    {
                        this.buttonStatus.Text = message;
                        this.buttonStatus.ForeColor = System.Drawing.Color.White;
                        this.buttonStatus.BackColor = System.Drawing.Color.Red;
                        this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                        this.buttonExpand.Visible = true;
                    }
                    else if (message.Contains("ACTIVE"))
                    {
                        this.buttonStatus.Text = message;
                        this.buttonStatus.ForeColor = System.Drawing.Color.White;
                        this.buttonStatus.BackColor = System.Drawing.Color.Green;
                        this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                        this.buttonExpand.Visible = true;
                    }
                    else if (message.Contains("STANDBY"))
                    {
                        this.buttonStatus.Text = message;
                        this.buttonStatus.ForeColor = System.Drawing.Color.Black;
                        this.buttonStatus.BackColor = System.Drawing.Color.Orange;
                        this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                        this.buttonExpand.Visible = true;
                    }
                    else if (message.Contains("DISABLE") || message.Contains("Disable"))
                    {
                        this.buttonStatus.Text = message;
                        this.buttonStatus.ForeColor = System.Drawing.Color.Black;
                        this.buttonStatus.BackColor = System.Drawing.Color.DarkGray;
                        this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                        this.buttonExpand.Visible = false;
                    }

                    // Logged inside the Invoke, so the list box is also changed on the UI thread.
                    LogPrint(message);
                }));
            }
            else
            {
                this.labelStatus.Text = message;
                if (message.Contains("Requesting"))
                {
                    this.buttonStatus.Text = message;
                    this.buttonStatus.ForeColor = System.Drawing.Color.White;
                    this.buttonStatus.BackColor = System.Drawing.Color.Purple;
                    this.buttonStatus.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    this.buttonExpand.Visible = false;
                }
                else if (message.Contains("Waiting") || message.Contains("FAILURE"))
                {
                    this.buttonStatus.Text = message;
                    this.buttonStatus.ForeColor = System.Drawing.Color.White;
                    this.buttonStatus.BackColor = System.Drawing.Color.Purple;
                    this.buttonStatus.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    this.buttonExpand.Visible = false;
                }
                else if (message.Contains("FAKEACTIVE"))
                {
                    this.buttonStatus.Text = message;
                    this.buttonStatus.ForeColor = System.Drawing.Color.White;
                    this.buttonStatus.BackColor = System.Drawing.Color.Red;
                    this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                    this.buttonExpand.Visible = true;
                }
                else if (message.Contains("ACTIVE"))
                {
                    this.buttonStatus.Text = message;
                    this.buttonStatus.ForeColor = System.Drawing.Color.White;
                    this.buttonStatus.BackColor = System.Drawing.Color.Green;
                    this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                    this.buttonExpand.Visible = true;
                }
                else if (message.Contains("STANDBY"))
                {
                    this.buttonStatus.Text = message;
                    this.buttonStatus.ForeColor = System.Drawing.Color.Black;
                    this.buttonStatus.BackColor = System.Drawing.Color.Orange;
                    this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                    this.buttonExpand.Visible = true;
                }
                else if (message.Contains("DISABLE") || message.Contains("Disable"))
                {
                    this.buttonStatus.Text = message;
                    this.buttonStatus.ForeColor = System.Drawing.Color.Black;
                    this.buttonStatus.BackColor = System.Drawing.Color.DarkGray;
                    this.buttonStatus.Cursor = System.Windows.Forms.Cursors.Hand;
                    this.buttonExpand.Visible = false;
                }

                LogPrint(message);
            }
            // Requests a repaint of the label after either branch.
            this.labelStatus.Invalidate();
        }
        /// <summary>
        /// Clears both target address boxes. The first box is enabled only while its text is
        /// cleared and then gets back its earlier enabled state. The second box always ends
        /// disabled. The Invoke branch is taken only when both boxes report InvokeRequired.
        /// </summary>
        private void RemoveTargetAddress()
        {
            if (this.textBoxTargetAddress.InvokeRequired && this.textBoxTargetAddress2.InvokeRequired)
            {
                this.textBoxTargetAddress.Invoke(new MethodInvoker(delegate
                {
                    bool beforeEnable = this.textBoxTargetAddress.Enabled;
                    textBoxTargetAddress.Enabled = true;
                    textBoxTargetAddress.Text = null;
                    textBoxTargetAddress.Enabled = beforeEnable;
                }));

                this.textBoxTargetAddress2.Invoke(new MethodInvoker(delegate
                {
                    textBoxTargetAddress2.Enabled = false;
                    textBoxTargetAddress2.Text = null;
                    textBoxTargetAddress2.Enabled = false;
                }));
            }
            else
            {
                bool beforeEnable = this.textBoxTargetAddress.Enabled;
                textBoxTargetAddress.Enabled = true;
                textBoxTargetAddress.Text = null;
                textBoxTargetAddress.Enabled = beforeEnable;

                textBoxTargetAddress2.Enabled = false;
                textBoxTargetAddress2.Text = null;
                textBoxTargetAddress2.Enabled = false;
            }
        }
        /// <summary>
        /// Shows the target addresses and marks the matching rows of the IP table. If called from
        /// another thread, it calls itself again on the grid's thread and returns, so the row
        /// updates below always run on the UI thread. targetAddress1 must not be null, because it
        /// is split without a check.
        /// </summary>
        private void SetTargetAddress(string targetAddress1, string targetAddress2)
        {
            // Runs on the UI thread, where the rows below are marked too.
            if (this.dataGridViewIPTable.InvokeRequired)
            {
                this.dataGridViewIPTable.Invoke(new MethodInvoker(delegate { SetTargetAddress(targetAddress1, targetAddress2); }));
                return;
            }
            // Unlike RemoveTargetAddress, the first box is not enabled before its text is set.
            if (this.textBoxTargetAddress.InvokeRequired && this.textBoxTargetAddress2.InvokeRequired)
            {
                this.textBoxTargetAddress.Invoke(new MethodInvoker(delegate
                {
                    bool beforeEnable = this.textBoxTargetAddress.Enabled;
                    textBoxTargetAddress.Text = targetAddress1;
                    textBoxTargetAddress.Enabled = beforeEnable;
                }));

                this.textBoxTargetAddress2.Invoke(new MethodInvoker(delegate
                {
                    textBoxTargetAddress2.Enabled = false;
                    textBoxTargetAddress2.Text = targetAddress2;
                    textBoxTargetAddress2.Enabled = false;
                }));
            }
            else
            {
                bool beforeEnable = this.textBoxTargetAddress.Enabled;
                textBoxTargetAddress.Text = targetAddress1;
                textBoxTargetAddress.Enabled = beforeEnable;

                textBoxTargetAddress2.Enabled = false;
                textBoxTargetAddress2.Text = targetAddress2;
                textBoxTargetAddress2.Enabled = false;
            }
            // Steps apply in order, so a later assignment overwrites an earlier one. For
            // targetAddress1 with parts A and B, the row whose IP is A gets "Added Virtual IP" and
            // the row for B gets the "#2" text. Any row with VirtualIP checked then ends with
            // "Added " plus the whole targetAddress1 string.
            foreach (DataGridViewRow r in dataGridViewIPTable.Rows)
            {
                if ((string)r.Cells["IP"].Value == targetAddress1.Split( HAEnvironment.DELIMITER_IP_ADDRESS.ToCharArray())[0])
                {
                    r.Cells["status"].Value = "Added Virtual IP";
                }
                // The length check keeps index 1 from being read when there is only one part.
                if ( targetAddress1.Split(HAEnvironment.DELIMITER_IP_ADDRESS.ToCharArray()).Length > 1 && (string)r.Cells["IP"].Value == targetAddress1.Split(HAEnvironment.DELIMITER_IP_ADDRESS.ToCharArray())[1])
                {
                    r.Cells["status"].Value = "Added Virtual IP #2";
                }

                if ((bool)r.Cells["VirtualIP"].Value == true)
                {
                    r.Cells["status"].Value = "Added " + targetAddress1;
                }
            }
        }
        /// <summary>
        /// Drops the controls back to their logged-out state, then shows why the client is
        /// disabled.
        /// </summary>
        private void DisplayDisable(ErrorInfo errinfo)
        {
            UIControlLogout();

            // 초기 상태에서는 errinfo가 null이므로, 다음과 같이 처리한다.
            if (errinfo == null)
            {
                DisplayMessage(LangManager.TransLanguage(LANG_CODE.UNREGISTRY));
            }
            else
            {
                // The error type's integer value is used as the language code for its text.
                DisplayMessage("Disable : " + LangManager.TransLanguage((int)errinfo.errorType));
            }
        }
        /// <summary>
        /// Active locks the settings but leaves Unregister enabled.
        /// </summary>
        private void DisplayActive()
        {
            DisplayMessage(LangManager.TransLanguage(LANG_CODE.HA_ACTIVE));
            UIControlLogin(false);
        }
        /// <summary>
        /// Standby also clears the target address boxes.
        /// </summary>
        private void DisplayStandby()
        {
            DisplayMessage(LangManager.TransLanguage(LANG_CODE.HA_STANDBY));
            UIControlLogin(false);
            RemoveTargetAddress();
        }
        /// <summary>
        /// Unlike Active, FakeActive disables Unregister too and shows the configured target
        /// addresses.
        /// </summary>
        private void DisplayFakeActive()
        {
            DisplayMessage(LangManager.TransLanguage(LANG_CODE.HA_FAKEACTIVE));
            UIControlLogin(true);
            SetTargetAddress(_clientConfigHandler.TargetAddress1, _clientConfigHandler.TargetAddress2);
        }
        /// <summary>
        /// Builds text such as "Waiting ACTIVE -&gt; STANDBY..." from the two states.
        /// DisplayMessage then matches "Waiting" and shows it purple with a wait cursor.
        /// </summary>
        private void DisplayWaiting(HAClientState oldState, HAClientState waitingState)
        {
            UIControlWaiting();

            DisplayMessage("Waiting " + oldState  + " -> " + waitingState + "...");
        }
        /// <summary>
        /// DisplayMessage matches "FAILURE" and shows it purple with a wait cursor.
        /// </summary>
        private void DisplayFailure()
        {
            UIControlWaiting();

            DisplayMessage("FAILURE");
        }
        /// <summary>
        /// The "Requesting" keyword gives the same purple display.
        /// </summary>
        private void DisplayRequesting()
        {
            UIControlWaiting();

            DisplayMessage("Requesting..");
        }
        /// <summary>
        /// Locks every setup input and makes the IP table read-only; both branches do the same
        /// work. Register and Apply are always disabled, and only Unregister follows
        /// allButtonDisable.
        /// </summary>
        private void UIControlLogin(bool allButtonDisable)
        {
            if(this.radioButtonActive.InvokeRequired)
            {
                this.radioButtonActive.Invoke(new MethodInvoker(delegate
                {
                    //GroupBox_Mode
                    this.radioButtonActive.Enabled = false;
                    this.radioButtonStandby.Enabled = false;

                    //GroupBox_Setup
                    this.comboBoxClientNetworkCard.Enabled = false;
                    this.comboBoxClientAddress.Enabled = false;

                    // ClearSelection leaves no row highlighted in the locked table.
                    this.dataGridViewIPTable.ReadOnly = true;
                    this.dataGridViewIPTable.ClearSelection();
                    //GroupBox_Server
                    this.textBoxServerAddress.Enabled = false;
                    this.textBoxServerPort.Enabled = false;
                    this.textBoxServerPassword.Enabled = false;

                    this.comboBoxTargetNetworkCard.Enabled = false;
                    this.textBoxTargetAddress.Enabled = false;
                    this.comboBoxTargetNetworkCard2.Enabled = false;
                    this.textBoxTargetAddress2.Enabled = false;

                    // Unregister stays usable only when allButtonDisable is false.
                    this.buttonRegister.Enabled = false;
                    if (allButtonDisable)
                        this.buttonUnregister.Enabled = false;
                    else
                        this.buttonUnregister.Enabled = true;
                    this.buttonApply.Enabled = false;
                }));
            }
            else
            {
                //GroupBox_Mode
                this.radioButtonActive.Enabled = false;
                this.radioButtonStandby.Enabled = false;

                //GroupBox_Setup
                this.comboBoxClientNetworkCard.Enabled = false;
                this.comboBoxClientAddress.Enabled = false;

                this.dataGridViewIPTable.ReadOnly = true;
                this.dataGridViewIPTable.ClearSelection();
                //GroupBox_Server
                this.textBoxServerAddress.Enabled = false;
                this.textBoxServerPort.Enabled = false;
                this.textBoxServerPassword.Enabled = false;

                this.comboBoxTargetNetworkCard.Enabled = false;
                this.textBoxTargetAddress.Enabled = false;
                this.comboBoxTargetNetworkCard2.Enabled = false;
                this.textBoxTargetAddress2.Enabled = false;

                this.buttonRegister.Enabled = false;
                if (allButtonDisable)
                    this.buttonUnregister.Enabled = false;
                else
                    this.buttonUnregister.Enabled = true;
                this.buttonApply.Enabled = false;
            }
        }
    }
}
