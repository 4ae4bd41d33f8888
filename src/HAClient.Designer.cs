namespace HAClientUi
{
    partial class HAClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHATitle2 = new System.Windows.Forms.Label();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.buttonExpand = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelForStart = new System.Windows.Forms.Label();
            this.groupBox_Experiment = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.ClientTab = new System.Windows.Forms.TabControl();
            this.SetupPage = new System.Windows.Forms.TabPage();
            this.labelClientMode = new System.Windows.Forms.Label();
            this.groupBoxClientMode = new System.Windows.Forms.GroupBox();
            this.radioButtonActive = new System.Windows.Forms.RadioButton();
            this.radioButtonStandby = new System.Windows.Forms.RadioButton();
            this.labelClientSetting = new System.Windows.Forms.Label();
            this.labelClientNetworkCard = new System.Windows.Forms.Label();
            this.comboBoxClientNetworkCard = new System.Windows.Forms.ComboBox();
            this.labelClientAddress = new System.Windows.Forms.Label();
            this.comboBoxClientAddress = new System.Windows.Forms.ComboBox();
            this.comboBoxTargetNetworkCard = new System.Windows.Forms.ComboBox();
            this.textBoxTargetAddress = new System.Windows.Forms.TextBox();
            this.buttonTarget1IPSelect = new System.Windows.Forms.Button();
            this.comboBoxTargetNetworkCard2 = new System.Windows.Forms.ComboBox();
            this.textBoxTargetAddress2 = new System.Windows.Forms.TextBox();
            this.buttonTarget2IPSelect = new System.Windows.Forms.Button();
            this.labelServerSetting = new System.Windows.Forms.Label();
            this.labelServerAddress = new System.Windows.Forms.Label();
            this.textBoxServerAddress = new System.Windows.Forms.TextBox();
            this.labelServerPort = new System.Windows.Forms.Label();
            this.textBoxServerPort = new System.Windows.Forms.TextBox();
            this.labelServerPassword = new System.Windows.Forms.Label();
            this.textBoxServerPassword = new System.Windows.Forms.TextBox();
            this.labelRequestInputPW = new System.Windows.Forms.Label();
            this.dataGridViewIPTable = new System.Windows.Forms.DataGridView();
            this.NIC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionButton = new System.Windows.Forms.DataGridViewButtonColumn();
            this.RecoveryIP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.VirtualIP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelColorIndex = new System.Windows.Forms.Label();
            this.pictureBoxActive = new System.Windows.Forms.PictureBox();
            this.labelActive = new System.Windows.Forms.Label();
            this.pictureBoxRepair = new System.Windows.Forms.PictureBox();
            this.labelRepair = new System.Windows.Forms.Label();
            this.pictureBoxStandby = new System.Windows.Forms.PictureBox();
            this.labelStandby = new System.Windows.Forms.Label();
            this.pictureBoxFakeActive = new System.Windows.Forms.PictureBox();
            this.labelFakeActive = new System.Windows.Forms.Label();
            this.TargetServicePage = new System.Windows.Forms.TabPage();
            this.checkedListBoxTargetService = new System.Windows.Forms.CheckedListBox();
            this.DataRecoveryPage = new System.Windows.Forms.TabPage();
            this.labelRecoveryConfiguration = new System.Windows.Forms.Label();
            this.listBoxRecoveryConfiguration = new System.Windows.Forms.ListBox();
            this.labelTargetFileInfo = new System.Windows.Forms.Label();
            this.listBoxTargetFileInfo = new System.Windows.Forms.ListBox();
            this.labelRecoveryStatus = new System.Windows.Forms.Label();
            this.labelRecoveryMessage = new System.Windows.Forms.Label();
            this.buttonRecoveryRetry = new System.Windows.Forms.Button();
            this.buttonRecoveryCancel = new System.Windows.Forms.Button();
            this.PropertyPage = new System.Windows.Forms.TabPage();
            this.labelHomePath = new System.Windows.Forms.Label();
            this.textBoxHomePath = new System.Windows.Forms.TextBox();
            this.labelTargetServiceListPath = new System.Windows.Forms.Label();
            this.textBoxTargetServiceListPath = new System.Windows.Forms.TextBox();
            this.labelRecordingServerPath = new System.Windows.Forms.Label();
            this.textBoxRecordingServerPath = new System.Windows.Forms.TextBox();
            this.VersionPage = new System.Windows.Forms.TabPage();
            this.labelVersionTitle = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.buttonUnregister = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBox_Experiment.SuspendLayout();
            this.ClientTab.SuspendLayout();
            this.SetupPage.SuspendLayout();
            this.groupBoxClientMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIPTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRepair)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStandby)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFakeActive)).BeginInit();
            this.TargetServicePage.SuspendLayout();
            this.DataRecoveryPage.SuspendLayout();
            this.PropertyPage.SuspendLayout();
            this.VersionPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHATitle2
            // 
            this.labelHATitle2.AutoSize = true;
            this.labelHATitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labelHATitle2.Location = new System.Drawing.Point(12, 9);
            this.labelHATitle2.Name = "labelHATitle2";
            this.labelHATitle2.Text = "HA Client";
            this.labelHATitle2.Click += new System.EventHandler(this.labelHATitle2_Click);
            // 
            // buttonStatus
            // 
            this.buttonStatus.BackColor = System.Drawing.Color.DarkGray;
            this.buttonStatus.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.buttonStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.buttonStatus.Location = new System.Drawing.Point(12, 40);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(360, 48);
            this.buttonStatus.UseVisualStyleBackColor = false;
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            this.buttonStatus.MouseEnter += new System.EventHandler(this.buttonStatus_MouseEnter);
            this.buttonStatus.MouseLeave += new System.EventHandler(this.buttonStatus_MouseLeave);
            // 
            // buttonExpand
            // 
            this.buttonExpand.Location = new System.Drawing.Point(378, 40);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(30, 48);
            this.buttonExpand.Text = "...";
            this.buttonExpand.Visible = false;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 94);
            this.labelStatus.Name = "labelStatus";
            // 
            // labelForStart
            // 
            this.labelForStart.AutoSize = true;
            this.labelForStart.ForeColor = System.Drawing.Color.DarkGray;
            this.labelForStart.Location = new System.Drawing.Point(12, 112);
            this.labelForStart.Name = "labelForStart";
            this.labelForStart.Text = "Control button for the SR agent";
            // 
            // groupBox_Experiment
            // 
            this.groupBox_Experiment.Controls.Add(this.checkBox1);
            this.groupBox_Experiment.Location = new System.Drawing.Point(450, 9);
            this.groupBox_Experiment.Name = "groupBox_Experiment";
            this.groupBox_Experiment.Size = new System.Drawing.Size(298, 60);
            this.groupBox_Experiment.Text = "Experiment";
            this.groupBox_Experiment.Visible = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(10, 25);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ClientTab
            // 
            this.ClientTab.Controls.Add(this.SetupPage);
            this.ClientTab.Controls.Add(this.TargetServicePage);
            this.ClientTab.Controls.Add(this.DataRecoveryPage);
            this.ClientTab.Controls.Add(this.PropertyPage);
            this.ClientTab.Controls.Add(this.VersionPage);
            this.ClientTab.Location = new System.Drawing.Point(12, 134);
            this.ClientTab.Name = "ClientTab";
            this.ClientTab.SelectedIndex = 0;
            this.ClientTab.Size = new System.Drawing.Size(736, 440);
            // 
            // SetupPage
            // 
            this.SetupPage.Controls.Add(this.labelClientMode);
            this.SetupPage.Controls.Add(this.groupBoxClientMode);
            this.SetupPage.Controls.Add(this.labelClientSetting);
            this.SetupPage.Controls.Add(this.labelClientNetworkCard);
            this.SetupPage.Controls.Add(this.comboBoxClientNetworkCard);
            this.SetupPage.Controls.Add(this.labelClientAddress);
            this.SetupPage.Controls.Add(this.comboBoxClientAddress);
            this.SetupPage.Controls.Add(this.comboBoxTargetNetworkCard);
            this.SetupPage.Controls.Add(this.textBoxTargetAddress);
            this.SetupPage.Controls.Add(this.buttonTarget1IPSelect);
            this.SetupPage.Controls.Add(this.comboBoxTargetNetworkCard2);
            this.SetupPage.Controls.Add(this.textBoxTargetAddress2);
            this.SetupPage.Controls.Add(this.buttonTarget2IPSelect);
            this.SetupPage.Controls.Add(this.labelServerSetting);
            this.SetupPage.Controls.Add(this.labelServerAddress);
            this.SetupPage.Controls.Add(this.textBoxServerAddress);
            this.SetupPage.Controls.Add(this.labelServerPort);
            this.SetupPage.Controls.Add(this.textBoxServerPort);
            this.SetupPage.Controls.Add(this.labelServerPassword);
            this.SetupPage.Controls.Add(this.textBoxServerPassword);
            this.SetupPage.Controls.Add(this.labelRequestInputPW);
            this.SetupPage.Controls.Add(this.dataGridViewIPTable);
            this.SetupPage.Controls.Add(this.labelColorIndex);
            this.SetupPage.Controls.Add(this.pictureBoxActive);
            this.SetupPage.Controls.Add(this.labelActive);
            this.SetupPage.Controls.Add(this.pictureBoxRepair);
            this.SetupPage.Controls.Add(this.labelRepair);
            this.SetupPage.Controls.Add(this.pictureBoxStandby);
            this.SetupPage.Controls.Add(this.labelStandby);
            this.SetupPage.Controls.Add(this.pictureBoxFakeActive);
            this.SetupPage.Controls.Add(this.labelFakeActive);
            this.SetupPage.Location = new System.Drawing.Point(4, 22);
            this.SetupPage.Name = "SetupPage";
            this.SetupPage.Size = new System.Drawing.Size(728, 414);
            this.SetupPage.UseVisualStyleBackColor = true;
            // 
            // labelClientMode
            // 
            this.labelClientMode.AutoSize = true;
            this.labelClientMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelClientMode.Location = new System.Drawing.Point(8, 6);
            this.labelClientMode.Name = "labelClientMode";
            // 
            // groupBoxClientMode
            // 
            this.groupBoxClientMode.Controls.Add(this.radioButtonActive);
            this.groupBoxClientMode.Controls.Add(this.radioButtonStandby);
            this.groupBoxClientMode.Location = new System.Drawing.Point(8, 24);
            this.groupBoxClientMode.Name = "groupBoxClientMode";
            this.groupBoxClientMode.Size = new System.Drawing.Size(360, 48);
            // 
            // radioButtonActive
            // 
            this.radioButtonActive.AutoSize = true;
            this.radioButtonActive.Checked = true;
            this.radioButtonActive.Location = new System.Drawing.Point(12, 20);
            this.radioButtonActive.Name = "radioButtonActive";
            this.radioButtonActive.TabStop = true;
            this.radioButtonActive.Text = "Active";
            // 
            // radioButtonStandby
            // 
            this.radioButtonStandby.AutoSize = true;
            this.radioButtonStandby.Location = new System.Drawing.Point(140, 20);
            this.radioButtonStandby.Name = "radioButtonStandby";
            this.radioButtonStandby.Text = "Standby";
            this.radioButtonStandby.Click += new System.EventHandler(this.radioButtonStandby_Click);
            // 
            // labelClientSetting
            // 
            this.labelClientSetting.AutoSize = true;
            this.labelClientSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelClientSetting.Location = new System.Drawing.Point(8, 80);
            this.labelClientSetting.Name = "labelClientSetting";
            // 
            // labelClientNetworkCard
            // 
            this.labelClientNetworkCard.AutoSize = true;
            this.labelClientNetworkCard.Location = new System.Drawing.Point(8, 103);
            this.labelClientNetworkCard.Name = "labelClientNetworkCard";
            // 
            // comboBoxClientNetworkCard
            // 
            this.comboBoxClientNetworkCard.Location = new System.Drawing.Point(118, 100);
            this.comboBoxClientNetworkCard.Name = "comboBoxClientNetworkCard";
            this.comboBoxClientNetworkCard.Size = new System.Drawing.Size(250, 21);
            this.comboBoxClientNetworkCard.SelectionChangeCommitted += new System.EventHandler(this.comboBoxClientNetworkCard_SelectionChangeCommitted);
            this.comboBoxClientNetworkCard.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBoxClientNetworkCard_MouseDown);
            // 
            // labelClientAddress
            // 
            this.labelClientAddress.AutoSize = true;
            this.labelClientAddress.Location = new System.Drawing.Point(8, 131);
            this.labelClientAddress.Name = "labelClientAddress";
            // 
            // comboBoxClientAddress
            // 
            this.comboBoxClientAddress.Location = new System.Drawing.Point(118, 128);
            this.comboBoxClientAddress.Name = "comboBoxClientAddress";
            this.comboBoxClientAddress.Size = new System.Drawing.Size(250, 21);
            this.comboBoxClientAddress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBoxClientAddress_MouseDown);
            // 
            // comboBoxTargetNetworkCard
            // 
            this.comboBoxTargetNetworkCard.Location = new System.Drawing.Point(8, 160);
            this.comboBoxTargetNetworkCard.Name = "comboBoxTargetNetworkCard";
            this.comboBoxTargetNetworkCard.Size = new System.Drawing.Size(250, 21);
            this.comboBoxTargetNetworkCard.SelectionChangeCommitted += new System.EventHandler(this.comboBoxTargetNetworkCard_SelectionChangeCommitted);
            this.comboBoxTargetNetworkCard.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBoxTargetNetworkCard_MouseDown);
            // 
            // textBoxTargetAddress
            // 
            this.textBoxTargetAddress.Location = new System.Drawing.Point(264, 160);
            this.textBoxTargetAddress.Name = "textBoxTargetAddress";
            this.textBoxTargetAddress.Size = new System.Drawing.Size(200, 20);
            // 
            // buttonTarget1IPSelect
            // 
            this.buttonTarget1IPSelect.Location = new System.Drawing.Point(470, 158);
            this.buttonTarget1IPSelect.Name = "buttonTarget1IPSelect";
            this.buttonTarget1IPSelect.Size = new System.Drawing.Size(60, 23);
            this.buttonTarget1IPSelect.Text = "IP";
            this.buttonTarget1IPSelect.Click += new System.EventHandler(this.buttonTarget1IPSelect_Click);
            // 
            // comboBoxTargetNetworkCard2
            // 
            this.comboBoxTargetNetworkCard2.Location = new System.Drawing.Point(8, 188);
            this.comboBoxTargetNetworkCard2.Name = "comboBoxTargetNetworkCard2";
            this.comboBoxTargetNetworkCard2.Size = new System.Drawing.Size(250, 21);
            this.comboBoxTargetNetworkCard2.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetNetworkCard2_SelectedIndexChanged);
            this.comboBoxTargetNetworkCard2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBoxTargetNetworkCard2_MouseDown);
            // 
            // textBoxTargetAddress2
            // 
            this.textBoxTargetAddress2.Enabled = false;
            this.textBoxTargetAddress2.Location = new System.Drawing.Point(264, 188);
            this.textBoxTargetAddress2.Name = "textBoxTargetAddress2";
            this.textBoxTargetAddress2.Size = new System.Drawing.Size(200, 20);
            // 
            // buttonTarget2IPSelect
            // 
            this.buttonTarget2IPSelect.Location = new System.Drawing.Point(470, 186);
            this.buttonTarget2IPSelect.Name = "buttonTarget2IPSelect";
            this.buttonTarget2IPSelect.Size = new System.Drawing.Size(60, 23);
            this.buttonTarget2IPSelect.Text = "IP";
            this.buttonTarget2IPSelect.Click += new System.EventHandler(this.buttonTarget2IPSelect_Click);
            // 
            // labelServerSetting
            // 
            this.labelServerSetting.AutoSize = true;
            this.labelServerSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelServerSetting.Location = new System.Drawing.Point(400, 6);
            this.labelServerSetting.Name = "labelServerSetting";
            // 
            // labelServerAddress
            // 
            this.labelServerAddress.AutoSize = true;
            this.labelServerAddress.Location = new System.Drawing.Point(400, 31);
            this.labelServerAddress.Name = "labelServerAddress";
            // 
            // textBoxServerAddress
            // 
            this.textBoxServerAddress.Location = new System.Drawing.Point(510, 28);
            this.textBoxServerAddress.Name = "textBoxServerAddress";
            this.textBoxServerAddress.Size = new System.Drawing.Size(200, 20);
            // 
            // labelServerPort
            // 
            this.labelServerPort.AutoSize = true;
            this.labelServerPort.Location = new System.Drawing.Point(400, 57);
            this.labelServerPort.Name = "labelServerPort";
            // 
            // textBoxServerPort
            // 
            this.textBoxServerPort.Location = new System.Drawing.Point(510, 54);
            this.textBoxServerPort.Name = "textBoxServerPort";
            this.textBoxServerPort.Size = new System.Drawing.Size(200, 20);
            // 
            // labelServerPassword
            // 
            this.labelServerPassword.AutoSize = true;
            this.labelServerPassword.Location = new System.Drawing.Point(400, 83);
            this.labelServerPassword.Name = "labelServerPassword";
            // 
            // textBoxServerPassword
            // 
            this.textBoxServerPassword.Location = new System.Drawing.Point(510, 80);
            this.textBoxServerPassword.Name = "textBoxServerPassword";
            this.textBoxServerPassword.PasswordChar = '*';
            this.textBoxServerPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxServerPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxServerPassword_KeyDown);
            // 
            // labelRequestInputPW
            // 
            this.labelRequestInputPW.AutoSize = true;
            this.labelRequestInputPW.ForeColor = System.Drawing.Color.Red;
            this.labelRequestInputPW.Location = new System.Drawing.Point(510, 104);
            this.labelRequestInputPW.Name = "labelRequestInputPW";
            this.labelRequestInputPW.Text = "*";
            this.labelRequestInputPW.Visible = false;
            // 
            // dataGridViewIPTable
            // 
            this.dataGridViewIPTable.AllowUserToAddRows = false;
            this.dataGridViewIPTable.AllowUserToDeleteRows = false;
            this.dataGridViewIPTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewIPTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NIC,
            this.IP,
            this.ActionButton,
            this.RecoveryIP,
            this.VirtualIP,
            this.status});
            this.dataGridViewIPTable.Location = new System.Drawing.Point(8, 218);
            this.dataGridViewIPTable.MultiSelect = false;
            this.dataGridViewIPTable.Name = "dataGridViewIPTable";
            this.dataGridViewIPTable.RowHeadersVisible = false;
            this.dataGridViewIPTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewIPTable.Size = new System.Drawing.Size(712, 160);
            this.dataGridViewIPTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewIPTable_CellContentClick);
            this.dataGridViewIPTable.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewIPTable_CellMouseClick);
            this.dataGridViewIPTable.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewIPTable_CellMouseDown);
            // 
            // NIC
            // 
            this.NIC.HeaderText = "NIC";
            this.NIC.Name = "NIC";
            this.NIC.ReadOnly = true;
            this.NIC.Width = 150;
            // 
            // IP
            // 
            this.IP.HeaderText = "IP";
            this.IP.Name = "IP";
            this.IP.ReadOnly = true;
            this.IP.Width = 110;
            // 
            // Action
            // 
            this.ActionButton.HeaderText = "";
            this.ActionButton.Name = "Action";
            this.ActionButton.Width = 70;
            // 
            // RecoveryIP
            // 
            this.RecoveryIP.HeaderText = "Recovery IP";
            this.RecoveryIP.Name = "RecoveryIP";
            this.RecoveryIP.Width = 80;
            // 
            // VirtualIP
            // 
            this.VirtualIP.HeaderText = "Virtual IP";
            this.VirtualIP.Name = "VirtualIP";
            this.VirtualIP.Width = 80;
            // 
            // status
            // 
            this.status.HeaderText = "Status";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Width = 200;
            // 
            // labelColorIndex
            // 
            this.labelColorIndex.AutoSize = true;
            this.labelColorIndex.Location = new System.Drawing.Point(8, 388);
            this.labelColorIndex.Name = "labelColorIndex";
            // 
            // pictureBoxActive
            // 
            this.pictureBoxActive.BackColor = System.Drawing.Color.Green;
            this.pictureBoxActive.Location = new System.Drawing.Point(110, 388);
            this.pictureBoxActive.Name = "pictureBoxActive";
            this.pictureBoxActive.Size = new System.Drawing.Size(14, 14);
            // 
            // labelActive
            // 
            this.labelActive.AutoSize = true;
            this.labelActive.Location = new System.Drawing.Point(128, 388);
            this.labelActive.Name = "labelActive";
            this.labelActive.Text = "ACTIVE";
            // 
            // pictureBoxRepair
            // 
            this.pictureBoxRepair.BackColor = System.Drawing.Color.Yellow;
            this.pictureBoxRepair.Location = new System.Drawing.Point(210, 388);
            this.pictureBoxRepair.Name = "pictureBoxRepair";
            this.pictureBoxRepair.Size = new System.Drawing.Size(14, 14);
            // 
            // labelRepair
            // 
            this.labelRepair.AutoSize = true;
            this.labelRepair.Location = new System.Drawing.Point(228, 388);
            this.labelRepair.Name = "labelRepair";
            this.labelRepair.Text = "REPAIR";
            // 
            // pictureBoxStandby
            // 
            this.pictureBoxStandby.BackColor = System.Drawing.Color.Orange;
            this.pictureBoxStandby.Location = new System.Drawing.Point(310, 388);
            this.pictureBoxStandby.Name = "pictureBoxStandby";
            this.pictureBoxStandby.Size = new System.Drawing.Size(14, 14);
            // 
            // labelStandby
            // 
            this.labelStandby.AutoSize = true;
            this.labelStandby.Location = new System.Drawing.Point(328, 388);
            this.labelStandby.Name = "labelStandby";
            this.labelStandby.Text = "STANDBY";
            // 
            // pictureBoxFakeActive
            // 
            this.pictureBoxFakeActive.BackColor = System.Drawing.Color.Red;
            this.pictureBoxFakeActive.Location = new System.Drawing.Point(410, 388);
            this.pictureBoxFakeActive.Name = "pictureBoxFakeActive";
            this.pictureBoxFakeActive.Size = new System.Drawing.Size(14, 14);
            // 
            // labelFakeActive
            // 
            this.labelFakeActive.AutoSize = true;
            this.labelFakeActive.Location = new System.Drawing.Point(428, 388);
            this.labelFakeActive.Name = "labelFakeActive";
            this.labelFakeActive.Text = "FAKEACTIVE";
            // 
            // TargetServicePage
            // 
            this.TargetServicePage.Controls.Add(this.checkedListBoxTargetService);
            this.TargetServicePage.Location = new System.Drawing.Point(4, 22);
            this.TargetServicePage.Name = "TargetServicePage";
            this.TargetServicePage.Size = new System.Drawing.Size(728, 414);
            this.TargetServicePage.UseVisualStyleBackColor = true;
            // 
            // checkedListBoxTargetService
            // 
            this.checkedListBoxTargetService.CheckOnClick = true;
            this.checkedListBoxTargetService.Location = new System.Drawing.Point(8, 8);
            this.checkedListBoxTargetService.Name = "checkedListBoxTargetService";
            this.checkedListBoxTargetService.Size = new System.Drawing.Size(712, 394);
            // 
            // DataRecoveryPage
            // 
            this.DataRecoveryPage.Controls.Add(this.labelRecoveryConfiguration);
            this.DataRecoveryPage.Controls.Add(this.listBoxRecoveryConfiguration);
            this.DataRecoveryPage.Controls.Add(this.labelTargetFileInfo);
            this.DataRecoveryPage.Controls.Add(this.listBoxTargetFileInfo);
            this.DataRecoveryPage.Controls.Add(this.labelRecoveryStatus);
            this.DataRecoveryPage.Controls.Add(this.labelRecoveryMessage);
            this.DataRecoveryPage.Controls.Add(this.buttonRecoveryRetry);
            this.DataRecoveryPage.Controls.Add(this.buttonRecoveryCancel);
            this.DataRecoveryPage.Location = new System.Drawing.Point(4, 22);
            this.DataRecoveryPage.Name = "DataRecoveryPage";
            this.DataRecoveryPage.Size = new System.Drawing.Size(728, 414);
            this.DataRecoveryPage.UseVisualStyleBackColor = true;
            // 
            // labelRecoveryConfiguration
            // 
            this.labelRecoveryConfiguration.AutoSize = true;
            this.labelRecoveryConfiguration.Location = new System.Drawing.Point(8, 8);
            this.labelRecoveryConfiguration.Name = "labelRecoveryConfiguration";
            // 
            // listBoxRecoveryConfiguration
            // 
            this.listBoxRecoveryConfiguration.Location = new System.Drawing.Point(8, 26);
            this.listBoxRecoveryConfiguration.Name = "listBoxRecoveryConfiguration";
            this.listBoxRecoveryConfiguration.Size = new System.Drawing.Size(712, 82);
            // 
            // labelTargetFileInfo
            // 
            this.labelTargetFileInfo.AutoSize = true;
            this.labelTargetFileInfo.Location = new System.Drawing.Point(8, 116);
            this.labelTargetFileInfo.Name = "labelTargetFileInfo";
            // 
            // listBoxTargetFileInfo
            // 
            this.listBoxTargetFileInfo.Location = new System.Drawing.Point(8, 134);
            this.listBoxTargetFileInfo.Name = "listBoxTargetFileInfo";
            this.listBoxTargetFileInfo.Size = new System.Drawing.Size(712, 186);
            // 
            // labelRecoveryStatus
            // 
            this.labelRecoveryStatus.AutoSize = true;
            this.labelRecoveryStatus.Location = new System.Drawing.Point(8, 330);
            this.labelRecoveryStatus.Name = "labelRecoveryStatus";
            // 
            // labelRecoveryMessage
            // 
            this.labelRecoveryMessage.Location = new System.Drawing.Point(8, 350);
            this.labelRecoveryMessage.Name = "labelRecoveryMessage";
            this.labelRecoveryMessage.Size = new System.Drawing.Size(520, 50);
            // 
            // buttonRecoveryRetry
            // 
            this.buttonRecoveryRetry.Location = new System.Drawing.Point(540, 376);
            this.buttonRecoveryRetry.Name = "buttonRecoveryRetry";
            this.buttonRecoveryRetry.Size = new System.Drawing.Size(85, 26);
            this.buttonRecoveryRetry.Click += new System.EventHandler(this.buttonRecoveryRetry_Click);
            // 
            // buttonRecoveryCancel
            // 
            this.buttonRecoveryCancel.Location = new System.Drawing.Point(635, 376);
            this.buttonRecoveryCancel.Name = "buttonRecoveryCancel";
            this.buttonRecoveryCancel.Size = new System.Drawing.Size(85, 26);
            this.buttonRecoveryCancel.Click += new System.EventHandler(this.buttonRecoveryCancel_Click);
            // 
            // PropertyPage
            // 
            this.PropertyPage.Controls.Add(this.labelHomePath);
            this.PropertyPage.Controls.Add(this.textBoxHomePath);
            this.PropertyPage.Controls.Add(this.labelTargetServiceListPath);
            this.PropertyPage.Controls.Add(this.textBoxTargetServiceListPath);
            this.PropertyPage.Controls.Add(this.labelRecordingServerPath);
            this.PropertyPage.Controls.Add(this.textBoxRecordingServerPath);
            this.PropertyPage.Location = new System.Drawing.Point(4, 22);
            this.PropertyPage.Name = "PropertyPage";
            this.PropertyPage.Size = new System.Drawing.Size(728, 414);
            this.PropertyPage.UseVisualStyleBackColor = true;
            // 
            // labelHomePath
            // 
            this.labelHomePath.AutoSize = true;
            this.labelHomePath.Location = new System.Drawing.Point(8, 14);
            this.labelHomePath.Name = "labelHomePath";
            // 
            // textBoxHomePath
            // 
            this.textBoxHomePath.Location = new System.Drawing.Point(200, 11);
            this.textBoxHomePath.Name = "textBoxHomePath";
            this.textBoxHomePath.ReadOnly = true;
            this.textBoxHomePath.Size = new System.Drawing.Size(520, 20);
            // 
            // labelTargetServiceListPath
            // 
            this.labelTargetServiceListPath.AutoSize = true;
            this.labelTargetServiceListPath.Location = new System.Drawing.Point(8, 44);
            this.labelTargetServiceListPath.Name = "labelTargetServiceListPath";
            // 
            // textBoxTargetServiceListPath
            // 
            this.textBoxTargetServiceListPath.Location = new System.Drawing.Point(200, 41);
            this.textBoxTargetServiceListPath.Name = "textBoxTargetServiceListPath";
            this.textBoxTargetServiceListPath.ReadOnly = true;
            this.textBoxTargetServiceListPath.Size = new System.Drawing.Size(520, 20);
            // 
            // labelRecordingServerPath
            // 
            this.labelRecordingServerPath.AutoSize = true;
            this.labelRecordingServerPath.Location = new System.Drawing.Point(8, 74);
            this.labelRecordingServerPath.Name = "labelRecordingServerPath";
            // 
            // textBoxRecordingServerPath
            // 
            this.textBoxRecordingServerPath.Location = new System.Drawing.Point(200, 71);
            this.textBoxRecordingServerPath.Name = "textBoxRecordingServerPath";
            this.textBoxRecordingServerPath.ReadOnly = true;
            this.textBoxRecordingServerPath.Size = new System.Drawing.Size(520, 20);
            // 
            // VersionPage
            // 
            this.VersionPage.Controls.Add(this.labelVersionTitle);
            this.VersionPage.Controls.Add(this.labelVersion);
            this.VersionPage.Location = new System.Drawing.Point(4, 22);
            this.VersionPage.Name = "VersionPage";
            this.VersionPage.Size = new System.Drawing.Size(728, 414);
            this.VersionPage.UseVisualStyleBackColor = true;
            // 
            // labelVersionTitle
            // 
            this.labelVersionTitle.AutoSize = true;
            this.labelVersionTitle.Location = new System.Drawing.Point(8, 14);
            this.labelVersionTitle.Name = "labelVersionTitle";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(200, 14);
            this.labelVersion.Name = "labelVersion";
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.HorizontalScrollbar = true;
            this.listBoxStatus.Location = new System.Drawing.Point(12, 580);
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.Size = new System.Drawing.Size(736, 82);
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(372, 672);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(85, 26);
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // buttonUnregister
            // 
            this.buttonUnregister.Enabled = false;
            this.buttonUnregister.Location = new System.Drawing.Point(469, 672);
            this.buttonUnregister.Name = "buttonUnregister";
            this.buttonUnregister.Size = new System.Drawing.Size(85, 26);
            this.buttonUnregister.Click += new System.EventHandler(this.buttonUnregister_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(566, 672);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(85, 26);
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(663, 672);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 26);
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // HAClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 710);
            this.Controls.Add(this.labelHATitle2);
            this.Controls.Add(this.buttonStatus);
            this.Controls.Add(this.buttonExpand);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelForStart);
            this.Controls.Add(this.groupBox_Experiment);
            this.Controls.Add(this.ClientTab);
            this.Controls.Add(this.listBoxStatus);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.buttonUnregister);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HAClient";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HAClient_FormClosing);
            this.groupBox_Experiment.ResumeLayout(false);
            this.groupBox_Experiment.PerformLayout();
            this.ClientTab.ResumeLayout(false);
            this.SetupPage.ResumeLayout(false);
            this.SetupPage.PerformLayout();
            this.groupBoxClientMode.ResumeLayout(false);
            this.groupBoxClientMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIPTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRepair)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStandby)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFakeActive)).EndInit();
            this.TargetServicePage.ResumeLayout(false);
            this.DataRecoveryPage.ResumeLayout(false);
            this.DataRecoveryPage.PerformLayout();
            this.PropertyPage.ResumeLayout(false);
            this.PropertyPage.PerformLayout();
            this.VersionPage.ResumeLayout(false);
            this.VersionPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHATitle2;
        private System.Windows.Forms.Button buttonStatus;
        private System.Windows.Forms.Button buttonExpand;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelForStart;
        private System.Windows.Forms.GroupBox groupBox_Experiment;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TabControl ClientTab;
        private System.Windows.Forms.TabPage SetupPage;
        private System.Windows.Forms.Label labelClientMode;
        private System.Windows.Forms.GroupBox groupBoxClientMode;
        private System.Windows.Forms.RadioButton radioButtonActive;
        private System.Windows.Forms.RadioButton radioButtonStandby;
        private System.Windows.Forms.Label labelClientSetting;
        private System.Windows.Forms.Label labelClientNetworkCard;
        private System.Windows.Forms.ComboBox comboBoxClientNetworkCard;
        private System.Windows.Forms.Label labelClientAddress;
        private System.Windows.Forms.ComboBox comboBoxClientAddress;
        private System.Windows.Forms.ComboBox comboBoxTargetNetworkCard;
        private System.Windows.Forms.TextBox textBoxTargetAddress;
        private System.Windows.Forms.Button buttonTarget1IPSelect;
        private System.Windows.Forms.ComboBox comboBoxTargetNetworkCard2;
        private System.Windows.Forms.TextBox textBoxTargetAddress2;
        private System.Windows.Forms.Button buttonTarget2IPSelect;
        private System.Windows.Forms.Label labelServerSetting;
        private System.Windows.Forms.Label labelServerAddress;
        private System.Windows.Forms.TextBox textBoxServerAddress;
        private System.Windows.Forms.Label labelServerPort;
        private System.Windows.Forms.TextBox textBoxServerPort;
        private System.Windows.Forms.Label labelServerPassword;
        private System.Windows.Forms.TextBox textBoxServerPassword;
        private System.Windows.Forms.Label labelRequestInputPW;
        private System.Windows.Forms.DataGridView dataGridViewIPTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn NIC;
        private System.Windows.Forms.DataGridViewTextBoxColumn IP;
        private System.Windows.Forms.DataGridViewButtonColumn ActionButton;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RecoveryIP;
        private System.Windows.Forms.DataGridViewCheckBoxColumn VirtualIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.Label labelColorIndex;
        private System.Windows.Forms.PictureBox pictureBoxActive;
        private System.Windows.Forms.Label labelActive;
        private System.Windows.Forms.PictureBox pictureBoxRepair;
        private System.Windows.Forms.Label labelRepair;
        private System.Windows.Forms.PictureBox pictureBoxStandby;
        private System.Windows.Forms.Label labelStandby;
        private System.Windows.Forms.PictureBox pictureBoxFakeActive;
        private System.Windows.Forms.Label labelFakeActive;
        private System.Windows.Forms.TabPage TargetServicePage;
        private System.Windows.Forms.CheckedListBox checkedListBoxTargetService;
        private System.Windows.Forms.TabPage DataRecoveryPage;
        private System.Windows.Forms.Label labelRecoveryConfiguration;
        private System.Windows.Forms.ListBox listBoxRecoveryConfiguration;
        private System.Windows.Forms.Label labelTargetFileInfo;
        private System.Windows.Forms.ListBox listBoxTargetFileInfo;
        private System.Windows.Forms.Label labelRecoveryStatus;
        private System.Windows.Forms.Label labelRecoveryMessage;
        private System.Windows.Forms.Button buttonRecoveryRetry;
        private System.Windows.Forms.Button buttonRecoveryCancel;
        private System.Windows.Forms.TabPage PropertyPage;
        private System.Windows.Forms.Label labelHomePath;
        private System.Windows.Forms.TextBox textBoxHomePath;
        private System.Windows.Forms.Label labelTargetServiceListPath;
        private System.Windows.Forms.TextBox textBoxTargetServiceListPath;
        private System.Windows.Forms.Label labelRecordingServerPath;
        private System.Windows.Forms.TextBox textBoxRecordingServerPath;
        private System.Windows.Forms.TabPage VersionPage;
        private System.Windows.Forms.Label labelVersionTitle;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.ListBox listBoxStatus;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.Button buttonUnregister;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonOk;
    }
}
