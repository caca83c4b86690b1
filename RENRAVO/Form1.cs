/*
 * Main window of a small customer, job, quote and invoice database. A tabbed DataGrid shows one
 * table at a time, loaded through IO.Data.Access, and toolbar, menu and context-menu commands add,
 * edit or delete records of the table on the visible tab. Three shared fields tie the handlers
 * together: ds holds the bound data, tabhit says which kind of record is on screen, and
 * rowselected carries the chosen row index across reloads. Tab changes set tabhit and call
 * LoadTable, which rebinds the grid, attaches a style from TableStyle and restores the row. The
 * add, edit and delete helpers read the current row through the grid's CurrencyManager, open a
 * dialog or call a data-access method, and then usually reload. A mouse press rewrites the
 * context-menu captions for the current tab, the release shows that menu, and the click handlers
 * dispatch on those captions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace RENRAVO
{
	/// <summary>
	/// The form also hosts the entry point Main. Every handler below assumes that
	/// InitializeComponent has already created the designer controls.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ImageList ilToolbar;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.StatusBarPanel sbTS;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuAddJob;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.NotifyIcon notifyIcon2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		/// <summary>
		/// Search strip above the grid. SetTable tells it which tab's table to search, and its
		/// onSearch event hands back a DataSet that replaces ds.
		/// </summary>
		private RENRAVO.TSDBSearch tsdbSearch1;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// The handlers fill this from tab captions. The switches in TableStyle, OptionClick,
		/// EditItem and the mouse handlers compare the member names as strings through ToString, so
		/// each name has to stay equal to its tab caption and table name.
		/// </summary>
		private enum TabHit
		{
			Customers=0,
			Jobs=1,
			Quotes=2,
			Invoices=3,
			TimeSheets=4,
			Employees=5,
			Search=6
		}
		private System.Windows.Forms.MenuItem mnuPrint;
		/// <summary>
		/// Index of the grid row to reselect after a reload. A tab change sets it to 0, and
		/// SelectRow and the edit helpers overwrite it.
		/// </summary>
		private int rowselected=0;
		/// <summary>
		/// It is never assigned before the first load, so it starts at its default of 0
		/// (Customers), which matches tab 0, the one selected at startup.
		/// </summary>
		TabHit tabhit;
		private System.Windows.Forms.StatusBarPanel sbpInfo;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuPreferences;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItem26;
		/// <summary>
		/// Context menu for the grid. dataGrid1_MouseDown rewrites its captions on every press, and
		/// mnuAdd_Click dispatches on those captions.
		/// </summary>
		private System.Windows.Forms.ContextMenu cmGrid;
		private System.Windows.Forms.MenuItem mnuAdd;
		private System.Windows.Forms.MenuItem mnuDeletecm;
		private System.Windows.Forms.MenuItem mnuEditcm;
		/// <summary>
		/// Key of the row under the last mouse press, taken from the id column of the current tab,
		/// with -1 meaning no row. cm_ItemChanged reads it and decrements it.
		/// </summary>
		private int currentlySelectedRowId=-1;
		private System.Windows.Forms.MenuItem mnuShowMe;

		/// <summary>
		/// A tab change sets this to true so that the next LoadTable does not record a selection
		/// index taken from the previous tab's table.
		/// </summary>
		private bool istabhit=false;

			
		/// <summary>
		/// Starts as an empty DataSet with no tables. LoadTable and search results later replace it
		/// with a new object, and nearly every method treats ds.Tables[0] as the table bound to the
		/// grid.
		/// </summary>
		System.Data.DataSet ds = new System.Data.DataSet();
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			

			// This subscribes to the binding manager of the DataSet object that exists during
			// construction. Later assignments to ds bring in new objects, and those get managers
			// of their own.
			System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)this.dataGrid1.BindingContext[ds];
			cm.ItemChanged+=new ItemChangedEventHandler(cm_ItemChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are disposed only on the disposing path. The finalizer path
			// goes straight to the base class.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuPrint = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuAddJob = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuPreferences = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.sbpInfo = new System.Windows.Forms.StatusBarPanel();
			this.sbTS = new System.Windows.Forms.StatusBarPanel();
			this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.notifyIcon2 = new System.Windows.Forms.NotifyIcon(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.cmGrid = new System.Windows.Forms.ContextMenu();
			this.mnuEditcm = new System.Windows.Forms.MenuItem();
			this.mnuAdd = new System.Windows.Forms.MenuItem();
			this.mnuDeletecm = new System.Windows.Forms.MenuItem();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tsdbSearch1 = new RENRAVO.TSDBSearch();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lblCompany = new System.Windows.Forms.Label();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.mnuShowMe = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.sbpInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbTS)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem16,
																					  this.menuItem4,
																					  this.menuItem25,
																					  this.menuItem2,
																					  this.menuItem5});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem12,
																					  this.menuItem13,
																					  this.mnuPrint,
																					  this.menuItem28});
			this.menuItem1.Text = "&File";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 0;
			this.menuItem12.Text = "&Backup";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click_1);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 1;
			this.menuItem13.Text = "&Archive";
			this.menuItem13.Visible = false;
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click_2);
			// 
			// mnuPrint
			// 
			this.mnuPrint.Index = 2;
			this.mnuPrint.Text = "&Print";
			this.mnuPrint.Visible = false;
			this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 3;
			this.menuItem28.Text = "P&rint Preview";
			this.menuItem28.Visible = false;
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem18,
																					   this.menuItem17,
																					   this.menuItem19,
																					   this.menuItem20,
																					   this.menuItem21});
			this.menuItem16.Text = "&View";
			this.menuItem16.Visible = false;
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 0;
			this.menuItem18.Text = "&Jobs";
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 1;
			this.menuItem17.Text = "&Customers";
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 2;
			this.menuItem19.Text = "&Quotes";
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 3;
			this.menuItem20.Text = "&Invoices";
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 4;
			this.menuItem21.Text = "&TimeSheets";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuEdit,
																					  this.mnuDelete,
																					  this.menuItem6});
			this.menuItem4.Text = "&Options";
			this.menuItem4.Visible = false;
			// 
			// mnuEdit
			// 
			this.mnuEdit.Index = 0;
			this.mnuEdit.Text = "&Edit";
			this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 1;
			this.mnuDelete.Text = "&Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuEdit_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuAddJob,
																					  this.menuItem8,
																					  this.menuItem15,
																					  this.menuItem10,
																					  this.menuItem11,
																					  this.menuItem14,
																					  this.menuItem3});
			this.menuItem6.Text = "&Add";
			// 
			// mnuAddJob
			// 
			this.mnuAddJob.Index = 0;
			this.mnuAddJob.Text = "&Job";
			this.mnuAddJob.Click += new System.EventHandler(this.mnuAddJob_Click_1);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.Text = "&Customer";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 2;
			this.menuItem15.Text = "C&osting";
			this.menuItem15.Visible = false;
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 3;
			this.menuItem10.Text = "&Quote";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 4;
			this.menuItem11.Text = "&Invoice";
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 5;
			this.menuItem14.Text = "&TimeSheet";
			this.menuItem14.Visible = false;
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 6;
			this.menuItem3.Text = "&Employee";
			this.menuItem3.Visible = false;
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 3;
			this.menuItem25.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem26});
			this.menuItem25.Text = "&Tools";
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 0;
			this.menuItem26.Text = "&Calculator";
			this.menuItem26.Click += new System.EventHandler(this.menuItem26_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuPreferences});
			this.menuItem2.Text = "&Settings";
			// 
			// mnuPreferences
			// 
			this.mnuPreferences.Index = 0;
			this.mnuPreferences.Text = "&Preferences";
			this.mnuPreferences.Click += new System.EventHandler(this.mnuPreferences_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 5;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem7,
																					  this.menuItem9,
																					  this.mnuShowMe});
			this.menuItem5.Text = "&Help";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.Text = "&Web Site";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.Text = "&Contact Eltator";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = -1;
			this.menuItem22.Text = "Professional";
			this.menuItem22.Click += new System.EventHandler(this.SetTheme);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = -1;
			this.menuItem23.Text = "&Colorfull";
			this.menuItem23.Click += new System.EventHandler(this.SetTheme);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = -1;
			this.menuItem24.Text = "C&lassic";
			this.menuItem24.Click += new System.EventHandler(this.SetTheme);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Text = "notifyIcon1";
			this.notifyIcon1.Visible = true;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(5, 364);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.sbpInfo,
																						  this.sbTS});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(786, 22);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 0;
			this.statusBar1.Text = "Evvinex Solutions 2005";
			// 
			// sbpInfo
			// 
			this.sbpInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpInfo.Width = 653;
			// 
			// sbTS
			// 
			this.sbTS.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.sbTS.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.sbTS.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.sbTS.Text = "©Evvinex Solutions 2005";
			this.sbTS.Width = 133;
			// 
			// ilToolbar
			// 
			this.ilToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
			this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton2,
																						this.toolBarButton3,
																						this.toolBarButton4,
																						this.toolBarButton5});
			this.toolBar1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.toolBar1.ImageList = this.ilToolbar;
			this.toolBar1.Location = new System.Drawing.Point(5, 5);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(786, 49);
			this.toolBar1.TabIndex = 1;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 3;
			this.toolBarButton2.Text = "+ Customer";
			this.toolBarButton2.ToolTipText = "Add Customer";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 4;
			this.toolBarButton3.Text = "+ Job";
			this.toolBarButton3.ToolTipText = "Add job";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 5;
			this.toolBarButton4.Text = "+ Quote";
			this.toolBarButton4.ToolTipText = "Add Quote";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.ImageIndex = 6;
			this.toolBarButton5.Text = "+ Invoice";
			this.toolBarButton5.ToolTipText = "Add Invoice";
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(44, 58);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// notifyIcon2
			// 
			this.notifyIcon2.Text = "notifyIcon2";
			this.notifyIcon2.Visible = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.Add(this.tabControl1);
			this.groupBox1.Location = new System.Drawing.Point(0, 104);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(814, 256);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControl1.HotTrack = true;
			this.tabControl1.ImageList = this.ilToolbar;
			this.tabControl1.Location = new System.Drawing.Point(3, 16);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(808, 237);
			this.tabControl1.TabIndex = 4;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.dataGrid1);
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(800, 208);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Customers";
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.LightGray;
			this.dataGrid1.BackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.Silver;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.dataGrid1.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.ContextMenu = this.cmGrid;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.FlatMode = true;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dataGrid1.ForeColor = System.Drawing.Color.Black;
			this.dataGrid1.GridLineColor = System.Drawing.Color.DimGray;
			this.dataGrid1.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dataGrid1.HeaderForeColor = System.Drawing.Color.White;
			this.dataGrid1.LinkColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.DarkGray;
			this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.Black;
			this.dataGrid1.PreferredColumnWidth = 175;
			this.dataGrid1.PreferredRowHeight = 40;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.SelectionBackColor = System.Drawing.Color.DarkSlateGray;
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.IndianRed;
			this.dataGrid1.Size = new System.Drawing.Size(800, 208);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseDown);
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			this.dataGrid1.MouseHover += new System.EventHandler(this.dataGrid1_MouseHover);
			this.dataGrid1.Navigate += new System.Windows.Forms.NavigateEventHandler(this.dataGrid1_Navigate_1);
			this.dataGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseMove);
			// 
			// cmGrid
			// 
			this.cmGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnuEditcm,
																				   this.mnuAdd,
																				   this.mnuDeletecm});
			// 
			// mnuEditcm
			// 
			this.mnuEditcm.Index = 0;
			this.mnuEditcm.Text = "&Edit";
			this.mnuEditcm.Click += new System.EventHandler(this.mnuEditcm_Click);
			// 
			// mnuAdd
			// 
			this.mnuAdd.Index = 1;
			this.mnuAdd.Text = "&Delete";
			this.mnuAdd.Click += new System.EventHandler(this.mnuAdd_Click);
			// 
			// mnuDeletecm
			// 
			this.mnuDeletecm.Index = 2;
			this.mnuDeletecm.Text = "&Goto";
			this.mnuDeletecm.Click += new System.EventHandler(this.mnuAdd_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(800, 208);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Jobs";
			this.tabPage2.Visible = false;
			// 
			// tabPage3
			// 
			this.tabPage3.Location = new System.Drawing.Point(4, 25);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(800, 208);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Quotes";
			this.tabPage3.Visible = false;
			// 
			// tabPage4
			// 
			this.tabPage4.Location = new System.Drawing.Point(4, 25);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(800, 208);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Invoices";
			this.tabPage4.Visible = false;
			// 
			// tsdbSearch1
			// 
			this.tsdbSearch1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tsdbSearch1.Location = new System.Drawing.Point(12, 56);
			this.tsdbSearch1.Name = "tsdbSearch1";
			this.tsdbSearch1.Size = new System.Drawing.Size(782, 50);
			this.tsdbSearch1.TabIndex = 7;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(5, 54);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(786, 3);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// lblCompany
			// 
			this.lblCompany.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblCompany.Font = new System.Drawing.Font("Times New Roman", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCompany.ForeColor = System.Drawing.Color.DarkOliveGreen;
			this.lblCompany.Location = new System.Drawing.Point(488, 64);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(288, 40);
			this.lblCompany.TabIndex = 9;
			this.lblCompany.Text = "Evvinex Solutions";
			this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// picLogo
			// 
			this.picLogo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.picLogo.Location = new System.Drawing.Point(534, 8);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(248, 40);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 10;
			this.picLogo.TabStop = false;
			// 
			// mnuShowMe
			// 
			this.mnuShowMe.Index = 2;
			this.mnuShowMe.Text = "&Show Me How";
			this.mnuShowMe.Click += new System.EventHandler(this.mnuShowMe_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(806, 391);
			this.Controls.Add(this.picLogo);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tsdbSearch1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.statusBar1);
			this.DockPadding.Bottom = 5;
			this.DockPadding.Left = 5;
			this.DockPadding.Right = 15;
			this.DockPadding.Top = 5;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Evvinex Solutions.co.uk";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Enter += new System.EventHandler(this.Form1_Enter);
			((System.ComponentModel.ISupportInitialize)(this.sbpInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbTS)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until this form closes. The STAThread attribute keeps the
			// dialogs and the COM agent component on a single-threaded apartment.
			Application.Run(new Form1());
		}

			
		/// <summary>
		/// The order of work is: the modal nag dialog, the date check, the file backup, loading or
		/// creating settings, showing the company details, wiring the search control, and finally
		/// the first LoadTable for the tab selected at startup.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
		

			// ShowDialog blocks, so nothing below runs until the user closes this dialog.
			Nagger n = new Nagger();
			n.ShowDialog();
			
			// Once the clock passes the fixed date in this comparison, the grid is hidden and the
			// load stops here. No backup, settings or table load happens after that.
			if(System.DateTime.Now>new System.DateTime(2005,6,13))
			{
				dataGrid1.Visible=false;
				return;
			}
			
			// The database file is copied on every start that gets past the date check, before any
			// settings are read.
			AutoBackup();

			IO.Data.ApplicationSettings sets = IO.Data.ApplicationSettings.Get();
	
			// When no settings are stored, a default address, phone number, VAT number and a
			// mark-up of 30 are filled in and saved, so the Get calls below return a stored
			// object.
			if(sets==null)
			{
				sets = new IO.Data.ApplicationSettings();
				
				sets.CompanyAddress=new string[] {"1 Example Street", "Sampletown", "Samplecounty", "AB1 2CD"};

				sets.Telephone="01000 000000 / 07000000000";
				sets.VatNo="000 0000 00";
				sets.MarkUP=30;
				sets.Save(sets);
			}

		
			// Get is called again here rather than reusing sets. The company name therefore comes
			// from the stored settings, while the logo on the next lines comes from the local
			// object.
			lblCompany.Text = IO.Data.ApplicationSettings.Get().Company;
			this.Text= IO.Data.ApplicationSettings.Get().Company;
			picLogo.Image=sets.Image;

			// Subscribes before the first load, so a search can rebind the grid at any later
			// point.
			tsdbSearch1.onSearch+=new TSDBSearch.d_Search(tsdbSearch1_onSearch);

			// LoadTable runs first so the grid is bound; then the search control is pointed at the
			// caption of the same tab.
			LoadTable();
			tsdbSearch1.SetTable(tabControl1.SelectedTab.Text);
		}

		
		/// <summary>
		/// Changes the grid's theme according to the caption of the menu item that sent the event.
		/// The grid is passed by ref so Themes.SetTheme can restyle it in place. A caption that
		/// matches no case only triggers the refresh.
		/// </summary>
		private void SetTheme(object sender, System.EventArgs e)	
		{
	
			System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem)sender;
			
			// Access-key ampersands are removed before matching, so the caption "&Colorfull"
			// becomes "Colorfull" and selects the Colorfull theme.
			switch(mi.Text.Replace("&",""))
			{
				case "Professional":
					Themes.SetTheme(Themes.Theme.Professional, ref this.dataGrid1);
					break;


				case "Classical":
					Themes.SetTheme(Themes.Theme.Classic, ref this.dataGrid1);				
					break;
				case "Colorfull":
					Themes.SetTheme(Themes.Theme.Colorfull, ref this.dataGrid1);			
					break;	
			}
			dataGrid1.Refresh();
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Handler for Add &gt; Customer on the menu. It does the same work as the toolbar's
		/// Customer button.
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			
			
				AddCustomer();
			
		}

		private void Form1_Resize(object sender, System.EventArgs e)
		{
			
		}

		private void mnuAddJob_Click(object sender, System.EventArgs e)
		{
			AddJob();
		}

		
		/// <summary>
		/// Builds a DataGridTableStyle whose MappingName equals the table name LoadTable binds for
		/// that tab. The DataGrid applies a style only when its mapping name matches the bound
		/// table's name, and then it shows only the listed columns. Every style gets the same
		/// selection colours, row height and alternating colour. Values with no case here
		/// (TimeSheets, Search) get a style with those colours but no mapping name and no columns.
		/// </summary>
		private DataGridTableStyle TableStyle(TabHit Tab)
		{
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			
			tableStyle.SelectionBackColor=Color.Navy;
			tableStyle.SelectionForeColor=Color.White;
			tableStyle.PreferredRowHeight=28;
			tableStyle.AlternatingBackColor=Color.MintCream;

			// The enum name chosen here must equal the table name given to GetDataSet in
			// LoadTable. For example, TabHit.Quotes gives "Quotes", which matches
			// ds.Tables["Quotes"].
			switch(Tab.ToString())
			{
				// The Customers query selects ID, but no column style is made for it, so the key
				// stays hidden in the grid while the code can still read it through drv["ID"].
				case ("Customers"):
					tableStyle.MappingName = "Customers";						
					DataGridTextBoxColumn SurName = new  DataGridTextBoxColumn();
					SurName.HeaderText = "Name";
					SurName.MappingName="SurName";
					SurName.Width = 150;
					tableStyle.GridColumnStyles.Add(SurName);
				
					DataGridTextBoxColumn InitalColumn = new  DataGridTextBoxColumn();
		
					InitalColumn.MappingName = "Initial";
			
					InitalColumn.HeaderText = "Initial";
					InitalColumn.Width = 100;
					tableStyle.GridColumnStyles.Add(InitalColumn);
				
					DataGridTextBoxColumn Address = new DataGridTextBoxColumn();
					Address.HeaderText="Address";
					Address.MappingName="Address";
					Address.Width=300;
					tableStyle.GridColumnStyles.Add(Address);
				

					DataGridTextBoxColumn TelephoneColumn = new DataGridTextBoxColumn();
					TelephoneColumn.HeaderText = "Telephone";
					TelephoneColumn.MappingName="Telephone";
					TelephoneColumn.Width=100;
					tableStyle.GridColumnStyles.Add(TelephoneColumn);

					DataGridTextBoxColumn Mobile = new DataGridTextBoxColumn();
					Mobile.HeaderText = "Mobile";
					Mobile.MappingName="Mobile";
					Mobile.Width=100;
					

					tableStyle.GridColumnStyles.Add(Mobile);
				
					DataGridTextBoxColumn Email = new DataGridTextBoxColumn();
				
					Email.HeaderText = "Email";
					Email.MappingName="Email";
					Email.Width=200;
					tableStyle.GridColumnStyles.Add(Email);
					break;
				// Jobs rows are loaded with SELECT *, so only these three columns show. Fields
				// such as jobid and _year stay readable through the DataRowView.
				case("Jobs"):
			
					tableStyle.MappingName = "Jobs";
		
					DataGridTextBoxColumn CustomerNameColumn = new DataGridTextBoxColumn();
					CustomerNameColumn.HeaderText = "Customer Name";
					CustomerNameColumn.MappingName="custname";
					CustomerNameColumn.Width=150;
					tableStyle.GridColumnStyles.Add(CustomerNameColumn);

					DataGridTextBoxColumn SiteAddress = new DataGridTextBoxColumn();

					SiteAddress.HeaderText = "Site Address";
					SiteAddress.MappingName="siteaddress";
					SiteAddress.Width=300;
					tableStyle.GridColumnStyles.Add(SiteAddress);

		
					DataGridTextBoxColumn Description = new DataGridTextBoxColumn();
					Description.HeaderText = "Description";
					Description.MappingName="descr";
					Description.Width=500;
					tableStyle.GridColumnStyles.Add(Description);
		
					break;

				case("Employees"):
					tableStyle.MappingName = "Employees";						
					DataGridTextBoxColumn namedgc = new  DataGridTextBoxColumn();
					namedgc.HeaderText = "Name";
					namedgc.MappingName="Name";
					namedgc.Width = 100;
					tableStyle.GridColumnStyles.Add(namedgc);
				
					DataGridTextBoxColumn addycol = new  DataGridTextBoxColumn();
		
					addycol.MappingName = "Address";
			
					addycol.HeaderText = "Address";
					addycol.Width = 300;
					tableStyle.GridColumnStyles.Add(addycol);
				
					DataGridTextBoxColumn telecol = new DataGridTextBoxColumn();
					telecol.HeaderText="Telephone";
					telecol.MappingName="Telephone";
					telecol.Width=250;
					tableStyle.GridColumnStyles.Add(telecol);
				

					DataGridTextBoxColumn mobilecol = new DataGridTextBoxColumn();
					mobilecol.HeaderText = "Mobile";
					mobilecol.MappingName="Mobile";
					mobilecol.Width=100;
					tableStyle.GridColumnStyles.Add(mobilecol);

					DataGridTextBoxColumn emailcol = new DataGridTextBoxColumn();
					emailcol.HeaderText = "Email";
					emailcol.MappingName="Email";
					emailcol.Width=200;
					

					tableStyle.GridColumnStyles.Add(emailcol);
					break;
				
				// The lower-case MappingNames must match the column names returned by SELECT * on
				// the Quotes table.
				case("Quotes"):
			
					tableStyle.MappingName = "Quotes";
		
					DataGridTextBoxColumn quotecnbc = new DataGridTextBoxColumn();
					quotecnbc.HeaderText = "Name";
					quotecnbc.MappingName="custname";
					quotecnbc.Width=150;
					tableStyle.GridColumnStyles.Add(quotecnbc);

					DataGridTextBoxColumn quoteSiteAddress = new DataGridTextBoxColumn();

					quoteSiteAddress.HeaderText = "Site Address";
					quoteSiteAddress.MappingName="siteaddress";
					quoteSiteAddress.Width=250;
					tableStyle.GridColumnStyles.Add(quoteSiteAddress);

		
					DataGridTextBoxColumn qquoteDescription = new DataGridTextBoxColumn();
					qquoteDescription.HeaderText = "Description";
					qquoteDescription.MappingName="descr";
					qquoteDescription.Width=250;
					tableStyle.GridColumnStyles.Add(qquoteDescription);

					DataGridTextBoxColumn CostingsTotal = new DataGridTextBoxColumn();
					CostingsTotal.HeaderText = "Costings Total";
					CostingsTotal.MappingName="allcostings";
					CostingsTotal.Width=100;
					tableStyle.GridColumnStyles.Add(CostingsTotal);

					DataGridTextBoxColumn QuoteTotal = new DataGridTextBoxColumn();
					QuoteTotal.HeaderText = "Total Quote";
					QuoteTotal.MappingName="quotetotal";
					QuoteTotal.Width=100;
					tableStyle.GridColumnStyles.Add(QuoteTotal);


					break;
				// Invoices use the same column layout and headers as Quotes, including the
				// quotetotal column.
				case("Invoices"):
			
					tableStyle.MappingName = "Invoices";
		
					DataGridTextBoxColumn invcnbc = new DataGridTextBoxColumn();
					invcnbc.HeaderText = "Name";
					invcnbc.MappingName="custname";
					invcnbc.Width=150;
					tableStyle.GridColumnStyles.Add(invcnbc);

					DataGridTextBoxColumn invSiteAddress = new DataGridTextBoxColumn();

					invSiteAddress.HeaderText = "Site Address";
					invSiteAddress.MappingName="siteaddress";
					invSiteAddress.Width=250;
					tableStyle.GridColumnStyles.Add(invSiteAddress);

		
					DataGridTextBoxColumn invDescription = new DataGridTextBoxColumn();
					invDescription.HeaderText = "Description";
					invDescription.MappingName="descr";
					invDescription.Width=250;
					tableStyle.GridColumnStyles.Add(invDescription);

					DataGridTextBoxColumn invCostingsTotal = new DataGridTextBoxColumn();
					invCostingsTotal.HeaderText = "Costings Total";
					invCostingsTotal.MappingName="allcostings";
					invCostingsTotal.Width=100;
					tableStyle.GridColumnStyles.Add(invCostingsTotal);

					DataGridTextBoxColumn invQuoteTotal = new DataGridTextBoxColumn();
					invQuoteTotal.HeaderText = "Total Quote";
					invQuoteTotal.MappingName="quotetotal";
					invQuoteTotal.Width=100;
					tableStyle.GridColumnStyles.Add(invQuoteTotal);


					break;
			
			}

			// A new style object is made on every call. Callers add it only when TableStyles does
			// not already hold that mapping name, which keeps duplicate names out of the
			// collection.
			return tableStyle;

		}
		/// <summary>
		/// Rebinds the grid to the table named by the selected tab's caption and then restores the
		/// row position. The selection is recorded before the rebind unless a tab change has just
		/// happened; the data is then fetched into a fresh ds; the grid moves onto the selected tab
		/// page; and the table style is added once per mapping name. The status bar then shows the
		/// row count.
		/// </summary>
		private void LoadTable()
		{
			
	
		
			// The guard on DataSource matters at first load, when ds still has no tables and
			// SelectRow would fail on ds.Tables[0].
			if(!istabhit)
			{
				if(dataGrid1.DataSource!=null)
				{
					rowselected= SelectRow();
				}
			}
			else
			{
				istabhit=false;
			}
		
			
		
			// Clearing the source first makes the grid drop the old table's binding before it is
			// moved to another page and bound again.
			dataGrid1.DataSource=null;
			dataGrid1.Refresh();
			// One grid is shared by all tabs and is re-parented to whichever page is showing.
			dataGrid1.Parent = this.tabControl1.SelectedTab;
			// the tab's style before its table: Mono's DataGrid gives a table with no style yet the columns of the style in use
			if(!this.dataGrid1.TableStyles.Contains(tabControl1.SelectedTab.Text))
				this.dataGrid1.TableStyles.Add(TableStyle(tabhit));
			
			// The captions must match exactly. "Time Sheets" has a space, while its table name
			// "TimeSheets" does not.
			switch(tabControl1.SelectedTab.Text)
			{
				// Returns with the grid left unbound and the status text unchanged.
				case("Schedule"):
					return;
				case("Customers"):

					ds = IO.Data.Access.GetDataSet("SELECT ID, SurName, Initial, Address, Telephone, Mobile, Email FROM Customers","Customers");
					dataGrid1.DataSource=ds.Tables["Customers"];
					//create a new DataGridTableStyle.

					if(!this.dataGrid1.TableStyles.Contains("Customers"))
					{
						this.dataGrid1.TableStyles.Add(TableStyle(tabhit));
					}
					
					break;
				case("Jobs"):

					ds = IO.Data.Access.GetDataSet("SELECT * FROM Jobs","Jobs");
					dataGrid1.DataSource=ds.Tables["Jobs"];
					//create a new DataGridTableStyle.
					if(!this.dataGrid1.TableStyles.Contains("Jobs"))
					{
						this.dataGrid1.TableStyles.Add(TableStyle(tabhit));
					}
				
					
					break;
				case("Quotes"):

					ds = IO.Data.Access.GetDataSet("SELECT * FROM Quotes","Quotes");
					dataGrid1.DataSource=ds.Tables["Quotes"];
					//create a new DataGridTableStyle.
								
					if(!this.dataGrid1.TableStyles.Contains("Quotes"))
					{
						this.dataGrid1.TableStyles.Add(TableStyle(tabhit));
					}
				
					break;
				case("Invoices"):

					ds = IO.Data.Access.GetDataSet("SELECT * FROM Invoices","Invoices");
					dataGrid1.DataSource=ds.Tables["Invoices"];
					//create a new DataGridTableStyle.

					if(!this.dataGrid1.TableStyles.Contains("Invoices"))
					{
						this.dataGrid1.TableStyles.Add(TableStyle(tabhit));
					}
			
					break;
				case("Employees"):

					ds = IO.Data.Access.GetDataSet("SELECT * FROM Employees","Employees");
					dataGrid1.DataSource=ds.Tables["Employees"];
					//create a new DataGridTableStyle.

					if(!this.dataGrid1.TableStyles.Contains("Employees"))
					{
						this.dataGrid1.TableStyles.Add(TableStyle(tabhit));
					}
					
					break;

				// This reads the Employees table but names the result "TimeSheets", so that name
				// is the one the grid and the style lookup use.
				case("Time Sheets"):
					ds = IO.Data.Access.GetDataSet("SELECT * FROM Employees","TimeSheets");
					dataGrid1.DataSource=ds.Tables["TimeSheets"];
					//create a new DataGridTableStyle.
					
					if(!this.dataGrid1.TableStyles.Contains("TimeSheets"))
					{
						this.dataGrid1.TableStyles.Add(TableStyle(tabhit));
					}
					break;


			}

			// The block above has already cleared istabhit, so this restore runs on every call.
			// After a tab change rowselected is 0, so the first row is chosen.
			if(!istabhit)
			{
			
				System.Windows.Forms.CurrencyManager dataSetCurrencyManager = 
					(System.Windows.Forms.CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];


				// Position is only set when there are rows. With an empty table the manager has no
				// row to move to.
				if(dataSetCurrencyManager.Count>0)
				{
					dataSetCurrencyManager.Position=rowselected;
				}

				// The index can run past a shorter reloaded table. For example, rowselected 7 with
				// 5 rows skips the Select call.
				if(rowselected<ds.Tables[0].Rows.Count)	
				dataGrid1.Select(rowselected);

				

				istabhit=false;
			}

			// Tables[0] is the table just loaded, because GetDataSet fills a new DataSet with one
			// named table.
			sbpInfo.Text="Records Returned: " + ds.Tables[0].Rows.Count.ToString();
		}
		/// <summary>
		/// Runs whenever the user switches tabs. It resets the row index, marks the change for
		/// LoadTable, retargets the search control and maps the caption to tabhit. Captions that
		/// return early keep the previous value of tabhit.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A new tab always opens on its first row.
			rowselected=0;
			istabhit=true;
			tsdbSearch1.SetTable(tabControl1.SelectedTab.Text);
			// The search control is retargeted before this switch, even for captions that return
			// without loading.
			switch(tabControl1.SelectedTab.Text)
			{
				case "Customers":
					tabhit=TabHit.Customers;
					break;
				case("Schedule"):
					return;
				case("Invoices"):
					tabhit=TabHit.Invoices;
					break;
				case("Jobs"):
					tabhit=TabHit.Jobs;
					break;
				case("Quotes"):
					tabhit=TabHit.Quotes;
					break;
				// Search, Time Sheets and Employees only show a notice. The grid keeps its
				// previous table, and tabhit keeps its previous value.
				case("Search"):
					MessageBox.Show("Coming Soon","Coming Soon", MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				case("Time Sheets"):
					MessageBox.Show("Coming Soon","Coming Soon", MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				case("Employees"):
					MessageBox.Show("Coming Soon","Coming Soon", MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
			}
			// Only reached for Customers, Invoices, Jobs and Quotes.
			LoadTable();
		}

		/// <summary>
		/// Forwards the clicked item to OptionClick, which dispatches on its caption text.
		/// </summary>
		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem) sender;

			OptionClick(mi);
			
		}
		
		private void FilterGrid()
		{
			
		}
		
		
		/// <summary>
		/// Same forwarding as above. The caption alone decides the action.
		/// </summary>
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
		
			System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem) sender;

			OptionClick(mi);
		
		}
		

		/// <summary>
		/// Called with a quote row current. It either starts a new invoice from that quote or opens
		/// the invoice that already exists for the quote's job. Invoices are found by jobid, so the
		/// first matching invoice row is the one shown.
		/// </summary>
		private void AddInvoice()
		{
			//get the selected row
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			// The quote comes from the binding manager's current row, not from the grid's
			// highlight.
			ClientBase.Quote q = IO.Data.Access.GetQuoteFromRow((DataRowView)cm.Current);

			
			ClientBase.Invoice i = new ClientBase.Invoice();

			//look for existing invoices
			System.Data.DataSet r = IO.Data.Access.GetDataSet("SELECT * FROM Invoices WHERE jobid=" + q.Job.JobID.ToString(),"Invoices");
			Invoice inv=null;
			// With no invoice for the job, the Invoice form is built from the quote. The true flag
			// goes with this new-from-quote path, and the method returns without reloading the
			// grid.
			if(r.Tables[0].Rows.Count<1)
			{
				inv=null;
				inv = new Invoice(q, true);
				
				inv.ShowDialog();
				return;
			}
	
				// Each cast below needs the stored column type to match exactly: int for ids and
				// date parts, double for money, string for text. A DBNull or a different numeric
				// type throws InvalidCastException.
				System.Data.DataRow row = r.Tables[0].Rows[0];

				// The saved invoice row is copied field by field into a ClientBase.Invoice object.
				// The form class Invoice differs from this data class ClientBase.Invoice.
				i.AllCostings = (double)row["allcostings"];

				ClientBase.Customer c = new ClientBase.Customer();

				c.Name=(string)row["custname"];
				c.ID=(int)row["custid"];

				i.CustomerID=(int)row["custid"];
				i.CustomerName=(string)row["custname"];
				
				i.Day=(int)row["_day"];
				i.Description=(string)row["descr"];
				
				ClientBase.Job j = new ClientBase.Job();

				j.Customer=c;
				j.JobID=q.Job.JobID;
				i.Job=j;
				i.MarkupCost=(double)row["markupcost"];
				i.MarkupPercent=(double)row["markuppercent"];
				i.Month=(int)row["_month"];
				i.NonVatCosts=(double)row["nonvatcosts"];

				// A stored payment method other than the three listed leaves PaymentMethod at its
				// default value.
				string paymethod=(string)row["paymethod"];
				switch(paymethod)
				{
					case "Full":
						i.PaymentMethod=ClientBase.PaymentType.Full;
						break;
					case "Credit":
						i.PaymentMethod=ClientBase.PaymentType.Credit;
						break;
					case "Interim":
						i.PaymentMethod=ClientBase.PaymentType.Interim;
						break;
			
				}
		

				i.QuoteID=(int)row["quoteid"];
				i.QuoteTotal=(double)row["quotetotal"];
				i.SiteAddress=(string)row["siteaddress"];
				i.VatCost=(double)row["vatcost"];
				i.VatRate=(double)row["vatrate"];
				i.Year=(int)row["_year"];
				i.ID=(int)row["invoiceid"];

				inv=null;

				// i was created above and is never null here, so the invoice form is always built
				// with the false flag for an existing record.
				if(i!=null)
				{
					inv = new Invoice(i, false);
				}

					inv.ShowDialog();
				
		}

		/// <summary>
		/// Opens the Quote dialog. On the Jobs tab with a row highlighted, it starts from that job;
		/// in every other case it opens a blank quote and reloads the grid afterwards.
		/// </summary>
		private void AddQuote()
		{
	

			if(tabhit==TabHit.Jobs)
			{
				// The highlight only decides whether a job is used. The job itself is read from
				// the binding manager's current row, whichever selected index i is.
				for(int i = 0; i<ds.Tables[0].Rows.Count; i++)
				{
					if(dataGrid1.IsSelected(i))
					{
					
						// The job-based dialog ends with SelectRow instead of a reload, so the
						// Jobs table stays on screen unchanged.
						CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
						ClientBase.Job j = IO.Data.Access.GetJobFromRow((DataRowView)cm.Current);

						Quote q = new Quote(j);
						q.ShowDialog();
						SelectRow();
						return;
					}
				}
				//if not continue to add a new quote
				Quote nq = new Quote();
				nq.ShowDialog();
				LoadTable();
			}
			else if(tabhit==TabHit.Quotes)
			{
				Quote q = new Quote();
				q.ShowDialog();
				LoadTable();
			}
			else
			{
				Quote q = new Quote();
				q.ShowDialog();
				LoadTable();
			}
		
		}

		/// <summary>
		/// On the Customers tab this opens a Job dialog for the current customer, but only if some
		/// row is highlighted; otherwise it does nothing. On other tabs it opens a blank Job
		/// dialog, reloads, and highlights the last row.
		/// </summary>
		private void AddJob()
		{
			if(tabhit==TabHit.Customers)
			{
				// SelectRow stores the selection in rowselected. Its return value in i is
				// overwritten straight away by the loop.
				int i = SelectRow();
				DataTable dt = (DataTable)dataGrid1.DataSource;
			
			
				// dt.Rows.Count is the same as ds.Tables[0].Rows.Count, because the grid's
				// DataSource is that table.
				for(i=0; i < dt.Rows.Count; i++)
				{
					if(dataGrid1.IsSelected(i))
					{
						CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
						DataRowView drv = (DataRowView)cm.Current;
						ClientBase.Customer c = IO.Data.Access.GetCustomerFromRow(drv);
						Job j = new Job(c);
						// The customer grid is refreshed instead of reloaded on OK, since a new
						// job does not change the Customers table.
						if(j.ShowDialog()==DialogResult.OK)
						{
							dataGrid1.Refresh();
						}
					
						return;
					}
				}
			}
			else
			{
				// After a reload the newest row is assumed to be last. For example, with 4 rows
				// the row at index 3 is highlighted.
				Job j = new Job();
				j.ShowDialog();
				LoadTable();
				DataTable dt = (DataTable)dataGrid1.DataSource;
				
			
				if(dt.Rows.Count>0)
					dataGrid1.Select(dt.Rows.Count-1);
			}

			
		}

		/// <summary>
		/// The current row is recorded before the dialog so that the reload on OK can restore it. A
		/// cancelled dialog leaves the grid as it was.
		/// </summary>
		private void AddCustomer()
		{
			rowselected= SelectRow();
			Customer cui = new Customer();
			DialogResult result = cui.ShowDialog();

			if(result==DialogResult.OK)
			{
				LoadTable();
				dataGrid1.Refresh();
				
			}
		}

		/// <summary>
		/// Unhighlights every highlighted row and records the index of the last one in rowselected.
		/// It then highlights that single row again and returns its index. If nothing was
		/// highlighted, rowselected keeps its earlier value. For example, with rows 1 and 3
		/// highlighted, only row 3 stays highlighted and 3 is returned.
		/// </summary>
		private int SelectRow()
		{
			// An empty table returns 0 without touching the grid.
			if(ds.Tables[0].Rows.Count<1) return 0;

			// Later highlighted rows overwrite earlier ones, so the highest index wins.
			for(int i = 0; i<ds.Tables[0].Rows.Count; i++)
			{
				if(dataGrid1.IsSelected(i))
				{
					
					dataGrid1.UnSelect(i);
					rowselected=i;
				}
			}
			// A value of -1 makes the last row the one highlighted.
			if(rowselected==-1)
				dataGrid1.Select(ds.Tables[0].Rows.Count-1);
			else
				dataGrid1.Select(rowselected);
			// Callers also read the field itself, since the method writes it as a side effect.
			return this.rowselected;
		}

		/// <summary>
		/// Deletes the quote in the current row after a Yes/No confirmation, then reloads. Nothing
		/// happens when no row is highlighted. A No answer lets the loop go on, so each further
		/// highlighted row prompts again about the same current row.
		/// </summary>
		private void DeleteQuote()
		{
			CurrencyManager cm1 = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];

			for(int i = 0; i<ds.Tables[0].Rows.Count; i++)
			{
				if(dataGrid1.IsSelected(i))
				{
					
					// The record comes from the binding manager's current row, not from row i. The
					// loop only checks that something is highlighted.
					DataRowView drv = (DataRowView)cm1.Current;

					ClientBase.Quote q = IO.Data.Access.GetQuoteFromRow(drv);
					if(MessageBox.Show("Confirm Delete Quote For Customer " + q.CustomerName, "Delete Quote?", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==	DialogResult.Yes)
					{
						// DeleteQuote reports success as a bool. The grid is reloaded only when it
						// succeeds.
						if(IO.Data.Access.DeleteQuote(q))
						{
					
						
							MessageBox.Show("Quote Deleted!","Quote Deleted",MessageBoxButtons.OK,MessageBoxIcon.Information);
							LoadTable();
							return;
						}
						else
						{
							MessageBox.Show("Quote NOT Deleted!","Quote Not Deleted",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}
					}
				}
			}

			return;
		}


		/// <summary>
		/// Deletes the invoice linked to the current row's job after confirmation, then reloads.
		/// The flow matches DeleteQuote.
		/// </summary>
		private void DeleteInvoice()
		{
			CurrencyManager cm1 = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
		

			//get the right row
			for(int i = 0; i<ds.Tables[0].Rows.Count; i++)
			{
				if(dataGrid1.IsSelected(i))
				{
					
					DataRowView drv = (DataRowView)cm1.Current;

					// The value passed to IO.Data.Access.DeleteInvoice is the row's jobid, not its
					// invoiceid.
					int id = (int)drv["jobid"];
			
						
					if(MessageBox.Show("Confirm Delete Invoice For Customer " + (string)drv["custname"], "Delete Invoice?", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==	DialogResult.Yes)
					{
						//based on its id delete it
						if(IO.Data.Access.DeleteInvoice(id))
						{

							
							MessageBox.Show("Invoice Deleted!","Invoice Deleted",MessageBoxButtons.OK,MessageBoxIcon.Information);
							LoadTable();
							return;
						}
						else
						{
							MessageBox.Show("Invoice NOT Deleted!","Invoice Not Deleted",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}
					}
				}
			}

			return;
		}
		

		/// <summary>
		/// Deletes the current job after confirmation. The prompt warns that the job's quote and
		/// invoice go with it. On success the grid is reloaded.
		/// </summary>
		private void DeleteJob()
		{
			CurrencyManager cm1 = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
		

			//get the right row
			for(int i = 0; i<ds.Tables[0].Rows.Count; i++)
			{
				if(dataGrid1.IsSelected(i))
				{
					DataRowView drv = (DataRowView)cm1.Current;


					ClientBase.Job j = IO.Data.Access.GetJobFromRow(drv);
					
					// j.Customer.Name must be filled in by GetJobFromRow for this message to be
					// built.
					if(MessageBox.Show("Confirm Delete Job "+ j.JobID+" For Customer " + j.Customer.Name +"  NOTE: The Quote And The Invoice Will be deleted also:", "Delete Job?", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==	DialogResult.Yes)
					{
						if(IO.Data.Access.DeleteJob(j))
						{
					
						
							MessageBox.Show("Job " + j.JobID + " Deleted!","Job Deleted",MessageBoxButtons.OK,MessageBoxIcon.Information);
							LoadTable();
							return;
						}
						else
						{
							MessageBox.Show("Job " + j.JobID + " NOT Deleted!","Job Not Deleted",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}
					}
				}
			}

			return;
		}

		/// <summary>
		/// Deletes the current customer after a warning that all of their jobs are removed too.
		/// Unlike the other delete helpers, it tells the user to select a row first when nothing is
		/// highlighted.
		/// </summary>
		private void DeleteCustomer()
		{
			//check if row is selected
			bool rowSelected=false;
			CurrencyManager cm1 = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			for(int i = 0; i<ds.Tables[0].Rows.Count; i++)
			{
				if(dataGrid1.IsSelected(i))
				{
					rowSelected=true;
					DataRowView drv = (DataRowView)cm1.Current;


					ClientBase.Customer cui = IO.Data.Access.GetCustomerFromRow(drv);

					if(MessageBox.Show("Confirm Delete Customer " + cui.Name + " ? -  This Will also DELETE All JOBS for this customer", "Delete Customer?", MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==	DialogResult.Yes)
					{
						if(IO.Data.Access.DeleteCustomer(cui))
						{
					
						
							MessageBox.Show("Customer " + cui.Name +" Deleted!","Customer Deleted",MessageBoxButtons.OK,MessageBoxIcon.Information);
							LoadTable();
							return;
						}
						else
						{
							MessageBox.Show("Customer " + cui.Name + " NOT Deleted!","Customer Not Deleted",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}
					}
				}
			}
			//selected
			if(!rowSelected)
			{
				MessageBox.Show("Please Select a Customer First","Select Customer",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			return;
		}

		/// <summary>
		/// Opens the saved invoice for the current row's job in the Invoice form, then reloads. It
		/// needs at least one Invoices row with that jobid, because Rows[0] is read without a count
		/// check.
		/// </summary>
		private void EditInvoice()
		{
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			
				
			// The row is recorded before the dialog so that LoadTable can restore it afterwards.
			rowselected =SelectRow();
			//get selected invoice
			DataRowView drv =(DataRowView)cm.Current;

			ClientBase.Invoice i = new ClientBase.Invoice();
			// The row comes from a separate query rather than the grid row, so every invoice
			// column is available whatever the grid shows.
			System.Data.DataSet invDataSet = IO.Data.Access.GetDataSet("SELECT * FROM Invoices WHERE jobid=" + (int)drv.Row["jobid"],"Jobs");

			//get information from this invoice and populare the Invoice class 
			System.Data.DataRow row = invDataSet.Tables[0].Rows[0];

			// The customer built here supplies the name and id of the job attached to the invoice.
			ClientBase.Customer c = new ClientBase.Customer();

			c.Name=(string)row["custname"];
			c.ID=(int)row["custid"];

			i.CustomerName=c.Name;
			i.Description=(string)row["descr"];
			i.SiteAddress=(string)row["siteaddress"];

			i.AllCostings = (double)row["allcostings"];

			i.CustomerName=(string)row["custname"];
			
			i.Day=(int)row["_day"];
			i.Description=(string)row["descr"];
			
			ClientBase.Job j = new ClientBase.Job();

			j.Customer=c;
			j.JobID=(int)drv["jobid"];
			i.Job=j;
			i.MarkupCost=(double)row["markupcost"];
			i.MarkupPercent=(double)row["markuppercent"];
			i.Month=(int)row["_month"];
			i.NonVatCosts=(double)row["nonvatcosts"];
			i.ID=(int)row["invoiceid"];
			string paymethod=(string)row["paymethod"];
			switch(paymethod)
			{
				case "Full":
					i.PaymentMethod=ClientBase.PaymentType.Full;
					break;
				case "Credit":
					i.PaymentMethod=ClientBase.PaymentType.Credit;
					break;
				case "Interim":
					i.PaymentMethod=ClientBase.PaymentType.Interim;
					break;
			
			}

			
			i.QuoteTotal=(double)row["quotetotal"];
			i.SiteAddress=(string)row["siteaddress"];
			i.VatCost=(double)row["vatcost"];
			i.CustomerID=(int)row["custid"];
			i.VatRate=(double)row["vatrate"];
			i.Year=(int)row["_year"];

			Invoice invoiceForm = new Invoice(i, false);
			invoiceForm.ShowDialog();

			LoadTable();
			dataGrid1.Refresh();


		}


		/// <summary>
		/// Rebuilds a job and its quote from two queries keyed by the current row's jobid and opens
		/// the Quote form on them. Both queries must return at least one row, since Rows[0] is read
		/// directly.
		/// </summary>
		private void EditQuote()
		{
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
				
			rowselected =SelectRow();
			//get selected quote
			DataRowView drv =(DataRowView)cm.Current;

			ClientBase.Job j = new ClientBase.Job();
			// The job row supplies the customer, date, description and site address for the
			// quote's Job.
			System.Data.DataSet orderDataSet = IO.Data.Access.GetDataSet("SELECT * FROM Jobs WHERE jobid=" + (int)drv.Row["jobid"],"Jobs");

			//get information from this quote and populare the job class 
			System.Data.DataRow row = orderDataSet.Tables[0].Rows[0];

			ClientBase.Customer c = new ClientBase.Customer();

			c.Name=(string)row["custname"];
			c.ID=(int)row["custid"];

			j.Customer=c;
			// The date parts are cast to int here, while the quote's valid-till parts below are
			// cast to short, so the stored column types have to differ in that way.
			j.Date= new System.DateTime((int)row["_year"],(int)row["_month"],(int)row["_day"]);
			j.Description=(string)row["descr"];
			j.JobID=(int)row["jobid"];
			j.SiteAddress=(string)row["siteaddress"];

			
			ClientBase.Quote q = new ClientBase.Quote();

			// The second query is keyed on the job id just read, and only its first quote is used.
			orderDataSet = IO.Data.Access.GetDataSet("SELECT * FROM Quotes WHERE jobid=" + j.JobID,"Quotes");

			//get information from this quote and populare the quote class 
			row = orderDataSet.Tables[0].Rows[0];

			q.AllCostings=(double)row["allcostings"];
			q.CustomerName=(string)row["custname"];  
			q.QuoteID=(int)row["quoteid"];
			q.Day=(int)row["_day"];
			q.Description=(string)row["descr"];
			q.Job=j;
			q.MarkupCost=(double)row["markupcost"];
			q.MarkupPercent=(double)row["markuppercent"];
			q.Month=(int)row["_month"];
			q.NonVatCosts=(double)row["nonvatcosts"];

			string paymethod = (string)row["paymethod"];
			switch(paymethod)
			{
				case "Full":
					q.PaymentMethod=ClientBase.PaymentType.Full;
					break;
				case "Credit":
					q.PaymentMethod=ClientBase.PaymentType.Credit;
					break;
				case "Interim":
					q.PaymentMethod=ClientBase.PaymentType.Interim;
					break;
			
			}
			// For example, year 2024, month 2, day 30 stored in these columns makes DateTime throw
			// ArgumentOutOfRangeException.
			q.ValidTill=new System.DateTime((short)row["validtoyear"],(short)row["validtomonth"],(short)row["validtoday"]);
			q.QuoteTotal=(double)row["quotetotal"];
			q.SiteAddress=(string)row["siteaddress"];
			q.VatCost=(double)row["vatcost"];
			q.VatRate=(double)row["vatrate"];
			q.Year=(int)row["_year"];
			q.QuoteID=(int)row["quoteid"];

			Quote quoteForm = new Quote(q);
			quoteForm.ShowDialog();
			LoadTable();
			dataGrid1.Refresh();
		}

		/// <summary>
		/// Builds the job straight from the current grid row, with no extra query, and opens the
		/// Job form on it. On OK it reloads, clears the search box and highlights the same index
		/// again.
		/// </summary>
		private void EditJob()
		{
		
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
		
			
			
			rowselected =SelectRow();

			// The current row must come from the Jobs table, because it reads custid, custname,
			// the date parts, descr, jobid and siteaddress.
			DataRowView drv =(DataRowView)cm.Current;

			ClientBase.Job j = new ClientBase.Job();
			
			


			//get information from this job and populare the job class 
			ClientBase.Customer c = new ClientBase.Customer();
			c.ID=(int)drv.Row["custid"];
			c.Name=(string)drv.Row["custname"];

			j.Customer=c;
			j.Date= new System.DateTime((int)drv.Row["_year"],(int)drv.Row["_month"],(int)drv.Row["_day"]);
			j.Description=(string)drv.Row["descr"];
			j.JobID=(int)drv.Row["jobid"];
			j.SiteAddress=(string)drv.Row["siteaddress"];

			Job job = new Job(j);
			// Nothing is reloaded on Cancel, so the grid keeps its current contents.
			if(DialogResult.OK==job.ShowDialog())
			{
					dataGrid1.Refresh();

					LoadTable();
			
					tsdbSearch1.Clear();
					dataGrid1.Select(rowselected);

			}

		}


		/// <summary>
		/// Opens the Customer form on the current row. On OK it reloads, and it clears the search
		/// text, since a reload shows the full table again.
		/// </summary>
		private void EditCustomer()
		{
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			rowselected=SelectRow();
			DataRowView drv = (DataRowView)cm.Current;
			ClientBase.Customer c = IO.Data.Access.GetCustomerFromRow(drv);

			Customer cui = new Customer(c);
			DialogResult result = cui.ShowDialog();

			if(result==DialogResult.OK)
			{
				LoadTable();
				
				
				tsdbSearch1.Clear();
				
				
			}

		}


		/// <summary>
		/// Clearing this flag lets the next LoadTable record the current selection again.
		/// </summary>
		private void dataGrid1_Click(object sender, System.EventArgs e)
		{
			istabhit=false;
		}

		/// <summary>
		/// Toolbar dispatch. A button's meaning depends on the tab: Job adds a job on Customers and
		/// edits the current job on Jobs; Quote adds on Jobs and edits on Quotes; Invoice adds on
		/// Quotes and edits on Invoices. On other tabs it prompts the user to select the parent
		/// record first.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The plus sign and spaces are removed from the caption, so "+ Job" becomes "Job".
			switch(e.Button.Text.Replace("+","").Trim())
			{
				case ("Customer"):
					AddCustomer();
					break;
				// On tabs other than Customers and Jobs only a prompt is shown; nothing is added.
				case ("Job"):
					if(tabhit==TabHit.Customers) AddJob();
					else if (tabhit == TabHit.Jobs) EditJob();
					else MessageBox.Show("Please select a Customer first.","Please select a customer first.",MessageBoxButtons.OK,MessageBoxIcon.Information);
					break;
				// The Quotes-tab edit runs only when rows exist, because EditQuote reads the
				// current row.
				case("Quote"):
					if(tabhit==TabHit.Jobs) AddQuote();
			
					else if(tabhit==TabHit.Quotes) 
					{
						if(ds.Tables[0].Rows.Count>0)
							
							EditQuote();
					}
					else
						MessageBox.Show("Please select a Job first.","Please select a customer first.",MessageBoxButtons.OK,MessageBoxIcon.Information);

					break;
				// The Invoices-tab edit needs at least one row, for the same reason.
				case("Invoice"):
					if(tabhit==TabHit.Quotes) AddInvoice();
			
					else if(tabhit==TabHit.Invoices) 
					{
						if(ds.Tables[0].Rows.Count>0)
							EditInvoice();
					}

					else
						MessageBox.Show("Please select a Quote first.","Please select a Quote first.",MessageBoxButtons.OK,MessageBoxIcon.Information);

					break;

				case("Search"):
					break;
			}
		}

		private void mnuEdit_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem) sender;

			OptionClick(mi);
		}

		/// <summary>
		/// Dispatches the Options menu on the caption text, ampersand included. Edit is handled
		/// only for Customers and Jobs; Delete is handled for all four record tabs.
		/// </summary>
		private void OptionClick(System.Windows.Forms.MenuItem mi)
		{
			// Both Edit and Delete reach this method through mnuEdit_Click, so the caption is the
			// only thing that tells them apart.
			switch(mi.Text)
			{
				case("&Edit"):
					switch(tabhit.ToString())
					{
						case "Customers":
							EditCustomer();
							break;
						case "Jobs":
							EditJob();
							break;
					}
					break;
				case("&Delete"):

					switch(tabhit.ToString())
					{
						case "Customers":
							DeleteCustomer();
							break;
						case "Jobs":
							DeleteJob();
							break;
						case "Quotes":
							DeleteQuote();
							break;
						case "Invoices":
							DeleteInvoice();
							break;
					}
					break;
			}

		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Prepares the context menu for the tab and row under the press, before MouseUp shows it.
		/// It stores the row's id column in currentlySelectedRowId and sets captions that
		/// mnuAdd_Click later matches. For example, on Jobs mnuAdd reads " Quote" and mnuDeletecm
		/// reads "&amp;Delete Job".
		/// </summary>
		private void dataGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			DataRowView drv = null;
			if(cm.List.Count>0)
			{
				drv = (DataRowView)cm.Current;
			}

			

			// The captions are reset on every press so that text from the previous tab never
			// carries over into the next one.
			this.mnuAdd.Text="";
			this.mnuDeletecm.Text = "&Delete";
			this.mnuAdd.Visible=true;

			// With no rows, the menu keeps an empty first item and a bare "&Delete", and neither
			// matches a case in mnuAdd_Click.
			if(drv==null) return;


			switch(tabhit.ToString())
			{
				case "Customers":
					currentlySelectedRowId= (int)drv["ID"];
			
					// The text is appended to the empty caption, giving " Add Job", which becomes
					// "Add Job" after the Trim in mnuAdd_Click.
					this.mnuAdd.Text +=" Add Job";
					this.mnuDeletecm.Text += " Customer";

					break;
			
				case "Jobs":
					currentlySelectedRowId= (int)drv["jobid"];
					this.mnuAdd.Text =" Quote";
					this.mnuDeletecm.Text += " Job";
					
					break;
				case "Quotes":
					currentlySelectedRowId= (int)drv["quoteid"];

					this.mnuAdd.Text =" Invoice";
					this.mnuDeletecm.Text += " Quote";
					break;
				case "Invoices":
					currentlySelectedRowId= (int)drv["invoiceid"];
					this.mnuAdd.Visible=false;
					this.mnuDeletecm.Text += " Invoice";
					break;
			}
		}

		private void dataGrid1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// Writes a summary of the current row to the status bar and then pops up the grid's
		/// context menu at the pointer. There is no check on which button was released.
		/// </summary>
		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//get the currently selected row
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			DataRowView drv=null;
			if(cm.List.Count>0)
			{
				drv = (DataRowView)cm.Current;
			}


			
			DateTime date;
			// Today's date is only a starting value. Each record tab overwrites it with the row's
			// own date before using it.
			date = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
			// Each case expects the columns of its own table. The date parts must be ints, and an
			// impossible date throws from the DateTime constructor.
			if(drv!=null)
			switch(tabhit.ToString())
			{
				case "Customers":
				
					this.sbpInfo.Text = "Customer " + (string)drv["SurName"] + " ( " + (int)drv["ID"] + " )";
					break;
			
				case "Jobs":
					date = new System.DateTime((int)drv["_year"], (int)drv["_month"],(int)drv["_day"]);
					this.sbpInfo.Text = "Job (id:" + (int)drv["jobid"] + ") Customer " +(string)drv["custname"] + " started: " + date.ToLongDateString();
					
					break;
				case "Quotes":
					date = new System.DateTime((int)drv["_year"], (int)drv["_month"],(int)drv["_day"]);
					this.sbpInfo.Text = "Quote (id:" + (int)drv["quoteid"] + ") Customer " +(string)drv["custname"] + " started: " + date.ToLongDateString();
					break;
				case "Invoices":
					date = new System.DateTime((int)drv["_year"], (int)drv["_month"],(int)drv["_day"]);
					this.sbpInfo.Text = "Quote (id:" + (int)drv["invoiceid"] + ") Customer " +(string)drv["custname"] + " started: " + date.ToLongDateString();
					break;
		
			}

			//show a context menu pointing to the hotspot location
			 dataGrid1.ContextMenu.Show(dataGrid1, new Point(e.X, e.Y));

		}


		private void Form1_MouseLeave()
		{
			
		}

		private void dataGrid1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		private void dataGrid1_MouseHover(object sender, System.EventArgs e)
		{
		
		}

		private void mnuAddJob_Click_1(object sender, System.EventArgs e)
		{
			AddJob();
		}

		/// <summary>
		/// Entry point for the context menu's Edit item. It takes the binding manager's position as
		/// the row to keep, lets SelectRow keep the highlight consistent, and dispatches by tab to
		/// the matching edit helper.
		/// </summary>
		private void EditItem()
		{
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			// This position is the fallback when nothing is highlighted. A highlighted row
			// overrides it inside SelectRow.
			rowselected = cm.Position;
			SelectRow();

			switch(tabhit.ToString())
			{
				case "Customers":
					
					EditCustomer();
					break;
			
				case "Jobs":
					
					EditJob();
					break;
				
				case "Quotes":
					
					EditQuote();
					break;
				case "Invoices":
				
					EditInvoice();
					break;
			}
		}



		private void dataGrid1_StyleChanged(object sender, System.EventArgs e)
		{
		}

		private void dataGrid1_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
		}

		private void dataGrid1_DataSourceChanged(object sender, System.EventArgs e)
		{
	
		}

		private void cmr_ItemChanged(object sender, System.Windows.Forms.ItemChangedEventArgs e)
		{
			
		}
		/// <summary>
		/// While currentlySelectedRowId holds an id, each item change moves the DataSet's binding
		/// position to that key in the first table's default view, and then decrements the id by
		/// one. DataView.Find searches on the view's Sort key.
		/// </summary>
		private void cm_ItemChanged(object sender, System.Windows.Forms.ItemChangedEventArgs e)
		{
			if(currentlySelectedRowId != -1)
			{
				// A key that is not found makes Find return -1, and that value is then assigned as
				// the position.
				int position = ds.Tables[0].DefaultView.Find(currentlySelectedRowId);
				CurrencyManager cm1 = (CurrencyManager)this.dataGrid1.BindingContext[this.ds];
				cm1.Position = position;
				this.currentlySelectedRowId--;
			}
	
		}	
		private void tabPage7_Click(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Search results replace ds, so the later edit and delete helpers act on the filtered
		/// table. Styled columns appear only if the result table's name matches the mapping name of
		/// a style.
		/// </summary>
		private void tsdbSearch1_onSearch(object sender, System.Data.DataSet DataSet)
		{
			ds = DataSet;
			
			dataGrid1.DataSource=ds.Tables[0];
			
			dataGrid1.Refresh();

			// Same status format as LoadTable, so the count reflects the filtered results.
			this.sbpInfo.Text="Records Returned: " + ds.Tables[0].Rows.Count.ToString();
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
			
		}

		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Fills the Preferences dialog from the stored settings. After OK it reads the settings
		/// again and updates only the company label; the title bar and logo keep their current
		/// values.
		/// </summary>
		private void mnuPreferences_Click(object sender, System.EventArgs e)
		{
			Preferences p = new Preferences();
			IO.Data.ApplicationSettings aps = IO.Data.ApplicationSettings.Get();

			p.txtAddress.Lines=aps.CompanyAddress;
			p.txtCompanyName.Text=aps.Company;
			p.txtTel.Text=aps.Telephone;
			// VatNo and VAT are shown through ToString, so the dialog receives them as text.
			p.txtVatNo.Text=aps.VatNo.ToString();
			p.txtVatRate.Text=aps.VAT.ToString();

			if(DialogResult.OK==p.ShowDialog())
			{
				lblCompany.Text=IO.Data.ApplicationSettings.Get().Company;
			}
		}

		private void Form1_Enter(object sender, System.EventArgs e)
		{
		}

		private void dataGrid1_Navigate_1(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
	
		}


		private void menuItem12_Click_1(object sender, System.EventArgs e)
		{
			Backup();
		}

		/// <summary>
		/// Copies the database file next to the executable into the user's Documents folder on
		/// every start, overwriting the previous copy. Errors from File.Copy, such as a missing
		/// source file, are not caught here.
		/// </summary>
		private void AutoBackup()
		{
			string path;
			path=Path.Combine(Application.StartupPath, "ts.mdb");


			string SpecialPath =  Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			SpecialPath = Path.Combine(SpecialPath, "cbackup.mdb");
			// The true argument lets the copy replace yesterday's backup instead of throwing
			// because the file exists.
			File.Copy(path, SpecialPath, true);
		}

		/// <summary>
		/// Copies the database into a folder the user picks. Before overwriting an existing backup
		/// it asks for confirmation. Cancelling the folder dialog does nothing.
		/// </summary>
		private void Backup()
		{
			FolderBrowserDialog fb = new FolderBrowserDialog();

			if(fb.ShowDialog()== DialogResult.OK)
			{
				string path;
				path=Path.Combine(Application.StartupPath, "ts.mdb");


				string newpath = Path.Combine(fb.SelectedPath, "cbackup.mdb");

				// If the user answers No, the existing backup is left untouched and nothing is
				// copied.
				if(File.Exists(newpath))
				{
					if(DialogResult.Yes == MessageBox.Show("A Backup Already exists in this location do you want to overwrite it?" , "A Backup Already exists in this location do you want to overwrite it?", MessageBoxButtons.YesNo))
					{
						File.Copy(path, newpath, true);
					}
				}
				else
				{
					// Copying without the overwrite flag is only reached when the target was just
					// seen as absent.
					File.Copy(path,newpath);
				}
			}

			return;
		}

		private void tBackup_Tick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Starts the system calculator as a separate process; the form keeps no handle to it.
		/// </summary>
		private void menuItem26_Click(object sender, System.EventArgs e)
		{
			

			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo = new ProcessStartInfo("calc.exe");
			p.Start();
		}

		/// <summary>
		/// The address is passed to the shell, which opens it in the default browser.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{

			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo = new ProcessStartInfo("http://www.tamarsolutions.example/customerdatabase.htm");
			p.Start();
		}

		/// <summary>
		/// A mailto address started as a process makes the shell open the default mail client.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{

			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo = new ProcessStartInfo("mailto:eltator@tamarsolutions.example");
			p.Start();
		}

		/// <summary>
		/// Shared handler for the first two context-menu items. Like EditItem, it first settles
		/// which row is current. It then dispatches on the trimmed caption that dataGrid1_MouseDown
		/// set. For example, "&amp;Delete Quote" calls DeleteQuote and " Invoice" calls AddInvoice.
		/// </summary>
		private void mnuAdd_Click(object sender, System.EventArgs e)
		{
			
			CurrencyManager cm = (CurrencyManager)this.dataGrid1.BindingContext[ds.Tables[0]];
			rowselected = cm.Position;
			SelectRow();

			 System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem) sender;

			// The cases must match the captions built in dataGrid1_MouseDown exactly, ampersand
			// included.
			switch(mi.Text.Trim())
			{
				case("Add Job"):
					AddJob();
					break;
				case("Quote"):
					AddQuote();
					break;
				case("Invoice"):
					AddInvoice();
					break;
				case("&Delete Customer"):
					DeleteCustomer();
					break;
				case("&Delete Job"):
					DeleteJob();
					break;
				case("&Delete Quote"):
					DeleteQuote();
					break;
				case("&Delete Invoice"):
					DeleteInvoice();
					break;

			}
		}

		private void mnuEditcm_Click(object sender, System.EventArgs e)
		{
			EditItem();
		}

		/// <summary>
		/// Handler for the hidden Archive menu item; it only shows a notice.
		/// </summary>
		private void menuItem13_Click_2(object sender, System.EventArgs e)
		{
			MessageBox.Show("Coming Soon");
		}


		/// <summary>
		/// The agent control and the character it loads. Both are created anew on each use of the
		/// walkthrough.
		/// </summary>
		AgentObjects.AgentClass axAgent1;
		AgentObjects.IAgentCtlCharacterEx Merlin;

		/// <summary>
		/// Plays a spoken walkthrough of the customer, job, quote and invoice workflow through the
		/// COM agent component. It connects, loads the character from its .acs file, issues the
		/// animations and speech in order, hides the character and disconnects.
		/// </summary>
		private void mnuShowMe_Click(object sender, System.EventArgs e)
		{
			
			this.axAgent1 = new AgentObjects.AgentClass();
			// The control must be connected before Characters.Load can find the character file.
			axAgent1.Connected=true;

			// The first argument is the key used to fetch the character on the next line.
			axAgent1.Characters.Load("Merlin", "Merlin.acs");
			Merlin = axAgent1.Characters.Character("Merlin");		
			Merlin.Show(false);

			Merlin.Play("Alert");
			
			Merlin.Speak("Welcome to Customer Database dotnet. My name is Merlin, I will now give you a briefing on the use of this program.",null);
			Merlin.Play("GetAttention");
			Merlin.Speak("The idea is simple, You get a phone call, or an email from a new customer. You firstly create a new customer by hitting the customer button.",null);
			Merlin.Play("Surprised");
			Merlin.Speak("Now after you have added your customer you must create a 'Job' - A job can be thought of as an enquiry. A job must be created before a quote can be created as quotes are dependent on the job id",null);
			Merlin.Speak("After your job has been created you can create a quote for that specific job. Afterwhich you can create an invoice by selecting a quote. A Job must be created using an existing customer, A Quote must be created using an exising Job and an Invoice must be created using an existing quote.",null);
			Merlin.Play("Explain");
			Merlin.Speak("You can use the buttons to add each item or you can click on the database listing of an item for more options.",null);
			
			Merlin.Play("Wave");
			Merlin.Hide(false);

			// The connection is dropped once the character has been hidden.
			axAgent1.Connected=false;
		}

	}
}
