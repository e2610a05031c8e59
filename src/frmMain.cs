/*
 * Hosts the application's main MDI window. The constructor loads database settings from a
 * config.xml in the working directory into _blRootBase, shows the log-in dialog, then builds the
 * menus. Public static fields hold the logged-on user, the chosen company, the era settings and
 * the per-menu permission flags Menu01 to Menu22, so any class can reach them. Each time the
 * window is activated, the stored session is rechecked, the status bar is rewritten and the menus
 * are enabled from those flags. The Config counter decides whether the master-data items may open,
 * and closing the window records the log-out when the session had passed.
 */
using System;
using System.Drawing;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using S1.Business;
using EldaNex;
using Zippy.Common;

namespace EldaNex
{
	public class frmMain : System.Windows.Forms.Form
	{
		#region [ Default Class ]
		
		/// <summary>
		/// Set in Load to th-TH when the transaction date's year reads as a Buddhist-era year,
		/// otherwise en-US, and then handed to _blRootBase.Culture; it stays null if Load's era
		/// block throws.
		/// </summary>
		public static CultureInfo cultureERA;
		public static XmlDocument xDoc = new XmlDocument();
		/// <summary>
		/// Either A.D. or B.E.; Load and Activated switch it to B.E. only when DifYear is over 500.
		/// </summary>
		public static string ERA = "A.D.";
		/// <summary>
		/// Four-digit year text of the transaction date formatted with the startup culture, for
		/// example 2567 under th-TH or 2024 under en-US.
		/// </summary>
		public static string ERAyyyy = "";
		/// <summary>
		/// Thai Buddhist year minus Gregorian year of the current date; ThaiBuddhistCalendar counts
		/// 543 years ahead, so a current year of 2024 gives 2567 and DiffERA becomes 543.
		/// </summary>
		public static int DiffERA = 0;
		/// <summary>
		/// Year shown by the startup culture minus the Gregorian year: about 543 when that culture
		/// uses the Buddhist calendar and 0 otherwise, so the test against 500 separates the two.
		/// </summary>
		public static int DifYear = 0;
		/// <summary>
		/// RegisterKey and LicenseKey are copied from config.xml by the constructor when that file
		/// exists; otherwise they stay empty.
		/// </summary>
		public static string RegisterKey = "";
		public static string LicenseKey = "";

		//for CompanyProfile
		public static long CompanyNo = 0;
		/// <summary>
		/// CompanyCode and CompanyShortName form the status-bar text "[ code ] name", which is
		/// shown only while CompanyNo is above zero.
		/// </summary>
		public static string CompanyCode = "";
		public static string CompanyShortName = "";
		public static string CompanyLongName = "";
		/// <summary>
		/// Passed together with CompanyCode to the balance setup dialog.
		/// </summary>
		public static string CompanyDebitAccount = "";
		public static bool Company1TimeTxn = false;
		public static bool CompanyAccLevel = false;		//true=Account Level, false = Corporate Level
		public static bool CompanyLockTxn = false;
		public static string TrfCodeLorviraAccout = "";
		public static string TrfCodeOthersBank = "";
		public static string AccClearingHouse = "";
		public static string ChqCodeSameArea = "";
		public static string ChqCodeOthersArea = "";

		//for LogoBrowse
		public static byte[] rawData = new byte[0x00];		//declares an argument for upload
		public static System.Drawing.Image curImage = null;		//display current image

		//for User-Id
		public static bool SessionIsPass = false;
		/// <summary>
		/// LogOnName is always upper-cased before it is passed to cblUSERID, both for the session
		/// read and for the log-out write.
		/// </summary>
		public static long LogOnUserNo = 0;
		public static string LogOnName = "";
		/// <summary>
		/// FirstName and LastName, joined by a space, fill the first status-bar label.
		/// </summary>
		public static string FirstName = "";
		public static string LastName = "";
		public static string Pwd = "";
		public static string DomainUserID = "";
		public static string Description = "";
		/// <summary>
		/// SessionTerminal and SessionID are compared with the values stored for the user on every
		/// activation; a mismatch while SessionID is not empty ends the program.
		/// </summary>
		public static string SessionTerminal = "";
		public static string SessionID = "";
		/// <summary>
		/// Activated and MenuActivate set each menu item's Enabled from its flag; opening Payments,
		/// Vendor or Payments Status clears that item's flag, so later refreshes keep it disabled.
		/// </summary>
		public static bool Menu01 = false;		//Tools
		public static bool Menu02 = false;		//Masters
		public static bool Menu03 = false;		//Setup
		public static bool Menu04 = false;		//Corporate ID
		public static bool Menu05 = false;		//Corporate Accounts
		public static bool Menu06 = false;		//User-ID
		public static bool Menu07 = false;		//Vendor
		public static bool Menu08 = false;		//Bank Code
		public static bool Menu09 = false;		//Products Code
		public static bool Menu10 = false;		//Pickup Locations
		public static bool Menu11 = false;		//Exchange Docs.
		public static bool Menu12 = false;		//Payments
		public static bool Menu13 = false;		//Switch Corporate
		public static bool Menu14 = false;		//Payments status
		public static bool Menu15 = false;
		public static bool Menu16 = false;
		public static bool Menu17 = false;
		public static bool Menu18 = false;
		public static bool Menu19 = false;
		public static bool Menu20 = false;
		public static bool Menu21 = false;
		public static bool Menu22 = false;

		/// <summary>
		/// Opening Payments, Vendor or Payments Status lowers this by one. The master items and
		/// Switch Corporate are enabled only while it equals 0, so starting from 0, one Payments
		/// window makes it -1 and disables them.
		/// </summary>
		public static int Config = 0;		//for Verify Master Open form
		public static decimal BC_LESS = 0.00M;	//for show value msg
		public static decimal BC_MORE = 0.00M;	//for show value msg

		#endregion 

		#region [ Declaration ]
		
		DateTime dteTxnDate = DateTime.Today;
		/// <summary>
		/// Data access object for the users table, used by both the session check and the log-out
		/// write.
		/// </summary>
		blUSERID cblUSERID = new blUSERID();
		/// <summary>
		/// dtUSERID and drUSERID hold the result of the last ValidateSession read; strMessage keeps
		/// the mismatch text for the error box in Activated.
		/// </summary>
		DataTable dtUSERID = new DataTable();
		DataRow drUSERID;
		string strMessage = "";
		
		/// <summary>
		/// Captured when the field initialisers run, before the constructor switches the thread to
		/// en-US, so it keeps the culture the program started with; the era test and the status bar
		/// use it.
		/// </summary>
		CultureInfo culture = new CultureInfo(CultureInfo.CurrentCulture.Name);
		CultureInfo cultureEN = new System.Globalization.CultureInfo("en-US");		//.Must be en-US
		CultureInfo cultureTH = new System.Globalization.CultureInfo("th-TH");		//.Must be th-TH

		DBUserIdPassword myDBUserIdPassword = new DBUserIdPassword();

		#endregion 

		#region [ Controls ]
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem menuTools;
		private System.Windows.Forms.ToolStripMenuItem menuSwitch;
		private System.Windows.Forms.ToolStripSeparator menuItem_Log;
		private System.Windows.Forms.ToolStripMenuItem menuPay;
		private System.Windows.Forms.ToolStripSeparator menuItem_Exit;
		private System.Windows.Forms.ToolStripMenuItem menuExit;
		private System.Windows.Forms.ToolStripMenuItem menuMaster;
		private System.Windows.Forms.ToolStripSeparator menuItem_Customer;
		private System.Windows.Forms.ToolStripMenuItem menuPartner;
		private System.Windows.Forms.ToolStripSeparator menuItem_Sales;
		private System.Windows.Forms.ToolStripMenuItem menuLocations;
		private System.Windows.Forms.ToolStripMenuItem menuExchangeDocs;
		private System.Windows.Forms.ToolStripMenuItem menuSetup;
		private System.Windows.Forms.ToolStripSeparator menuItem_UserId;
		private System.Windows.Forms.ToolStripMenuItem menuUserId;
		private System.Windows.Forms.ToolStripMenuItem menuHelp;
		private System.Windows.Forms.ToolStripMenuItem menuChangePWD;
		private System.Windows.Forms.ToolStripMenuItem menuAbout;
		private System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripMenuItem menuBank;
		private System.Windows.Forms.ToolStripMenuItem menuProducts;
		private System.Windows.Forms.ToolStripMenuItem menuCompanyPro;
		private System.Windows.Forms.ToolStripMenuItem menuCompanyAcc;
		private System.Windows.Forms.MenuStrip menuStripCBS;
		private System.Windows.Forms.DateTimePicker dtpTxnDate;
		private System.Windows.Forms.ToolStripMenuItem menuPayStatus;
		private System.Windows.Forms.ToolStripMenuItem menuSetBalPayStatus;	//use menuPayStatus.Enabled
		#endregion [ Controls ]

		public frmMain()
		{
			#region [ Portable Files for Selected File deployment ]
			string appFilesPath = "";
			// The settings file is looked up in the current working directory, which need not be
			// the executable's folder.
			string appWithConfigFileName = System.IO.Directory.GetCurrentDirectory();
			appFilesPath = appWithConfigFileName + @"\config.xml";
			
			// Without config.xml, _blRootBase keeps whatever connection values it already had and
			// both keys stay empty.
			if (File.Exists(appFilesPath))
			{
				ConfigXML.ReadXmlConfig(appFilesPath);
				RegisterKey = ConfigXML.strRegister_Key;
				LicenseKey = ConfigXML.strLicense_Key;
				
				_blRootBase.Provider = ConfigXML.strDatabase_Provider;
				_blRootBase.Server = ConfigXML.strDatabase_Server;
				_blRootBase.DataBase = ConfigXML.strDatabase_Name;
				_blRootBase.UserId = ConfigXML.strDatabase_UserId;
				// Only the password is stored encrypted; it is decrypted before _blRootBase
				// receives it.
				_blRootBase.Password = myDBUserIdPassword.DecryptPassword(ConfigXML.strDatabase_Password);
			}
			#endregion

			//Get Security ID
			frmLogin fl = new frmLogin();
			// The log-in dialog runs modally before any control of this form exists; Load later
			// closes the form if SessionIsPass is still false.
			fl.ShowDialog();

			InitializeComponent();

			// The thread switches to en-US only after the culture field was captured, so parsing
			// below is fixed to en-US while the era test still uses the startup culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

			System.Globalization.DateTimeFormatInfo dfi = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;

			dtpTxnDate.CustomFormat = "dd MMM yyyy";
			dtpTxnDate.Format = DateTimePickerFormat.Custom;
			// Now is formatted and re-parsed with en-US, matching the thread culture just set,
			// which drops fractions of a second; the hidden picker then supplies the transaction
			// date that Load and Activated read.
			dtpTxnDate.Value = System.Convert.ToDateTime(System.DateTime.Now.ToString(), cultureEN);

		}

		#region [ Windows Form Designer generated code ]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the Tools, Master, Setup and Help menus, the three status labels and the hidden
		/// date picker, and wires every Click handler and form event used below.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.menuStripCBS = new System.Windows.Forms.MenuStrip();
			this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPay = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPayStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Log = new System.Windows.Forms.ToolStripSeparator();
			this.menuSwitch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Exit = new System.Windows.Forms.ToolStripSeparator();
			this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMaster = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPartner = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Customer = new System.Windows.Forms.ToolStripSeparator();
			this.menuBank = new System.Windows.Forms.ToolStripMenuItem();
			this.menuProducts = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Sales = new System.Windows.Forms.ToolStripSeparator();
			this.menuLocations = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExchangeDocs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCompanyPro = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCompanyAcc = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_UserId = new System.Windows.Forms.ToolStripSeparator();
			this.menuUserId = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuChangePWD = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetBalPayStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.dtpTxnDate = new System.Windows.Forms.DateTimePicker();
			this.menuStripCBS.SuspendLayout();
			this.statusStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStripCBS
			// 
			this.menuStripCBS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuTools,
				this.menuMaster,
				this.menuSetup,
				this.menuHelp});
			this.menuStripCBS.Location = new System.Drawing.Point(0, 0);
			this.menuStripCBS.Name = "menuStripCBS";
			this.menuStripCBS.Size = new System.Drawing.Size(660, 24);
			this.menuStripCBS.TabIndex = 36;
			this.menuStripCBS.Text = "menuStripMain";
			this.menuStripCBS.MenuActivate += new System.EventHandler(this.menuStripCBS_MenuActivate);
			// 
			// menuTools
			// 
			this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuPay,
				this.menuPayStatus,
				this.menuItem_Log,
				this.menuSwitch,
				this.menuItem_Exit,
				this.menuExit});
			this.menuTools.Name = "menuTools";
			this.menuTools.Size = new System.Drawing.Size(47, 20);
			this.menuTools.Text = "Tools";
			// 
			// menuPay
			// 
			this.menuPay.Name = "menuPay";
			this.menuPay.Size = new System.Drawing.Size(165, 22);
			this.menuPay.Text = "Payments";
			this.menuPay.Click += new System.EventHandler(this.menuPay_Click);
			// 
			// menuPayStatus
			// 
			this.menuPayStatus.Name = "menuPayStatus";
			this.menuPayStatus.Size = new System.Drawing.Size(165, 22);
			this.menuPayStatus.Text = "Payments Status";
			this.menuPayStatus.Click += new System.EventHandler(this.menuPayStatus_Click);
			// 
			// menuItem_Log
			// 
			this.menuItem_Log.Name = "menuItem_Log";
			this.menuItem_Log.Size = new System.Drawing.Size(162, 6);
			// 
			// menuSwitch
			// 
			this.menuSwitch.Name = "menuSwitch";
			this.menuSwitch.Size = new System.Drawing.Size(165, 22);
			this.menuSwitch.Text = "Switch Corporate";
			this.menuSwitch.Click += new System.EventHandler(this.menuSwitch_Click);
			// 
			// menuItem_Exit
			// 
			this.menuItem_Exit.Name = "menuItem_Exit";
			this.menuItem_Exit.Size = new System.Drawing.Size(162, 6);
			// 
			// menuExit
			// 
			this.menuExit.Name = "menuExit";
			this.menuExit.Size = new System.Drawing.Size(165, 22);
			this.menuExit.Text = "Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuMaster
			// 
			this.menuMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuPartner,
				this.menuItem_Customer,
				this.menuBank,
				this.menuProducts,
				this.menuItem_Sales,
				this.menuLocations,
				this.menuExchangeDocs});
			this.menuMaster.Name = "menuMaster";
			this.menuMaster.Size = new System.Drawing.Size(55, 20);
			this.menuMaster.Text = "Master";
			// 
			// menuPartner
			// 
			this.menuPartner.Name = "menuPartner";
			this.menuPartner.Size = new System.Drawing.Size(159, 22);
			this.menuPartner.Text = "Vendor";
			this.menuPartner.Click += new System.EventHandler(this.menuPartner_Click);
			// 
			// menuItem_Customer
			// 
			this.menuItem_Customer.Name = "menuItem_Customer";
			this.menuItem_Customer.Size = new System.Drawing.Size(156, 6);
			// 
			// menuBank
			// 
			this.menuBank.Name = "menuBank";
			this.menuBank.Size = new System.Drawing.Size(159, 22);
			this.menuBank.Text = "Bank Code";
			this.menuBank.Click += new System.EventHandler(this.menuBank_Click);
			// 
			// menuProducts
			// 
			this.menuProducts.Name = "menuProducts";
			this.menuProducts.Size = new System.Drawing.Size(159, 22);
			this.menuProducts.Text = "Products Code";
			this.menuProducts.Click += new System.EventHandler(this.menuProducts_Click);
			// 
			// menuItem_Sales
			// 
			this.menuItem_Sales.Name = "menuItem_Sales";
			this.menuItem_Sales.Size = new System.Drawing.Size(156, 6);
			// 
			// menuLocations
			// 
			this.menuLocations.Name = "menuLocations";
			this.menuLocations.Size = new System.Drawing.Size(159, 22);
			this.menuLocations.Text = "Pickup Location";
			this.menuLocations.Click += new System.EventHandler(this.menuLocations_Click);
			// 
			// menuExchangeDocs
			// 
			this.menuExchangeDocs.Name = "menuExchangeDocs";
			this.menuExchangeDocs.Size = new System.Drawing.Size(159, 22);
			this.menuExchangeDocs.Text = "Exchange Docs.";
			this.menuExchangeDocs.Click += new System.EventHandler(this.menuExchangeDocs_Click);
			// 
			// menuSetup
			// 
			this.menuSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuCompanyPro,
				this.menuCompanyAcc,
				this.menuItem_UserId,
				this.menuUserId});
			this.menuSetup.Name = "menuSetup";
			this.menuSetup.Size = new System.Drawing.Size(49, 20);
			this.menuSetup.Text = "Setup";
			// 
			// menuCompanyPro
			// 
			this.menuCompanyPro.Name = "menuCompanyPro";
			this.menuCompanyPro.Size = new System.Drawing.Size(180, 22);
			this.menuCompanyPro.Text = "Corporate ID";
			this.menuCompanyPro.Click += new System.EventHandler(this.menuCompanyPro_Click);
			// 
			// menuCompanyAcc
			// 
			this.menuCompanyAcc.Name = "menuCompanyAcc";
			this.menuCompanyAcc.Size = new System.Drawing.Size(180, 22);
			this.menuCompanyAcc.Text = "Corporate Accounts";
			this.menuCompanyAcc.Click += new System.EventHandler(this.menuCompanyAcc_Click);
			// 
			// menuItem_UserId
			// 
			this.menuItem_UserId.Name = "menuItem_UserId";
			this.menuItem_UserId.Size = new System.Drawing.Size(177, 6);
			// 
			// menuUserId
			// 
			this.menuUserId.Name = "menuUserId";
			this.menuUserId.Size = new System.Drawing.Size(180, 22);
			this.menuUserId.Text = "User-ID";
			this.menuUserId.Click += new System.EventHandler(this.menuUserId_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuChangePWD,
				this.menuSetBalPayStatus,
				this.menuAbout});
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Size = new System.Drawing.Size(44, 20);
			this.menuHelp.Text = "Help";
			// 
			// menuChangePWD
			// 
			this.menuChangePWD.Name = "menuChangePWD";
			this.menuChangePWD.Size = new System.Drawing.Size(168, 22);
			this.menuChangePWD.Text = "Change Password";
			this.menuChangePWD.Click += new System.EventHandler(this.menuChangePWD_Click);
			// 
			// menuSetBalPayStatus
			// 
			this.menuSetBalPayStatus.Name = "menuSetBalPayStatus";
			this.menuSetBalPayStatus.Size = new System.Drawing.Size(168, 22);
			this.menuSetBalPayStatus.Text = "Setup Balance";
			this.menuSetBalPayStatus.Click += new System.EventHandler(this.menuSetBalPayStatus_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Name = "menuAbout";
			this.menuAbout.Size = new System.Drawing.Size(168, 22);
			this.menuAbout.Text = "About EldaNex";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1,
				this.toolStripStatusLabel2,
				this.toolStripStatusLabel3});
			this.statusStripMain.Location = new System.Drawing.Point(0, 329);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(660, 22);
			this.statusStripMain.TabIndex = 37;
			this.statusStripMain.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(66, 17);
			this.toolStripStatusLabel1.Text = "toolStatus1";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(513, 17);
			this.toolStripStatusLabel2.Spring = true;
			this.toolStripStatusLabel2.Text = "toolStatus2";
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(66, 17);
			this.toolStripStatusLabel3.Text = "toolStatus3";
			// 
			// dtpTxnDate
			// 
			this.dtpTxnDate.CalendarMonthBackground = System.Drawing.Color.White;
			this.dtpTxnDate.Location = new System.Drawing.Point(12, 27);
			this.dtpTxnDate.Name = "dtpTxnDate";
			this.dtpTxnDate.Size = new System.Drawing.Size(159, 20);
			this.dtpTxnDate.TabIndex = 115;
			this.dtpTxnDate.Visible = false;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(660, 351);
			this.Controls.Add(this.dtpTxnDate);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuStripCBS);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Name = "frmMain";
			this.Text = "EldaNex";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Resize += new System.EventHandler(this.frmMain_Resize);
			this.menuStripCBS.ResumeLayout(false);
			this.menuStripCBS.PerformLayout();
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		private void frmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				// Only a session that passed log-in is written back; a failure is shown, but the
				// close still goes ahead.
				if (SessionIsPass)
					cblUSERID.UpdateLogIn_LogOut(false,0, System.DateTime.Now,"","",LogOnName.ToUpper());
			}

			catch (Exception ex) 
			{ 
				MessageBox.Show(ex.Message,"Error on "+this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error); 
			}
		}

		/// <summary>
		/// Runs on every activation, so the session check, the status bar and the menu states are
		/// refreshed each time the window regains focus.
		/// </summary>
		private void frmMain_Activated(object sender, System.EventArgs e)
		{
			if (ValidateSession()==false)
			{
				// With an empty SessionID a failed check is ignored, and nothing in the else
				// branch runs for that activation.
				if (SessionID != "")		//first logon
				{
						SessionIsPass = false;

						MessageBox.Show(strMessage,"Session-id already exists.",MessageBoxButtons.OK,MessageBoxIcon.Error);
						Application.Exit();
				}
			}
			else
			{
				//ERA
				try
				{
					// ERA is reset first, so a failure in this block leaves A.D.; unlike Load,
					// this copy of the computation does not touch cultureERA.
					ERA = "A.D."; 
					System.DateTime g_ce = System.DateTime.Now;
					string g_num = System.DateTime.Now.ToString("yyyy",System.Globalization.CultureInfo.InvariantCulture);
					int g_year = new ThaiBuddhistCalendar().GetYear(g_ce);
					int g_nYear = Convert.ToInt16(g_num);
					DiffERA = g_year - g_nYear;

					System.DateTime dteTxnDate = dtpTxnDate.Value;
					ERAyyyy = dteTxnDate.ToString("yyyy",culture);
					// Only the last four characters are parsed. Under th-TH today reads 2567, so
					// DifYear becomes 2567 - 2024 = 543 and ERA turns to B.E.; under en-US DifYear
					// is 0.
					int nERAyyyy = Convert.ToInt16(ERAyyyy.Substring(ERAyyyy.Length - 4,4));
					DifYear = nERAyyyy - g_nYear; 
					if (DifYear > 500)
						ERA = "B.E.";
				}
				catch{}

				// The three status labels are addressed by position: user name, then company, then
				// era, culture name and terminal.
				statusStripMain.Items[0].Text = FirstName+" "+LastName;
				if (CompanyNo > 0)
				{
					statusStripMain.Items[1].Text = "[ "+CompanyCode+" ] "+CompanyShortName;
				}
				else
				{
					statusStripMain.Items[1].Text = "";
				}
				statusStripMain.Items[2].Text = "["+ERA+" "+culture.Name+"] "+ SessionTerminal;
				
				this.menuTools.Enabled = Menu01;			//Tools
				this.menuMaster.Enabled = Menu02;			//Masters
				// While Config is not 0, the master items and Switch Corporate are disabled
				// whatever their flags say.
				if (Config == 0)
				{
					this.menuCompanyPro.Enabled = Menu04;		//Corporate ID
					this.menuCompanyAcc.Enabled = Menu05;		//Corporate Accounts
					this.menuUserId.Enabled = Menu06;			//User-ID
					this.menuBank.Enabled = Menu08;				//Bank Code
					this.menuProducts.Enabled = Menu09;			//Products Code
					this.menuLocations.Enabled = Menu10;		//Pickup Locations
					this.menuExchangeDocs.Enabled = Menu11;		//Exchange Docs.
					this.menuSwitch.Enabled = Menu13;			//Switch
				}
				else
				{
					this.menuCompanyPro.Enabled = false;		//Corporate ID
					this.menuCompanyAcc.Enabled = false;		//Corporate Accounts
					this.menuUserId.Enabled = false;			//User-ID
					this.menuBank.Enabled = false;				//Bank Code
					this.menuProducts.Enabled = false;			//Products Code
					this.menuLocations.Enabled = false;			//Pickup Locations
					this.menuExchangeDocs.Enabled = false;		//Exchange Docs.
					this.menuSwitch.Enabled = false;			//Switch
				}
				this.menuSetup.Enabled = Menu03;			//Setup
				this.menuPartner.Enabled = Menu07;			//Vendor
				this.menuPay.Enabled = Menu12;				//pay
				this.menuPayStatus.Enabled = Menu14;		//Payments Status
				//Visible depends on Enabled
				if (menuPayStatus.Enabled)
					{
						menuSetBalPayStatus.Enabled = false;
					}
				// With Menu14 true, Payments Status is shown and Setup Balance is disabled and
				// hidden. With Menu14 false, Payments Status is hidden and Setup Balance is shown,
				// keeping its previous Enabled state.
				this.menuPayStatus.Visible = this.menuPayStatus.Enabled;	
				if (this.menuPayStatus.Visible && this.menuPayStatus.Enabled)
				{
					this.menuSetBalPayStatus.Visible = this.menuSetBalPayStatus.Enabled;
				}
				else
				{
					this.menuSetBalPayStatus.Visible = !this.menuPayStatus.Enabled;
				}
			}
		}

		#region [ ValidateSession ]
		/// <summary>
		/// The session is valid only when the terminal and session-id stored for the user match the
		/// ones held in memory. If no row is found, both stored values count as empty strings. A
		/// read that fails shows its error and counts as valid.
		/// </summary>
		private bool ValidateSession()
		{
			bool ret = false;
			string strTerminal = "";
			string strSession = "";

			try
			{
				// The user is fetched by the upper-cased log-on name, and only the first returned
				// row is read.
				dtUSERID = cblUSERID.SelectByPkLogonname(LogOnName.ToUpper());
				if (dtUSERID.Rows.Count > 0)
				{
					drUSERID = dtUSERID.Rows[0];

					if (drUSERID["UserNo"]!= System.DBNull.Value)
					{
						long ln = System.Convert.ToInt64(drUSERID["UserNo"]);
					}
					if (drUSERID["LogOnName"]!= System.DBNull.Value)
					{
						string logOnName = drUSERID["LogOnName"].ToString();
					}
					if ( drUSERID["SessionTerminal"]!= System.DBNull.Value )
					{
						strTerminal = drUSERID["SessionTerminal"].ToString();
					}
					if ( drUSERID["SessionID"]!= System.DBNull.Value ) 
					{
						strSession = drUSERID["SessionID"].ToString();
					}
				}

				// The comparison is exact and case-sensitive. For example, with no row found and
				// both in-memory values empty, the check passes.
				if (SessionTerminal == strTerminal && SessionID == strSession)
				{
					ret = true;
					strMessage = "";
				}
				else
				{
					ret = false;
					// The message names the terminal and session already recorded, and Activated
					// shows it before exiting.
					strMessage = "User-id '"+LogOnName.ToUpper()+"' already logon."+
						"\r\nTerminal = "+strTerminal +
						"\r\nSession-id = "+ strSession;
				}
			}
			catch (Exception ex) 
			{ 
				MessageBox.Show(ex.Message,"Error on "+this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error); 
				// A read that failed is no second log-on: the next activation checks again.
				ret = true;
			}
			return ret;
		}
		#endregion 

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			try
			{
				#region [ DifYear Global ]

				// Performs the same era computation as Activated, but also picks cultureERA and
				// hands it to _blRootBase, which the database functions use.
				System.DateTime g_ce = System.DateTime.Now;
				string g_num = System.DateTime.Now.ToString("yyyy",System.Globalization.CultureInfo.InvariantCulture);
				int g_year = new ThaiBuddhistCalendar().GetYear(g_ce);
				int g_nYear = Convert.ToInt16(g_num);
				DiffERA = g_year - g_nYear;

				System.DateTime dteTxnDate = dtpTxnDate.Value;
				ERAyyyy = dteTxnDate.ToString("yyyy",culture);
				int nERAyyyy = Convert.ToInt16(ERAyyyy.Substring(ERAyyyy.Length - 4,4));
				DifYear = nERAyyyy - g_nYear; 
				if (DifYear > 500)
				{
					ERA = "B.E.";
					cultureERA = new System.Globalization.CultureInfo("th-TH");
				}
				else
				{
					cultureERA = new System.Globalization.CultureInfo("en-US");
				}

				//For global .dbo.fnc, .dbo.udf
				_blRootBase.Culture = cultureERA;
				
				System.DateTime dteDocDate = System.Convert.ToDateTime(dtpTxnDate.Value);
				if (DifYear > 500)
				{
					dteDocDate = dteDocDate.AddYears(DiffERA);
				}
				#endregion
			}
			catch {}

			// Runs even when the era block failed, since the empty catch above swallows every
			// exception.
			SetBackGroundColorOfMDIForm();

			ResizeForm();

			// A log-in that left SessionIsPass false closes the main window from Load, before its
			// menus can be used.
			if (!SessionIsPass)
			{
				this.Close();
			}
			else
			{
				// Writes the same status-bar text that Activated writes.
				statusStripMain.Items[0].Text = FirstName+" "+LastName;
				if (CompanyNo > 0)
				{
					statusStripMain.Items[1].Text = "[ "+CompanyCode+" ] "+CompanyShortName;
				}
				else
				{
					statusStripMain.Items[1].Text = "";
				}
				statusStripMain.Items[2].Text = "["+ERA+" "+culture.Name+"] "+ SessionTerminal;
			}
		}

		#region [ SetBackGroundColorOfMDIForm ]
		private void SetBackGroundColorOfMDIForm()
		{
			foreach (System.Windows.Forms.Control ctrl in this.Controls)
			{
				// An MDI container paints its client area through its MdiClient child rather than
				// through the form's own BackColor, so the colour is set on that control.
				if (ctrl is MdiClient)
				{
					ctrl.BackColor = System.Drawing.Color.Purple;
				}
			}
		}
		#endregion


		#region [ frmMain_Resize ]
		private void frmMain_Resize(object sender, System.EventArgs e)
		{
			ResizeForm();
		}

		private void ResizeForm()
		{
		}
		#endregion 

		#region [ form open  ]
		private void menuSwitch_Click(object sender, System.EventArgs e)
		{
			frmSwitch fs = new frmSwitch();
			fs.ShowDialog();
			// Mono raises no Activated when the dialog closes: the status bar is written here.
			this.frmMain_Activated(this, System.EventArgs.Empty);
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			// Closing the main window ends the program and raises FormClosed, which logs the
			// session out; Mono's Application.Exit does not raise FormClosed.
			this.Close();
		}

		private void menuChangePWD_Click(object sender, System.EventArgs e)
		{
			frmChangePWD fcp = new frmChangePWD();
			fcp.ShowDialog();
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout fla = new frmAbout();
			fla.ShowDialog();
		}
		
		private void menuUserId_Click(object sender, System.EventArgs e)
		{
			frmMaster fsa = new frmMaster();
			// MasterName selects which master the shared frmMaster edits, so it must be set before
			// ShowDialog.
			fsa.MasterName = "USER-ID";
			fsa.ShowDialog();
		}

		private void menuBank_Click(object sender, System.EventArgs e)
		{
			frmMaster fsa = new frmMaster();
			fsa.MasterName = "BANK";
			fsa.ShowDialog();
		}

		private void menuProducts_Click(object sender, System.EventArgs e)
		{
			frmMaster fsa = new frmMaster();
			fsa.MasterName = "PRODUCTS";
			fsa.ShowDialog();
		}

		private void menuLocations_Click(object sender, System.EventArgs e)
		{
			frmMaster fsa = new frmMaster();
			fsa.MasterName = "LOCATIONS";
			fsa.ShowDialog();
		}

		private void menuExchangeDocs_Click(object sender, System.EventArgs e)
		{
			frmMaster fsa = new frmMaster();
			fsa.MasterName = "EXCHANGE DOCS";
			fsa.ShowDialog();
		}

		private void menuCompanyPro_Click(object sender, System.EventArgs e)
		{
			frmMaster fsa = new frmMaster();

			fsa.MasterName = "COMPANY PROFILES";
			fsa.ShowDialog();

			// The Corporate ID screen can ask the whole application to end, for example after the
			// company profile it depends on changes. Closing raises FormClosed, which logs off.
			if (fsa.Teminate)
				this.Close();

		}

		private void menuCompanyAcc_Click(object sender, System.EventArgs e)
		{

			frmMaster fsa = new frmMaster();

			fsa.MasterName = "COMPANY ACCOUNT";
			fsa.ShowDialog();
		}

		private void menuPay_Click(object sender, System.EventArgs e)
		{
			// Payments opens as a non-modal MDI child. Clearing menuPay and Menu12 stops later
			// refreshes from enabling the item again, so only one Payments window is opened from
			// here.
			frmPayments fsa = new frmPayments();
			fsa.MdiParent = this;
			fsa.Show();

			this.menuPay.Enabled = false;
			Menu12 = false;
			// Lowering Config from 0 gives -1, so the else branch disables the master items and
			// Switch Corporate.
			Config--;
			if (Config == 0)
			{
				this.menuSwitch.Enabled = Menu13;
				this.menuCompanyPro.Enabled = Menu04;		//Corporate ID
				this.menuCompanyAcc.Enabled = Menu05;		//Corporate Accounts
				this.menuUserId.Enabled = Menu06;			//User-ID
				this.menuBank.Enabled = Menu08;				//Bank Code
				this.menuProducts.Enabled = Menu09;			//Products Code
				this.menuLocations.Enabled = Menu10;		//Pickup Locations
				this.menuExchangeDocs.Enabled = Menu11;		//Exchange Docs.
				this.menuSwitch.Enabled = false;			//Switch
			}
			else
			{
				this.menuSwitch.Enabled = false;
				this.menuCompanyPro.Enabled = false;		//Corporate ID
				this.menuCompanyAcc.Enabled = false;		//Corporate Accounts
				this.menuUserId.Enabled = false;			//User-ID
				this.menuBank.Enabled = false;				//Bank Code
				this.menuProducts.Enabled = false;			//Products Code
				this.menuLocations.Enabled = false;			//Pickup Locations
				this.menuExchangeDocs.Enabled = false;		//Exchange Docs.
			}
		}

		private void menuPayStatus_Click(object sender, System.EventArgs e)
		{
			frmPayStatus fsa = new frmPayStatus();
			fsa.MdiParent = this;
			fsa.Show();

			// Unlike Payments and Vendor, this handler leaves the master items as they are until
			// the next refresh, and it enables Setup Balance immediately.
			this.menuPayStatus.Enabled = false;
			this.menuSetBalPayStatus.Enabled = true;
			Menu14 = false;
			Config--;
		}
		
		private void menuPartner_Click(object sender, System.EventArgs e)
		{
			// Vendor follows the same pattern as Payments: a single MDI child, its flag cleared,
			// Config lowered and the master items re-evaluated against the new count.
			frmVendor fsa = new frmVendor();
			fsa.MdiParent = this;
			fsa.Show();

			this.menuPartner.Enabled = false;
			Menu07 = false;
			Config--;
			if (Config == 0 )
			{
				this.menuSwitch.Enabled = Menu13;
				this.menuCompanyPro.Enabled = Menu04;		//Corporate ID
				this.menuCompanyAcc.Enabled = Menu05;		//Corporate Accounts
				this.menuUserId.Enabled = Menu06;			//User-ID
				this.menuBank.Enabled = Menu08;				//Bank Code
				this.menuProducts.Enabled = Menu09;			//Products Code
				this.menuLocations.Enabled = Menu10;		//Pickup Locations
				this.menuExchangeDocs.Enabled = Menu11;		//Exchange Docs.
			}
			else
			{
				this.menuSwitch.Enabled = false;
				this.menuCompanyPro.Enabled = false;		//Corporate ID
				this.menuCompanyAcc.Enabled = false;		//Corporate Accounts
				this.menuUserId.Enabled = false;			//User-ID
				this.menuBank.Enabled = false;				//Bank Code
				this.menuProducts.Enabled = false;			//Products Code
				this.menuLocations.Enabled = false;			//Pickup Locations
				this.menuExchangeDocs.Enabled = false;		//Exchange Docs.
			}
		}

		#endregion 

		/// <summary>
		/// Applies the same enable rules as Activated each time the menu bar is activated, so the
		/// static flags are read afresh before a menu drops down.
		/// </summary>
		private void menuStripCBS_MenuActivate(object sender, System.EventArgs e)
		{
			this.menuTools.Enabled = Menu01;			//Tools
			this.menuMaster.Enabled = Menu02;			//Masters
			if (Config == 0)
			{
				this.menuCompanyPro.Enabled = Menu04;		//Corporate ID
				this.menuCompanyAcc.Enabled = Menu05;		//Corporate Accounts
				this.menuUserId.Enabled = Menu06;			//User-ID
				this.menuBank.Enabled = Menu08;				//Bank Code
				this.menuProducts.Enabled = Menu09;			//Products Code
				this.menuLocations.Enabled = Menu10;		//Pickup Locations
				this.menuExchangeDocs.Enabled = Menu11;		//Exchange Docs.
				this.menuSwitch.Enabled = Menu13;			//Switch
			}
			else
			{
				this.menuCompanyPro.Enabled = false;		//Corporate ID
				this.menuCompanyAcc.Enabled = false;		//Corporate Accounts
				this.menuUserId.Enabled = false;			//User-ID
				this.menuBank.Enabled = false;				//Bank Code
				this.menuProducts.Enabled = false;			//Products Code
				this.menuLocations.Enabled = false;			//Pickup Locations
				this.menuExchangeDocs.Enabled = false;		//Exchange Docs.
				this.menuSwitch.Enabled = false;			//Switch
			}
			this.menuSetup.Enabled = Menu03;			//Setup
			this.menuPartner.Enabled = Menu07;			//Vendor
			this.menuPay.Enabled = Menu12;				//Payments
			this.menuPay.Enabled = Menu12;				//Payments
			this.menuPayStatus.Enabled = Menu14;		//Payments Status
			if (menuPayStatus.Enabled)
			{
				menuSetBalPayStatus.Enabled = false;
			}
			// This last assignment decides Setup Balance: it is enabled exactly when Menu14 is
			// false, the opposite of Payments Status.
			this.menuSetBalPayStatus.Enabled = !Menu14;
		}

		private void menuSetBalPayStatus_Click(object sender, System.EventArgs e)
		{
			frmBal1st fsa = new frmBal1st();
			// The balance dialog receives the current company code and debit account from the
			// static company fields.
			fsa.strComcode = CompanyCode;
			fsa.strAccount = CompanyDebitAccount;
			fsa.ShowDialog();
			if (fsa.Status)
			{
			}
		}

	}
}
