/*
 * Shows a four-row cost sheet as a Windows Forms user control, where each row holds a description,
 * a quantity and a unit cost, and a read-only box shows their product. Any edit in a row's input
 * boxes runs GetTotals. GetTotals re-reads all twelve input boxes, fills the shared CalcItems
 * object and the private mirror fields, refreshes the row totals and tooltips, and raises
 * TotalChange with that object. Most public setters write a field and its text box, and that box's
 * TextChanged handler then recomputes, so every recomputation reads the boxes, not the fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ZalsaNor
{
	/// <summary>
	/// Rows are laid out 24 pixels apart, with the tab order running description, amount, cost
	/// across each row before moving down.
	/// </summary>
	public class CostCalculator : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtAmount1;
		private System.Windows.Forms.TextBox txtAmount2;
		private System.Windows.Forms.TextBox txtAmount3;
		private System.Windows.Forms.TextBox txtAmount4;
		private System.Windows.Forms.TextBox txtItem1;
		private System.Windows.Forms.TextBox txtItem2;
		private System.Windows.Forms.TextBox txtItem3;
		private System.Windows.Forms.TextBox txtItem4;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox txtItemCost1;
		private System.Windows.Forms.TextBox txtItemCost4;
		private System.Windows.Forms.TextBox txtItemCost3;
		private System.Windows.Forms.TextBox txtItemCost2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txttot2;
		private System.Windows.Forms.TextBox txttot3;
		private System.Windows.Forms.TextBox txttot4;
		private System.Windows.Forms.TextBox txttot1;

		#region FORM VARIABLES
		/// <summary>
		/// These mirror fields are overwritten from the text boxes on every GetTotals call, so a
		/// value set here lasts only until the next edit.
		/// </summary>
		private string item1;
		private string item2;
		private string item3;
		private string item4;
		private double totalcosts;
		private double amount1;
		private double amount2;
	    private double amount3;
	    private double amount4;
	    private double itemcost1;
		private double itemcost2;
		private double itemcost3;
		private double itemcost4;
		private double totalcost1;
		private double totalcost2;
		private double totalcost3;
		private double totalcost4;
		#endregion

		#region PUBLIC PROPERTIES
		/// <summary>
		/// The setter only writes the field and the read-only total box; the next GetTotals call
		/// replaces both with amount times item cost for row 1.
		/// </summary>
		public double TotalCost1
		{
			get
			{
				return this.totalcost1;
			}
			set
			{
				this.totalcost1 = value;
				this.txttot1.Text = string.Format("{0:C}",this.totalcost1);
			}
		}

		public double TotalCost2
		{
			get
			{
				return this.totalcost2;
			}
			set
			{
				this.totalcost2 = value;
				this.txttot2.Text = string.Format("{0:C}",this.totalcost2);
			}
		}

		public double TotalCost3
		{
			get
			{
				return this.totalcost3;
			}
			set
			{
				this.totalcost3 = value;
				this.txttot3.Text = string.Format("{0:C}",this.totalcost3);
			}
		}

		/// <summary>
		/// Unlike the per-row setters, this one updates no control, and GetTotals overwrites it
		/// with the sum of the four rows.
		/// </summary>
		public double TotalCosts
		{
			get
			{
				return this.totalcosts;
			}
			set
			{
				this.totalcosts = value;
			}
		}

		public double TotalCost4
		{
			get
			{
				return this.totalcost4;
			}
			set
			{
				this.totalcost4 = value;
				this.txttot4.Text = string.Format("{0:C}",this.totalcost4);
			}
		}

		/// <summary>
		/// Writing the box raises its TextChanged handler, which calls GetTotals, so setting a cost
		/// also refreshes every total and raises TotalChange.
		/// </summary>
		public double ItemCost1
		{
			get
			{
				return this.itemcost1;
			}
			set
			{
				this.itemcost1 = value;
				this.txtItemCost1.Text = string.Format("{0:C}",this.itemcost1);
			}
		}

		public double ItemCost2
		{
			get
			{
				return this.itemcost2;
			}
			set
			{
				this.itemcost2 = value;
				this.txtItemCost2.Text = string.Format("{0:C}",this.itemcost2);
			}
		}

		public double ItemCost3
		{
			get
			{
				return this.itemcost3;
			}
			set
			{
				this.itemcost3 = value;
				this.txtItemCost3.Text = string.Format("{0:C}",this.itemcost3);
			}
		}

		public double ItemCost4
		{
			get
			{
				return this.itemcost4;
			}
			set
			{
				this.itemcost4 = value;
				this.txtItemCost4.Text = string.Format("{0:C}",this.itemcost4);
			}
		}

		/// <summary>
		/// ToString writes the value into txtAmount1, whose TextChanged handler re-parses it into
		/// amount1 and recomputes.
		/// </summary>
		public double Amount1
		{
			get
			{
				return amount1;
			}
			set
			{
				amount1 = value;
				this.txtAmount1.Text = amount1.ToString();
			}
		}

		public double Amount2
		{
			get
			{
				return amount2;
			}
			set
			{
				amount2 = value;
				this.txtAmount2.Text = amount2.ToString();
			}
		}

		public double Amount3
		{
			get
			{
				return amount3;
			}
			set
			{
				amount3 = value;
				this.txtAmount3.Text = amount3.ToString();
			}
		}

		public double Amount4
		{
			get
			{
				return amount4;
			}
			set
			{
				amount4 = value;
				this.txtAmount4.Text = amount4.ToString();
			}
		}

		/// <summary>
		/// Setting the description raises txtItem1_TextChanged, which recomputes and raises
		/// TotalChange.
		/// </summary>
		public string Item1
		{
			get
			{
				return item1;
			}
			set
			{
				item1 = value;
				this.txtItem1.Text = item1;
			}
		}

		public string Item2
		{
			get
			{
				return item2;
			}
			set
			{
				item2 = value;
				this.txtItem2.Text = item2;
			}
		}

		public string Item3
		{
			get
			{
				return item3;
			}
			set
			{
				item3 = value;
				this.txtItem3.Text = item3;
			}
		}

		public string Item4
		{
			get
			{
				return item4;
			}
			set
			{
				item4 = value;
				this.txtItem4.Text = item4;
			}
		}
		#endregion

		/// <summary>
		/// Subscribers receive the same CalcItems instance each time, filled in place by GetTotals.
		/// </summary>
		public delegate void d_TotalChange(object sender,CalcItems CalcItems);

		public event d_TotalChange TotalChange;

		/// <summary>
		/// Currency style lets every parse accept a currency symbol, thousands separators and
		/// parentheses as well as plain digits.
		/// </summary>
		NumberStyles ns = NumberStyles.Currency;

		/// <summary>
		/// Created once and never replaced, so the CalcItems property and every TotalChange event
		/// hand out this same object.
		/// </summary>
		private CalcItems ci = new CalcItems();

		private int costindex = 0;

		public CostCalculator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Raises TotalChange only when at least one handler is attached.
		/// </summary>
		private void on_TotalChange(object sender)
		{
			if(TotalChange!=null)
			{
				TotalChange(sender,ci);
			}
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtItemCost1 = new System.Windows.Forms.TextBox();
			this.txtItemCost4 = new System.Windows.Forms.TextBox();
			this.txtItemCost3 = new System.Windows.Forms.TextBox();
			this.txtItemCost2 = new System.Windows.Forms.TextBox();
			this.txtAmount1 = new System.Windows.Forms.TextBox();
			this.txtAmount2 = new System.Windows.Forms.TextBox();
			this.txtAmount3 = new System.Windows.Forms.TextBox();
			this.txtAmount4 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtItem1 = new System.Windows.Forms.TextBox();
			this.txtItem2 = new System.Windows.Forms.TextBox();
			this.txtItem3 = new System.Windows.Forms.TextBox();
			this.txtItem4 = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txttot2 = new System.Windows.Forms.TextBox();
			this.txttot3 = new System.Windows.Forms.TextBox();
			this.txttot4 = new System.Windows.Forms.TextBox();
			this.txttot1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtItemCost1
			// 
			this.txtItemCost1.Location = new System.Drawing.Point(312, 0);
			this.txtItemCost1.Name = "txtItemCost1";
			this.txtItemCost1.Size = new System.Drawing.Size(56, 20);
			this.txtItemCost1.TabIndex = 2;
			this.txtItemCost1.Text = "0.00";
			this.toolTip1.SetToolTip(this.txtItemCost1, "Total Cost");
			this.txtItemCost1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemCost1_KeyDown);
			this.txtItemCost1.TextChanged += new System.EventHandler(this.txtItemCost1_TextChanged);
			// 
			// txtItemCost4
			// 
			this.txtItemCost4.Location = new System.Drawing.Point(312, 72);
			this.txtItemCost4.Name = "txtItemCost4";
			this.txtItemCost4.Size = new System.Drawing.Size(56, 20);
			this.txtItemCost4.TabIndex = 11;
			this.txtItemCost4.Text = "0.00";
			this.toolTip1.SetToolTip(this.txtItemCost4, "Total Cost");
			this.txtItemCost4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemCost1_KeyDown);
			this.txtItemCost4.TextChanged += new System.EventHandler(this.txtItemCost1_TextChanged);
			// 
			// txtItemCost3
			// 
			this.txtItemCost3.Location = new System.Drawing.Point(312, 48);
			this.txtItemCost3.Name = "txtItemCost3";
			this.txtItemCost3.Size = new System.Drawing.Size(56, 20);
			this.txtItemCost3.TabIndex = 8;
			this.txtItemCost3.Text = "0.00";
			this.toolTip1.SetToolTip(this.txtItemCost3, "Total Cost");
			this.txtItemCost3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemCost1_KeyDown);
			this.txtItemCost3.TextChanged += new System.EventHandler(this.txtItemCost1_TextChanged);
			// 
			// txtItemCost2
			// 
			this.txtItemCost2.Location = new System.Drawing.Point(312, 24);
			this.txtItemCost2.Name = "txtItemCost2";
			this.txtItemCost2.Size = new System.Drawing.Size(56, 20);
			this.txtItemCost2.TabIndex = 5;
			this.txtItemCost2.Text = "0.00";
			this.toolTip1.SetToolTip(this.txtItemCost2, "Total Cost");
			this.txtItemCost2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemCost1_KeyDown);
			this.txtItemCost2.TextChanged += new System.EventHandler(this.txtItemCost1_TextChanged);
			// 
			// txtAmount1
			// 
			this.txtAmount1.Location = new System.Drawing.Point(240, 0);
			this.txtAmount1.Name = "txtAmount1";
			this.txtAmount1.Size = new System.Drawing.Size(56, 20);
			this.txtAmount1.TabIndex = 1;
			this.txtAmount1.Text = "1";
			this.toolTip1.SetToolTip(this.txtAmount1, "Add Amount Of Items Here");
			this.txtAmount1.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount2_Validating);
			this.txtAmount1.TextChanged += new System.EventHandler(this.txtAmount2_TextChanged);
			// 
			// txtAmount2
			// 
			this.txtAmount2.Location = new System.Drawing.Point(240, 24);
			this.txtAmount2.Name = "txtAmount2";
			this.txtAmount2.Size = new System.Drawing.Size(56, 20);
			this.txtAmount2.TabIndex = 4;
			this.txtAmount2.Text = "1";
			this.toolTip1.SetToolTip(this.txtAmount2, "Add Amount Of Items Here");
			this.txtAmount2.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount2_Validating);
			this.txtAmount2.TextChanged += new System.EventHandler(this.txtAmount2_TextChanged);
			// 
			// txtAmount3
			// 
			this.txtAmount3.Location = new System.Drawing.Point(240, 48);
			this.txtAmount3.Name = "txtAmount3";
			this.txtAmount3.Size = new System.Drawing.Size(56, 20);
			this.txtAmount3.TabIndex = 7;
			this.txtAmount3.Text = "1";
			this.toolTip1.SetToolTip(this.txtAmount3, "Add Amount Of Items Here");
			this.txtAmount3.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount2_Validating);
			this.txtAmount3.TextChanged += new System.EventHandler(this.txtAmount2_TextChanged);
			// 
			// txtAmount4
			// 
			this.txtAmount4.Location = new System.Drawing.Point(240, 72);
			this.txtAmount4.Name = "txtAmount4";
			this.txtAmount4.Size = new System.Drawing.Size(56, 20);
			this.txtAmount4.TabIndex = 10;
			this.txtAmount4.Text = "1";
			this.toolTip1.SetToolTip(this.txtAmount4, "Add Amount Of Items Here");
			this.txtAmount4.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount2_Validating);
			this.txtAmount4.TextChanged += new System.EventHandler(this.txtAmount2_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(296, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 16);
			this.label2.TabIndex = 20;
			this.label2.Text = "@";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(296, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 16);
			this.label3.TabIndex = 21;
			this.label3.Text = "@";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(296, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 16);
			this.label4.TabIndex = 22;
			this.label4.Text = "@";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(296, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 16);
			this.label5.TabIndex = 23;
			this.label5.Text = "@";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtItem1
			// 
			this.txtItem1.Location = new System.Drawing.Point(0, 0);
			this.txtItem1.MaxLength = 120;
			this.txtItem1.Name = "txtItem1";
			this.txtItem1.Size = new System.Drawing.Size(240, 20);
			this.txtItem1.TabIndex = 0;
			this.txtItem1.Text = "";
			this.toolTip1.SetToolTip(this.txtItem1, "Add Item Descriptions Here");
			this.txtItem1.TextChanged += new System.EventHandler(this.txtItem1_TextChanged);
			// 
			// txtItem2
			// 
			this.txtItem2.Location = new System.Drawing.Point(0, 24);
			this.txtItem2.MaxLength = 120;
			this.txtItem2.Name = "txtItem2";
			this.txtItem2.Size = new System.Drawing.Size(240, 20);
			this.txtItem2.TabIndex = 3;
			this.txtItem2.Text = "";
			this.toolTip1.SetToolTip(this.txtItem2, "Add Item Descriptions Here");
			this.txtItem2.TextChanged += new System.EventHandler(this.txtItem1_TextChanged);
			// 
			// txtItem3
			// 
			this.txtItem3.Location = new System.Drawing.Point(0, 48);
			this.txtItem3.MaxLength = 120;
			this.txtItem3.Name = "txtItem3";
			this.txtItem3.Size = new System.Drawing.Size(240, 20);
			this.txtItem3.TabIndex = 6;
			this.txtItem3.Text = "";
			this.toolTip1.SetToolTip(this.txtItem3, "Add Item Descriptions Here");
			this.txtItem3.TextChanged += new System.EventHandler(this.txtItem1_TextChanged);
			// 
			// txtItem4
			// 
			this.txtItem4.Location = new System.Drawing.Point(0, 72);
			this.txtItem4.MaxLength = 120;
			this.txtItem4.Name = "txtItem4";
			this.txtItem4.Size = new System.Drawing.Size(240, 20);
			this.txtItem4.TabIndex = 9;
			this.txtItem4.Text = "";
			this.toolTip1.SetToolTip(this.txtItem4, "Add Item Descriptions Here");
			this.txtItem4.TextChanged += new System.EventHandler(this.txtItem1_TextChanged);
			// 
			// txttot2
			// 
			this.txttot2.BackColor = System.Drawing.SystemColors.HighlightText;
			this.txttot2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txttot2.Location = new System.Drawing.Point(384, 24);
			this.txttot2.Name = "txttot2";
			this.txttot2.ReadOnly = true;
			this.txttot2.Size = new System.Drawing.Size(64, 20);
			this.txttot2.TabIndex = 25;
			this.txttot2.Text = "0.00";
			this.toolTip1.SetToolTip(this.txttot2, "Total Cost");
			// 
			// txttot3
			// 
			this.txttot3.BackColor = System.Drawing.SystemColors.HighlightText;
			this.txttot3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txttot3.Location = new System.Drawing.Point(384, 48);
			this.txttot3.Name = "txttot3";
			this.txttot3.ReadOnly = true;
			this.txttot3.Size = new System.Drawing.Size(64, 20);
			this.txttot3.TabIndex = 26;
			this.txttot3.Text = "0.00";
			this.toolTip1.SetToolTip(this.txttot3, "Total Cost");
			// 
			// txttot4
			// 
			this.txttot4.BackColor = System.Drawing.SystemColors.HighlightText;
			this.txttot4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txttot4.Location = new System.Drawing.Point(384, 72);
			this.txttot4.Name = "txttot4";
			this.txttot4.ReadOnly = true;
			this.txttot4.Size = new System.Drawing.Size(64, 20);
			this.txttot4.TabIndex = 27;
			this.txttot4.Text = "0.00";
			this.toolTip1.SetToolTip(this.txttot4, "Total Cost");
			// 
			// txttot1
			// 
			this.txttot1.BackColor = System.Drawing.SystemColors.HighlightText;
			this.txttot1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txttot1.Location = new System.Drawing.Point(384, 0);
			this.txttot1.Name = "txttot1";
			this.txttot1.ReadOnly = true;
			this.txttot1.Size = new System.Drawing.Size(64, 20);
			this.txttot1.TabIndex = 24;
			this.txttot1.Text = "0.00";
			this.toolTip1.SetToolTip(this.txttot1, "Total Cost");
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(368, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 28;
			this.label1.Text = "=";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(368, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 24);
			this.label6.TabIndex = 29;
			this.label6.Text = "=";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(368, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 16);
			this.label7.TabIndex = 30;
			this.label7.Text = "=";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(368, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 16);
			this.label8.TabIndex = 31;
			this.label8.Text = "=";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CostCalculator
			// 
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txttot2);
			this.Controls.Add(this.txttot3);
			this.Controls.Add(this.txttot4);
			this.Controls.Add(this.txttot1);
			this.Controls.Add(this.txtItem4);
			this.Controls.Add(this.txtItem3);
			this.Controls.Add(this.txtItem2);
			this.Controls.Add(this.txtItem1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtAmount4);
			this.Controls.Add(this.txtAmount3);
			this.Controls.Add(this.txtAmount2);
			this.Controls.Add(this.txtAmount1);
			this.Controls.Add(this.txtItemCost2);
			this.Controls.Add(this.txtItemCost3);
			this.Controls.Add(this.txtItemCost4);
			this.Controls.Add(this.txtItemCost1);
			this.Name = "CostCalculator";
			this.Size = new System.Drawing.Size(456, 96);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// All four item-cost boxes share this handler, so sender tells which row changed.
		/// </summary>
		private void txtItemCost1_TextChanged(object sender, System.EventArgs e)
		{
			TextBox tb = (TextBox)sender;

			// Blank text is ignored, which also ends the nested TextChanged call raised when the
			// else branch clears the box.
			if(tb.Text.Trim()=="")
			{
				return;
			}

			// The current region's currency symbol is stripped first, so text like "$2.50" counts
			// as numeric.
			if(CyneVio.TSLogic.IsNumeric(tb.Text.Replace(System.Globalization.RegionInfo.CurrentRegion.CurrencySymbol,""))==true)
			{
				// The argument is a string, so {0:C} leaves it as typed.
				tb.Text = string.Format("{0:C}",tb.Text);
				GetTotals();
			}
			else
			{
				// Clearing the box raises TextChanged again, and that call returns at the blank
				// check above.
				tb.Text = "";
				MessageBox.Show("Only Numbers Allowed","Only Numbers Allowed",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		public CalcItems CalcItems
		{
			get
			{
				return ci;
			}
		}

		/// <summary>
		/// Reading this property recomputes everything, which also rewrites the total boxes and
		/// raises TotalChange.
		/// </summary>
		public double TotalCost
		{
			set
			{

			}
			get
			{
                return GetTotals();
			}
		}

		public int CostIndex
		{
			get
			{
				return this.costindex;
			}
			set
			{
				this.costindex = value;
			}
		}

		/// <summary>
		/// Blank boxes count as zero. For example, amounts 2 and 3 with costs 1.50 and 4.00 give
		/// row totals 3.00 and 12.00 and a result of 15.00. Text that the currency style cannot
		/// parse makes double.Parse throw a FormatException.
		/// </summary>
		double GetTotals()
		{
			double[] dA = new double[4];
			dA[0] = 0;
			dA[1] = 0;
			dA[2] = 0;
			dA[3] = 0;

			if(this.txtAmount1.Text.Trim()!="")
			{
				dA[0] = double.Parse(this.txtAmount1.Text,ns);
			}

			if(this.txtAmount2.Text.Trim()!="")
			{
				dA[1] = double.Parse(this.txtAmount2.Text,ns);
			}
			
			if(this.txtAmount3.Text.Trim()!="")
			{
				dA[2] = double.Parse(this.txtAmount3.Text,ns);
			}
			
			if(this.txtAmount4.Text.Trim()!="")
			{
				dA[3] = double.Parse(this.txtAmount4.Text,ns);
			}
		
			// Amounts are copied to both ci and the mirror fields before costs are read, so the
			// two always agree after a call.
			ci.Amount1 = dA[0];
			ci.Amount2 = dA[1];
			ci.Amount3 = dA[2];
			ci.Amount4 = dA[3];
			this.amount1 = dA[0];
			this.amount2 = dA[1];
			this.amount3 = dA[2];
			this.amount4 = dA[3];

			double[] iA = new double[4];
			iA[0] = 0;
			iA[1] = 0;
			iA[2] = 0;
			iA[3] = 0;

			if(this.txtItemCost1.Text.Trim()!="")
			{
				iA[0] = double.Parse(this.txtItemCost1.Text,ns);
			}
			if(this.txtItemCost2.Text.Trim()!="")
			{
				iA[1] = double.Parse(this.txtItemCost2.Text,ns);
			}
			if(this.txtItemCost3.Text.Trim()!="")
			{
				iA[2] = double.Parse(this.txtItemCost3.Text,ns);
			}
			if(this.txtItemCost4.Text.Trim()!="")
			{
				iA[3] = double.Parse(this.txtItemCost4.Text,ns);
			}
			
			ci.ItemCost1 = iA[0];
			ci.ItemCost2 = iA[1];
			ci.ItemCost3 = iA[2];
			ci.ItemCost4 = iA[3];
			this.itemcost1 = iA[0];
			this.itemcost2 = iA[1];
			this.itemcost3 = iA[2];
			this.itemcost4 = iA[3];

			double[] tA = new double[4];

			// Each row total is computed on its own, so an empty cost box zeroes only that row.
			tA[0] = dA[0] * iA[0];
			tA[1] = dA[1] * iA[1];
			tA[2] = dA[2] * iA[2];
			tA[3] = dA[3] * iA[3];

			// The grand total is the sum of the four row totals and is what this method returns.
			ci.TotalCosts = tA[0] +
							tA[1] +
							tA[2] +
							tA[3];

			ci.TotalCost1 = tA[0];
			this.txttot1.Text = string.Format("{0:C}",tA[0]);
			ci.TotalCost2 = tA[1];
			this.txttot2.Text = string.Format("{0:C}",tA[1]);
			ci.TotalCost3 = tA[2];
			this.txttot3.Text = string.Format("{0:C}",tA[2]);
			ci.TotalCost4 = tA[3];
			this.txttot4.Text = string.Format("{0:C}",tA[3]);
			this.totalcost1 = tA[0];
			this.totalcost2 = tA[1];
			this.totalcost3 = tA[2];
			this.totalcost4 = tA[3];
			this.totalcosts = ci.TotalCosts;

			ci.Item1 = this.txtItem1.Text;

			// The description tooltip is replaced with the row total, overwriting the designer's
			// hint text.
			this.toolTip1.SetToolTip(this.txtItem1,
				"Total Cost ="+string.Format("{0:C}",ci.TotalCost1));

			ci.Item2 = this.txtItem2.Text;
			this.toolTip1.SetToolTip(this.txtItem2,
				"Total Cost ="+string.Format("{0:C}",ci.TotalCost2));

			ci.Item3 = this.txtItem3.Text;
			this.toolTip1.SetToolTip(this.txtItem3,
				"Total Cost ="+string.Format("{0:C}",ci.TotalCost3));

			ci.Item4 = this.txtItem4.Text;
			this.toolTip1.SetToolTip(this.txtItem4,
				"Total Cost ="+string.Format("{0:C}",ci.TotalCost4));
			this.item1 = ci.Item1;
			this.item2 = ci.Item2;
			this.item3 = ci.Item3;
			this.item4 = ci.Item4;

			// Raised on every recomputation, so one property set or keystroke notifies subscribers
			// at least once.
			on_TotalChange(this);
			return this.totalcosts;
		}

		/// <summary>
		/// This handler is shared by all four amount boxes.
		/// </summary>
		private void txtAmount2_TextChanged(object sender, System.EventArgs e)
		{
			TextBox tb = (TextBox)sender;

			if(tb.Text.Trim() ==""){return;}

			// Unlike the cost handler, the currency symbol is not stripped here, so an amount
			// typed with a symbol is cleared.
			if(CyneVio.TSLogic.IsNumeric(tb.Text)==false)
			{
				tb.Text = "";
				MessageBox.Show("Only Numbers Allowed","Only Numbers Allowed",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			// Runs even after the box is cleared; the emptied amount then counts as zero.
			GetTotals();

		}

		private void txtAmount2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
		}

		private void txtItemCost1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		/// <summary>
		/// All four description boxes share this handler.
		/// </summary>
		private void txtItem1_TextChanged(object sender, System.EventArgs e)
		{
			GetTotals();
			// GetTotals has already raised TotalChange, so subscribers are notified twice for each
			// description edit.
			on_TotalChange(this);
		}

		private	System.Windows.Forms.Label label1;
		private	System.Windows.Forms.Label label6;
		private	System.Windows.Forms.Label label7;
		private	System.Windows.Forms.Label label8;		
	}
}
