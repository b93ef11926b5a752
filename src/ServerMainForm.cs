/*
 * Windows Forms front end that loads server settings through a ServerStarter, shows them for
 * editing, and owns the running ServerEntry. Settings reach the controls through OpenFile. The
 * constructors call it, and Start calls it again on Load before recreating the server. Apply
 * writes the controls back to the file, pushes them to a live game and reloads the display. A
 * one-second timer mirrors the game's player list into the list view, and the form disposes the
 * server when it closes. The handlers share mServerStarter and mServer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RockPaperScissors.GCInterface;
using RockPaperScissors.GameCore;

namespace RockPaperScissors.Server
{
    public class ServerMainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Null until Start succeeds, and stays null when the stored configuration has RunServer
        /// off or creation fails; each handler checks it before use.
        /// </summary>
        ServerEntry mServer;
        /// <summary>
        /// Targets the default file name unless the args constructor replaces it with a starter
        /// bound to the config argument.
        /// </summary>
        ServerStarter mServerStarter = new ServerStarter();
        MsgServerConfiguration mServerConfiguration ;
        string mConfigFileName = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.NumericUpDown numericUpDownServerPortNumber;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxNbrPlayers;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxServerName;
		private System.Windows.Forms.NumericUpDown numericUpDownRoundMaxTime;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxOldPassword;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelConfiguration;
        private System.Windows.Forms.Panel panelBottom;
        private RockPaperScissors.GCInterface.LoggerGUI loggerGUI;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonWonMinusLost;
        private System.Windows.Forms.RadioButton radioButtonWonMove;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonKickAllPlayers;
        private System.Windows.Forms.ListView listViewPlayers;
        private System.Windows.Forms.ColumnHeader columnHeaderUID;
        private System.Windows.Forms.ColumnHeader columnHeaderIP;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderScore;
        private System.Windows.Forms.RadioButton radioButtonMostWin;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericBreakTimeUpDown;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Button buttonSendToTray;
        private System.Windows.Forms.Timer timerPollServer;

		public ServerMainForm( string[] args )
		{
            // When GetValue gives null, the starter built at the field keeps its default file
            // name.
            ArgsHelper ah = new ArgsHelper(args);
            string configfile = ah.GetValue("config");
            if (null != configfile)
            {
                mConfigFileName = configfile;
                mServerStarter = new ServerStarter(mConfigFileName);
            }
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ServerRootConfig.Instance();

			// NumericUpDown throws when Value exceeds Maximum, so the limits are raised before
			// stored settings are loaded; a round or break may last as long as the game can wait.
			numericUpDownServerPortNumber.Maximum = int.MaxValue;
			numericUpDownMaxNbrPlayers.Maximum = int.MaxValue;
			// int.MaxValue / 1000 is 2,147,483 seconds, whose millisecond count, 2,147,483,000,
			// still fits in an int.
			numericUpDownRoundMaxTime.Maximum = numericBreakTimeUpDown.Maximum = int.MaxValue / 1000;
            // Fills the controls from the file now; the result is discarded because Start loads it
            // again on Load.
            OpenFile();
		}
        /// <summary>
        /// Same setup as the args constructor, but always reads the default configuration file.
        /// </summary>
        public ServerMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ServerRootConfig.Instance();

			numericUpDownServerPortNumber.Maximum = int.MaxValue;
			numericUpDownMaxNbrPlayers.Maximum = int.MaxValue;
			numericUpDownRoundMaxTime.Maximum = numericBreakTimeUpDown.Maximum = int.MaxValue / 1000;
            OpenFile();
		}

        void Start()
        {	
            // Rereads the file, so the server starts from the saved settings rather than unsaved
            // edits, and the controls are refreshed to match.
            mServerConfiguration = OpenFile();

            // The old instance is released before its replacement is created.
            if (null != mServer)
            {
                mServer.Dispose();
                mServer = null;
            }

            // Start leaves mServer null when the configuration has RunServer false or creation
            // fails.
            mServerStarter.Start(mServerConfiguration, out mServer);

            // The title shows the configured port, e.g. "RPS Server - 6905", even when no server
            // was started.
            this.Text = "RPS Server - " + mServerConfiguration.ServerPortNumber;
        }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
        public static void Main(string[] args)
		{
            try
            {
                // Visual styles must be enabled before any control is created, so this precedes
                // the form constructor.
                Application.EnableVisualStyles();
                ServerRootConfig.Instance();
                Application.Run(new ServerMainForm(args));
            }
            catch (System.Exception error)
            {
                // Any exception from the constructor or the message loop is shown in a message
                // box, after which Main returns and the program ends.
                MessageBox.Show(error.Message);
            }
 		}

        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            MsgServerConfiguration newSettings = new MsgServerConfiguration();
            newSettings.MaxNumberOfPlayer = (int)numericUpDownMaxNbrPlayers.Value;
            newSettings.Password = textBoxPassword.Text;
            // TimeSpan(days, hours, minutes, seconds, ms): 90 in the control gives 1 min 30 s.
            // BreakTime below uses the (hours, minutes, seconds) form to the same effect.
            newSettings.RoundMaxTime = new TimeSpan(0, 0, 0, (int)numericUpDownRoundMaxTime.Value, 0);
            newSettings.RunServer = true;
            newSettings.ServerName = textBoxServerName.Text;
            newSettings.ServerPortNumber = (int)numericUpDownServerPortNumber.Value;
            newSettings.BreakTime = new TimeSpan(0, 0, (int)numericBreakTimeUpDown.Value);
            // Scoring is always MostWon whichever radio button is checked, and OpenFile likewise
            // always checks Most Win.
            newSettings.ScoringMethod = RPSData.ScoringMethod.MostWon;

            mServerConfiguration = newSettings;

            // save new setting to file
            mServerStarter.Save(mServerConfiguration);
 
            // Only a live game gets the change. ApplyToServer does not carry the port, so a new
            // port takes effect only when the server is restarted.
            if (null != mServer)
            {
                // there is a server so give the new parameter to the server
                mServerStarter.ApplyToServer(textBoxOldPassword.Text, mServerConfiguration, mServer.Game);
            }
            // update display
            OpenFile();
        }

        /// <summary>
        /// Returns the stored configuration after copying it into the controls. It returns a
        /// default MsgServerConfiguration when the starter finds nothing usable, and null when
        /// filling the controls throws. Errors are logged, not raised.
        /// </summary>
        private MsgServerConfiguration OpenFile()
        {
            // open file and update display
            try
            {
                MsgServerConfiguration serverConfiguration = mServerStarter.OpenFile();

                if (serverConfiguration == null)
                {
                    serverConfiguration = new MsgServerConfiguration();
                }

                if (null != serverConfiguration)
                {
                    numericUpDownMaxNbrPlayers.Value = serverConfiguration.MaxNumberOfPlayer;
                    textBoxPassword.Text = serverConfiguration.Password;
                    // Casting TotalSeconds to int drops fractions, so 90.7 s shows as 90. A
                    // negative value is below the control's Minimum of 0 and throws into the
                    // catch.
                    numericUpDownRoundMaxTime.Value = (int)serverConfiguration.RoundMaxTime.TotalSeconds;
                    textBoxServerName.Text = serverConfiguration.ServerName;
                    numericUpDownServerPortNumber.Value = serverConfiguration.ServerPortNumber;
                    numericBreakTimeUpDown.Value = (int)serverConfiguration.BreakTime.TotalSeconds;

                    radioButtonMostWin.Checked = true;
                }

                return serverConfiguration;
            }
            catch (System.Exception error)
            {
                Logger.InstanceData().LogException(error);
            }

            return null;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Discards unsaved edits by reloading the file; the running server keeps the settings
            // it already has.
            mServerConfiguration = OpenFile();
        }

        private void ServerMainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // The server is not held in components, so this is where it is released; Dispose below
            // does not touch it.
            if (mServer != null)
            {
                mServer.Dispose();
            }
        }

        private void ServerMainForm_Load(object sender, System.EventArgs e)
        {
            // The server starts once the form loads, after the constructor has set up the
            // controls.
            Start();
        }

        private void buttonKickAllPlayers_Click(object sender, System.EventArgs e)
        {
            if (mServer != null)
            {
                mServer.Game.DisconnectAllPlayers();
            }      
        }

        private void timerPollServer_Tick(object sender, System.EventArgs e)
        {
            if (mServer != null)
            {
                // The selection is remembered by row position, not by player. If row 3 was
                // selected and the game now lists only two players, nothing is reselected.
                int selectedIndex = -1;
                if (listViewPlayers.SelectedItems.Count > 0)
                {
                    selectedIndex = listViewPlayers.SelectedItems[0].Index;
                }

                // The list is rebuilt from scratch on each tick (Interval 1000 ms), so the rows
                // follow joins, leaves and score changes.
                listViewPlayers.Items.Clear();
                PlayerData[] players = mServer.Game.SafePlayersInfo;
                foreach (PlayerData p in players)
                {
                    listViewPlayers.Items.Add(new ListViewItem(new string[] { p.UID.ToString(), p.IPAddress, p.Name, p.Score.ToString() }));
                }

                if (selectedIndex != -1 && selectedIndex < listViewPlayers.Items.Count )
                {
                    listViewPlayers.Items[selectedIndex].Selected = true;
                    listViewPlayers.EnsureVisible(selectedIndex);
                }
            }
        }

        private void radioButtonMostWin_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void radioButtonWonMinusLost_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void buttonRefresh_Click(object sender, System.EventArgs e)
        {
            // Reuses the timer handler to refresh at once instead of waiting up to a second.
            timerPollServer_Tick(sender, e);
        }

        private void buttonSendToTray_Click(object sender, System.EventArgs e)
        {
            // The icon is shown before the window hides, so double-clicking it can bring the
            // window back.
            notifyIcon.Visible = true;
            this.Hide();
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            notifyIcon.Visible = false;
            this.Show();
        }       

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the tool tip, tray icon and poll timer created with it, so disposing
			// it stops the timer and removes the icon.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerMainForm));
			this.numericUpDownServerPortNumber = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownMaxNbrPlayers = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxServerName = new System.Windows.Forms.TextBox();
			this.numericUpDownRoundMaxTime = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxOldPassword = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelConfiguration = new System.Windows.Forms.Panel();
			this.buttonSendToTray = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.numericBreakTimeUpDown = new System.Windows.Forms.NumericUpDown();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.listViewPlayers = new System.Windows.Forms.ListView();
			this.columnHeaderUID = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIP = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderScore = new System.Windows.Forms.ColumnHeader();
			this.buttonKickAllPlayers = new System.Windows.Forms.Button();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonMostWin = new System.Windows.Forms.RadioButton();
			this.radioButtonWonMinusLost = new System.Windows.Forms.RadioButton();
			this.radioButtonWonMove = new System.Windows.Forms.RadioButton();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.loggerGUI = new RockPaperScissors.GCInterface.LoggerGUI();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.timerPollServer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPortNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxNbrPlayers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRoundMaxTime)).BeginInit();
			this.panelConfiguration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericBreakTimeUpDown)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// numericUpDownServerPortNumber
			// 
			this.numericUpDownServerPortNumber.Location = new System.Drawing.Point(140, 38);
			this.numericUpDownServerPortNumber.Name = "numericUpDownServerPortNumber";
			this.numericUpDownServerPortNumber.Size = new System.Drawing.Size(106, 20);
			this.numericUpDownServerPortNumber.TabIndex = 1;
			this.toolTip.SetToolTip(this.numericUpDownServerPortNumber, "Need to restart the server so the change will take effect");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Server Port Number";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 66);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(121, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Max. Number Of Players";
			// 
			// numericUpDownMaxNbrPlayers
			// 
			this.numericUpDownMaxNbrPlayers.Location = new System.Drawing.Point(140, 64);
			this.numericUpDownMaxNbrPlayers.Name = "numericUpDownMaxNbrPlayers";
			this.numericUpDownMaxNbrPlayers.Size = new System.Drawing.Size(106, 20);
			this.numericUpDownMaxNbrPlayers.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 93);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Server Name";
			// 
			// textBoxServerName
			// 
			this.textBoxServerName.Location = new System.Drawing.Point(140, 90);
			this.textBoxServerName.Name = "textBoxServerName";
			this.textBoxServerName.Size = new System.Drawing.Size(106, 20);
			this.textBoxServerName.TabIndex = 6;
			// 
			// numericUpDownRoundMaxTime
			// 
			this.numericUpDownRoundMaxTime.Location = new System.Drawing.Point(140, 116);
			this.numericUpDownRoundMaxTime.Name = "numericUpDownRoundMaxTime";
			this.numericUpDownRoundMaxTime.Size = new System.Drawing.Size(106, 20);
			this.numericUpDownRoundMaxTime.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 118);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(114, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Round Max Time (sec)";
			// 
			// textBoxOldPassword
			// 
			this.textBoxOldPassword.Location = new System.Drawing.Point(140, 168);
			this.textBoxOldPassword.Name = "textBoxOldPassword";
			this.textBoxOldPassword.PasswordChar = '*';
			this.textBoxOldPassword.Size = new System.Drawing.Size(106, 20);
			this.textBoxOldPassword.TabIndex = 11;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 171);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Old Password";
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(6, 264);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 12;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(171, 264);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelConfiguration
			// 
			this.panelConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelConfiguration.AutoScroll = true;
			this.panelConfiguration.Controls.Add(this.buttonSendToTray);
			this.panelConfiguration.Controls.Add(this.label7);
			this.panelConfiguration.Controls.Add(this.numericBreakTimeUpDown);
			this.panelConfiguration.Controls.Add(this.buttonRefresh);
			this.panelConfiguration.Controls.Add(this.listViewPlayers);
			this.panelConfiguration.Controls.Add(this.buttonKickAllPlayers);
			this.panelConfiguration.Controls.Add(this.textBoxPassword);
			this.panelConfiguration.Controls.Add(this.label6);
			this.panelConfiguration.Controls.Add(this.groupBox1);
			this.panelConfiguration.Controls.Add(this.label1);
			this.panelConfiguration.Controls.Add(this.buttonCancel);
			this.panelConfiguration.Controls.Add(this.buttonApply);
			this.panelConfiguration.Controls.Add(this.numericUpDownServerPortNumber);
			this.panelConfiguration.Controls.Add(this.textBoxOldPassword);
			this.panelConfiguration.Controls.Add(this.label2);
			this.panelConfiguration.Controls.Add(this.label5);
			this.panelConfiguration.Controls.Add(this.numericUpDownMaxNbrPlayers);
			this.panelConfiguration.Controls.Add(this.label3);
			this.panelConfiguration.Controls.Add(this.label4);
			this.panelConfiguration.Controls.Add(this.textBoxServerName);
			this.panelConfiguration.Controls.Add(this.numericUpDownRoundMaxTime);
			this.panelConfiguration.Location = new System.Drawing.Point(12, 12);
			this.panelConfiguration.MinimumSize = new System.Drawing.Size(265, 242);
			this.panelConfiguration.Name = "panelConfiguration";
			this.panelConfiguration.Size = new System.Drawing.Size(759, 293);
			this.panelConfiguration.TabIndex = 14;
			// 
			// buttonSendToTray
			// 
			this.buttonSendToTray.Location = new System.Drawing.Point(6, 3);
			this.buttonSendToTray.Name = "buttonSendToTray";
			this.buttonSendToTray.Size = new System.Drawing.Size(75, 23);
			this.buttonSendToTray.TabIndex = 24;
			this.buttonSendToTray.Text = "Send to tray";
			this.buttonSendToTray.UseVisualStyleBackColor = true;
			this.buttonSendToTray.Click += new System.EventHandler(this.buttonSendToTray_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(3, 144);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(87, 13);
			this.label7.TabIndex = 23;
			this.label7.Text = "Break Time (sec)";
			// 
			// numericBreakTimeUpDown
			// 
			this.numericBreakTimeUpDown.Location = new System.Drawing.Point(140, 142);
			this.numericBreakTimeUpDown.Name = "numericBreakTimeUpDown";
			this.numericBreakTimeUpDown.Size = new System.Drawing.Size(106, 20);
			this.numericBreakTimeUpDown.TabIndex = 22;
			this.numericBreakTimeUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Location = new System.Drawing.Point(448, 9);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonRefresh.TabIndex = 21;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// listViewPlayers
			// 
			this.listViewPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewPlayers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUID,
            this.columnHeaderIP,
            this.columnHeaderName,
            this.columnHeaderScore});
			this.listViewPlayers.FullRowSelect = true;
			this.listViewPlayers.Location = new System.Drawing.Point(327, 40);
			this.listViewPlayers.MultiSelect = false;
			this.listViewPlayers.Name = "listViewPlayers";
			this.listViewPlayers.Size = new System.Drawing.Size(429, 250);
			this.listViewPlayers.TabIndex = 20;
			this.listViewPlayers.UseCompatibleStateImageBehavior = false;
			this.listViewPlayers.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderUID
			// 
			this.columnHeaderUID.Text = "UID";
			// 
			// columnHeaderIP
			// 
			this.columnHeaderIP.Text = "IP";
			this.columnHeaderIP.Width = 85;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 128;
			// 
			// columnHeaderScore
			// 
			this.columnHeaderScore.Text = "Score";
			this.columnHeaderScore.Width = 56;
			// 
			// buttonKickAllPlayers
			// 
			this.buttonKickAllPlayers.Location = new System.Drawing.Point(336, 9);
			this.buttonKickAllPlayers.Name = "buttonKickAllPlayers";
			this.buttonKickAllPlayers.Size = new System.Drawing.Size(106, 23);
			this.buttonKickAllPlayers.TabIndex = 19;
			this.buttonKickAllPlayers.Text = "Kick All Players";
			this.buttonKickAllPlayers.UseVisualStyleBackColor = true;
			this.buttonKickAllPlayers.Click += new System.EventHandler(this.buttonKickAllPlayers_Click);
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(140, 194);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(106, 20);
			this.textBoxPassword.TabIndex = 16;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 197);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(78, 13);
			this.label6.TabIndex = 15;
			this.label6.Text = "New Password";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonMostWin);
			this.groupBox1.Controls.Add(this.radioButtonWonMinusLost);
			this.groupBox1.Controls.Add(this.radioButtonWonMove);
			this.groupBox1.Location = new System.Drawing.Point(6, 218);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(315, 40);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Scoring Method";
			// 
			// radioButtonMostWin
			// 
			this.radioButtonMostWin.AutoSize = true;
			this.radioButtonMostWin.Checked = true;
			this.radioButtonMostWin.Location = new System.Drawing.Point(210, 19);
			this.radioButtonMostWin.Name = "radioButtonMostWin";
			this.radioButtonMostWin.Size = new System.Drawing.Size(70, 17);
			this.radioButtonMostWin.TabIndex = 2;
			this.radioButtonMostWin.TabStop = true;
			this.radioButtonMostWin.Text = "Most Win";
			this.radioButtonMostWin.UseVisualStyleBackColor = true;
			this.radioButtonMostWin.CheckedChanged += new System.EventHandler(this.radioButtonMostWin_CheckedChanged);
			// 
			// radioButtonWonMinusLost
			// 
			this.radioButtonWonMinusLost.AutoSize = true;
			this.radioButtonWonMinusLost.Location = new System.Drawing.Point(97, 19);
			this.radioButtonWonMinusLost.Name = "radioButtonWonMinusLost";
			this.radioButtonWonMinusLost.Size = new System.Drawing.Size(107, 17);
			this.radioButtonWonMinusLost.TabIndex = 1;
			this.radioButtonWonMinusLost.Text = "Won Move - Lost";
			this.radioButtonWonMinusLost.UseVisualStyleBackColor = true;
			this.radioButtonWonMinusLost.Visible = false;
			this.radioButtonWonMinusLost.CheckedChanged += new System.EventHandler(this.radioButtonWonMinusLost_CheckedChanged);
			// 
			// radioButtonWonMove
			// 
			this.radioButtonWonMove.AutoSize = true;
			this.radioButtonWonMove.Location = new System.Drawing.Point(6, 19);
			this.radioButtonWonMove.Name = "radioButtonWonMove";
			this.radioButtonWonMove.Size = new System.Drawing.Size(78, 17);
			this.radioButtonWonMove.TabIndex = 0;
			this.radioButtonWonMove.Text = "Won Move";
			this.radioButtonWonMove.UseVisualStyleBackColor = true;
			this.radioButtonWonMove.Visible = false;
			// 
			// panelBottom
			// 
			this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelBottom.AutoScroll = true;
			this.panelBottom.Controls.Add(this.loggerGUI);
			this.panelBottom.Location = new System.Drawing.Point(12, 311);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(759, 213);
			this.panelBottom.TabIndex = 15;
			// 
			// loggerGUI
			// 
			this.loggerGUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.loggerGUI.Location = new System.Drawing.Point(0, 0);
			this.loggerGUI.MinimumSize = new System.Drawing.Size(483, 90);
			this.loggerGUI.Name = "loggerGUI";
			this.loggerGUI.Size = new System.Drawing.Size(759, 213);
			this.loggerGUI.TabIndex = 0;
			// 
			// notifyIcon
			// 
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "RPS Server";
			this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
			// 
			// timerPollServer
			// 
			this.timerPollServer.Enabled = true;
			this.timerPollServer.Interval = 1000;
			this.timerPollServer.Tick += new System.EventHandler(this.timerPollServer_Tick);
			// 
			// ServerMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(783, 536);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelConfiguration);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(431, 516);
			this.Name = "ServerMainForm";
			this.Text = "Server";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ServerMainForm_FormClosed);
			this.Load += new System.EventHandler(this.ServerMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPortNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxNbrPlayers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRoundMaxTime)).EndInit();
			this.panelConfiguration.ResumeLayout(false);
			this.panelConfiguration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericBreakTimeUpDown)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
