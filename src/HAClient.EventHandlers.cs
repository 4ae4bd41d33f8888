/*
 * Event handlers and helpers of the HAClient settings form. They switch between active and standby
 * mode, register and unregister with the service, pick the client and target network cards and
 * test the server connection. Registration logs in through HALogin, writes a desktop shortcut,
 * asks the service over the pipe and then waits on waitRedisStatusEvent, which other code signals.
 * Each card dropdown re-reads the adapters into the shared currentNicList and an index-to-key map;
 * the selection checks and GetSelectedTargetMac/GetSelectedTarget2Mac read these. The IP grid has
 * columns card, address, action, client flag, target flag and status; UpdateDataGridClientAddress
 * builds it and the click handlers act on it. Methods that other threads may call re-invoke
 * themselves on the UI thread first.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using HAUtility.Network;
using HAUtility.Configuration;
using HAUtility.DataDefinition;
using System.Threading;
using System.Runtime.CompilerServices;
using log4net;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Drawing.Drawing2D;
using HAUtility.LangLib;
using HAUtility;
using HAClientUi.Control;
using HAUtility.Redis;
using HAClientUi.Handler;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace HAClientUi
{
    public partial class HAClient : Form
    {
        #region Radio button event handler
        /// <summary>
        /// Switches the grid and the mode pictures to standby. Target addresses and their subnet
        /// lists are cleared, because a standby client takes its target addresses from the card
        /// again.
        /// </summary>
        private void radioButtonStandby_Click(object sender, EventArgs e)
        {
            // Click also fires when the button is already checked, so the work runs only while it
            // is checked.
            if (radioButtonStandby.Checked)
            {
                radioButtonActive.Checked = false;

                // Both address boxes are emptied before the grid is walked, so no stale
                // active-mode address is left next to the new ticks.
                textBoxTargetAddress.Text = "";
                textBoxTargetAddress2.Text = "";

                // The lists are created with the form, but UpdateUIFromNetworkConfig can replace
                // them, so they are checked for null before Clear.
                if (targetNic1IPSubnetList != null) targetNic1IPSubnetList.Clear();
                if (targetNic2IPSubnetList != null) targetNic2IPSubnetList.Clear();

                // Rows from UpdateDataGridClientAddress are either address rows ("Check" in column
                // 2) or one "Add IP" row per card ("-" in column 2).
                foreach (DataGridViewRow row in this.dataGridViewIPTable.Rows)
                {
                    //SR Agent IP (FAKE IP for ACTIVE) volume = "-"
                    if ((string)row.Cells[2].Value == "-")
                    {
                        // An "Add IP" row gets this style first. The else branch below then resets
                        // its column 2 to an editable "Refresh", because its column 1 holds no
                        // dot.
                        row.Cells[2].Style = this.cellStyle_Faraway;
                        row.Cells[2].ReadOnly = true;
                    }

                    //Client IP Check
                    if (((string)row.Cells[1].Value).Contains("."))
                    {
                        // A dot in column 1 marks an IPv4 address row. Its target tick is locked
                        // and its status text is wiped, so no old check result stays.
                        row.Cells[4].Style = this.cellStyle_Faraway;
                        row.Cells[4].ReadOnly = true;
                        row.Cells[5].Value = "";                        
                    }                   
                    else
                    {
                        // The "Add IP" text becomes blank, so on a later standby click this row
                        // again has no dot in column 1 and lands in this branch.
                        row.Cells[1].Value = "";
                        row.Cells[2].Value = "Refresh";
                        row.Cells[2].Style = this.cellStyle_Normal;
                        row.Cells[2].ReadOnly = false;

                        // In standby the target tick is editable only on the per-card row. It is
                        // set only for the row whose card key (Tag of column 0) equals the
                        // selected target card.
                        row.Cells[4].Style = this.cellStyle_Normal;
                        row.Cells[4].ReadOnly = false;
                        // With no target card selected, no tick is set.
                        if (this.comboBoxTargetNetworkCard.SelectedItem != null)
                        {
                            if ((string)row.Cells[0].Tag == this.comboBoxTargetNetworkCard.SelectedItem.ToString())
                            {
                                row.Cells[4].Value = true;
                            }
                        }
                    }
                }

                // Labels and pictures for Active and Repair are turned off and those for Standby
                // and FakeActive turned on, as a pair for each mode.
                this.labelActive.Enabled = false;
                this.labelRepair.Enabled = false;
                this.labelStandby.Enabled = true;
                this.labelFakeActive.Enabled = true;

                this.pictureBoxActive.Enabled = false;
                this.pictureBoxRepair.Enabled = false;
                this.pictureBoxStandby.Enabled = true;
                this.pictureBoxFakeActive.Enabled = true;
            }
        }


        #endregion

        #region Button event handler

        /// <summary>
        /// Registers the client. The steps are port check, password check, login on the server port
        /// plus one, shortcut, pipe registration, then a wait of up to 20 s on the UI thread. Any
        /// failed step ends in DISABLE.
        /// </summary>
        private void buttonRegister_Click(object sender, EventArgs e)
        {
            // ENABLING is set at the start; buttonStatus_MouseEnter shows no hint while in this
            // state.
            clientStatus.State = HAClientState.ENABLING;
            bool isEnabled = false;
            bool isPortValid = true;

            // Only whether the port parses is checked here; the login below uses the configured
            // port, not this text.
            try
            {
                int.Parse(this.textBoxServerPort.Text);
            }
            catch
            {
                MessageBox.Show(LangManager.TransLanguage(1021));
                isPortValid = false;
            }

            // A bad port skips every later step and falls through to the DISABLE block at the end.
            if (isPortValid)
            {
                this.log.Debug("buttonRegister_Click Start ");

                string serverPassword = this.textBoxServerPassword.Text;

                // An empty password shows the hint label and message and moves focus to the
                // password on the first tab; isEnabled stays false, so the state still ends as
                // DISABLE.
                if (string.IsNullOrEmpty(serverPassword))
                {
                    this.labelRequestInputPW.Visible = true;

                    MessageBox.Show(LangManager.TransLanguage(1046), "Password", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // Tab 0 holds the password box, so focus can move to a visible control.
                    ClientTab.SelectTab(0);
                    this.textBoxServerPassword.Focus();
                }
                else
                {
                    bool canLogin = true;

                    // A fresh HALogin is made, used once and disposed when no login form is held.
                    // If one is already held, no new login is tried and only CheckLogon decides.
                    if (this.haLoginForm == null)
                    {
                        // Login needs a configured address and a non-zero port. Otherwise message
                        // 1021 is shown and canLogin stops registration.
                        if (_clientConfigHandler.ServerAddress != "" && _clientConfigHandler.ServerPort != 0) { 
                            // Login goes to the configured port plus one; with ServerPort 5000 the
                            // login connects to port 5000 + 1 = 5001.
                            this.haLoginForm = new HALogin(_clientConfigHandler.ServerAddress, _clientConfigHandler.ServerPort + 1, serverPassword);
                            ((HALogin)this.haLoginForm).Login();
                            // The form is disposed and the field reset to null right after Login,
                            // so the next click builds a new one.
                            this.haLoginForm.Dispose();
                            this.haLoginForm = null;
                        }
                        else
                        {
                            MessageBox.Show(LangManager.TransLanguage(1021));
                            canLogin = false;
                        }
                    }

                    // CheckLogon is static, so it reports the login state kept by HALogin, not by
                    // the disposed form.
                    if (canLogin && HALogin.CheckLogon() == true)
                    {
                        this.log.Debug("buttonRegister_Click RequestRegistration");

                        this.DisplayMessage(LangManager.TransLanguage(25));

                        //checkservice recovery will call haclient service restart and it restart will make shortcut 
                        MakeShortCut();

                        // The shortcut is written before the pipe request and even if registration
                        // then fails; MakeShortCut returns false without writing when no server
                        // address is configured.
                        LogPrint("[PIPE] RequestRegistration..");
                        // A false result from the pipe request skips the wait and leads to DISABLE
                        // below.
                        if (this.pipeHandler.RequestRegistration() == true)
                        {
                            this.log.Debug(@"buttonRegister_Click end ");

                            // The password is kept in a field only once the service has accepted
                            // the request.
                            this.serverPassword = this.textBoxServerPassword.Text;

                            this.DisplayRequesting();

                            // Waits up to 20 000 ms for the status event, blocking the UI thread.
                            // Only a signal in that time counts as enabled; the state itself is
                            // set by whoever signals.
                            if (waitRedisStatusEvent.WaitOne(20000))
                            {
                                isEnabled = true;
                            }
                        }
                    }
                }
            }

            // Every failed path above ends here with FAIL_START_SERVICE, pointing the user to the
            // event log.
            if (isEnabled == false)
            {
                clientStatus.State = HAClientState.DISABLE;
                clientStatus.ErrInfo = new ErrorInfo(ERROR_CODE.FAIL_START_SERVICE, ErrorMessageType.REFERENCE_EVENT_LOG, null);

                this.DisplayDisable(clientStatus.ErrInfo);
            }
        }

        /// <summary>
        /// Logs out first, then sets the buttons back to the registration state, asks the service
        /// to unregister over the pipe and waits up to 10 s for the status event.
        /// </summary>
        private void buttonUnregister_Click(object sender, EventArgs e)
        {
            this.log.Debug("buttonUnregister_Click Start ");

            LogPrint("[PIPE] RequestUnregistration..");
            // Logout runs before the pipe request, so the client is logged out even when
            // unregistration later fails.
            HALogin.Logout();

            // The handler may be called off the UI thread, so the button change is marshalled when
            // InvokeRequired is true.
            if (this.buttonRegister.InvokeRequired)
            {
                this.buttonRegister.Invoke((MethodInvoker)delegate
                {
                    buttonRegister.Enabled = true;
                    buttonUnregister.Enabled = false;
                });
            }
            else
            {
                this.buttonRegister.Enabled = true;
                this.buttonUnregister.Enabled = false;
            }


            // A failed pipe request reports DISABLE with FAIL_START_SERVICE at once, without
            // waiting.
            if (this.pipeHandler.RequestUnregistration() == false)
            {
                clientStatus.State = HAClientState.DISABLE;
                clientStatus.ErrInfo = new ErrorInfo(ERROR_CODE.FAIL_START_SERVICE, ErrorMessageType.REFERENCE_EVENT_LOG, null);
                this.DisplayDisable(clientStatus.ErrInfo);
            }
            else
            {
                // On a signal within 10 000 ms the state is left to the code that signalled; only
                // a timeout forces DISABLE here.
                if (waitRedisStatusEvent.WaitOne(10000) == false)
                {
                    log.Debug("Fail to waiting Disable Response from HAClient Service");
                    this.clientStatus.State = HAClientState.DISABLE;
                    this.clientStatus.ErrInfo = new ErrorInfo(ERROR_CODE.FAIL_START_SERVICE, ErrorMessageType.REFERENCE_EVENT_LOG, null);
                    this.DisplayDisable(clientStatus.ErrInfo);
                }
            }

            this.log.Debug("buttonUnregister_Click End ");
        }

        /// <summary>
        /// Applies the settings and shows the resulting state next to the translated text for the
        /// returned code.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            this.log.Debug("buttonApply_Click Start ");
            // Both arguments are true, as in buttonStatus_Click; what they select is up to Apply.
            ERROR_CODE err = this.Apply(true, true);

            // The ERROR_CODE value is cast to int and used as the language text id, so each code
            // needs a matching entry.
            this.DisplayMessage($"{this.clientStatus.State} : {LangManager.TransLanguage((int)err)}");

            this.log.Debug("buttonApply_Click End ");
        }
        #endregion
        #region Combo Box event handler
        //OnDropdown event handler 
        private void comboBoxClientNetworkCard_MouseDown(object sender, MouseEventArgs e)
        {
            // Clear Client Address list
            this.comboBoxClientAddress.Items.Clear();
            // The address list belongs to the card, so it is emptied as soon as the card dropdown
            // opens and refilled later by UpdateComboBoxClientAddress.
            this.comboBoxClientAddress.Text = null;
            log.Debug("comboBoxClientNetworkCard_MouseDown [ClientAddress / Combo ] : NULL");

            // The text shown before the list opens is kept in selectedNIC;
            // SelectionChangeCommitted restores it when a card that is down is picked.
            this.selectedNIC = this.comboBoxClientNetworkCard.Text;

            // currentNicList is shared with the target dropdowns and is replaced by a fresh
            // adapter list here.
            if (this.currentNicList != null)
            {
                this.currentNicList.Clear();
            }
            this.currentNicList = null;

            // On success, combo items are added in the same order as currentNicList, so a combo
            // index is also an index into that list.
            if (NetworkConfigurator.GetNICList(out this.currentNicList) == true)
            {
                int itemIndex = -1;
                int itemWidth = 0;
                // The items and the clientNICList index-to-key map are rebuilt together so that
                // both use the same indexes.
                this.comboBoxClientNetworkCard.Items.Clear();
                // The map key is the combo index returned by Items.Add and the value is the key
                // from MakeNICKey of description and MAC.
                this.clientNICList.Clear();
                foreach (NetworkInterface adapter in this.currentNicList)
                {
                    #region Get information for current nic and add list
                    byte[] macBytes = adapter.GetPhysicalAddress().GetAddressBytes();

                    string macAddress = NetworkConfigurator.ConvertBytesToMACString(macBytes);
                    string key = NetworkConfigurator.MakeNICKey(adapter.Description, macAddress);

                    // Items.Add returns the new item's index, which becomes the key in
                    // clientNICList.
                    itemIndex = this.comboBoxClientNetworkCard.Items.Add(key);
                    this.clientNICList.Add(itemIndex, key);

                    // The earlier text is selected again when its key is still present; otherwise
                    // the combo text is left as it was.
                    if (this.selectedNIC == key)
                    {
                        this.comboBoxClientNetworkCard.Text = key;
                    }

                    //Dynamically changing dropdown list width in a combox.
                    itemWidth = 0;

                    //Find the currently selected width
                    if (itemWidth == 0 || (itemWidth < (key.Length * 7)))
                    {
                        // The width is 7 pixels per character; a 40-character key asks for 280
                        // pixels.
                        itemWidth = key.Length * 7;
                    }

                    //Dynamically changing dropdown list
                    if (itemWidth != 0)
                    {
                        // DropDownWidth only grows, so the widest key seen decides the width and
                        // shorter lists keep it.
                        if (this.comboBoxClientNetworkCard.DropDownWidth < itemWidth)        //If the change is large, you may think not change it.
                            this.comboBoxClientNetworkCard.DropDownWidth = itemWidth;
                    }
                    #endregion
                }
            }
            else
            {
                log.Debug("[HAClientUI][comboBoxClientNetworkCard_SelectionChangeCommitted] Failed - GetNICList");
            }
        }


        //OnSelectionChange event handler 
        private void comboBoxClientNetworkCard_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The index bounds checks guard against a list rebuilt by another dropdown and against
            // SelectedIndex -1 when nothing is selected.
            if (this.currentNicList != null
                && this.currentNicList.Count > this.comboBoxClientNetworkCard.SelectedIndex
                && this.comboBoxClientNetworkCard.SelectedIndex >= 0)
            {
                // A card that is not Up or reports speed 0 or below cannot be chosen.
                if (this.currentNicList[this.comboBoxClientNetworkCard.SelectedIndex].OperationalStatus != OperationalStatus.Up
                    || this.currentNicList[this.comboBoxClientNetworkCard.SelectedIndex].Speed <= 0)
                {
                    // The text from before the dropdown opened is put back, then message 1024 is
                    // shown.
                    this.comboBoxClientNetworkCard.Text = this.selectedNIC;
                    MessageBox.Show(LangManager.TransLanguage(1024));
                    return;
                }
            }
        }

        //OnDropdown event handler 
        private void comboBoxTargetNetworkCard_MouseDown(object sender, MouseEventArgs e)
        {
            // Same rebuild as the client dropdown, but for the first target card and its
            // targetNICList map, which GetSelectedTargetMac reads.
            this.selectedNIC = this.comboBoxTargetNetworkCard.Text;

            if (this.currentNicList != null)
            {
                this.currentNicList.Clear();
            }
            this.currentNicList = null;

            // The combo index matches the currentNicList index here too, because every adapter is
            // added in order.
            if (NetworkConfigurator.GetNICList(out this.currentNicList) == true)
            {
                int itemIndex = -1;
                int itemWidth = 0;
                // Unlike the client dropdown, the target address text is not cleared when the list
                // opens; the selection handler does that.
                this.comboBoxTargetNetworkCard.Items.Clear();
                this.targetNICList.Clear();
                foreach (NetworkInterface adapter in this.currentNicList)
                {
                    #region Get information for current nic and add list
                    byte[] macBytes = adapter.GetPhysicalAddress().GetAddressBytes();

                    string macAddress = NetworkConfigurator.ConvertBytesToMACString(macBytes);
                    string key = NetworkConfigurator.MakeNICKey(adapter.Description, macAddress);

                    itemIndex = this.comboBoxTargetNetworkCard.Items.Add(key);
                    this.targetNICList.Add(itemIndex, key);

                    if (this.selectedNIC == key)
                    {
                        this.comboBoxTargetNetworkCard.Text = key;
                    }

                    //Dynamically changing dropdown list width in a combox.
                    itemWidth = 0;

                    //Find the currently selected width
                    if (itemWidth == 0 || (itemWidth < (key.Length * 7)))
                    {
                        itemWidth = key.Length * 7;
                    }

                    //Dynamically changing dropdown list
                    if (itemWidth != 0)
                    {
                        if (this.comboBoxTargetNetworkCard.DropDownWidth < itemWidth)        //If the change is large, you may think not change it.
                            this.comboBoxTargetNetworkCard.DropDownWidth = itemWidth;
                    }
                    #endregion
                }
            }
            else
            {
                log.Debug("[HAClientUI][comboBoxTargetNetworkCard_MouseDown] Failed - GetNICList");
            }
        }


        //OnSelectionChange event handler 
        private void comboBoxTargetNetworkCard_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same up-and-speed check as for the client card, against currentNicList from the last
            // dropdown opened.
            if (this.currentNicList != null
                && this.currentNicList.Count > this.comboBoxTargetNetworkCard.SelectedIndex
                && this.comboBoxTargetNetworkCard.SelectedIndex >= 0)
            {
                if (this.currentNicList[this.comboBoxTargetNetworkCard.SelectedIndex].OperationalStatus != OperationalStatus.Up
                    || this.currentNicList[this.comboBoxTargetNetworkCard.SelectedIndex].Speed <= 0)
                {
                    this.comboBoxTargetNetworkCard.Text = this.selectedNIC;
                    MessageBox.Show(LangManager.TransLanguage(1024));
                    return;
                }
            }

            // A new first target card resets the second card to "None" and clears its address,
            // because the second list leaves out the first card.
            comboBoxTargetNetworkCard2.Text = DEF_NONE;
            textBoxTargetAddress2.Text = "";

            // In standby the first address box is kept, since standby mode fills it from the card
            // through UpdateUIFromNetworkConfig.
            if (!this.radioButtonStandby.Checked)
                textBoxTargetAddress.Text = "";
        }

        //OnDropdown event handler 
        private void comboBoxTargetNetworkCard2_MouseDown(object sender, MouseEventArgs e)
        {
            // Rebuilds the second target list with "None" at index 0 and without the card now
            // chosen as first target.
            this.selectedNIC = this.comboBoxTargetNetworkCard2.Text;

            if (this.currentNicList != null)
            {
                this.currentNicList.Clear();
            }
            this.currentNicList = null;

            if (NetworkConfigurator.GetNICList(out this.currentNicList) == true)
            {
                int itemIndex = -1;
                int itemWidth = 0;
                this.comboBoxTargetNetworkCard2.Items.Clear();
                // "None" is always item 0 and is shown until the earlier choice is found again in
                // the loop.
                this.comboBoxTargetNetworkCard2.Items.Add(DEF_NONE);
                this.comboBoxTargetNetworkCard2.Text = DEF_NONE;
                this.target2NICList.Clear();
                foreach (NetworkInterface adapter in this.currentNicList)
                {
                    #region Get information for current nic and add list
                    byte[] macBytes = adapter.GetPhysicalAddress().GetAddressBytes();

                    string macAddress = NetworkConfigurator.ConvertBytesToMACString(macBytes);
                    string key = NetworkConfigurator.MakeNICKey(adapter.Description, macAddress);

                    // The first target card is skipped, so the same card cannot be both targets;
                    // from here on combo indexes no longer match currentNicList.
                    if (string.Compare(key, this.comboBoxTargetNetworkCard.Text) != 0)
                    {
                        itemIndex = this.comboBoxTargetNetworkCard2.Items.Add(key);
                        this.target2NICList.Add(itemIndex, key);

                        // The map keys are combo indexes starting at 1, since index 0 is "None"
                        // and has no map entry.
                        if (this.selectedNIC == key)
                        {
                            this.comboBoxTargetNetworkCard2.Text = key;
                        }

                        //Dynamically changing dropdown list width in a combox.
                        itemWidth = 0;

                        //Find the currently selected width
                        if (itemWidth == 0 || (itemWidth < (key.Length * 7)))
                        {
                            itemWidth = key.Length * 7;
                        }

                        //Dynamically changing dropdown list
                        if (itemWidth != 0)
                        {
                            if (this.comboBoxTargetNetworkCard2.DropDownWidth < itemWidth)        //If the change is large, you may think not change it.
                                this.comboBoxTargetNetworkCard2.DropDownWidth = itemWidth;
                        }
                    }
                    #endregion
                }
            }
            else
            {
                log.Debug("[HAClientUI][comboBoxTargetNetworkCard2_MouseDown] Failed - GetNICList");
            }
        }


        //OnSelectionChange event handler 
        private void comboBoxTargetNetworkCard2_SelectedIndexChanged(object sender, EventArgs e)
        {
            //If Target NIC2 is selected
            if (this.currentNicList != null
                && this.currentNicList.Count >= this.comboBoxTargetNetworkCard2.SelectedIndex
                && this.comboBoxTargetNetworkCard2.SelectedIndex >= 1)
            {
                // The list leaves out target 1's card, so the card is found by its key.
                NetworkInterface target2Nic = this.currentNicList.Find(n => NetworkConfigurator.GetNICKey(n) == (string)this.comboBoxTargetNetworkCard2.SelectedItem);
                // A found card that is down or has no speed is refused; the text goes back to the
                // choice from before the dropdown opened.
                if (target2Nic.OperationalStatus != OperationalStatus.Up
                    || target2Nic.Speed <= 0)
                {
                    this.comboBoxTargetNetworkCard2.Text = this.selectedNIC;
                    MessageBox.Show(LangManager.TransLanguage(1024));
                    return;
                }
            }

            // Choosing "None" or being in standby leaves the second address box empty.
            if ((String.Compare(DEF_NONE, comboBoxTargetNetworkCard2.Text) == 0) || this.radioButtonStandby.Checked)
                textBoxTargetAddress2.Text = "";
        }

        //OnDropdown event handler 
        private void comboBoxClientAddress_MouseDown(object sender, MouseEventArgs e)
        {
            // Reloads the addresses of the card shown in the client card combo each time the
            // address list opens.
            this.UpdateComboBoxClientAddress();
        }

        #endregion

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both select buttons reload the addresses of both target cards, not only the one next to
        /// the button.
        /// </summary>
        private void buttonTarget1IPSelect_Click(object sender, EventArgs e)
        {
            this.UpdateUIFromNetworkConfig();
        }

        /// <summary>
        /// Same reload as the first button; see UpdateUIFromNetworkConfig.
        /// </summary>
        private void buttonTarget2IPSelect_Click(object sender, EventArgs e)
        {
            this.UpdateUIFromNetworkConfig();
        }


        #region Function for UI control
        /// <summary>
        /// Returns the NIC key of the selected first target card. When the selected index is not in
        /// targetNICList, for example -1 after the text was set without a rebuild, the configured
        /// TargetNetworkCard1 is returned instead.
        /// </summary>
        private string GetSelectedTargetMac()
        {
            // The combo index is the key of targetNICList, as filled by
            // comboBoxTargetNetworkCard_MouseDown.
            int key = this.comboBoxTargetNetworkCard.SelectedIndex;

            string val;
            string targetMac = "";

            // TryGetValue lets -1 or an index from an older list fall back to the configuration
            // instead of throwing.
            if (this.targetNICList.TryGetValue(key, out val))
            {
                targetMac = val;
            }
            else
            {
                targetMac = _clientConfigHandler.TargetNetworkCard1;
            }

            return targetMac;
        }

        /// <summary>
        /// Same lookup for the second target card. Index 0 ("None") has no map entry, so choosing
        /// "None" also falls back to the configured TargetNetworkCard2.
        /// </summary>
        private string GetSelectedTarget2Mac()
        {
            int key = this.comboBoxTargetNetworkCard2.SelectedIndex;

            string val;
            string target2Mac = "";

            if (this.target2NICList.TryGetValue(key, out val))
            {
                target2Mac = val;
            }
            else
            {
                target2Mac = _clientConfigHandler.TargetNetworkCard2;
            }

            return target2Mac;
        }

        /// <summary>
        /// Writes an Internet shortcut file to the desktop that opens the login page of the web
        /// viewer on the configured server. It returns false, writing nothing, when no server
        /// address is configured.
        /// </summary>
        private bool MakeShortCut()
        {
            //shortcut need have information as IP address on standby
            _clientConfigHandler.LoadConfiguration(false);

            // The configuration is reloaded first, so the address comes from the saved file, not
            // from the text boxes.
            if (string.IsNullOrEmpty(_clientConfigHandler.ServerAddress))
            {
                return false;
            }
             
            // The file name is fixed, so each registration overwrites the earlier shortcut.
            string shortcutPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + @"\HA Web Viewer.url";
            const string url_icon = @"http://www.url.com/icon.ico";
            string webUrl = "http://" + _clientConfigHandler.ServerAddress + ":8888/ha/loginPage";
            // The using block closes the file even when a write throws; the exception itself
            // reaches the caller.
            using (StreamWriter writer = new StreamWriter(shortcutPath))
            {
                writer.WriteLine("[InternetShortcut]");
                writer.WriteLine("URL=" + webUrl);
                writer.WriteLine("IconFile=" + url_icon);
                writer.WriteLine("IconIndex=0");
                writer.Flush();
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Any key hides the password hint; Enter starts registration as if Register had been
        /// clicked.
        /// </summary>
        private void textBoxServerPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // The hint is hidden before the key is checked, so it also goes away on Enter.
            this.labelRequestInputPW.Visible = false;
            if (e.KeyCode == Keys.Return)
            {
                this.buttonRegister_Click(sender, e);
            }
        }

        /// <summary>
        /// Returns whether the server is online by opening a new RedisPublisher to the given Redis
        /// address and port. When CheckServerTimer is set, no new check runs and the last value
        /// stored in IsServerAliveStatus is returned.
        /// </summary>
        public bool IsServerAlive(string clientAddress, string redisAddress, int redisPort, string clientNetworkCardMAC, long timeout)
        {

            try
            {
                // The test values and publisher are only replaced while no timer exists, since
                // OnCheckServerAliveTimer uses publisherForTesting.
                if (this.CheckServerTimer == null)
                {

                    // The arguments are stored in fields so that later checks can reuse them.
                    this.testClientAddress = clientAddress;
                    this.testRedisAddress = redisAddress;
                    this.testRedisPort = redisPort;
                    this.testClientNetworkCardMAC = clientNetworkCardMAC;
                    this.testTimeout = timeout;

                    try
                    {
                        // RedisPublisher 새로 생성, 상태 확인 resource 생성
                        if (this.publisherForTesting != null)
                        {
                            // The earlier test publisher is stopped before a new one is made, so
                            // only one is held at a time.
                            this.publisherForTesting.Stop();
                            this.publisherForTesting = null;
                        }

                        // The third argument is null here as in CheckServerConnection; its meaning
                        // lies in RedisPublisher.
                        this.publisherForTesting = new RedisPublisher(this.testRedisAddress, this.testRedisPort, null);
                        this.publisherForTesting.Start();

                        // OnCheckServerAliveTimer also writes this status. If an exception is
                        // thrown, the server is reported offline.
                        IsServerAliveStatus = this.publisherForTesting.IsServerOnline();
                    }
                    catch (Exception ex)
                    {
                        IsServerAliveStatus = false;
                        this.log.Error(string.Format("[HAClient] CanStart : Exception - {0} \n {1}", ex.Message, ex.StackTrace));
                    }
                }
            }
            catch (Exception)
            {
                this.log.Debug("[HAClient] Server Connection Check Timer Start Error!!!!");
            }

            // The result is logged and returned from the shared status, so a caught exception
            // returns false.
            this.log.Debug(string.Format("[HAClient] CanStart : Check Server Connection...{0}", this.IsServerAliveStatus));
            return IsServerAliveStatus;
        }


        /// <summary>
        /// Timer callback that refreshes IsServerAliveStatus from the test publisher. An exception
        /// is logged and the last status is left unchanged.
        /// </summary>
        private void OnCheckServerAliveTimer(object obj)
        {
            try
            {
                // Uses the publisher made by IsServerAlive; the callback creates none of its own.
                IsServerAliveStatus = this.publisherForTesting.IsServerOnline();
            }
            catch (Exception ex)
            {
                this.log.Error(string.Format("[HAClient] CanStart : Exception - {0} \n {1}", ex.Message, ex.StackTrace));
            }
        }


        /// <summary>
        /// Checks that the server answers a CHECK_CLIENT_ALIVE_REQ from this client over Redis. A
        /// timeout of zero or less means one try; a positive timeout means retrying about once a
        /// second until it runs out. The publisher is always stopped before returning.
        /// </summary>
        public bool CheckServerConnection(string clientAddress, string redisAddress, int redisPort, string clientNetworkCardMAC, long timeout)
        {
            RedisPublisher publisher = null;
            // Default retry limit in seconds; it also serves as the lower bound for a positive
            // timeout.
            int timeoutSecond = HAUtility.HAEnvironment.HA_START_TIMEOUT;
            bool retryUntilTimeout = true;


            try
            {
                // A timeout of zero or below turns off retrying, as IsServerAlive callers pass -1
                // for a single check.
                if (timeout <= 0)
                {
                    retryUntilTimeout = false;
                }
                else
                {
                    retryUntilTimeout = true;
                    if (timeout > 0)
                    {
                        // Values above int.MaxValue are capped so the cast cannot overflow, and
                        // values below HA_START_TIMEOUT are raised to it. A timeout smaller than
                        // that default therefore still waits the default time.
                        if (timeout > int.MaxValue)
                            timeoutSecond = int.MaxValue;
                        else if (timeout < HAUtility.HAEnvironment.HA_START_TIMEOUT)
                            timeoutSecond = HAUtility.HAEnvironment.HA_START_TIMEOUT;
                        else
                            timeoutSecond = (int)timeout;
                    }
                    else
                    {
                        timeoutSecond = HAUtility.HAEnvironment.HA_START_TIMEOUT;
                    }
                }

                // A new publisher is made for each call and released in finally.
                publisher = new RedisPublisher(redisAddress, redisPort, null);
                publisher.Start();
                // In retry mode each failed check sleeps 1 s and counts one retry.
                if (retryUntilTimeout)
                {
                    int retryCount = 0;
                    // The request carries the client address, Redis address and client card MAC on
                    // the CLIENT_TO_SERVER channel.
                    while (publisher.IsServerAlive<REDIS_MESSAGE>(REDIS_CHANNEL.CLIENT_TO_SERVER, new REDIS_MESSAGE(clientAddress, null, null, REDIS_MESSAGE_TYPE.CHECK_CLIENT_ALIVE_REQ, clientAddress, redisAddress, clientNetworkCardMAC, null)) == false)
                    {
                        retryCount++;
                        this.log.Debug(string.Format("[HAClient] CanStart : Check Server Connection...Retry Count({0})", retryCount));
                        Thread.Sleep(1000);
                        // Failure comes once retryCount exceeds timeoutSecond. With timeoutSecond
                        // 30 the 31st failed check returns false, after about 31 s of sleeping
                        // plus the time the checks take.
                        if (retryCount > timeoutSecond)
                        {
                            this.log.Error("[HAClient] CanStart : Server Connection timeout");
                            // The publisher is stopped and set to null here, so the finally block
                            // does not stop it a second time.
                            publisher.Stop();
                            publisher = null;
                            return false;
                        }
                    }
                }
                else
                {
                    // Single try: the server's first answer is the result, and finally still stops
                    // the publisher.
                    return publisher.IsServerAlive<REDIS_MESSAGE>(REDIS_CHANNEL.CLIENT_TO_SERVER, new REDIS_MESSAGE(clientAddress, null, null, REDIS_MESSAGE_TYPE.CHECK_CLIENT_ALIVE_REQ, clientAddress, redisAddress, clientNetworkCardMAC, null));

                }
                // Reached only after a check in the loop succeeded.
                return true;
            }
            catch (Exception ex)
            {
                this.log.Error(string.Format("[RedisMessageHandler] CanStart : Exception - {0} \n {1}", ex.Message, ex.StackTrace));
                return false;
            }
            finally
            {
                // Runs on every return path, including exceptions, except where the timeout branch
                // already cleared the publisher.
                if (publisher != null)
                {
                    publisher.Stop();
                    publisher = null;
                }
            }
        }

        /// <summary>
        /// Clicking the title shows or hides the experiment group box.
        /// </summary>
        private void labelHATitle2_Click(object sender, EventArgs e)
        {
            if (groupBox_Experiment.Visible == false)
            {
                groupBox_Experiment.Visible = true;
            }
            else
            {
                groupBox_Experiment.Visible = false;
            }
        }

        /// <summary>
        /// Single toggle button: from DISABLE it applies the settings and registers; from any other
        /// state it unregisters.
        /// </summary>
        private void buttonStatus_Click(object sender, EventArgs e)
        {
            // Enabling applies the settings first and stops without registering if Apply returns
            // any code other than OK. Every other state leads to unregistering.
            if (clientStatus.State == HAClientState.DISABLE)
            {
                ERROR_CODE err = this.Apply(true, true);
                if (err != ERROR_CODE.OK)
                {
                    this.DisplayMessage($"{this.clientStatus.State} : {LangManager.TransLanguage((int)err)}");
                    return;
                }
                this.buttonRegister_Click(sender, e);
            }
            else
            {
                this.buttonUnregister_Click(sender, e);
            }
        }

        /// <summary>
        /// Shows a hint for what a click would do. There is no hint while the wait cursor is on or
        /// while ENABLING; in any state other than the four named here the text stays as it is.
        /// </summary>
        private void buttonStatus_MouseEnter(object sender, EventArgs e)
        {
            // The outer if has no braces, so the whole if/else-if below is its body.
            if (this.buttonStatus.Cursor != Cursors.WaitCursor
                && this.clientStatus.State != HAClientState.ENABLING)
                
                if (this.clientStatus.State == HAClientState.ENABLE
                    || this.clientStatus.State == HAClientState.ACTIVE
                    || this.clientStatus.State == HAClientState.STANDBY)
                {
                    this.buttonStatus.Text = "Click to DISABLE";
                    this.buttonStatus.FlatAppearance.BorderColor = System.Drawing.Color.OrangeRed;
                    this.labelForStart.Text = "Click to disable to stop SR Agent";
                    this.labelForStart.ForeColor = System.Drawing.Color.Red;
                }
                else if (this.clientStatus.State == HAClientState.DISABLE)
                {
                    // Only DISABLE offers enabling, matching buttonStatus_Click, which registers
                    // only from DISABLE.
                    this.buttonStatus.Text = "Click to ENABLE";
                    this.buttonStatus.FlatAppearance.BorderColor = System.Drawing.Color.OrangeRed;
                    this.labelForStart.Text = "Click to enable for starting SR Agent";
                    this.labelForStart.ForeColor = System.Drawing.Color.Red;
                }
        }

        /// <summary>
        /// Puts back the state text from labelStatus and the neutral border and caption, undoing
        /// MouseEnter.
        /// </summary>
        private void buttonStatus_MouseLeave(object sender, EventArgs e)
        {
            // labelStatus holds the current state text, so the button shows it again after the
            // hover hint.
            this.buttonStatus.Text = labelStatus.Text;
            this.buttonStatus.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.labelForStart.Text = "Control button for the SR agent";
            this.labelForStart.ForeColor = System.Drawing.Color.DarkGray;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dataGridViewIPTable_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void dataGridViewIPTable_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
           

        }

        /// <summary>
        /// Handles clicks on the IP grid. It reads positions 0, 1, 2 and 5 of SelectedCells as
        /// card, address, action and status, and acts on the "Add IP", "Check" and "Refresh"
        /// entries.
        /// </summary>
        private void dataGridViewIPTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A port that is no number fails the connection check.
            int serverPort;

            // Nothing is selected, so there is no row to read.
            if (dataGridViewIPTable.SelectedCells.Count == 0)
            {
                return;
            }

            // A read-only grid comes from UIControlSettings(false). Adding and refreshing are
            // refused then, but a connection check still runs.
            if (dataGridViewIPTable.ReadOnly == true)
            {
                // The column index must also be 2, so clicks elsewhere in a row with such an
                // action do nothing.
                if (((string)dataGridViewIPTable.SelectedCells[2].Value == "Add" || (string)dataGridViewIPTable.SelectedCells[2].Value == "Refresh") && e.ColumnIndex == 2)
                {
                    MessageBox.Show("You can use in DISABLE status.", "NOT AVAILABLE", MessageBoxButtons.OK);
                    return;
                }
                else if ((string)dataGridViewIPTable.SelectedCells[2].Value == "Check" && e.ColumnIndex == 2)
                {
                    // With a port that parses, IsServerAlive gets timeout -1, giving one check.
                    // The status cell gets the result with the local time as HH:mm:ss.
                    if (int.TryParse(this.textBoxServerPort.Text, out serverPort) && IsServerAlive(this.comboBoxClientAddress.Text, this.textBoxServerAddress.Text, serverPort, _clientConfigHandler.ClientNetworkCardMAC, -1) == true)
                    {
                        dataGridViewIPTable.SelectedCells[5].Value = "Connection OK (" + DateTime.Now.ToString("HH:mm:ss") + ")";
                        return;
                    }
                    else
                    {
                        dataGridViewIPTable.SelectedCells[5].Value = "Connection Failed (" + DateTime.Now.ToString("HH:mm:ss") + ")";
                    }

                    return;
                }

                return;
            }

            // "Add IP" in column 1 loads the addresses of that row's card into the target fields,
            // but only in active mode.
            if ((string)dataGridViewIPTable.SelectedCells[1].Value == "Add IP" && e.ColumnIndex == 1)
            {

                // In active mode the row's card becomes the first target card when it is not
                // already.
                if (radioButtonActive.Checked == true)
                {
                    int i = 0;

                    // nic 선택이후 add ip 가 추가 되기때문에. 
                    // 기존에 정보를 build 해야함.
                    if ((string)dataGridViewIPTable.SelectedCells[0].Tag != this.comboBoxTargetNetworkCard.Text)
                    {
                        // Switching cards clears every target tick and the first target address
                        // before the row's card is selected.
                        for (i = 0; i < dataGridViewIPTable.Rows.Count; i++)
                        {
                            dataGridViewIPTable[4, i].Value = false;
                        }
                        this.textBoxTargetAddress.Text = "";
                        // The card is found by its exact key in the Tag of column 0, starting at
                        // item 0; a key not in the list gives -1.
                        this.comboBoxTargetNetworkCard.SelectedIndex = this.comboBoxTargetNetworkCard.FindStringExact((string)dataGridViewIPTable.SelectedCells[0].Tag, 0);
                    }
                    // The select handler calls UpdateUIFromNetworkConfig, which fills both target
                    // address boxes from the selected cards.
                    buttonTarget1IPSelect_Click(sender, e);

                    dataGridViewIPTable.SelectedCells[2].ToolTipText = "";
                    dataGridViewIPTable.SelectedCells[2].ErrorText = "";
                }
                else if (radioButtonActive.Checked == false)
                {
                    // Outside active mode the refusal is shown as a tooltip and error mark on the
                    // action cell, with no change to the targets.
                    dataGridViewIPTable.SelectedCells[2].ToolTipText = "You can add new IP address in this NIC, on ACTIVE status";
                    dataGridViewIPTable.SelectedCells[2].ErrorText = "You can add new IP address in this NIC, on ACTIVE status";
                }
            }

            // In an editable grid the same single connection check runs, with the same status
            // texts.
            if ((string)dataGridViewIPTable.SelectedCells[2].Value == "Check" && e.ColumnIndex == 2)
            {
                if (int.TryParse(this.textBoxServerPort.Text, out serverPort) && IsServerAlive(this.comboBoxClientAddress.Text, this.textBoxServerAddress.Text, serverPort, _clientConfigHandler.ClientNetworkCardMAC, -1) == true)
                {
                    dataGridViewIPTable.SelectedCells[5].Value = "Connection OK ("+ DateTime.Now.ToString("HH:mm:ss") + ")";
                    return;
                }
                else
                {
                    dataGridViewIPTable.SelectedCells[5].Value = "Connection Failed (" + DateTime.Now.ToString("HH:mm:ss") + ")";
                }
            }

            // Refresh in the action column rebuilds the client address rows of the grid.
            if ((string)dataGridViewIPTable.SelectedCells[2].Value == "Refresh" && e.ColumnIndex == 2)
            {
                this.UpdateDataGridClientAddress();
            }

        }

        #region Members of the panel
        /// <summary>
        /// Text of item 0 in the second target list, meaning no second card.
        /// </summary>
        private const string DEF_NONE = "None";

        /// <summary>
        /// Client configuration; it supplies every saved value shown on the form and the fallback
        /// target cards.
        /// </summary>
        private ClientConfigurations _clientConfigHandler;
        private RecoveryConfigurationHandler _recoveryConfigHandler;
        /// <summary>
        /// Pipe link to the service, used for registration, unregistration and recovery requests.
        /// </summary>
        private PipeHandler pipeHandler;
        private HAServiceChecker _HAServiceChecker;
        /// <summary>
        /// Held only while a login runs in buttonRegister_Click; null between logins.
        /// </summary>
        private Form haLoginForm;

        /// <summary>
        /// While set, IsServerAlive makes no new check and returns the status kept by
        /// OnCheckServerAliveTimer.
        /// </summary>
        private System.Threading.Timer CheckServerTimer;
        /// <summary>
        /// Test publisher shared between IsServerAlive and OnCheckServerAliveTimer.
        /// </summary>
        private RedisPublisher publisherForTesting;
        private int testRedisPort;
        private bool isServerAlive;

        /// <summary>
        /// Adapter list from the dropdown opened last; all card dropdowns and selection handlers
        /// share it.
        /// </summary>
        private List<NetworkInterface> currentNicList;
        /// <summary>
        /// Address and subnet lists of the two target cards, filled by UpdateUIFromNetworkConfig
        /// and cleared when switching to standby.
        /// </summary>
        private IPSubnetList targetNic1IPSubnetList = new IPSubnetList();
        private IPSubnetList targetNic2IPSubnetList = new IPSubnetList();

        /// <summary>
        /// Unlocks the settings.
        /// </summary>
        private void UIControlLogout()
        {
            UIControlSettings(true);
        }

        /// <summary>
        /// Locks the settings while waiting on the service.
        /// </summary>
        private void UIControlWaiting()
        {
            UIControlSettings(false);
        }

        /// <summary>
        /// Unlocks or locks the settings with Register and Apply; Unregister is off either way, and
        /// textBoxTargetAddress2 stays disabled.
        /// </summary>
        private void UIControlSettings(bool enabled)
        {
            // The call is passed to the UI thread with the same argument and the rest runs there.
            if (this.radioButtonActive.InvokeRequired)
            {
                this.radioButtonActive.Invoke(new MethodInvoker(delegate { UIControlSettings(enabled); }));
                return;
            }
            this.radioButtonActive.Enabled = enabled;
            this.radioButtonStandby.Enabled = enabled;
            this.comboBoxClientNetworkCard.Enabled = enabled;
            this.comboBoxClientAddress.Enabled = enabled;
            // Locking the grid is what makes dataGridViewIPTable_CellContentClick refuse Add and
            // Refresh.
            this.dataGridViewIPTable.ReadOnly = !enabled;
            this.textBoxServerAddress.Enabled = enabled;
            this.textBoxServerPort.Enabled = enabled;
            this.textBoxServerPassword.Enabled = enabled;
            this.comboBoxTargetNetworkCard.Enabled = enabled;
            this.textBoxTargetAddress.Enabled = enabled;
            this.comboBoxTargetNetworkCard2.Enabled = enabled;
            // These two stay off for both true and false, as the summary says.
            this.textBoxTargetAddress2.Enabled = false;
            this.buttonRegister.Enabled = enabled;
            this.buttonUnregister.Enabled = false;
            this.buttonApply.Enabled = enabled;
        }

        /// <summary>
        /// Fills the settings from the client configuration. The card lists are rebuilt as their
        /// dropdowns do, so that each configured card is selected in its list.
        /// </summary>
        public void UpdateUIFromConfigFile()
        {
            // May be called off the UI thread, so the method re-invokes itself on it.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateUIFromConfigFile));
                return;
            }
            // The two radio buttons are set as a pair from the one IsActive flag.
            this.radioButtonActive.Checked = _clientConfigHandler.IsActive;
            this.radioButtonStandby.Checked = !_clientConfigHandler.IsActive;

            // The text is set before the dropdown handler runs, because the handler keeps the
            // current text and selects it again after rebuilding the list.
            this.comboBoxClientNetworkCard.Text = _clientConfigHandler.ClientNetworkCard;
            // The handler ignores its arguments, so this and null are enough.
            comboBoxClientNetworkCard_MouseDown(this, null);
            this.UpdateComboBoxClientAddress();
            // The address is set after the list is refilled, because UpdateComboBoxClientAddress
            // clears the items first.
            this.comboBoxClientAddress.Text = _clientConfigHandler.ClientAddress;

            this.textBoxServerAddress.Text = _clientConfigHandler.ServerAddress;
            this.textBoxServerPort.Text = _clientConfigHandler.ServerPort.ToString();

            // Same order for the target cards: text first, then rebuild, so the configured card
            // stays selected.
            this.comboBoxTargetNetworkCard.Text = _clientConfigHandler.TargetNetworkCard1;
            comboBoxTargetNetworkCard_MouseDown(this, null);
            // An empty second card is shown as "None", the first item of that list.
            this.comboBoxTargetNetworkCard2.Text = string.IsNullOrEmpty(_clientConfigHandler.TargetNetworkCard2) ? DEF_NONE : _clientConfigHandler.TargetNetworkCard2;
            comboBoxTargetNetworkCard2_MouseDown(this, null);
            this.textBoxTargetAddress.Text = _clientConfigHandler.TargetAddress1;
            this.textBoxTargetAddress2.Text = _clientConfigHandler.TargetAddress2;
            // Subnets come straight from the configuration, not from the cards.
            this.targetNic1Subnet = _clientConfigHandler.TargetSubnet1;
            this.targetNic2Subnet = _clientConfigHandler.TargetSubnet2;

            // The grid is built last, once the configuration has set the client and target values
            // that its ticks compare against.
            this.UpdateDataGridClientAddress();
        }

        /// <summary>
        /// One row per IPv4 address of each card, then one "Add IP" row per card. The card's key is
        /// in the Tag of the first cell.
        /// </summary>
        private void UpdateDataGridClientAddress()
        {
            // Rows are cleared first, so a failed adapter read leaves an empty grid.
            this.dataGridViewIPTable.Rows.Clear();

            List<NetworkInterface> nicList;
            if (NetworkConfigurator.GetNICList(out nicList) == false)
            {
                log.Debug("[HAClientUI][UpdateDataGridClientAddress] Failed - GetNICList");
                return;
            }
            // Both target address strings are joined and split on each character of
            // DELIMITER_IP_ADDRESS, so an address in either one counts as a target.
            string[] targetAddresses = (_clientConfigHandler.TargetAddress1 + HAEnvironment.DELIMITER_IP_ADDRESS + _clientConfigHandler.TargetAddress2).Split(HAEnvironment.DELIMITER_IP_ADDRESS.ToCharArray());
            foreach (NetworkInterface adapter in nicList)
            {
                string key = NetworkConfigurator.GetNICKey(adapter);
                foreach (KeyValuePair<string, string> address in NetworkConfigurator.GetIPv4SubnetList(adapter))
                {
                    // The client tick is set when the address equals the configured client
                    // address, and the target tick when the address is in targetAddresses.
                    int row = this.dataGridViewIPTable.Rows.Add(adapter.Description, address.Key, "Check", address.Key == _clientConfigHandler.ClientAddress, Array.IndexOf(targetAddresses, address.Key) >= 0, "");
                    this.dataGridViewIPTable[0, row].Tag = key;
                }
                // The per-card row has "-" in the action column; radioButtonStandby_Click turns it
                // into "Refresh".
                int addRow = this.dataGridViewIPTable.Rows.Add(adapter.Description, "Add IP", "-", false, false, "");
                this.dataGridViewIPTable[0, addRow].Tag = key;
            }
        }

        /// <summary>
        /// Fills the address list with the IPv4 addresses of the card whose key is in the client
        /// card combo text.
        /// </summary>
        private void UpdateComboBoxClientAddress()
        {
            this.comboBoxClientAddress.Items.Clear();
            // The text is passed as a card key; the addresses are the keys of the returned list.
            foreach (KeyValuePair<string, string> address in NetworkConfigurator.GetIPv4SubnetList(this.comboBoxClientNetworkCard.Text))
            {
                this.comboBoxClientAddress.Items.Add(address.Key);
            }
        }

        /// <summary>
        /// Reads the addresses of both selected target cards and shows them joined in the address
        /// boxes; the subnets are kept in targetNic1Subnet and targetNic2Subnet.
        /// </summary>
        private void UpdateUIFromNetworkConfig()
        {
            // GetSelectedTargetMac may return the configured card when nothing is selected, so the
            // configured card's addresses are shown then.
            this.targetNic1IPSubnetList = NetworkConfigurator.GetIPv4SubnetList(GetSelectedTargetMac());
            this.textBoxTargetAddress.Text = this.targetNic1IPSubnetList.ToIPString();
            this.targetNic1Subnet = this.targetNic1IPSubnetList.ToSubnetString();

            // The second card is read even when "None" is chosen, through the configured
            // TargetNetworkCard2 fallback.
            this.targetNic2IPSubnetList = NetworkConfigurator.GetIPv4SubnetList(GetSelectedTarget2Mac());
            this.textBoxTargetAddress2.Text = this.targetNic2IPSubnetList.ToIPString();
            this.targetNic2Subnet = this.targetNic2IPSubnetList.ToSubnetString();
        }

        /// <summary>
        /// Lists the services of HATargetServiceList.ini: "name=1" is checked, "name=0" is not.
        /// </summary>
        private void InitTargetServicePage()
        {
            // The list is cleared first, so a failed read leaves it empty or filled up to the
            // failing entry.
            this.checkedListBoxTargetService.Items.Clear();
            try
            {
                foreach (KeyValuePair<string, string> service in KeyValueFile.Read(configTargetListPath))
                {
                    // Any value other than "1" leaves the service unchecked.
                    this.checkedListBoxTargetService.Items.Add(service.Key, service.Value == "1");
                }
            }
            catch (Exception ex)
            {
                // Read errors are only logged, so the page still opens.
                log.Error(string.Format("[HAClient] InitTargetServicePage : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Sets the translated title of the target service tab.
        /// </summary>
        private void LoadLanguageTargetServicePage()
        {
            this.TargetServicePage.Text = LangManager.TransLanguage(LANG_CODE.TARGET_SERVICE);
        }

        /// <summary>
        /// Lists each recovery setting as "key = value".
        /// </summary>
        private void InitDataRecovery()
        {
            this.listBoxRecoveryConfiguration.Items.Clear();
            foreach (KeyValuePair<string, string> setting in _recoveryConfigHandler.Settings)
            {
                this.listBoxRecoveryConfiguration.Items.Add(setting.Key + " = " + setting.Value);
            }
        }

        /// <summary>
        /// Sets the translated texts of the data recovery tab.
        /// </summary>
        private void LoadLanguageTabPageDataRecovery()
        {
            this.DataRecoveryPage.Text = LangManager.TransLanguage(LANG_CODE.DATA_RECOVERY);
            this.labelRecoveryConfiguration.Text = LangManager.TransLanguage(LANG_CODE.RECOVERY_CONFIGURATION);
            this.labelTargetFileInfo.Text = LangManager.TransLanguage(LANG_CODE.TARGET_FILE_INFO);
            this.labelRecoveryStatus.Text = LangManager.TransLanguage(LANG_CODE.RECOVERY_STATUS);
            this.buttonRecoveryRetry.Text = LangManager.TransLanguage(LANG_CODE.RETRY);
            this.buttonRecoveryCancel.Text = LangManager.TransLanguage(LANG_CODE.CANCEL);
        }

        /// <summary>
        /// Lists the target files that the service reports, separated by '|'.
        /// </summary>
        public void ShowTargetFileInfo(string fileList)
        {
            // Called from outside the UI thread as well, so it re-invokes itself on it.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { ShowTargetFileInfo(fileList); }));
                return;
            }
            this.listBoxTargetFileInfo.Items.Clear();
            // Empty parts are dropped; "a||b|" gives the two items "a" and "b", and an empty
            // string gives an empty list.
            this.listBoxTargetFileInfo.Items.AddRange(fileList.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Shows the recovery message, on the UI thread.
        /// </summary>
        public void ShowRecFileRecoveryMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { ShowRecFileRecoveryMessage(message); }));
                return;
            }
            this.labelRecoveryMessage.Text = message;
        }

        /// <summary>
        /// Asks the service over the pipe to retry the recovery; the result is not checked.
        /// </summary>
        private void buttonRecoveryRetry_Click(object sender, EventArgs e)
        {
            this.pipeHandler.RequestRecFileRecoveryTranslationRetry();
        }

        /// <summary>
        /// Asks the service over the pipe to cancel the recovery; the result is not checked.
        /// </summary>
        private void buttonRecoveryCancel_Click(object sender, EventArgs e)
        {
            this.pipeHandler.RequestRecFileRecoveryTranslationCancel();
        }

        /// <summary>
        /// Shows the home path, the target service list path and the recording server path.
        /// </summary>
        private void InitPropertyPage()
        {
            this.textBoxHomePath.Text = HAEnvironment.HA_HOME_PATH;
            this.textBoxTargetServiceListPath.Text = this.configTargetListPath;
            this.textBoxRecordingServerPath.Text = this.strRSPath;
        }

        /// <summary>
        /// Sets the translated texts of the property tab.
        /// </summary>
        private void LoadLanguagePropertyPage()
        {
            this.PropertyPage.Text = LangManager.TransLanguage(LANG_CODE.PROPERTY);
            this.labelHomePath.Text = LangManager.TransLanguage(LANG_CODE.HOME_PATH);
            this.labelTargetServiceListPath.Text = LangManager.TransLanguage(LANG_CODE.TARGET_SERVICE_LIST_PATH);
            this.labelRecordingServerPath.Text = LangManager.TransLanguage(LANG_CODE.RECORDING_SERVER_PATH);
        }

        /// <summary>
        /// Shows the product version of the application.
        /// </summary>
        private void InitVersionView()
        {
            this.labelVersion.Text = Application.ProductVersion;
        }

        /// <summary>
        /// The version title and its tab title use the same text.
        /// </summary>
        private void LoadLanguageVersionView()
        {
            this.VersionPage.Text = LangManager.TransLanguage(LANG_CODE.VERSION);
            this.labelVersionTitle.Text = LangManager.TransLanguage(LANG_CODE.VERSION);
        }
        #endregion
    }
}
