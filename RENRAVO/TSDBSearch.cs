/*
 * A filter bar that turns typed text into a LIKE query on one of four tables and passes the
 * resulting DataSet to onSearch listeners. SetTable sets the table label, the tab field and the
 * column choices. Each text change then builds SQL from the label and the selected column, fetches
 * rows through Access.GetDataSet into ds, and raises the event. If SetTable has not named a known
 * table, no query runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IO.Data;
using System.Data;

namespace RENRAVO
{
	/// <summary>
	/// Summary description for TSDBSearch.
	/// </summary>
	public class TSDBSearch : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblTableName;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.ComboBox cbColumns;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the latest search result; it is replaced on every query and is the DataSet handed
		/// to onSearch.
		/// </summary>
		private System.Data.DataSet ds=new DataSet();			

		/// <summary>
		/// Table name given to Access.GetDataSet; SetTable sets it together with lblTableName,
		/// which chooses the SQL.
		/// </summary>
		string tab;
		public TSDBSearch()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		// Search
		void SearchReturn()
		{
			// The event is raised only when a handler is attached, so a search with no subscribers
			// just updates ds.
			if(onSearch!=null)onSearch(this,ds);
		}

		public delegate void d_Search(object sender, System.Data.DataSet DataSet ); 
		public event d_Search onSearch;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.cbColumns = new System.Windows.Forms.ComboBox();
			this.lblTableName = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtSearch);
			this.groupBox1.Controls.Add(this.cbColumns);
			this.groupBox1.Controls.Add(this.lblTableName);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(744, 48);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Filter";
			// 
			// txtSearch
			// 
			this.txtSearch.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSearch.Location = new System.Drawing.Point(168, 16);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(144, 22);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.Text = "";
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// cbColumns
			// 
			this.cbColumns.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbColumns.Location = new System.Drawing.Point(336, 16);
			this.cbColumns.Name = "cbColumns";
			this.cbColumns.Size = new System.Drawing.Size(128, 24);
			this.cbColumns.TabIndex = 2;
			this.cbColumns.SelectedIndexChanged += new System.EventHandler(this.cbColumns_SelectedIndexChanged);
			// 
			// lblTableName
			// 
			this.lblTableName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTableName.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblTableName.Location = new System.Drawing.Point(32, 16);
			this.lblTableName.Name = "lblTableName";
			this.lblTableName.Size = new System.Drawing.Size(136, 23);
			this.lblTableName.TabIndex = 0;
			this.lblTableName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TSDBSearch
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "TSDBSearch";
			this.Size = new System.Drawing.Size(744, 48);
			this.Load += new System.EventHandler(this.TSDBSearch_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void TSDBSearch_Load(object sender, System.EventArgs e)
		{
		
		}
		public void SetTable(string TableName)
		{
			// If the box held text, this fires TextChanged while the label, tab and column still
			// belong to the previous table, so a query runs against that table.
			this.txtSearch.Text="";
			this.cbColumns.Items.Clear();
			 tab=TableName;
			this.lblTableName.Text=TableName;
			// Only these four names get column choices; any other name leaves the combo empty, and
			// typing then builds no SQL.
			if(TableName=="Customers")
			{
				this.cbColumns.Items.Add("Name");
				this.cbColumns.Items.Add("Address");
				this.cbColumns.Items.Add("ID");
			}
			else if(TableName=="Jobs")
			{
				this.cbColumns.Items.Add("Name");
				this.cbColumns.Items.Add("Address");
				this.cbColumns.Items.Add("ID");
			}
			else if(TableName=="Quotes")
			{
				this.cbColumns.Items.Add("Name");
				this.cbColumns.Items.Add("Address");
				this.cbColumns.Items.Add("ID");
			}
			else if(TableName=="Invoices")
			{
				this.cbColumns.Items.Add("Name");
				this.cbColumns.Items.Add("Address");
				this.cbColumns.Items.Add("ID");
			}if( cbColumns.Items.Count>0)cbColumns.SelectedIndex=0;
		}
		public void Clear()
		{
			this.txtSearch.Text="";
		}

		private void pbCompany_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private static string EscapeSql(string text)
		{
			// Doubling single quotes keeps them inside the SQL literal, e.g. O'Neil becomes
			// O''Neil.
			return text.Replace("'","''");
		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			
			string sSQL="";
			string Column=this.cbColumns.Text;
			string search=EscapeSql(this.txtSearch.Text.Trim());
			if(this.lblTableName.Text=="Customers")
			{
				if(Column=="Name")
				{
					// Name matches as a prefix ('Sm%'), while Address and ID match anywhere
					// ('%Sm%').
					sSQL="SELECT * FROM Customers WHERE SurName LIKE '"+search+"%'";
				}
				else if(Column=="Address")
				{
					sSQL="SELECT * FROM Customers WHERE Address LIKE '%"+search+"%'";
				}
				else if(Column=="ID")
				{
					sSQL="SELECT * FROM Customers WHERE ID LIKE '%"+search+"%'";
				}
			}
			else if(this.lblTableName.Text=="Jobs")
			{
				if(Column=="Name")
				{
					sSQL="SELECT * FROM Jobs WHERE custname LIKE '"+search+"%'";
				}
				else if(Column=="Address")
				{
					sSQL="SELECT * FROM Jobs WHERE siteaddress LIKE '%"+search+"%'";
				}
				else if(Column=="ID")
				{
					sSQL="SELECT * FROM Jobs WHERE jobid LIKE '%"+search+"%'";
				}
			}
			else if(this.lblTableName.Text=="Quotes")
			{
				if(Column=="Name")
				{
					sSQL="SELECT * FROM Quotes WHERE custname LIKE '"+search+"%'";
				}
				else if(Column=="Address")
				{
					sSQL="SELECT * FROM Quotes WHERE siteaddress LIKE '%"+search+"%'";
				}
				else if(Column=="ID")
				{
					sSQL="SELECT * FROM Quotes WHERE quoteid LIKE '%"+search+"%'";
				}
			}
			else if(this.lblTableName.Text=="Invoices")
			{
				if(Column=="Name")
				{
					sSQL="SELECT * FROM Invoices WHERE custname LIKE '"+search+"%'";
				}
				else if(Column=="Address")
				{
					sSQL="SELECT * FROM Invoices WHERE siteaddress LIKE '%"+search+"%'";
				}
				else if(Column=="ID")
				{
					sSQL="SELECT * FROM Invoices WHERE invoiceid LIKE '%"+search+"%'";
				}
			}
			// An empty string means the table label or column was not recognised, so nothing is
			// fetched or raised.
			if(sSQL=="")return;
			ds=Access.GetDataSet(sSQL,tab);
			SearchReturn();
		}

		private void cbColumns_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing a non-empty box fires TextChanged, which searches the new column with an
			// empty term; the pattern '%' then matches every non-null value.
			this.txtSearch.Text="";
		}

	}
}
