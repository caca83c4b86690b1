/*
 * Hosts the editing screen for one job's quote or invoice. It holds a list of saved cost items, a
 * CostCalculator for the lines of the costing being edited, labour and travel inputs, and a totals
 * panel. TextChanged handlers chain the figures: hours times rate fill the labour and travel
 * boxes, UpdateTotals adds them to the calculator amount, AddAllCostings sums the listed items,
 * and UpdateQuote applies markup, VAT and non-VAT costs. The pci field carries the calculator
 * values, from its TotalChange event or a list selection, until SaveCosting turns them into a
 * CostItem written through Access. Setup lists costings by jobid during Load, so the host sets
 * JobID and IsInvoice before the control loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using ClientBase;
using IO.Data;
using CyneVio;
using System.Data;



namespace ZalsaNor
{
	public class TSMaterial : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox txtVat;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.Label lblHourlyCharge;
		private System.Windows.Forms.Label lblHours;
		private System.Windows.Forms.TextBox txtHoursTotal;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtHoursPay;
		/// <summary>
		/// Job whose costings, job row and quote row are queried and saved; it is also copied onto
		/// each CostItem that SaveCosting builds.
		/// </summary>
		private int jobid;

		/// <summary>
		/// The setter fills both custname and the label, but the getter reads the label text.
		/// </summary>
		public string CustomerName
		{
			set{
				custname = value;
				lblCustomer.Text = value;} 
			get{return lblCustomer.Text;}
		}

		/// <summary>
		/// Only this setter assigns custid; the print page looks up the Bill To customer by it, so
		/// -1 finds no customer and that block is skipped.
		/// </summary>
		public int CustomerID
		{
			set{custid = value;}
			get{return custid;}
		}
		public string SiteAddress
		{
			get{return siteaddress;}
			set{siteaddress=value;
				lblSiteAddress.Text = value;
			}
		}

		public string Description
		{
			get{return quotedescr;}
			set{quotedescr=value;txtDescription.Text = value;}
		}

		/// <summary>
		/// The getter returns each row's Tag in list order. The setter appends rows after any
		/// already listed, showing Item1 as the row text and Item2 to Item4 as sub-items;
		/// ShowCostItems clears the list and reloads it from the database.
		/// </summary>
		public CostItem[] CostItems
		{
			get
			{
				CostItem[] citems = new CostItem[lvCostItems.Items.Count];
				for(int i=0;i<citems.Length;i++)
				{
					citems[i]=(CostItem)lvCostItems.Items[i].Tag;
				}
				
				return citems;
			}
			set
			{
				CostItem[] cst = value;
				for(int i = 0;i <cst.Length; i++)
				{
					ListViewItem vi = new ListViewItem();
					vi.Text = cst[i].Item1;
					vi.Tag = cst[i];
					vi.SubItems.Add(cst[i].Item2);
					vi.SubItems.Add(cst[i].Item3);
					vi.SubItems.Add(cst[i].Item4);
					lvCostItems.Items.Add(vi);
				}
			}	
		}

		/// <summary>
		/// Switches the captions between quote and invoice wording and hides the valid-till date
		/// for invoices; the save button caption is changed only in the invoice branch. The flag
		/// also picks InvoiceCostings over Costings in the costing queries and chooses SaveInvoice
		/// over SaveQuote.
		/// </summary>
		public bool IsInvoice
		{
			get{return isinvoice;}
			set{
				if(value)
				{
				   btnSaveQuote.Text = "Save Invoice";
				   lblValidTill.Visible = false;
				   dtValidTill.Visible = false;
				   grpTotals.Text = "Invoice Totals";
				   label14.Text = "Date Of Invoice";
				   label13.Text = "Invoice Description";
				}
				else
				{
					lblValidTill.Visible = true;
					dtValidTill.Visible = true;
					grpTotals.Text = "Quote Totals";
					label14.Text = "Date Of Quote";
					label13.Text = "Quote Description";
				}

				isinvoice = value;
			}
		}

		public int InvoiceID
		{
			get{return invoiceid;}
			set{invoiceid=value;}
		}

		

		/// <summary>
		/// Setting the picker raises its ValueChanged handler, which enables the save button; the
		/// getter returns the last value set here, not later edits made in the picker.
		/// </summary>
		public DateTime Date
		{
			get{return dt;}
			set{dt=value;
				dateTimePicker1.Value = value;
				
			}
		}

		/// <summary>
		/// A value at or below DateTime.MinValue falls back to three months after the current time;
		/// any later value is shown as given.
		/// </summary>
		public DateTime ValidToDate
		{
			get{return dtvt;}
			set{
				if(value <= DateTime.MinValue)
				{
					dtvt = DateTime.Now.AddMonths(3);
					dtValidTill.Value = dtvt;
				}
				else
				{
					dtvt=value;dtValidTill.Value = value;
				}
			}
		}

		/// <summary>
		/// CostItem being built by SaveCosting or taken from a selection; NewCosting replaces it
		/// with an empty one.
		/// </summary>
		private CostItem costitem = new CostItem();
		/// <summary>
		/// -1 sends SaveCosting down the insert path; any other value is the CostIndex to update,
		/// reset to -1 after the update.
		/// </summary>
		private int selectedcost = -1;
		private string custname = "";
		private string siteaddress = "";
		private string quotedescr = "";
		private DateTime dt = DateTime.Now;
		/// <summary>
		/// Stays -1 until SaveQuote stores an id or SaveInvoice reads the job's quote; printing a
		/// quote is refused while it is -1.
		/// </summary>
		private int quoteid = -1;
		private int custid = -1;
		/// <summary>
		/// Set from Access.SaveInvoice; printing an invoice is refused while it is -1.
		/// </summary>
		private int invoiceid=-1;
		private bool isinvoice = false;
		/// <summary>
		/// Currency style lets the parses accept text this control formatted with {0:C}, including
		/// the currency symbol and group separators, so totals can be read back from the boxes.
		/// </summary>
		private System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Currency;


		/// <summary>
		/// Working copy of the current costing's calculator values. TotalChange and a list
		/// selection fill it and SaveCosting copies it; a CostIndex of -1, set by NewCosting, makes
		/// SaveCosting allocate the next free index.
		/// </summary>
		private CalcItems pci = new CalcItems();

		public TSMaterial()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Write-only; Setup lists costings by this id during Load, so it must be set before then.
		/// </summary>
		public int JobID
		{
			set{jobid=value;}
		}

		public int QuoteID
		{
			get{return quoteid;}
			set{quoteid = value;}
		}

		/// <summary>
		/// Maps the type onto the combo entry order set in InitializeComponent: Full is 0, Interim
		/// is 1 (Incrimental Payments), Credit is 2. Any other value leaves the selection
		/// unchanged.
		/// </summary>
		public ClientBase.PaymentType PType
		{
			get{return ptype;}
			set{ptype = value;
				if(ptype == ClientBase.PaymentType.Full)
				{
					cbPaymentMethod.SelectedIndex = 0;
				}
				else if(ptype == ClientBase.PaymentType.Credit)
				{
					cbPaymentMethod.SelectedIndex = 2;
				}
				else if(ptype == ClientBase.PaymentType.Interim)
				{
					cbPaymentMethod.SelectedIndex = 1;
				}
			}
		}

		private ClientBase.PaymentType ptype = ClientBase.PaymentType.Full;
		private System.Windows.Forms.TextBox txtLabourCost;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtTravelHours;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtTravel;
		private System.Windows.Forms.TextBox txtTravelRate;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtMarkup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtVatTotal;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.TextBox txtAllCosts;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox txtQuoteTotal;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtMarkupCost;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lblSiteAddress;
		private System.Windows.Forms.Label lblCustomer;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtNonVat;
		private System.Windows.Forms.ComboBox cbPaymentMethod;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtSubTotal;
		public System.Windows.Forms.Button btnSaveQuote;
		public System.Windows.Forms.GroupBox grpTotals;
		private System.Windows.Forms.DateTimePicker dtValidTill;
		private System.Windows.Forms.Label lblValidTill;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button btnDelCost;
		private CostCalculator costCalculator2;
		private ListView lvCostItems;
		private DateTime dtvt;
		private ColumnHeader cItem1;
		private ColumnHeader cItem2;
		private ColumnHeader cItem3;
		private ColumnHeader cItem4;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lvCostItems = new System.Windows.Forms.ListView();
			this.cItem1 = new System.Windows.Forms.ColumnHeader();
			this.cItem2 = new System.Windows.Forms.ColumnHeader();
			this.cItem3 = new System.Windows.Forms.ColumnHeader();
			this.cItem4 = new System.Windows.Forms.ColumnHeader();
			this.costCalculator2 = new ZalsaNor.CostCalculator();
			this.lblValidTill = new System.Windows.Forms.Label();
			this.dtValidTill = new System.Windows.Forms.DateTimePicker();
			this.cbPaymentMethod = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblSiteAddress = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label13 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblCustomer = new System.Windows.Forms.Label();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnSaveQuote = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.btnDelCost = new System.Windows.Forms.Button();
			this.grpTotals = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.txtSubTotal = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtMarkupCost = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtQuoteTotal = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtMarkup = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtVatTotal = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtVat = new System.Windows.Forms.TextBox();
			this.txtAllCosts = new System.Windows.Forms.TextBox();
			this.txtNonVat = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTravel = new System.Windows.Forms.TextBox();
			this.txtTravelRate = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtTravelHours = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLabourCost = new System.Windows.Forms.TextBox();
			this.txtHoursTotal = new System.Windows.Forms.TextBox();
			this.lblHours = new System.Windows.Forms.Label();
			this.txtHoursPay = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.lblHourlyCharge = new System.Windows.Forms.Label();
			this.txtTotal = new System.Windows.Forms.TextBox();
			this.lblAmount = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.grpTotals.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lvCostItems);
			this.groupBox2.Controls.Add(this.costCalculator2);
			this.groupBox2.Controls.Add(this.lblValidTill);
			this.groupBox2.Controls.Add(this.dtValidTill);
			this.groupBox2.Controls.Add(this.cbPaymentMethod);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.btnPrint);
			this.groupBox2.Controls.Add(this.btnSaveQuote);
			this.groupBox2.Controls.Add(this.btnCancel);
			this.groupBox2.Controls.Add(this.button2);
			this.groupBox2.Controls.Add(this.btnDelCost);
			this.groupBox2.Controls.Add(this.grpTotals);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.txtTravel);
			this.groupBox2.Controls.Add(this.txtTravelRate);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.txtTravelHours);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.txtLabourCost);
			this.groupBox2.Controls.Add(this.txtHoursTotal);
			this.groupBox2.Controls.Add(this.lblHours);
			this.groupBox2.Controls.Add(this.txtHoursPay);
			this.groupBox2.Controls.Add(this.btnSave);
			this.groupBox2.Controls.Add(this.txtAmount);
			this.groupBox2.Controls.Add(this.lblHourlyCharge);
			this.groupBox2.Controls.Add(this.txtTotal);
			this.groupBox2.Controls.Add(this.lblAmount);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(704, 552);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// lvCostItems
			// 
			this.lvCostItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.cItem1,
																						  this.cItem2,
																						  this.cItem3,
																						  this.cItem4});
			this.lvCostItems.FullRowSelect = true;
			this.lvCostItems.Location = new System.Drawing.Point(8, 144);
			this.lvCostItems.Name = "lvCostItems";
			this.lvCostItems.Size = new System.Drawing.Size(688, 88);
			this.lvCostItems.TabIndex = 0;
			this.toolTip1.SetToolTip(this.lvCostItems, "Current Costings For This Quote");
			this.lvCostItems.View = System.Windows.Forms.View.Details;
			this.lvCostItems.SelectedIndexChanged += new System.EventHandler(this.lvCostItems_SelectedIndexChanged);
			// 
			// cItem1
			// 
			this.cItem1.Text = "Item 1";
			this.cItem1.Width = 167;
			// 
			// cItem2
			// 
			this.cItem2.Text = "Item2";
			this.cItem2.Width = 169;
			// 
			// cItem3
			// 
			this.cItem3.Text = "Item 3";
			this.cItem3.Width = 171;
			// 
			// cItem4
			// 
			this.cItem4.Text = "Item 4";
			this.cItem4.Width = 175;
			// 
			// costCalculator2
			// 
			this.costCalculator2.Amount1 = 0;
			this.costCalculator2.Amount2 = 0;
			this.costCalculator2.Amount3 = 0;
			this.costCalculator2.Amount4 = 0;
			this.costCalculator2.CostIndex = 0;
			this.costCalculator2.Item1 = "";
			this.costCalculator2.Item2 = "";
			this.costCalculator2.Item3 = "";
			this.costCalculator2.Item4 = "";
			this.costCalculator2.ItemCost1 = 0;
			this.costCalculator2.ItemCost2 = 0;
			this.costCalculator2.ItemCost3 = 0;
			this.costCalculator2.ItemCost4 = 0;
			this.costCalculator2.Location = new System.Drawing.Point(16, 240);
			this.costCalculator2.Name = "costCalculator2";
			this.costCalculator2.Size = new System.Drawing.Size(456, 96);
			this.costCalculator2.TabIndex = 2;
			this.costCalculator2.TotalCost = 0;
			this.costCalculator2.TotalCost1 = 0;
			this.costCalculator2.TotalCost2 = 0;
			this.costCalculator2.TotalCost3 = 0;
			this.costCalculator2.TotalCost4 = 0;
			this.costCalculator2.TotalCosts = 0;
			this.costCalculator2.TotalChange += new ZalsaNor.CostCalculator.d_TotalChange(this.costCalculator2_TotalChange);
			this.costCalculator2.Load += new System.EventHandler(this.costCalculator2_Load);
			// 
			// lblValidTill
			// 
			this.lblValidTill.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblValidTill.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblValidTill.Location = new System.Drawing.Point(200, 520);
			this.lblValidTill.Name = "lblValidTill";
			this.lblValidTill.Size = new System.Drawing.Size(120, 24);
			this.lblValidTill.TabIndex = 53;
			this.lblValidTill.Text = "Quote Valid Till:";
			this.lblValidTill.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtValidTill
			// 
			this.dtValidTill.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtValidTill.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtValidTill.Location = new System.Drawing.Point(320, 520);
			this.dtValidTill.Name = "dtValidTill";
			this.dtValidTill.Size = new System.Drawing.Size(112, 22);
			this.dtValidTill.TabIndex = 52;
			this.toolTip1.SetToolTip(this.dtValidTill, "Set The Date This Quote Is Valid Till");
			this.dtValidTill.ValueChanged += new System.EventHandler(this.dtValidTill_ValueChanged);
			// 
			// cbPaymentMethod
			// 
			this.cbPaymentMethod.Items.AddRange(new object[] {
																 "Full Payment",
																 "Incrimental Payments",
																 "Payments by Credit"});
			this.cbPaymentMethod.Location = new System.Drawing.Point(16, 472);
			this.cbPaymentMethod.Name = "cbPaymentMethod";
			this.cbPaymentMethod.Size = new System.Drawing.Size(192, 24);
			this.cbPaymentMethod.TabIndex = 51;
			this.cbPaymentMethod.Text = "Payment Method";
			this.cbPaymentMethod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbPaymentMethod_KeyDown);
			this.cbPaymentMethod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbPaymentMethod_KeyPress);
			this.cbPaymentMethod.SelectedIndexChanged += new System.EventHandler(this.cbPaymentMethod_SelectedIndexChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblSiteAddress);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.dateTimePicker1);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.txtDescription);
			this.groupBox3.Controls.Add(this.lblCustomer);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.Location = new System.Drawing.Point(3, 18);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(698, 126);
			this.groupBox3.TabIndex = 50;
			this.groupBox3.TabStop = false;
			// 
			// lblSiteAddress
			// 
			this.lblSiteAddress.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSiteAddress.Location = new System.Drawing.Point(8, 32);
			this.lblSiteAddress.Name = "lblSiteAddress";
			this.lblSiteAddress.Size = new System.Drawing.Size(248, 88);
			this.lblSiteAddress.TabIndex = 66;
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(368, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(128, 23);
			this.label14.TabIndex = 62;
			this.label14.Text = "Date Of Quote:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(496, 16);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(192, 22);
			this.dateTimePicker1.TabIndex = 64;
			this.toolTip1.SetToolTip(this.dateTimePicker1, "Date of Quote");
			this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(264, 40);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(152, 16);
			this.label13.TabIndex = 67;
			this.label13.Text = "Quote Description:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtDescription
			// 
			this.txtDescription.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtDescription.Location = new System.Drawing.Point(264, 56);
			this.txtDescription.MaxLength = 255;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(432, 56);
			this.txtDescription.TabIndex = 0;
			this.txtDescription.Text = "";
			this.toolTip1.SetToolTip(this.txtDescription, "Description for the quote");
			this.txtDescription.TextChanged += new System.EventHandler(this.cbCostingItems_TextChanged);
			// 
			// lblCustomer
			// 
			this.lblCustomer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCustomer.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblCustomer.Location = new System.Drawing.Point(8, 8);
			this.lblCustomer.Name = "lblCustomer";
			this.lblCustomer.Size = new System.Drawing.Size(312, 24);
			this.lblCustomer.TabIndex = 65;
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Location = new System.Drawing.Point(519, 528);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 48;
			this.btnPrint.Text = "&Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnSaveQuote
			// 
			this.btnSaveQuote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveQuote.Location = new System.Drawing.Point(598, 528);
			this.btnSaveQuote.Name = "btnSaveQuote";
			this.btnSaveQuote.Size = new System.Drawing.Size(96, 23);
			this.btnSaveQuote.TabIndex = 47;
			this.btnSaveQuote.Text = "&Save Quote";
			this.btnSaveQuote.Click += new System.EventHandler(this.btnSaveQuote_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(440, 528);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 46;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(248, 488);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(112, 23);
			this.button2.TabIndex = 45;
			this.button2.Text = "&New Costing";
			this.toolTip1.SetToolTip(this.button2, "Create a new cost item");
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// btnDelCost
			// 
			this.btnDelCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelCost.Enabled = false;
			this.btnDelCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDelCost.Location = new System.Drawing.Point(16, 520);
			this.btnDelCost.Name = "btnDelCost";
			this.btnDelCost.Size = new System.Drawing.Size(112, 23);
			this.btnDelCost.TabIndex = 44;
			this.btnDelCost.Text = "&Delete Costing";
			this.toolTip1.SetToolTip(this.btnDelCost, "Delete the current Cost Item");
			this.btnDelCost.Click += new System.EventHandler(this.btnDelCost_Click);
			// 
			// grpTotals
			// 
			this.grpTotals.Controls.Add(this.label17);
			this.grpTotals.Controls.Add(this.label16);
			this.grpTotals.Controls.Add(this.txtSubTotal);
			this.grpTotals.Controls.Add(this.label12);
			this.grpTotals.Controls.Add(this.txtMarkupCost);
			this.grpTotals.Controls.Add(this.label9);
			this.grpTotals.Controls.Add(this.txtQuoteTotal);
			this.grpTotals.Controls.Add(this.label8);
			this.grpTotals.Controls.Add(this.txtMarkup);
			this.grpTotals.Controls.Add(this.label2);
			this.grpTotals.Controls.Add(this.txtVatTotal);
			this.grpTotals.Controls.Add(this.label1);
			this.grpTotals.Controls.Add(this.label3);
			this.grpTotals.Controls.Add(this.txtVat);
			this.grpTotals.Controls.Add(this.txtAllCosts);
			this.grpTotals.Controls.Add(this.txtNonVat);
			this.grpTotals.Controls.Add(this.label15);
			this.grpTotals.Location = new System.Drawing.Point(480, 240);
			this.grpTotals.Name = "grpTotals";
			this.grpTotals.Size = new System.Drawing.Size(216, 280);
			this.grpTotals.TabIndex = 39;
			this.grpTotals.TabStop = false;
			this.grpTotals.Text = "Quote Totals";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(32, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(88, 32);
			this.label17.TabIndex = 55;
			this.label17.Text = "Add VAT @";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label16
			// 
			this.label16.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label16.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(32, 196);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(72, 16);
			this.label16.TabIndex = 54;
			this.label16.Text = "Sub Total:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSubTotal
			// 
			this.txtSubTotal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtSubTotal.BackColor = System.Drawing.Color.White;
			this.txtSubTotal.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtSubTotal.Location = new System.Drawing.Point(112, 188);
			this.txtSubTotal.Multiline = true;
			this.txtSubTotal.Name = "txtSubTotal";
			this.txtSubTotal.ReadOnly = true;
			this.txtSubTotal.Size = new System.Drawing.Size(96, 24);
			this.txtSubTotal.TabIndex = 53;
			this.txtSubTotal.Text = "";
			this.toolTip1.SetToolTip(this.txtSubTotal, "Vat Charge");
			// 
			// label12
			// 
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(16, 156);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(96, 24);
			this.label12.TabIndex = 45;
			this.label12.Text = "Markup Cost:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMarkupCost
			// 
			this.txtMarkupCost.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtMarkupCost.BackColor = System.Drawing.Color.White;
			this.txtMarkupCost.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtMarkupCost.ForeColor = System.Drawing.Color.Black;
			this.txtMarkupCost.Location = new System.Drawing.Point(112, 156);
			this.txtMarkupCost.Multiline = true;
			this.txtMarkupCost.Name = "txtMarkupCost";
			this.txtMarkupCost.ReadOnly = true;
			this.txtMarkupCost.Size = new System.Drawing.Size(96, 24);
			this.txtMarkupCost.TabIndex = 44;
			this.txtMarkupCost.Text = "";
			this.toolTip1.SetToolTip(this.txtMarkupCost, "Markup Charge");
			this.txtMarkupCost.TextChanged += new System.EventHandler(this.txtMarkupCost_TextChanged);
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(24, 252);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 24);
			this.label9.TabIndex = 43;
			this.label9.Text = "Quote Total:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtQuoteTotal
			// 
			this.txtQuoteTotal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtQuoteTotal.BackColor = System.Drawing.Color.White;
			this.txtQuoteTotal.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtQuoteTotal.ForeColor = System.Drawing.Color.Black;
			this.txtQuoteTotal.Location = new System.Drawing.Point(112, 252);
			this.txtQuoteTotal.Multiline = true;
			this.txtQuoteTotal.Name = "txtQuoteTotal";
			this.txtQuoteTotal.ReadOnly = true;
			this.txtQuoteTotal.Size = new System.Drawing.Size(96, 24);
			this.txtQuoteTotal.TabIndex = 0;
			this.txtQuoteTotal.Text = "";
			this.toolTip1.SetToolTip(this.txtQuoteTotal, "Quote Total");
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(24, 124);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 24);
			this.label8.TabIndex = 41;
			this.label8.Text = "Markup (%):";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMarkup
			// 
			this.txtMarkup.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtMarkup.BackColor = System.Drawing.Color.White;
			this.txtMarkup.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtMarkup.ForeColor = System.Drawing.Color.Black;
			this.txtMarkup.Location = new System.Drawing.Point(112, 124);
			this.txtMarkup.Multiline = true;
			this.txtMarkup.Name = "txtMarkup";
			this.txtMarkup.Size = new System.Drawing.Size(96, 24);
			this.txtMarkup.TabIndex = 40;
			this.txtMarkup.Text = "";
			this.toolTip1.SetToolTip(this.txtMarkup, "Markup Percentage to Add");
			this.txtMarkup.TextChanged += new System.EventHandler(this.txtMarkup_TextChanged_1);
			this.txtMarkup.TextChanged += new System.EventHandler(this.txtMarkup_TextChanged);
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(56, 228);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 39;
			this.label2.Text = "VAT:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtVatTotal
			// 
			this.txtVatTotal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtVatTotal.BackColor = System.Drawing.Color.White;
			this.txtVatTotal.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtVatTotal.Location = new System.Drawing.Point(112, 220);
			this.txtVatTotal.Multiline = true;
			this.txtVatTotal.Name = "txtVatTotal";
			this.txtVatTotal.ReadOnly = true;
			this.txtVatTotal.Size = new System.Drawing.Size(96, 24);
			this.txtVatTotal.TabIndex = 38;
			this.txtVatTotal.Text = "";
			this.toolTip1.SetToolTip(this.txtVatTotal, "Vat Charge");
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 24);
			this.label1.TabIndex = 37;
			this.label1.Text = "All Costings:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(176, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(20, 24);
			this.label3.TabIndex = 21;
			this.label3.Text = "%";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// txtVat
			// 
			this.txtVat.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtVat.Location = new System.Drawing.Point(128, 16);
			this.txtVat.Multiline = true;
			this.txtVat.Name = "txtVat";
			this.txtVat.Size = new System.Drawing.Size(48, 24);
			this.txtVat.TabIndex = 8;
			this.txtVat.Text = "17.5";
			this.toolTip1.SetToolTip(this.txtVat, "Vat Rate");
			this.txtVat.TextChanged += new System.EventHandler(this.txtVat_TextChanged);
			this.txtVat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVat_KeyDown);
			// 
			// txtAllCosts
			// 
			this.txtAllCosts.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtAllCosts.BackColor = System.Drawing.Color.White;
			this.txtAllCosts.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtAllCosts.ForeColor = System.Drawing.Color.Black;
			this.txtAllCosts.Location = new System.Drawing.Point(112, 60);
			this.txtAllCosts.Multiline = true;
			this.txtAllCosts.Name = "txtAllCosts";
			this.txtAllCosts.ReadOnly = true;
			this.txtAllCosts.Size = new System.Drawing.Size(96, 24);
			this.txtAllCosts.TabIndex = 37;
			this.txtAllCosts.Text = "";
			this.toolTip1.SetToolTip(this.txtAllCosts, "Total of all Cost Items");
			this.txtAllCosts.TextChanged += new System.EventHandler(this.txtAllCosts_TextChanged);
			// 
			// txtNonVat
			// 
			this.txtNonVat.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtNonVat.BackColor = System.Drawing.Color.White;
			this.txtNonVat.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtNonVat.ForeColor = System.Drawing.Color.Black;
			this.txtNonVat.Location = new System.Drawing.Point(112, 92);
			this.txtNonVat.Multiline = true;
			this.txtNonVat.Name = "txtNonVat";
			this.txtNonVat.Size = new System.Drawing.Size(96, 24);
			this.txtNonVat.TabIndex = 51;
			this.txtNonVat.Text = "";
			this.toolTip1.SetToolTip(this.txtNonVat, "Non Vat Costs");
			this.txtNonVat.TextChanged += new System.EventHandler(this.txtMarkup_TextChanged_1);
			// 
			// label15
			// 
			this.label15.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label15.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(8, 100);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(104, 16);
			this.label15.TabIndex = 52;
			this.label15.Text = "Non Vat Costs:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(272, 448);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(96, 24);
			this.label11.TabIndex = 38;
			this.label11.Text = "Costing Total:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(312, 384);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 24);
			this.label7.TabIndex = 31;
			this.label7.Text = "Travel:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTravel
			// 
			this.txtTravel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtTravel.BackColor = System.Drawing.Color.White;
			this.txtTravel.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtTravel.Location = new System.Drawing.Point(368, 384);
			this.txtTravel.Name = "txtTravel";
			this.txtTravel.ReadOnly = true;
			this.txtTravel.Size = new System.Drawing.Size(96, 22);
			this.txtTravel.TabIndex = 30;
			this.txtTravel.Text = "";
			this.toolTip1.SetToolTip(this.txtTravel, "Cost of Travelling");
			// 
			// txtTravelRate
			// 
			this.txtTravelRate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTravelRate.Location = new System.Drawing.Point(168, 440);
			this.txtTravelRate.Multiline = true;
			this.txtTravelRate.Name = "txtTravelRate";
			this.txtTravelRate.Size = new System.Drawing.Size(56, 22);
			this.txtTravelRate.TabIndex = 29;
			this.txtTravelRate.Text = "";
			this.toolTip1.SetToolTip(this.txtTravelRate, "Hourly charge for travelling");
			this.txtTravelRate.TextChanged += new System.EventHandler(this.txtTravelRate_TextChanged);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(32, 440);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 24);
			this.label6.TabIndex = 28;
			this.label6.Text = "Travel Hourly Rate:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTravelHours
			// 
			this.txtTravelHours.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTravelHours.Location = new System.Drawing.Point(168, 416);
			this.txtTravelHours.Multiline = true;
			this.txtTravelHours.Name = "txtTravelHours";
			this.txtTravelHours.Size = new System.Drawing.Size(56, 22);
			this.txtTravelHours.TabIndex = 4;
			this.txtTravelHours.Text = "";
			this.toolTip1.SetToolTip(this.txtTravelHours, "Hours spent travelling");
			this.txtTravelHours.TextChanged += new System.EventHandler(this.txtTravelHours_TextChanged);
			this.txtTravelHours.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAmount_KeyDown);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(32, 416);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 24);
			this.label5.TabIndex = 26;
			this.label5.Text = "Travel Man Hours:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(312, 408);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 24);
			this.label4.TabIndex = 25;
			this.label4.Text = "Labour:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLabourCost
			// 
			this.txtLabourCost.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtLabourCost.BackColor = System.Drawing.Color.White;
			this.txtLabourCost.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtLabourCost.Location = new System.Drawing.Point(368, 408);
			this.txtLabourCost.Name = "txtLabourCost";
			this.txtLabourCost.ReadOnly = true;
			this.txtLabourCost.Size = new System.Drawing.Size(96, 22);
			this.txtLabourCost.TabIndex = 22;
			this.txtLabourCost.Text = "";
			this.toolTip1.SetToolTip(this.txtLabourCost, "Cost for all labour");
			this.txtLabourCost.TextChanged += new System.EventHandler(this.txtLabourCost_TextChanged);
			// 
			// txtHoursTotal
			// 
			this.txtHoursTotal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtHoursTotal.Location = new System.Drawing.Point(168, 352);
			this.txtHoursTotal.Multiline = true;
			this.txtHoursTotal.Name = "txtHoursTotal";
			this.txtHoursTotal.Size = new System.Drawing.Size(56, 22);
			this.txtHoursTotal.TabIndex = 3;
			this.txtHoursTotal.Text = "";
			this.toolTip1.SetToolTip(this.txtHoursTotal, "The amount of hours worked");
			this.txtHoursTotal.TextChanged += new System.EventHandler(this.txtHoursTotal_TextChanged);
			this.txtHoursTotal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAmount_KeyDown);
			// 
			// lblHours
			// 
			this.lblHours.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHours.Location = new System.Drawing.Point(80, 352);
			this.lblHours.Name = "lblHours";
			this.lblHours.Size = new System.Drawing.Size(88, 24);
			this.lblHours.TabIndex = 17;
			this.lblHours.Text = "Man Hours:";
			this.lblHours.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtHoursPay
			// 
			this.txtHoursPay.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtHoursPay.Location = new System.Drawing.Point(168, 376);
			this.txtHoursPay.Multiline = true;
			this.txtHoursPay.Name = "txtHoursPay";
			this.txtHoursPay.Size = new System.Drawing.Size(56, 22);
			this.txtHoursPay.TabIndex = 16;
			this.txtHoursPay.Text = "";
			this.toolTip1.SetToolTip(this.txtHoursPay, "Hourly rate to charge");
			this.txtHoursPay.TextChanged += new System.EventHandler(this.txtHoursPay_TextChanged);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(360, 488);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(112, 23);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "&Save Costing";
			this.toolTip1.SetToolTip(this.btnSave, "Save the current cost item");
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// txtAmount
			// 
			this.txtAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtAmount.BackColor = System.Drawing.SystemColors.Info;
			this.txtAmount.Enabled = false;
			this.txtAmount.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtAmount.Location = new System.Drawing.Point(368, 352);
			this.txtAmount.Multiline = true;
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.ReadOnly = true;
			this.txtAmount.Size = new System.Drawing.Size(96, 24);
			this.txtAmount.TabIndex = 7;
			this.txtAmount.TabStop = false;
			this.txtAmount.Text = "";
			this.toolTip1.SetToolTip(this.txtAmount, "Cost of this Cost Item");
			this.txtAmount.TextChanged += new System.EventHandler(this.cbCostingItems_TextChanged);
			this.txtAmount.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount_Validating);
			this.txtAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAmount_KeyDown);
			// 
			// lblHourlyCharge
			// 
			this.lblHourlyCharge.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHourlyCharge.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblHourlyCharge.Location = new System.Drawing.Point(72, 376);
			this.lblHourlyCharge.Name = "lblHourlyCharge";
			this.lblHourlyCharge.Size = new System.Drawing.Size(96, 24);
			this.lblHourlyCharge.TabIndex = 19;
			this.lblHourlyCharge.Text = "Hourly Rate:";
			this.lblHourlyCharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTotal
			// 
			this.txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtTotal.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtTotal.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtTotal.ForeColor = System.Drawing.Color.Black;
			this.txtTotal.Location = new System.Drawing.Point(368, 448);
			this.txtTotal.Multiline = true;
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new System.Drawing.Size(96, 24);
			this.txtTotal.TabIndex = 36;
			this.txtTotal.Text = "";
			this.toolTip1.SetToolTip(this.txtTotal, "Cost Item Total");
			// 
			// lblAmount
			// 
			this.lblAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblAmount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAmount.Location = new System.Drawing.Point(272, 360);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(96, 16);
			this.lblAmount.TabIndex = 9;
			this.lblAmount.Text = "Cost:";
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// printDocument1
			// 
			this.printDocument1.DocumentName = "quote";
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			// 
			// TSMaterial
			// 
			this.Controls.Add(this.groupBox2);
			this.Name = "TSMaterial";
			this.Size = new System.Drawing.Size(704, 552);
			this.Load += new System.EventHandler(this.TSMaterial_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.grpTotals.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void txtAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

		/// <summary>
		/// Blank input is accepted. Otherwise the currency symbol is stripped and the rest must
		/// pass TSLogic.IsNumeric; on failure the box is cleared and e.Cancel keeps focus in it.
		/// </summary>
		private void txtAmount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if(tb.Text.Trim()=="")
			{
				return;
			}
			if(!TSLogic.IsNumeric(txtAmount.Text.Replace(RegionInfo.CurrentRegion.CurrencySymbol,"")))
			{
				MessageBox.Show("Amount Must Be Numericle!","Amount Must Be Numericle!",MessageBoxButtons.OK,MessageBoxIcon.Error);
				tb.Text = "";
				e.Cancel = true;

			}
		}

		private void txtAmount_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Recomputes the current costing's total as calculator amount plus labour cost plus travel
		/// hours times travel rate, written to txtTotal in currency format. Blank or non-numeric
		/// amount and travel inputs count as 0. E.g. amount 10, labour 30 (2 hours at 15) and 1
		/// travel hour at 20 give 60.
		/// </summary>
		private void UpdateTotals()
		{	

			double amount =0,
				labCost = 0;
			
			if(txtAmount.Text.Trim()!="" && TSLogic.IsNumeric(txtAmount.Text.Replace(RegionInfo.CurrentRegion.CurrencySymbol,"")))
			{
				amount = double.Parse(txtAmount.Text.Replace(RegionInfo.CurrentRegion.CurrencySymbol,""),ns);
			}
			// txtLabourCost holds either currency-formatted text or "0" from the handlers, so it
			// is parsed with the currency style without an IsNumeric check.
			if(txtLabourCost.Text.Trim() != "")
			{
				labCost = double.Parse(txtLabourCost.Text.Trim(),ns);
			}
			double totalCost = labCost + amount;
			double travelCost = 0;
			// Travel is recomputed from its two inputs rather than read back from txtTravel.
			if(txtTravelHours.Text.Trim() !="" && txtTravelRate.Text.Trim()!="" && TSLogic.IsNumeric(txtTravelHours.Text.Trim()) && TSLogic.IsNumeric(txtTravelRate.Text.Trim()))
			{
				travelCost = double.Parse(txtTravelHours.Text.Trim()) * double.Parse(txtTravelRate.Text.Trim());
			}

			totalCost +=  travelCost;
			txtTotal.Text = string.Format("{0:C}",totalCost);
		}

		/// <summary>
		/// With no hourly rate, the rate box is set to "0" and the hours are cleared. Setting the
		/// rate raises txtHoursPay_TextChanged, which stores 0 as the standard pay, and clearing
		/// the hours re-enters this handler, which then finds a rate in place.
		/// </summary>
		private void txtHoursTotal_TextChanged(object sender, System.EventArgs e)
		{
			if(txtHoursPay.Text.Trim() ==""){
				txtHoursPay.Text = "0";
				MessageBox.Show("Please enter cost per hour first.","Please enter cost per hour first.",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtHoursTotal.Text = "";
				txtHoursPay.Focus();
			}

			if(txtHoursTotal.Text.Trim() ==""){
				txtLabourCost.Text = "0";
			}
			// Labour cost is hours times rate, e.g. 2.5 hours at 20 gives 50, shown in currency
			// format.
			if(TSLogic.IsNumeric(txtHoursTotal.Text.Trim()) && TSLogic.IsNumeric(txtHoursPay.Text.Trim()))
			{
				double result = double.Parse(txtHoursTotal.Text.Trim()) * double.Parse(txtHoursPay.Text.Trim());
				
				txtLabourCost.Text = string.Format("{0:C}",result);
			}

			UpdateTotals();

		}

		private void txtHoursPay_TextChanged(object sender, System.EventArgs e)
		{
			// Each numeric rate typed is saved straight away as the standard hourly pay, which
			// Setup loads into this box next time.
			if(txtHoursPay.Text.Trim() !="" && TSLogic.IsNumeric(txtHoursPay.Text.Trim()) )
			{
				ApplicationSettings s = ApplicationSettings.Get();
				s.StandardPayPerHour = double.Parse(txtHoursPay.Text.Trim(),ns);
				
				s.Save(s);
			}


			if(txtHoursPay.Text.Trim() ==""){
				txtLabourCost.Text = "0";
			}
			if(TSLogic.IsNumeric(txtHoursPay.Text.Trim()) && TSLogic.IsNumeric(txtHoursTotal.Text.Trim()))
			{
				double result = double.Parse(txtHoursPay.Text.Trim()) * double.Parse(txtHoursTotal.Text.Trim());
				
				txtLabourCost.Text = string.Format("{0:C}",result);
			}

			UpdateTotals();
		}

		/// <summary>
		/// Saves the costing, reprices the quote from the refreshed list, and enables the quote
		/// save so the new totals can be stored.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			SaveCosting();
			UpdateQuote();
			btnSaveQuote.Enabled = true;
		}
			
		public void SaveAllCostings()
		{
		
		}

		/// <summary>
		/// The listed items are written first through Access.SaveCosting, then the current costing
		/// is checked: a zero txtTotal or a calculator without a first item stops the save. The new
		/// CostItem takes its lines from pci and its labour, travel and totals from the text boxes.
		/// It is updated when selectedcost names a costing and saved as new otherwise, after which
		/// the list is reloaded and the editor reset.
		/// </summary>
		public void SaveCosting()
		{
			foreach(ListViewItem lvi in lvCostItems.Items)
			{
				CostItem ci = (CostItem)lvi.Tag;
				Access.SaveCosting(ci,isinvoice);
			}
			// txtTotal must hold text parseable in currency style here; UpdateTotals keeps it in
			// that format.
			double total = double.Parse(txtTotal.Text,ns);
			if(total==0)
			{
				MessageBox.Show("Costing comes to nothing","Costing comes to nothing",MessageBoxButtons.OK,MessageBoxIcon.Error);
				ShowCostItems();
				return;
			}
			CalcItems CalcItems = costCalculator2.CalcItems;
			// The calculator's string form must parse to at least 1, and its first item needs a
			// name.
			if(double.Parse(CalcItems.ToString(),ns)<1 || CalcItems.Item1 =="")
			{
				MessageBox.Show("First Cost Item Must Be Entered","First Cost Item Must Be Entered",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			costitem = new CostItem();

			// A CostIndex above 0 in pci comes from a list selection and is kept; otherwise the
			// next index after the job's highest is used, e.g. existing 1, 2 and 5 give 6.
			if(pci.CostIndex>0)
			{
				costitem.CostIndex = pci.CostIndex;
			}
			else
			{
				costitem.CostIndex= GetNewestIndex()+1;
			}

			if(TSLogic.IsNumeric(txtHoursPay.Text.Trim()))
				costitem.HourlyRate = double.Parse(txtHoursPay.Text);
			costitem.JobID = jobid;
			costitem.Amount1 = pci.Amount1;
			costitem.Amount2 = pci.Amount2;
			costitem.Amount3 = pci.Amount3;
			costitem.Amount4 = pci.Amount4;
			costitem.Item1 = pci.Item1;
			costitem.Item2 = pci.Item2;
			costitem.Item3 = pci.Item3;
			costitem.Item4 = pci.Item4;
			costitem.ItemCost1 = pci.ItemCost1;
			costitem.ItemCost2 = pci.ItemCost2;
			costitem.ItemCost3 = pci.ItemCost3;
			costitem.ItemCost4 = pci.ItemCost4;
			// TotalCost is assigned up to three times: the calculator total, then txtAmount, then
			// txtTotal when it parses. The last successful assignment wins, so normally the stored
			// total includes labour and travel.
			costitem.TotalCost = pci.TotalCosts;
			costitem.TotalCost1 = pci.TotalCost1;
			costitem.TotalCost2 = pci.TotalCost2;
			costitem.TotalCost3 = pci.TotalCost3;
			costitem.TotalCost4 = pci.TotalCost4;

			if(txtLabourCost.Text.Trim() != "")
			{
				costitem.LabourCost = double.Parse(txtLabourCost.Text,ns);
			}

			if(txtHoursTotal.Text.Trim()!="" && TSLogic.IsNumeric(txtHoursTotal.Text.Trim()))
			{
				costitem.LabourHours = double.Parse(txtHoursTotal.Text);
			}

			if(txtAmount.Text.Trim()!="")
			{
				costitem.TotalCost = double.Parse(txtAmount.Text,ns);
			}
			// Each try leaves the earlier value in place when the box text does not parse.
			try
			{
				costitem.TotalCost = double.Parse(txtTotal.Text,ns);
			}
			catch(Exception)
			{
			}
			try
			{
			costitem.TravelCost = double.Parse(txtTravel.Text,ns);
			}
			catch(Exception)
			{
			}
			try
			{
			costitem.TravelCostPerHour = double.Parse(txtTravelRate.Text,ns);
			}
			catch(Exception)
			{
			}
			if(txtTravelHours.Text.Trim()!="" && TSLogic.IsNumeric(txtTravelHours.Text.Trim()))
			{
				costitem.TravelHours = double.Parse(txtTravelHours.Text);
			}

			// selectedcost is set only by cbCostings_SelectedIndexChanged; a pick through
			// lvCostItems_SelectedIndexChanged leaves it at -1 and reaches Access.SaveCosting with
			// the kept CostIndex.
			if(selectedcost >-1)
			{
				costitem.CostIndex=selectedcost;
				Access.UpdateCosting(costitem,isinvoice);
				selectedcost = -1;
			}
			else
			{
				Access.SaveCosting(costitem,isinvoice);
			}

			ShowCostItems();
			// Setting these boxes raises their TextChanged handlers, which recompute labour,
			// travel and totals.
			txtAmount.Text = "0";
			txtHoursTotal.Text = "0";
			txtTravelHours.Text = "0";
			// NewCosting, called last, sets btnSave enabled again.
			btnSave.Enabled = false;
			AddAllCostings();
			NewCosting();
			
			
		}

		/// <summary>
		/// Rebuilds the list from Costings or InvoiceCostings for the job. Each row's CostItem is
		/// kept in the list item's Tag, which the other methods read back. An error while building
		/// one row is shown and that row left out.
		/// </summary>
		public void ShowCostItems()
		{
			lvCostItems.Items.Clear();
			string tbname = "Costings";
			if(isinvoice)
			{
				tbname = "InvoiceCostings";
			}
			DataTable dt = Access.GetDataSet("SELECT * FROM "+tbname+" WHERE jobid="+jobid,tbname).Tables[0];
			foreach(DataRow dr in dt.Rows)
			{
				CostItem ci = Access.GetCostingFromRow(dr);
				try
				{
				ListViewItem vi = new ListViewItem();
				vi.Text = ci.Item1;
				vi.SubItems.Add(ci.Item2);
				vi.SubItems.Add(ci.Item3);
				vi.SubItems.Add(ci.Item4);
				vi.Tag = ci;
				lvCostItems.Items.Add(vi);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.ToString());
				}
			}
			// The txtAllCosts handler does nothing, so callers that need fresh quote totals call
			// UpdateQuote after this.
			AddAllCostings();
		}

		/// <summary>
		/// Sums each listed item's TotalCost, e.g. 120 and 80 give 200, shown in currency format;
		/// an empty list shows 0.
		/// </summary>
		private void AddAllCostings()
		{
			double total=0;
			foreach(ListViewItem vi in lvCostItems.Items)
			{
				CostItem ci = (CostItem)vi.Tag;
				total +=ci.TotalCost;
			}
			txtAllCosts.Text = string.Format("{0:C}",total);
		}

		private void ckVat_CheckedChanged(object sender, System.EventArgs e)
		{
		
			UpdateQuote();
			UpdateTotals();
		}

		private void txtLabourCost_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// VAT rate edits reprice the quote; unlike markup and the hourly rates, the rate is not
		/// written to the settings.
		/// </summary>
		private void txtVat_TextChanged(object sender, System.EventArgs e)
		{
			UpdateQuote();
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Any exception escaping Setup is shown in a message box instead of ending the load.
		/// </summary>
		private void TSMaterial_Load(object sender, System.EventArgs e)
		{
			try
			{
            Setup();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

		}

        /// <summary>
        /// Loads the saved markup, hourly pay and travel rate into their boxes; each assignment
        /// raises that box's handler, which writes the value back to the settings and recomputes.
        /// The costings are then listed so txtAllCosts is filled before UpdateQuote reads it, and
        /// NewCosting leaves the calculator ready for a fresh costing.
        /// </summary>
        private void Setup()
        {
            ApplicationSettings s = ApplicationSettings.Get();
            txtMarkup.Text = s.MarkUP.ToString();

            txtHoursPay.Text = s.StandardPayPerHour.ToString();
            txtTravelRate.Text = s.TravelHoursPay.ToString();
            // Appends the current region's currency symbol to the Cost caption.
            lblAmount.Text = lblAmount.Text + " " + RegionInfo.CurrentRegion.CurrencySymbol;

            try 
            {
                ShowCostItems();
            }
            catch (Exception ex) 
            {
                MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            UpdateTotals();
            UpdateQuote();
            NewCosting();
        }

		/// <summary>
		/// Returns the highest costindex among the job's rows in the current mode's table, or 0
		/// when there are none, so callers add 1 to get the next index. Each value is unboxed
		/// directly to int.
		/// </summary>
		private int GetNewestIndex()
		{
			string tbname = "Costings";
			if(isinvoice){tbname="InvoiceCostings";}
			DataTable dt = Access.GetDataSet("SELECT * FROM "+tbname+" WHERE jobid="+jobid,"Costings").Tables[0];
			int id = 0;
			foreach(DataRow dr in dt.Rows)
			{
				int cid = (int)dr["costindex"];
				if(cid>id)
				{
					id = cid;
				}
			}
			return id;
		}

		private void txtVat_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

		private void txtTravelRate_TextChanged(object sender, System.EventArgs e)
		{
			// Each numeric rate is saved as the standard travel pay before travel cost and the
			// costing total are recomputed.
			if(TSLogic.IsNumeric(txtTravelRate.Text.Trim()))
			{
				ApplicationSettings s = ApplicationSettings.Get();
				s.TravelHoursPay = double.Parse(txtTravelRate.Text.Trim(),ns);
				s.Save(s);
			}
			UpdateTravel();
			UpdateTotals();
		}

		private void txtTravelHours_TextChanged(object sender, System.EventArgs e)
		{

			// A blank hours box shows travel as "0"; UpdateTravel then writes the same value when
			// its inputs are not numeric.
			if(txtTravelHours.Text.Trim()=="")
			{
				txtTravel.Text = "0";
			}
			UpdateTravel();
			UpdateTotals();
		}

		/// <summary>
		/// Travel cost is hours times rate, e.g. 1.5 hours at 30 gives 45; if either input is not
		/// numeric the box shows "0".
		/// </summary>
		private void UpdateTravel()
		{
			if(TSLogic.IsNumeric(txtTravelHours.Text.Trim()) && TSLogic.IsNumeric(txtTravelRate.Text.Trim()))
			{
				double cost  = double.Parse(txtTravelHours.Text.Trim()) * double.Parse(txtTravelRate.Text.Trim());
				txtTravel.Text = string.Format("{0:C}",cost);
			}
			else
			{
				txtTravel.Text = "0";
			}

		}
		
		/// <summary>
		/// Loads the first selected list item for editing and records its CostIndex in selectedcost
		/// so SaveCosting updates it. It reads SelectedItems[0] without a count check, so a
		/// selection must exist, and it takes jobid from the item. The amount shown comes from the
		/// calculator's TotalCost, not from the item.
		/// </summary>
		private void cbCostings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(sender==null)return;
			btnSave.Enabled = true;
			txtAmount.Enabled = true;
			txtTravel.Enabled = true;
			txtLabourCost.Enabled = true;
			txtTotal.Enabled = true;
			txtHoursTotal.Enabled = true;
			txtHoursPay.Enabled = true;
			txtTravelHours.Enabled = true;
			txtTravelRate.Enabled = true;
			btnDelCost.Enabled = true;

			CostItem ci = (CostItem)lvCostItems.SelectedItems[0].Tag;

			selectedcost = ci.CostIndex;

			jobid = ci.JobID;


			costitem=ci;

			txtHoursTotal.Text = ci.LabourHours.ToString(); 
			txtTravelRate.Text = ci.TravelCostPerHour.ToString();
			txtTravelHours.Text = ci.TravelHours.ToString();
			txtHoursPay.Text = ci.HourlyRate.ToString();

			txtLabourCost.Text = ci.LabourCost.ToString();

			txtAmount.Text = string.Format("{0:C}",costCalculator2.TotalCost);

		}

		/// <summary>
		/// Deletes the first selected costing after a Yes answer, then reloads the list, reprices
		/// the quote and resets the editor; with nothing selected it only shows a message.
		/// </summary>
		private void btnDelCost_Click(object sender, System.EventArgs e)
		{
			CostItem ci = null;
			if(lvCostItems.SelectedItems.Count > 0)
			{
				ci = (CostItem)lvCostItems.SelectedItems[0].Tag;
			}
			if(ci==null)
			{
				MessageBox.Show("No Costing To Delete","No Costing To Delete",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(MessageBox.Show("Delete this costing?","Are you sure you wish to delete this costing?",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Access.DeleteCosting(ci,isinvoice);
				ShowCostItems();
				AddAllCostings();
				UpdateQuote();
				NewCosting();
			}
		}

		private void cbCostings_SelectedValueChanged(object sender, System.EventArgs e)
		{

		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			NewCosting();
		}

		/// <summary>
		/// Resets the calculator to unnamed lines with quantity 1 and zero costs and gives it the
		/// next free cost index. Setting pci.CostIndex to -1 makes SaveCosting allocate its own
		/// index. The enable flags set later take effect, so btnSave and btnDelCost both end
		/// enabled.
		/// </summary>
		private void NewCosting()
		{
			btnDelCost.Enabled = false;
			btnSave.Enabled = true;
			costCalculator2.Amount1=1;
			costCalculator2.Amount2 =1;
			costCalculator2.Amount3 = 1;
			costCalculator2.Amount4=1;
			costCalculator2.Item1="";
			costCalculator2.Item2 ="";
			costCalculator2.Item3 ="";
			costCalculator2.Item4="";
			costCalculator2.ItemCost1=0;
			costCalculator2.ItemCost2=0;
			costCalculator2.ItemCost3=0;
			costCalculator2.ItemCost4=0;
			costCalculator2.TotalCost=0;
			costCalculator2.TotalCost1=0;
			costCalculator2.TotalCost2=0;
			costCalculator2.TotalCost3=0;
			costCalculator2.TotalCost4=0;
			costCalculator2.CostIndex = this.GetNewestIndex()+1;
			pci.CostIndex=-1;
			btnSave.Enabled = true;
			txtAmount.Enabled = true;
			txtTravel.Enabled = true;
			txtLabourCost.Enabled = true;
			txtTotal.Enabled = true;
			txtHoursTotal.Enabled = true;
			txtHoursPay.Enabled = true;
			txtTravelHours.Enabled = true;
			txtTravelRate.Enabled = true;
			btnDelCost.Enabled = true;
			costitem = new CostItem();
			// Setting these three boxes raises their handlers, which recompute labour, travel and
			// both totals.
			txtAmount.Text = string.Format("{0:C}",0);
			txtHoursTotal.Text = "0";
			txtTravelHours.Text = "0";
		}

		private void txtAllCosts_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Prices the whole quote from the all-costings total: markup is a percentage of costs, VAT
		/// a percentage of costs plus markup, and non-VAT costs are added after VAT. E.g. costs
		/// 200, markup 10 and VAT 17.5 give markup 20, VAT 38.50, subtotal 220 and total 258.50
		/// before non-VAT costs. Blank or non-numeric markup or VAT count as 0.
		/// </summary>
		private void UpdateQuote()
		{
			double Allcost = 0;
			if(txtAllCosts.Text != "")
			{
				Allcost = double.Parse(txtAllCosts.Text,ns);
			}
			double markup=0;
			if(TSLogic.IsNumeric(txtMarkup.Text.Trim()))
			{
				markup = double.Parse(txtMarkup.Text.Trim(),ns);
			}
			
			double vat =0;
			if(TSLogic.IsNumeric(txtVat.Text.Trim()))
			{
				vat = double.Parse(txtVat.Text.Trim(),ns);
			}
			double markupCost = (Allcost / 100) * markup;
			txtMarkupCost.Text = string.Format("{0:C}",markupCost);

			double vatCost = ((markupCost+Allcost)/100)  * vat;
			txtVatTotal.Text = string.Format("{0:C}",vatCost);
			
			// Markup and VAT are read back from their formatted boxes, so the subtotal and total
			// use the rounded figures shown rather than the raw products.
			double SubTotal = Allcost + double.Parse(txtMarkupCost.Text,ns);
			
			txtSubTotal.Text = string.Format("{0:C}",SubTotal);
			
			double qtotal = double.Parse(txtMarkupCost.Text.Trim(),ns);
			qtotal += Allcost;
			qtotal +=double.Parse(txtVatTotal.Text.Trim(),ns);

			double nonVat = 0;
			// The non-VAT text is checked with the currency symbol removed but parsed whole with
			// the currency style.
			if(txtNonVat.Text !="" && TSLogic.IsNumeric(txtNonVat.Text.Replace(RegionInfo.CurrentRegion.CurrencySymbol,"")))
			{
				nonVat = double.Parse(txtNonVat.Text,ns);
			}

			qtotal += nonVat;

			txtQuoteTotal.Text = string.Format("{0:C}",qtotal);
		}

		/// <summary>
		/// Each numeric markup is written to the settings; the print page prices lines from the
		/// settings value, so it matches this box only while the box holds a number.
		/// </summary>
		private void txtMarkup_TextChanged(object sender, System.EventArgs e)
		{
			if(txtMarkup.Text.Trim()!="" && TSLogic.IsNumeric(txtMarkup.Text.Trim()))
			{
				ApplicationSettings s = ApplicationSettings.Get();
				s.MarkUP = double.Parse(txtMarkup.Text.Trim(),ns);
				s.Save(s);
			}

			UpdateQuote();
		}

		private void txtMarkupCost_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// The IsInvoice flag picks which record the button writes.
		/// </summary>
		private void btnSaveQuote_Click(object sender, System.EventArgs e)
		{
			if(isinvoice)
			{
				SaveInvoice();
			}
			else
			{
				SaveQuote();
			}
		}

		/// <summary>
		/// Raw text of the VAT rate box; setting it raises txtVat_TextChanged and reprices the
		/// quote.
		/// </summary>
		public string Vat
		{
			get{return txtVat.Text;}
			set{txtVat.Text = value;}
		}

		/// <summary>
		/// An empty value is ignored. Any other value is parsed with default number rules, so it
		/// must be a plain number, then shown in currency format; this does not rerun UpdateQuote.
		/// </summary>
		public string AllCosts
		{
			get{return txtAllCosts.Text;}
			set{if(value!=""){txtAllCosts.Text = string.Format("{0:C}",double.Parse(value));}}
		}

		/// <summary>
		/// Setting the box raises txtMarkup_TextChanged_1, which enables saving and reprices the
		/// quote.
		/// </summary>
		public string NonVatCosts
		{
			set
			{
				txtNonVat.Text = value;
			}
		}

		public string MarkupPercent
		{
			get{return txtMarkup.Text;}
			set{txtMarkup.Text=value;}
		}

		/// <summary>
		/// The next UpdateQuote run overwrites this value.
		/// </summary>
		public string MarkupCost
		{
			set{txtMarkupCost.Text=value;}
		}

		/// <summary>
		/// Parsed with the currency style and reformatted, so formatted and plain numbers are both
		/// accepted.
		/// </summary>
		public string VatTotal
		{
			get{return txtVatTotal.Text;}
			set{txtVatTotal.Text=string.Format("{0:C}",double.Parse(value,ns));}
		}

		public string QuoteTotal
		{
			get{return txtQuoteTotal.Text;}
			set{txtQuoteTotal.Text = value;}
		}

		/// <summary>
		/// Builds an Invoice from the displayed totals, the picker date, the job row and the job's
		/// quote row, writes each listed costing as an invoice costing, then saves the invoice. It
		/// reads the first row of each query, so the job and a saved quote for it must exist. A
		/// returned id above -1 disables the save button until a later change enables it.
		/// </summary>
		private void SaveInvoice()
		{
			Invoice i = new Invoice();

			i.AllCostings = double.Parse(txtAllCosts.Text,ns);
			i.CustomerName = this.lblCustomer.Text;
			i.Day = dateTimePicker1.Value.Day;
			i.Description = txtDescription.Text;

			DataSet ds = Access.GetDataSet("SELECT *FROM Jobs WHERE jobid="+jobid,"Jobs");

			Job j = Access.GetJobFromRow(ds.Tables[0].Rows[0]);
			i.Job = j;
			
			i.MarkupCost = double.Parse(txtMarkupCost.Text,ns);

			if(TSLogic.IsNumeric(txtMarkup.Text.Trim()))
				i.MarkupPercent = double.Parse(txtMarkup.Text,ns);

			i.Month = dateTimePicker1.Value.Month;
			if(TSLogic.IsNumeric(txtNonVat.Text.Replace(RegionInfo.CurrentRegion.CurrencySymbol,"")))
				i.NonVatCosts = double.Parse(txtNonVat.Text,ns);

			

			i.CustomerID = j.Customer.ID;

			// Matches the exact combo texts; any other text leaves PaymentMethod at the Invoice's
			// own value.
			switch(cbPaymentMethod.Text)
			{
				case "Full Payment":
					i.PaymentMethod = ClientBase.PaymentType.Full;
					break;
				case "Payments by Credit":
					i.PaymentMethod = ClientBase.PaymentType.Credit;
					break;
				case "Incrimental Payments":
					i.PaymentMethod = ClientBase.PaymentType.Interim;
					break;
			}

			// The invoice is tied to the first quote row for the job, and quoteid is set from it.
			ds = Access.GetDataSet("SELECT * FROM Quotes WHERE jobid="+j.JobID,"Quotes");
			
			Quote q = Access.GetQuoteFromRow(ds.Tables[0].Rows[0]);
			quoteid = q.QuoteID;
			i.QuoteID = quoteid;

			i.CustomerID = j.Customer.ID;

			i.QuoteTotal = double.Parse(txtQuoteTotal.Text,ns);

			i.SiteAddress = lblSiteAddress.Text;

			i.VatCost = double.Parse(txtVatTotal.Text,ns);

			if(TSLogic.IsNumeric(txtVat.Text.Trim()))
				i.VatRate = double.Parse(txtVat.Text);

			i.Year = dateTimePicker1.Value.Year;

			
			//SAVE COSTINGS
			foreach(ListViewItem lvi in lvCostItems.Items)
			{
				CostItem ci = (CostItem)lvi.Tag;
				Access.SaveCosting(ci,true);
			}

			invoiceid = Access.SaveInvoice(i);
			if(invoiceid > -1)
			{
				btnSaveQuote.Enabled = false;
			}
		}

		/// <summary>
		/// Builds a Quote for the job from the displayed totals, dates and description, saves it,
		/// and keeps the returned id in quoteid, which the print check needs. Non-VAT costs are
		/// stored only when the box holds a non-zero number.
		/// </summary>
		private void SaveQuote()
		{
			DataSet ds = Access.GetDataSet("SELECT * FROM Jobs WHERE jobid="+jobid,"Jobs");
			DataRow dr = ds.Tables[0].Rows[0];
			Job j = Access.GetJobFromRow(dr);
			Quote q = new Quote(j);
			
			q.Job =j;
			q.AllCostings = double.Parse(txtAllCosts.Text,ns);
			q.CustomerName = lblCustomer.Text;
			q.Day = dateTimePicker1.Value.Day;
			q.MarkupCost = double.Parse(txtMarkupCost.Text,ns);
			if(TSLogic.IsNumeric(txtMarkup.Text.Trim()))
				q.MarkupPercent = double.Parse(txtMarkup.Text,ns);
			q.Month = dateTimePicker1.Value.Month;
			q.ValidTill = dtValidTill.Value;
			
			if(txtNonVat.Text.Trim()!="" && txtNonVat.Text!="0" && TSLogic.IsNumeric(txtNonVat.Text.Replace(RegionInfo.CurrentRegion.CurrencySymbol,"")))
			{
				q.NonVatCosts = double.Parse(txtNonVat.Text.Trim(),ns);
			}
			
			q.QuoteTotal = double.Parse(txtQuoteTotal.Text,ns);
			q.SiteAddress = lblSiteAddress.Text;
			
			q.VatCost = double.Parse(txtVatTotal.Text,ns);
			if(TSLogic.IsNumeric(txtVat.Text.Trim()))
				q.VatRate = double.Parse(txtVat.Text,ns);
			q.Year = dateTimePicker1.Value.Year;
			q.Description = txtDescription.Text;

			switch(cbPaymentMethod.Text)
			{
				case "Full Payment":
					q.PaymentMethod = ClientBase.PaymentType.Full;
					break;
				case "Payments by Credit":
					q.PaymentMethod = ClientBase.PaymentType.Credit;
					break;
				case "Incrimental Payments":
					q.PaymentMethod = ClientBase.PaymentType.Interim;
					break;
			}

			quoteid = Access.SaveQuote(q);
			btnSaveQuote.Enabled = false;
		}

		

		private void cbPaymentMethod_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

		private void cbPaymentMethod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marking every key press handled stops typing, so a payment method can only be picked
			// from the list.
			e.Handled = true;
		}

		private void cbCostingItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Expects the direct parent to be a Form: sets its DialogResult to Cancel and hides it.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			((Form)this.Parent).DialogResult = DialogResult.Cancel;
			this.Parent.Hide();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			
			// Printing needs a saved record: an id of -1 for the current mode shows a prompt
			// instead.
			if(isinvoice)
			{
				if(invoiceid==-1)
				{
					MessageBox.Show("Please Save The Invoice Before Printing it","Please Save The Invoice Before Printing it",MessageBoxButtons.OK);
					return;
				}
			}
			else{

			if(quoteid==-1)
			{
				MessageBox.Show("Please Save The Quote Before Printing it","Please Save The Quote Before Printing it",MessageBoxButtons.OK);
				return;
			}
			}
			PrintQuote();
		}

		private void PrintQuote()
		{
			// Removing the handler before adding it keeps one PrintPage subscription however often
			// this runs. PaperSize takes hundredths of an inch, and Print sends the page to the
			// printer in the document's PrinterSettings without showing a dialog.
			this.printDocument1.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("A4",829,1174);
			printDocument1.Print();
		}

		/// <summary>
		/// Draws a single page: company header and title, an ID block on the right, company
		/// address, Bill To customer, a bordered table with the description and one priced line per
		/// named calculator item, and stacked boxes for sub total, VAT and total. ps only positions
		/// the title.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{

			System.Drawing.Printing.PaperSize ps = new System.Drawing.Printing.PaperSize("A4",829,1174);

			string title = "QUOTATION";
			if(isinvoice){title = "INVOICE";}
			
			e.Graphics.DrawString(ApplicationSettings.Get().Company,new Font("Arial",24,FontStyle.Bold),Brushes.Black,20,40);
			if(isinvoice)
			{
				e.Graphics.DrawString(title,new Font("Arial",24),Brushes.DarkSeaGreen,ps.Width-280,40);
			}
			else
			{
				e.Graphics.DrawString(title,new Font("Arial",24),Brushes.DarkSlateBlue,ps.Width-300,40);
			}		

			ApplicationSettings s = ApplicationSettings.Get();
			string[] lines = s.CompanyAddress;
			int y = 78;
			// Five rows: date, ID, customer ID, index 3 left unassigned, and the valid-till date
			// for quotes; the loop advances 18 units for every row, set or not.
			string[] datas = new string[5];
			datas[0] = "Date: "+dateTimePicker1.Value.ToShortDateString();
			if(isinvoice)
			{
				datas[1] = "Invoice ID: " +invoiceid.ToString();
			}
			else
			{
				datas[1] = "Quotation ID: "+quoteid.ToString();
			}
			datas[2] = "Customer ID: "+custid.ToString();
			if(!isinvoice)
			datas[4] = "Quote Valid Till: " + dtValidTill.Value.ToShortDateString();

			int dataY = y;
			foreach(string dt in datas)
			{
				e.Graphics.DrawString(dt,new Font("Arial",12),Brushes.Black,550,dataY);
				dataY +=18;
			}

			foreach(string line in lines)
			{
				e.Graphics.DrawString(line,new Font("Arial",12),Brushes.Black,25,y);
				y +=18;
			}

			e.Graphics.DrawString(s.Telephone,new Font("Arial",12),Brushes.Black,25,y);
			y +=18;
			e.Graphics.DrawString("Vat No: "+s.VatNo,new Font("Arial",12),Brushes.Black,25,y);

			// Without a matching customer row the Bill To block is skipped; that block never
			// advances y, and the table starts 150 units lower either way.
			DataSet ds = Access.GetDataSet("SELECT * FROM Customers WHERE ID="+CustomerID,"Customers");
			
				if(ds.Tables[0].Rows.Count>0)
				{
					DataRow dr = ds.Tables[0].Rows[0];
					Customer c = Access.GetCustomerFromRow(dr);
			e.Graphics.DrawString("Bill To: "+c.Initial +" "+ c.Name,new Font("Arial",12),Brushes.Black,25,y+30);
			int cy =  y + 34;
			// Splitting on both CR and LF yields empty pieces between them, which the loop skips.
			string[] addline = c.Address.Split('\r','\n');
			cy +=16;
			foreach(string adline in addline)
			{
				if(adline.Trim()==""){continue;}
				e.Graphics.DrawString("\t"+adline,new Font("Arial",10),Brushes.Black,25,cy);
				cy += 16;
			}
				}

			y += 150;
			
			Rectangle br = new Rectangle(25,y,e.MarginBounds.Right - (25),700);
			e.Graphics.DrawRectangle(System.Drawing.Pens.Blue,br);
			y+=4;
			e.Graphics.DrawString("DESCRIPTION",new Font("Arial",12),Brushes.Black,40,y);
			e.Graphics.DrawString("AMOUNT",new Font("Arial",12),Brushes.Black,e.MarginBounds.Right-100,y);

			y+=25;

			e.Graphics.DrawLine(System.Drawing.Pens.Black,25,y,e.MarginBounds.Right,y);

			// The description wraps inside a 60-unit-high box, and the cost lines start 80 units
			// below the header line.
			e.Graphics.DrawString(txtDescription.Text,new Font("Arial",10),Brushes.Black,new Rectangle(50,y + 20,e.MarginBounds.Right - (150),60));

			int x = 75,conty =y +80;
			foreach(ListViewItem vi in lvCostItems.Items)
			{
				CostItem ci = (CostItem)vi.Tag;
				double total = 0;
				if(ci.Item1.Trim()!="")
				{
					e.Graphics.DrawString(ci.Item1,new Font("Arial",10),Brushes.Black,new Rectangle(x,conty,e.MarginBounds.Right - (150),400));
					// Each printed price adds the settings markup to that line's total, e.g. 50
					// with markup 10 prints 55; labour, travel and VAT are not in these lines.
					total = ci.TotalCost1 + ((ci.TotalCost1 / 100)* s.MarkUP);
					e.Graphics.DrawString(string.Format("{0:C}",total),new Font("Arial",10),Brushes.Black,e.MarginBounds.Right-100,conty);
					conty +=14;
				}

				if(ci.Item2.Trim()!="")
				{
					e.Graphics.DrawString(ci.Item2,new Font("Arial",10),Brushes.Black,new Rectangle(x,conty,e.MarginBounds.Right - (150),400));
					total = ci.TotalCost2 + ((ci.TotalCost2 / 100)* s.MarkUP);
					e.Graphics.DrawString(string.Format("{0:C}",total),new Font("Arial",10),Brushes.Black,e.MarginBounds.Right-100,conty);
					conty +=14;
				}

				if(ci.Item3.Trim()!="")
				{
					e.Graphics.DrawString(ci.Item3,new Font("Arial",10),Brushes.Black,new Rectangle(x,conty,e.MarginBounds.Right - (150),400));
					total = ci.TotalCost3 + ((ci.TotalCost3 / 100)* s.MarkUP);
					e.Graphics.DrawString(string.Format("{0:C}",total),new Font("Arial",10),Brushes.Black,e.MarginBounds.Right-100,conty);
					conty +=14;
				}

				if(ci.Item4.Trim()!="")
				{
					e.Graphics.DrawString(ci.Item4,new Font("Arial",10),Brushes.Black,new Rectangle(x,conty,e.MarginBounds.Right - (150),400));
					total = ci.TotalCost4 + ((ci.TotalCost4 / 100)* s.MarkUP);
					e.Graphics.DrawString(string.Format("{0:C}",total),new Font("Arial",10),Brushes.Black,e.MarginBounds.Right-100,conty);
					conty +=14;
				}
			}
			e.Graphics.DrawLine(System.Drawing.Pens.Black,e.MarginBounds.Right-120 ,y,e.MarginBounds.Right-120,y + 730);

			e.Graphics.DrawLine(System.Drawing.Pens.Black,e.MarginBounds.Right,y,e.MarginBounds.Right,y + 730);

			// r sits inside the bottom of the 700-high table box, and the VAT and TOTAL boxes
			// stack below it, 30 units apiece.
			Rectangle r = new Rectangle(br.Right-240,br.Bottom - 30,240,30);
			e.Graphics.DrawRectangle(System.Drawing.Pens.DarkGreen,r);

			e.Graphics.DrawString("Sub Total",new Font("Arial",12),Brushes.Black,r.Left+5,r.Top+5);
			e.Graphics.DrawString(txtSubTotal.Text,new Font("Arial",12),Brushes.Black,r.Left + 135,r.Top+5);

			Rectangle r1 = new Rectangle(br.Right-240,br.Bottom,240,30);
			e.Graphics.DrawRectangle(System.Drawing.Pens.Red,r1);
			e.Graphics.DrawString("VAT",new Font("Arial",12),Brushes.DarkRed,r1.Left + 5,r1.Top +5);
			// {0:C} has no effect on a string argument, so the box text is printed exactly as
			// shown on screen.
			e.Graphics.DrawString(string.Format("{0:C}",this.txtVatTotal.Text),new Font("Arial",12),Brushes.Black,r1.Left +135	,r1.Top+5);

			r1	 = new Rectangle(br.Right-240,br.Bottom +30  ,240,30);
			e.Graphics.DrawRectangle(System.Drawing.Pens.DarkBlue,r1);
			e.Graphics.DrawString("TOTAL",new Font("Arial",12),Brushes.DarkBlue,r1.Left + 5,r1.Top +5);
			e.Graphics.DrawString(string.Format("{0:C}",this.txtQuoteTotal.Text),new Font("Arial",12),Brushes.Black,r1.Left +135	,r1.Top+5);

			e.HasMorePages = false;

		}

		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
		
		}

		private void cbPaymentMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateQuote();

		}

		/// <summary>
		/// Wired to the description and amount boxes: any change enables the quote save and
		/// recomputes both totals.
		/// </summary>
		private void cbCostingItems_TextChanged(object sender, System.EventArgs e)
		{
			btnSaveQuote.Enabled = true;
			UpdateTotals();
			UpdateQuote();
		}

		/// <summary>
		/// Wired to the markup and non-VAT boxes, so either change enables saving and reprices.
		/// </summary>
		private void txtMarkup_TextChanged_1(object sender, System.EventArgs e)
		{
			btnSaveQuote.Enabled = true;
			UpdateQuote();

		}

		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
		{
			btnSaveQuote.Enabled = true;
		}

		private void dtValidTill_ValueChanged(object sender, System.EventArgs e)
		{
			btnSaveQuote.Enabled = true;
		}

		/// <summary>
		/// Copies the calculator's values into pci each time its total changes and shows the total
		/// in txtAmount, which raises cbCostingItems_TextChanged and reprices. CostIndex is not
		/// copied, so the index set by NewCosting or a list selection is kept.
		/// </summary>
		private void costCalculator2_TotalChange(object sender, CalcItems CalcItems)
		{
			txtAmount.Text = string.Format("{0:C}",CalcItems.TotalCosts);

			pci.Amount1 = CalcItems.Amount1;
			pci.Amount2 = CalcItems.Amount2;
			pci.Amount3 = CalcItems.Amount3;
			pci.Amount4 = CalcItems.Amount4;
			pci.Item1 = CalcItems.Item1;
			pci.Item2 = CalcItems.Item2;
			pci.Item3 = CalcItems.Item3;
			pci.Item4 = CalcItems.Item4;
			pci.ItemCost1 = CalcItems.ItemCost1;
			pci.ItemCost2 = CalcItems.ItemCost2;
			pci.ItemCost3 = CalcItems.ItemCost3;
			pci.ItemCost4 = CalcItems.ItemCost4;
			pci.TotalCosts = CalcItems.TotalCosts;
			pci.TotalCost1 = CalcItems.TotalCost1;
			pci.TotalCost2 = CalcItems.TotalCost2;
			pci.TotalCost3 = CalcItems.TotalCost3;
			pci.TotalCost4 = CalcItems.TotalCost4;
			
		}

		private void costCalculator2_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Loads the selected costing into the labour and travel boxes, the calculator and pci.
		/// Setting pci.CostIndex makes SaveCosting keep that index instead of allocating a new one.
		/// The text assignments raise their handlers, so the item's rates also become the saved
		/// standard rates. A cleared selection, which the ListView also reports in passing when
		/// switching rows, returns early.
		/// </summary>
		private void lvCostItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(sender==null)return;
			if(lvCostItems.SelectedItems.Count< 1) return;
			CostItem ci = (CostItem)lvCostItems.SelectedItems[0].Tag;
			
			btnDelCost.Enabled = true;
			
			
			txtHoursTotal.Text = ci.LabourHours.ToString(); 
			txtHoursPay.Text = ci.HourlyRate.ToString();
			txtTravelHours.Text = ci.TravelHours.ToString();
			txtTravelRate.Text = ci.TravelCostPerHour.ToString();
			
			
			pci.CostIndex = ci.CostIndex;
			pci.Amount1 = ci.Amount1;costCalculator2.Amount1=ci.Amount1;
			pci.Amount2 = ci.Amount2;costCalculator2.Amount2=ci.Amount2;
			pci.Amount3 = ci.Amount3;costCalculator2.Amount3=ci.Amount3;
			costCalculator2.Amount4=ci.Amount4;
			pci.Amount4 = ci.Amount4;
			pci.Item1 = ci.Item1;costCalculator2.Item1=ci.Item1;
			pci.Item2 = ci.Item2;costCalculator2.Item2=ci.Item2;
			pci.Item3 = ci.Item3;costCalculator2.Item3=ci.Item3;
			pci.Item4 = ci.Item4;costCalculator2.Item4=ci.Item4;
			pci.ItemCost1 = ci.ItemCost1;costCalculator2.ItemCost1=ci.ItemCost1;
			pci.ItemCost2 = ci.ItemCost2;costCalculator2.ItemCost2=ci.ItemCost2;
			pci.ItemCost3 = ci.ItemCost3;costCalculator2.ItemCost3=ci.ItemCost3;
			pci.ItemCost4 = ci.ItemCost4;costCalculator2.ItemCost4=ci.ItemCost4;
			pci.TotalCost1 = ci.TotalCost1;costCalculator2.TotalCost1=ci.TotalCost1;
			pci.TotalCost2 = ci.TotalCost2;costCalculator2.TotalCost2=ci.TotalCost2;
			pci.TotalCost3 = ci.TotalCost3;costCalculator2.TotalCost3=ci.TotalCost3;
			pci.TotalCost4 = ci.TotalCost4;costCalculator2.TotalCost4=ci.TotalCost4;
			// pci takes the item's stored total, while the calculator's own TotalCost is left as
			// it was.
			pci.TotalCosts = ci.TotalCost;
		}
	}
}
