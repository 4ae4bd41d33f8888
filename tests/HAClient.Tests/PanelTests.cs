/*
 * Drives the running panel from PanelFixture as a user and the service would: setting control
 * text, calling handlers by name, sending service messages on the UI pipe, then checking labels,
 * grid cells, message-box text, the saved configuration and the requests that reach the fake
 * service. xUnit builds a new PanelTests for each test, so the constructor's Reset runs before
 * each one. Several tests need the Redis servers of TestServers, at least one network card of this
 * machine with an IPv4 address, and the language table and files under the HA home path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HAClientUi.Control;
using HAClientUi.Handler;
using HAUtility;
using HAUtility.Configuration;
using HAUtility.DataDefinition;
using HAUtility.LangLib;
using HAUtility.Network;
using PipeLibrary;
using Xunit;

namespace HAClient.Tests
{
    [Collection("Panel")]
    public class PanelTests
    {
        private readonly PanelFixture fixture;
        private readonly HAUi panel;

        public PanelTests(PanelFixture fixture)
        {
            this.fixture = fixture;
            this.panel = fixture.Panel;
            // The panel is shared by all tests, so each starts from DISABLE with the saved
            // settings reloaded and no leftover message boxes or requests.
            fixture.Reset();
        }

        private static List<NetworkInterface> Cards()
        {
            List<NetworkInterface> cards;
            // GetNICList reports success as a bool and hands the cards back through out.
            Assert.True(NetworkConfigurator.GetNICList(out cards));
            return cards;
        }

        /// <summary>
        /// The key of the first card that has an IPv4 address.
        /// </summary>
        private static string AddressCard()
        {
            // First throws InvalidOperationException when no card has an IPv4 address, so tests
            // calling this need one.
            return Cards().Select(NetworkConfigurator.GetNICKey).First(k => NetworkConfigurator.GetIPv4SubnetList(k).Count > 0);
        }

        private void SetText(string control, string text)
        {
            // Text is a member of Control, so this works for any named control, including labels,
            // combo boxes and tab pages.
            panel.Ui(() => panel.Get<System.Windows.Forms.Control>(control).Text = text);
        }

        private string Text(string control)
        {
            return panel.Ui(() => panel.Get<System.Windows.Forms.Control>(control).Text);
        }

        /// <summary>
        /// Any port text is accepted, so tests also pass a non-number to reach the validation.
        /// </summary>
        private void ApplyServer(string port)
        {
            SetText("textBoxServerAddress", "127.0.0.1");
            SetText("textBoxServerPort", port);
            panel.Click("buttonApply_Click");
        }

        [Fact]
        public void StartLoadsConfigurationAndSecondStartOpensThePanel()
        {
            ClientConfigurations configurations = new ClientConfigurations();
            configurations.LoadConfiguration(false);
            // The port box must show the value a fresh load of the configuration file gives.
            Assert.Equal(configurations.ServerPort.ToString(), Text("textBoxServerPort"));
            Assert.NotNull(panel.Get<object>("_HAServiceChecker"));
            panel.Click("buttonOk_Click");
            // OK hides the panel; it stays alive and can be shown again.
            Assert.False(panel.Ui(() => panel.Form.Visible));
            // The fixture's tray context is listening, so the request is taken and the panel is
            // shown through its pipe listener, not by a new instance.
            Assert.True(PipeHandler.RequestTrayIconPopup());
            panel.WaitFor(() => panel.Form.Visible);
        }

        [Fact]
        public void ServiceStatusIsShown()
        {
            // Each row pairs a state with the label text and button colour it must give; the
            // WAITING text follows from the OldState and WaitingState that SendStatus always
            // sends.
            var expected = new[]
            {
                Tuple.Create(HAClientState.ACTIVE, "ACTIVE", Color.Green),
                Tuple.Create(HAClientState.STANDBY, "STANDBY", Color.Orange),
                Tuple.Create(HAClientState.FAKEACTIVE, "FAKEACTIVE", Color.Red),
                Tuple.Create(HAClientState.WAITING, "Waiting DISABLE -> ACTIVE...", Color.Purple),
                Tuple.Create(HAClientState.FAILURE, "FAILURE", Color.Purple),
                Tuple.Create(HAClientState.DISABLE, "Disable", Color.DarkGray)
            };
            // FAKEACTIVE marks the virtual IP row, on the UI thread.
            DataGridView grid = panel.Get<DataGridView>("dataGridViewIPTable");
            bool offThread = false;
            // |= keeps the flag true once any cell change has come from another thread.
            DataGridViewCellEventHandler changed = (s, e) => offThread |= grid.InvokeRequired;
            panel.Ui(() => { grid[4, 0].Value = true; grid.CellValueChanged += changed; });
            foreach (var state in expected)
            {
                fixture.SendStatus(state.Item1);
                panel.WaitFor(() => Text("labelStatus") == state.Item2);
                Assert.Equal(state.Item2, Text("buttonStatus"));
                Assert.Equal(state.Item3, panel.Ui(() => panel.Get<Button>("buttonStatus").BackColor));
                // The newest log line sits at index 0 and ends with " : " and the status text.
                Assert.EndsWith(" : " + state.Item2, panel.Ui(() => (string)panel.Get<ListBox>("listBoxStatus").Items[0]));
                // Apply is enabled only in DISABLE, and Unregister only in ACTIVE or STANDBY.
                Assert.Equal(state.Item1 == HAClientState.DISABLE, panel.Ui(() => panel.Get<Button>("buttonApply").Enabled));
                Assert.Equal(state.Item1 == HAClientState.ACTIVE || state.Item1 == HAClientState.STANDBY, panel.Ui(() => panel.Get<Button>("buttonUnregister").Enabled));
            }
            panel.Ui(() => grid.CellValueChanged -= changed);
            // Row 0's result text left after the loop, trailing space included.
            Assert.Equal("Added ", panel.Cell(0, 5));
            Assert.False(offThread);
        }

        [Fact]
        public void ApplySavesTheSettingsAndRefusesBadOnes()
        {
            // Target 2's addresses as its IP select button collects them, then as the reload puts
            // them in the text box: both are saved.
            IPSubnetList target2 = panel.Get<IPSubnetList>("targetNic2IPSubnetList");
            panel.Ui(() => target2.Add(new KeyValuePair<string, string>("198.51.100.8", "255.255.255.0")));
            ApplyServer("6379");
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_CONFIG_FILE, null);
            panel.WaitFor(() => Text("textBoxTargetAddress2") == "198.51.100.8");
            // With the list emptied, the text box is the only source of target 2's address for the
            // second Apply.
            panel.Ui(() => target2.Clear());
            ApplyServer("6379");
            ClientConfigurations saved = new ClientConfigurations();
            saved.LoadConfiguration(false);
            Assert.Equal("127.0.0.1", saved.ServerAddress);
            Assert.Equal(6379, saved.ServerPort);
            Assert.Equal("198.51.100.8", saved.TargetAddress2);
            Assert.Equal("255.255.255.0", saved.TargetSubnet2);
            // After a successful Apply, the status label joins the state and "Success".
            Assert.Equal("DISABLE : Success", Text("labelStatus"));
            Assert.Equal("SELECT THE IP ADDRESS!", panel.Ui(() => panel.Get<DataGridView>("dataGridViewIPTable")[3, 0].ErrorText));

            // A non-numeric port is refused: the message box names the bad field and the label
            // shows "Check the fields.".
            ApplyServer("port");
            Assert.Equal("Check the fields!- ServerPort ", fixture.NextMessageBox());
            Assert.Equal("DISABLE : Check the fields.", Text("labelStatus"));

            CheckedListBox services = panel.Get<CheckedListBox>("checkedListBoxTargetService");
            // Leaving the first target service unchecked makes Apply refuse, show the translated
            // notice and switch ClientTab to its second page.
            panel.Ui(() => services.SetItemChecked(0, false));
            try
            {
                ApplyServer("6379");
                Assert.Equal(LangManager.TransLanguage(LANG_CODE.NOTIFY_MSG_TARGET_SERVICE_CHK), fixture.NextMessageBox());
                Assert.Equal(1, panel.Ui(() => panel.Get<TabControl>("ClientTab").SelectedIndex));
            }
            finally
            {
                // The shared panel gets the box checked again even when an assert fails.
                panel.Ui(() => services.SetItemChecked(0, true));
            }
        }

        [Fact]
        public void EnableLogsInRegistersAndFailsToDisable()
        {
            // Saves the real server port, so the later Register attempts use it.
            ApplyServer(TestServers.ServerPort.ToString());
            SetText("textBoxServerPort", "port");
            // A non-numeric port stops Register with text 1021.
            panel.Click("buttonRegister_Click");
            Assert.Equal(LangManager.TransLanguage(1021), fixture.NextMessageBox());
            SetText("textBoxServerPort", TestServers.ServerPort.ToString());

            // With the port valid again, Register stops with text 1046; the password box has not
            // been filled at this point.
            panel.Click("buttonRegister_Click");
            Assert.Equal(LangManager.TransLanguage(1046), fixture.NextMessageBox());

            SetText("textBoxServerPassword", "wrong");
            // A wrong password stops at the log-in: the label refers to the event log and no
            // request reaches the service pipe.
            panel.Click("buttonRegister_Click");
            Assert.Equal("Disable : " + LangManager.TransLanguage((int)ErrorMessageType.REFERENCE_EVENT_LOG), Text("labelStatus"));
            Assert.Empty(fixture.ServiceRequests);

            SetText("textBoxServerPassword", TestServers.Password);
            // In DISABLE the status button logs in and sends SERVICE_REGISTRATION; the fixture's
            // ACTIVE answer then shows in the label.
            panel.Click("buttonStatus_Click");
            Assert.Equal(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_REGISTRATION, PanelFixture.Next(fixture.ServiceRequests));
            panel.WaitFor(() => Text("labelStatus") == "ACTIVE");
            Assert.Contains(panel.Ui(() => panel.Get<ListBox>("listBoxStatus").Items.Cast<string>().ToList()), line => line.EndsWith(" : Requesting.."));
            // Registration also writes a web-viewer shortcut to this user's desktop pointing at
            // the server address on port 8888.
            string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "HA Web Viewer.url");
            Assert.Contains("URL=http://127.0.0.1:8888/ha/loginPage", File.ReadAllText(shortcut));
        }

        [Fact]
        public void DisableLogsOutAndUnregisters()
        {
            // In ACTIVE the same status button logs out and sends SERVICE_UNREGISTRATION; the
            // fixture answers DISABLE.
            fixture.SendStatus(HAClientState.ACTIVE);
            panel.WaitFor(() => Text("labelStatus") == "ACTIVE");
            panel.Click("buttonStatus_Click");
            Assert.Equal(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_UNREGISTRATION, PanelFixture.Next(fixture.ServiceRequests));
            panel.WaitFor(() => Text("labelStatus") == "Disable");
            Assert.False(HALogin.CheckLogon());
            // Back in DISABLE, Register is enabled again.
            Assert.True(panel.Ui(() => panel.Get<Button>("buttonRegister").Enabled));
        }

        [Fact]
        public void CardListsHoldThisMachinesCards()
        {
            // Keys in GetNICList's order, which the client card list must keep.
            List<string> keys = Cards().Select(NetworkConfigurator.GetNICKey).ToList();
            // The MouseDown handlers fill their lists and are called here with null event
            // arguments.
            panel.Call("comboBoxClientNetworkCard_MouseDown", panel.Form, null);
            Assert.Equal(keys, panel.Ui(() => panel.Get<ComboBox>("comboBoxClientNetworkCard").Items.Cast<string>().ToList()));

            string addressCard = AddressCard();
            SetText("comboBoxClientNetworkCard", addressCard);
            panel.Call("comboBoxClientAddress_MouseDown", panel.Form, null);
            // The client address list holds the IPv4 addresses of the card chosen in the client
            // card box.
            Assert.Equal(NetworkConfigurator.GetIPv4SubnetList(addressCard).Select(a => a.Key), panel.Ui(() => panel.Get<ComboBox>("comboBoxClientAddress").Items.Cast<string>().ToList()));

            // Target 1 is the first card: target 2 lists the others after None, and refuses only
            // the cards that are not up.
            SetText("comboBoxTargetNetworkCard", keys[0]);
            panel.Call("comboBoxTargetNetworkCard2_MouseDown", panel.Form, null);
            ComboBox target2 = panel.Get<ComboBox>("comboBoxTargetNetworkCard2");
            Assert.Equal(new[] { "None" }.Concat(keys.Skip(1)), panel.Ui(() => target2.Items.Cast<string>().ToList()));
            foreach (NetworkInterface card in Cards().Skip(1))
            {
                // Selecting runs the handler inside Invoke, and a message box shown there blocks
                // until the timer closes it and queues its text; so Ui returns only after any box
                // is queued, and Assert.Empty is not racing the timer.
                panel.Ui(() => target2.SelectedIndex = target2.Items.IndexOf(NetworkConfigurator.GetNICKey(card)));
                if (card.OperationalStatus == OperationalStatus.Up)
                {
                    Assert.Empty(fixture.MessageBoxes);
                }
                else
                {
                    // A card that is not up gives text 1024.
                    Assert.Equal(LangManager.TransLanguage(1024), fixture.NextMessageBox());
                }
            }
        }

        private void ChooseStandby()
        {
            // Setting Checked from code does not raise Click, so the handler is called as well.
            panel.Ui(() => panel.Get<RadioButton>("radioButtonStandby").Checked = true);
            panel.Click("radioButtonStandby_Click");
        }

        [Fact]
        public void StandbyClearsTargetsAndMakesRefreshRows()
        {
            SetText("textBoxTargetAddress", "192.0.2.100");
            ChooseStandby();
            // Choosing standby empties the target address box.
            Assert.Equal("", Text("textBoxTargetAddress"));
            int row = panel.FindRow(r => (string)r.Cells[2].Value == "Refresh");
            Assert.Equal("", panel.Cell(row, 1));
            // In standby the table has a Refresh row with an empty address and no "Add IP" row.
            Assert.DoesNotContain(Enumerable.Range(0, panel.Ui(() => panel.Get<DataGridView>("dataGridViewIPTable").Rows.Count)), r => panel.Cell(r, 1) == "Add IP");
            ApplyServer("6379");
            ClientConfigurations saved = new ClientConfigurations();
            saved.LoadConfiguration(false);
            // Apply saves standby as IsActive false; Reset restores the file for the next test.
            Assert.False(saved.IsActive);
        }

        [Fact]
        public void IPTableChecksAddsAndRefreshes()
        {
            // The Check row is found before Apply, which rebuilds nothing in this row's place.
            int checkRow = panel.FindRow(r => (string)r.Cells[2].Value == "Check");
            ApplyServer(TestServers.ServerPort.ToString());
            // Check tries the server at the address and port in the text boxes: the running server
            // gives "Connection OK (", the stopped port and a non-numeric port give "Connection
            // Failed (".
            panel.ClickCell(checkRow, 2);
            Assert.StartsWith("Connection OK (", panel.Cell(checkRow, 5));
            SetText("textBoxServerPort", TestServers.StoppedPort.ToString());
            panel.ClickCell(checkRow, 2);
            Assert.StartsWith("Connection Failed (", panel.Cell(checkRow, 5));
            SetText("textBoxServerPort", "port");
            // The result cell is emptied first, so the third assert sees a newly written failure.
            panel.Ui(() => panel.Get<DataGridView>("dataGridViewIPTable")[5, checkRow].Value = "");
            panel.ClickCell(checkRow, 2);
            Assert.StartsWith("Connection Failed (", panel.Cell(checkRow, 5));

            string card = AddressCard();
            // An "Add IP" row keeps its card key in column 0's Tag; clicking column 1 makes that
            // card target 1 and fills in all its IPv4 addresses.
            panel.ClickCell(panel.FindRow(r => (string)r.Cells[0].Tag == card && (string)r.Cells[1].Value == "Add IP"), 1);
            Assert.Equal(card, Text("comboBoxTargetNetworkCard"));
            Assert.Equal(NetworkConfigurator.GetIPv4SubnetList(card).ToIPString(), Text("textBoxTargetAddress"));

            ChooseStandby();
            int refreshRow = panel.FindRow(r => (string)r.Cells[2].Value == "Refresh");
            fixture.SendStatus(HAClientState.STANDBY);
            panel.WaitFor(() => Text("labelStatus") == "STANDBY");
            panel.ClickCell(refreshRow, 2);
            // Refresh is refused while the service is not in DISABLE.
            Assert.Equal("You can use in DISABLE status.", fixture.NextMessageBox());

            fixture.SendStatus(HAClientState.DISABLE);
            panel.WaitFor(() => Text("labelStatus") == "Disable");
            panel.ClickCell(refreshRow, 2);
            // In DISABLE, Refresh turns the row back into an "Add IP" row.
            Assert.Equal("Add IP", panel.Cell(refreshRow, 1));
        }

        [Fact]
        public void TargetIPSelectFillsTheTargetAddresses()
        {
            string card = AddressCard();
            // The list is filled first, because SelectedItem only takes an item that is in it.
            panel.Call("comboBoxTargetNetworkCard_MouseDown", panel.Form, null);
            panel.Ui(() => panel.Get<ComboBox>("comboBoxTargetNetworkCard").SelectedItem = card);
            panel.Click("buttonTarget1IPSelect_Click");
            // Only target 1's addresses are filled; target 2 stays empty.
            Assert.Equal(NetworkConfigurator.GetIPv4SubnetList(card).ToIPString(), Text("textBoxTargetAddress"));
            Assert.Equal("", Text("textBoxTargetAddress2"));
        }

        [Fact]
        public void ServiceProgressWritesTheRowsAndBlinks()
        {
            DataGridView grid = panel.Get<DataGridView>("dataGridViewIPTable");
            // Marks row 0 at column 4 and row 1 at column 3, so the progress messages below have
            // rows to write to.
            panel.Ui(() => { grid[4, 0].Value = true; grid[3, 1].Value = true; });
            // The text after the first '|' is joined with spaces: "TARGET_IP|Adding|virtual|ip"
            // writes "Adding virtual ip" to row 0, while RECOVERY keeps its first field in row 1's
            // text.
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_PROGRESS, "TARGET_IP|Adding|virtual|ip");
            panel.WaitFor(() => panel.Cell(0, 5) == "Adding virtual ip");
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_PROGRESS, "RECOVERY|Checking|recovery|ip");
            panel.WaitFor(() => panel.Cell(1, 5) == "RECOVERY Checking recovery ip");

            Button status = panel.Get<Button>("buttonStatus");
            // Each "Repair Timer" message flips the status button between light yellow (255, 255,
            // 128) and Yellow.
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_PROGRESS, "Repair Timer|Working..||");
            panel.WaitFor(() => status.BackColor == Color.FromArgb(255, 255, 128));
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_PROGRESS, "Repair Timer|Working..||");
            panel.WaitFor(() => status.BackColor == Color.Yellow);
        }

        [Fact]
        public void ChangedConfigurationIsReloaded()
        {
            ClientConfigurations configurations = new ClientConfigurations();
            configurations.LoadConfiguration(false);
            configurations.ServerPort = 1234;
            // The file now differs from what the panel shows, until the panel reloads.
            configurations.UpdateConfiguration(false);
            // A message holding a type that no service message holds is dropped.
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_CONFIG_FILE, new Point(1, 2));
            // Pipe messages are handled in order, so once "after.rec" is shown the message before
            // it was handled too, and the unchanged port box proves it did not reload.
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_TARGET_FILE_INFO, "after.rec");
            panel.WaitFor(() => panel.Get<ListBox>("listBoxTargetFileInfo").Items.Contains("after.rec"));
            Assert.NotEqual("1234", Text("textBoxServerPort"));
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_CONFIG_FILE, null);
            // A proper UPDATE_CONFIG_FILE then loads the new port.
            panel.WaitFor(() => Text("textBoxServerPort") == "1234");
        }

        [Fact]
        public void DataRecoveryShowsFilesAndMessagesAndSendsRetryAndCancel()
        {
            // The recovery configuration list is filled at start.
            Assert.NotEmpty(panel.Ui(() => panel.Get<ListBox>("listBoxRecoveryConfiguration").Items.Cast<string>().ToList()));
            // The file list is split on '|' into one item per file.
            fixture.SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_TARGET_FILE_INFO, "a.rec|b.rec");
            panel.WaitFor(() => panel.Get<ListBox>("listBoxTargetFileInfo").Items.Cast<string>().SequenceEqual(new[] { "a.rec", "b.rec" }));
            // Sent straight on the recovery pipe as UTF-8, the encoding the tray context decodes
            // with.
            Assert.Equal(PipeErrCode.ERR_SUCCESS, NiwPipe.Send(PIPE_NAME.HA_REC_FILE_RECOVERY_SERVICE_TO_UI_PIPE, Encoding.UTF8.GetBytes("Translating 2 files")));
            panel.WaitFor(() => Text("labelRecoveryMessage") == "Translating 2 files");

            panel.Click("buttonRecoveryRetry_Click");
            panel.Click("buttonRecoveryCancel_Click");
            // Retry and Cancel each send one message on the recovery pipe, in click order.
            Assert.Equal(RECFILERECOVERY_PIPE_MESSAGE_TYPE.TRANSLATION_RETRY, PanelFixture.Next(fixture.RecoveryRequests));
            Assert.Equal(RECFILERECOVERY_PIPE_MESSAGE_TYPE.TRANSLATION_CANCEL, PanelFixture.Next(fixture.RecoveryRequests));
        }

        [Fact]
        public void ServiceRequestsReachTheService()
        {
            PipeHandler pipeHandler = panel.Get<PipeHandler>("pipeHandler");
            // A background message thread does not keep the program alive after the last form
            // closes.
            Assert.True(((Thread)typeof(PipeHandler).GetField("threadMessageHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(pipeHandler)).IsBackground);
            // Each request returns true once sent, and its type arrives at the fake service.
            Assert.True(pipeHandler.RequestHADisable());
            Assert.Equal(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_HADISABLE, PanelFixture.Next(fixture.ServiceRequests));
            Assert.True(pipeHandler.RequestHATargetServiceList());
            Assert.Equal(PIPE_CLIENT_MESSAGE_TYPE.SERVICE_TARGETLIST, PanelFixture.Next(fixture.ServiceRequests));
        }

        [Fact]
        public void ServerConnectionCheckRetriesUntilTheTimeout()
        {
            using (TestServers.Subscribe())
            {
                // With a listener on CLIENT_TO_SERVER the check succeeds at once.
                Assert.True(panel.Form.CheckServerConnection("192.0.2.9", "127.0.0.1", TestServers.ServerPort, "mac", 1));
            }
            DateTime start = DateTime.Now;
            // Without a listener the check fails, but only after at least HA_START_TIMEOUT
            // seconds, showing that it keeps retrying until then.
            Assert.False(panel.Form.CheckServerConnection("192.0.2.9", "127.0.0.1", TestServers.ServerPort, "mac", 1));
            Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(HAEnvironment.HA_START_TIMEOUT));
        }

        [Fact]
        public void ServiceCheckerGoesOnWithoutServiceManager()
        {
            object checker = panel.Get<object>("_HAServiceChecker");
            Thread thread = (Thread)checker.GetType().GetField("threadHAServiceChecker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(checker);
            // The checker thread must be running and must not keep the process alive.
            Assert.True(thread.IsAlive && thread.IsBackground);
        }

        [Fact]
        public void TextsComeFromTheLanguageTable()
        {
            // The window title and control texts come from LangManager rather than fixed strings.
            Assert.Equal(LangManager.TransLanguage(LANG_CODE.HA_CLIENT), panel.Ui(() => panel.Form.Text));
            Assert.Equal(LangManager.TransLanguage(LANG_CODE.REGISTRY), Text("buttonRegister"));
            Assert.Equal(LangManager.TransLanguage(LANG_CODE.UNREGISTRY), Text("buttonUnregister"));
            Assert.Equal(LangManager.TransLanguage(LANG_CODE.SERVER_PORT), Text("labelServerPort"));
            Assert.Equal(LangManager.TransLanguage(LANG_CODE.TARGET_SERVICE), Text("TargetServicePage"));
            Assert.Equal(LangManager.TransLanguage(LANG_CODE.RETRY), Text("buttonRecoveryRetry"));
            Assert.Equal(LangManager.TransLanguage(LANG_CODE.HOME_PATH), Text("labelHomePath"));
        }

        [Fact]
        public void SmallPanelBehaviour()
        {
            panel.Click("buttonStatus_MouseEnter");
            // In DISABLE, hovering over the status button offers to enable; leaving shows the
            // status label's text again.
            Assert.Equal("Click to ENABLE", Text("buttonStatus"));
            panel.Click("buttonStatus_MouseLeave");
            Assert.Equal(Text("labelStatus"), Text("buttonStatus"));

            // Each click on the title toggles the experiment group's visibility.
            panel.Click("labelHATitle2_Click");
            Assert.True(panel.Ui(() => panel.Get<GroupBox>("groupBox_Experiment").Visible));
            panel.Click("labelHATitle2_Click");
            Assert.False(panel.Ui(() => panel.Get<GroupBox>("groupBox_Experiment").Visible));

            ListBox log = panel.Get<ListBox>("listBoxStatus");
            // 1005 lines go in but the log keeps only 1000, newest first.
            for (int i = 0; i < 1005; i++)
            {
                panel.Call("LogPrint", "line " + i);
            }
            panel.Call("LogPrint", "line 1004");
            Assert.Equal(1000, panel.Ui(() => log.Items.Count));
            Assert.EndsWith(" : line 1004", panel.Ui(() => (string)log.Items[0]));
            Assert.EndsWith(" : line 1003", panel.Ui(() => (string)log.Items[1]));

            panel.Ui(() => panel.Form.Show());
            // Closing hides the panel; the later Invoke calls on it still work, so the form stays
            // usable for the remaining tests.
            panel.Ui(() => panel.Form.Close());
            Assert.False(panel.Ui(() => panel.Form.Visible));
        }

        [Fact]
        public void OtherTabsShowServicesPathsAndVersion()
        {
            CheckedListBox services = panel.Get<CheckedListBox>("checkedListBoxTargetService");
            // The service list holds the keys of HATargetServiceList.ini in the home path, in file
            // order.
            Assert.Equal(KeyValueFile.Read(Path.Combine(HAEnvironment.HA_HOME_PATH, "HATargetServiceList.ini")).Keys, panel.Ui(() => services.Items.Cast<string>().ToList()));
            Assert.Equal(HAEnvironment.HA_HOME_PATH, Text("textBoxHomePath"));
            Assert.EndsWith("HATargetServiceList.ini", Text("textBoxTargetServiceListPath"));
            // The version label shows the application's product version.
            Assert.Equal(Application.ProductVersion, Text("labelVersion"));
        }
    }
}
