/*
 * Stores and loads jobs, customers, quotes, invoices and cost items in a Jet database through OLE
 * DB. Every method builds its own connection from the shared connection string and opens and
 * closes it around each statement, so no connection outlives a call. Save methods check for an
 * existing row by key, update it if found and otherwise insert, and the quote and invoice saves
 * then query again by job id to return the row's id. Free text goes in as positional "?"
 * parameters through AddTextParameter, while numbers, dates and payment methods are concatenated
 * into the SQL text. Delete methods remove related rows sharing the job id only after the main
 * delete affected a row, and the Get...FromRow methods map result rows, usually from GetDataSet,
 * back into ClientBase objects.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace IO.Data
{
    /// <summary>
    /// Every member that does work is static, so callers use the class name directly and instances
    /// carry no state of their own.
    /// </summary>
    public class Access
    {
        /// <summary>
        /// Holds the quote id found by the most recent SaveQuote insert. SaveQuote resets it to -1
        /// before inserting, so a call whose insert affects no rows returns -1 instead of an
        /// earlier id. Because it is static, every caller shares this one value.
        /// </summary>
        private static int qtid = -1;
        /// <summary>
        /// Connection string used by every method in the class. It selects the Jet 4.0 OLE DB
        /// provider and the database file named in Data Source, and Share Deny None lets other
        /// connections open the same file at the same time.
        /// </summary>
        private static String scon  = "Jet OLEDB:Global Partial Bulk Ops=2;" +
                                        "Jet OLEDB:Registry Path=;" +
                                        "Jet OLEDB:Database Locking Mode=1;" +
                                        "Jet OLEDB:Database Password=;" +
                                        "Data Source=\"ts.mdb\";" +
                                        "Password=;" +
                                        "Jet OLEDB:Engine Type=5;" +
                                        "Jet OLEDB:Global Bulk Transactions=1;" +
                                        "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                                        "Jet OLEDB:System database=;" +
                                        "Jet OLEDB:SFP=False;" +
                                        "Extended Properties=;" +
                                        "Mode=Share Deny None;" +
                                        "Jet OLEDB:New Database Password=;" +
                                        "Jet OLEDB:Create System Database=False;" +
                                        "Jet OLEDB:Don't Copy Locale on Compact=False;" +
                                        "Jet OLEDB:Compact Without Replica Repair=False;" +
                                        "User ID=Admin;" +
                                        "Jet OLEDB:Encrypt Database=False";

        /// <summary>
        /// Does nothing. The class holds no instance data.
        /// </summary>
        public Access()
        {
        }

        /// <summary>
        /// Updates the Jobs row whose jobid equals Job.JobID, or inserts a new row if none exists.
        /// On the update path the result is true whenever no exception occurs, even if no row
        /// changed, and false if the update throws. On the insert path the result is true only when
        /// a row was inserted, and an OleDbException gives false.
        /// </summary>
        public static bool SaveJob(ClientBase.Job Job)
        {
            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            OleDbDataAdapter mySqlAdapter = new OleDbDataAdapter();
            string str = "";
            System.Data.DataSet dsds = new DataSet();
            // Looks for an existing row by job id. Fill opens the closed connection itself and
            // closes it again afterwards.
            str = "SELECT * FROM Jobs WHERE jobid=" + Job.JobID + "";

            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            mySqlAdapter.SelectCommand = mySqlCommand;
            mySqlAdapter.Fill(dsds);
            // The branch is chosen by the row count of the first table Fill produced. Zero rows
            // falls through to the insert below.
            if (dsds.Tables[0].Rows.Count > 0)
            {
                // The date is written as three separate numbers. For example, Month 3 and Day 5
                // give "_month=3, _day=5". The two "?" markers take the site address and then the
                // description, in that order.
                str = "UPDATE Jobs Set siteaddress=?, _year="
                      + Job.Date.Year + ", _month=" + Job.Date.Month + ", _day=" + Job.Date.Day + ", descr=?" +
                      " WHERE jobid=" + Job.JobID;
                mySqlCommand.CommandText = str;
                // OLE DB binds "?" markers by position, not by name, so these two calls must stay
                // in the same order as the markers in the UPDATE text.
                AddTextParameter(mySqlCommand, Job.SiteAddress);
                AddTextParameter(mySqlCommand, Job.Description);
                // The connection is opened here because Fill closed it again after the existence
                // check.
                mySqlConnection.Open();
                try
                {
                    mySqlCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    mySqlConnection.Close();
                    return false;
                }
                mySqlConnection.Close();
                return true;
            }

            // Builds the seven insert values as typed parameters. OLE DB passes them in array
            // order, and the names written in the SQL text are not matched against the parameter
            // names. Only the order of this array against the column list decides which value
            // lands in which column.
            OleDbParameter[] param = new OleDbParameter[7];

            param[0] = new OleDbParameter("@CustID", OleDbType.Numeric);
            param[0].Value = Job.Customer.ID;
            param[1] = new OleDbParameter("@SiteAddress", OleDbType.WChar);
            param[1].Value = Job.SiteAddress;
            param[2] = new OleDbParameter("@CustName", OleDbType.WChar);
            param[2].Value = Job.Customer.Name;
            param[3] = new OleDbParameter("@Descr", OleDbType.WChar);
            param[3].Value = Job.Description;
            param[4] = new OleDbParameter("@Day", OleDbType.Numeric);
            param[4].Value = Job.Date.Day;
            param[5] = new OleDbParameter("@Month", OleDbType.Numeric);
            param[5].Value = Job.Date.Month;
            param[6] = new OleDbParameter("@Year", OleDbType.Numeric);
            param[6].Value = Job.Date.Year;

            for (int i = 0; i < param.Length; i++)
            {
                mySqlCommand.Parameters.Add(param[i]);
            }

            // The column order custid, siteaddress, custname, descr, _day, _month, _year matches
            // param[0] through param[6]. jobid is not written by this statement.
            str = "INSERT INTO Jobs (" +
                  "custid, siteaddress, custname, descr, _day, _month, _year) " +
                  "VALUES (" +
                  "@CustID, @SiteAddress, @CustomerName, @Descr, @Day, @Month, @Year)";
            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            try
            {
                mySqlConnection.Open();
                // Returns true only when the insert reports at least one affected row. Otherwise
                // control falls to the close and false below.
                if (mySqlCommand.ExecuteNonQuery() > 0)
                {
                    mySqlConnection.Close();

                    return true;
                }
            }
            catch (OleDbException)
            {
            }
            mySqlConnection.Close();
            return false;
        }

        /// <summary>
        /// Updates one costing row, identified by the pair of job id and cost index, in either
        /// Costings or InvoiceCostings depending on isInvoice. It returns false when no such row
        /// exists, which SaveCosting treats as the signal to insert. An exception during the update
        /// closes the connection and is rethrown.
        /// </summary>
        public static bool UpdateCosting(ClientBase.CostItem Costing, bool isInvoice)
        {
            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            string str;
            string tableToLookUp = "Costings";
            if (isInvoice)
                tableToLookUp = "InvoiceCostings";
            // The existence check uses the same table and key pair as the later UPDATE, so an
            // invoice costing and a quote costing with the same job id and index are kept apart.
            str = "SELECT * FROM " + tableToLookUp + " WHERE jobid=" + Costing.JobID + " AND costindex=" +
                  Costing.CostIndex;
            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            mySqlConnection.Open();
            // HasRows only reports whether any row matched; no row is read. The connection is
            // closed right after, before the update command is prepared.
            if (mySqlCommand.ExecuteReader().HasRows == true)
            {
                mySqlConnection.Close();
                // Numbers are concatenated using their default string form. Only the four item
                // descriptions travel as parameters, filling the four "?" markers in the order
                // item1 to item4.
                str = "UPDATE " + tableToLookUp + " Set labourhours=" + Costing.LabourHours
                      + ", hourlyrate=" + Costing.HourlyRate
                      + ", item1=?, item2=?"
                      + ", item3=?, item4=?"
                      + ", labourcost=" + Costing.LabourCost + ", itemcost1=" + Costing.ItemCost1
                      + ", itemcost2=" + Costing.ItemCost2 + ", itemcost3=" + Costing.ItemCost3
                      + ", itemcost4=" + Costing.ItemCost4 + ", totalcosts=" + Costing.TotalCost
                      + ", traveltime=" + Costing.TravelHours + 
                      ",travelhourlycost=" + Costing.TravelCostPerHour + 
                      ",amount1=" + Costing.Amount1 + 
                      ",amount2=" + Costing.Amount2 +
                      ",amount3=" + Costing.Amount3 + 
                      ",amount4=" + Costing.Amount4 +
                      ",total1=" + Costing.TotalCost1 +
                      ",total2=" + Costing.TotalCost2 +
                      ",total3=" + Costing.TotalCost3 +
                      ",total4=" + Costing.TotalCost4 + 
                      " WHERE jobid=" +
                      Costing.JobID +
                      " AND costindex=" + Costing.CostIndex;

                mySqlCommand.CommandText = str;
                // These four calls must stay in the same order as the four "?" markers in the text
                // above, because OLE DB binds them by position.
                AddTextParameter(mySqlCommand, Costing.Item1);
                AddTextParameter(mySqlCommand, Costing.Item2);
                AddTextParameter(mySqlCommand, Costing.Item3);
                AddTextParameter(mySqlCommand, Costing.Item4);
                mySqlConnection.Open();
                try
                {
                    mySqlCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    mySqlConnection.Close();
                    throw;
                }
                mySqlConnection.Close();
                // Returns true once the UPDATE runs without throwing. The number of affected rows
                // is not checked.
                return (true);
            }
            mySqlConnection.Close();
            return false;
        }

        /// <summary>
        /// Updates the quote for Quote.Job.JobID. It returns false when the Quotes table has no row
        /// for that job, so SaveQuote can fall back to an insert. It also returns false when the
        /// UPDATE changes no rows. Exceptions are rethrown after the connection is closed.
        /// </summary>
        private static bool UpdateQuote(ClientBase.Quote Quote)
        {
            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            string str;
            str = "SELECT * FROM Quotes WHERE jobid = " + Quote.Job.JobID;
            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            mySqlConnection.Open();
            // ExecuteScalar returns null when the SELECT yields no rows, so null means no quote
            // exists for this job yet.
            if (mySqlCommand.ExecuteScalar() == null)
            {
                mySqlConnection.Close();
                return false;
            }

            mySqlConnection.Close();
            // PaymentMethod is written as its string form, which GetQuoteFromRow reads back by
            // matching "Full", "Interim" or "Credit". Day, month and year are wrapped in quotes
            // here, unlike in the INSERT used by SaveQuote. The three "?" markers are filled with
            // the description, then the customer name, then the site address.
            str = "UPDATE Quotes SET paymethod = '" + Quote.PaymentMethod + "', descr = ?" +
                  ",custname = ?, siteaddress = ?, _day = '"
                  + Quote.Day + "', _month = '" + Quote.Month + "', _year = '" + Quote.Year +
                  "', vatcost=" + Quote.VatCost + ", allcostings =" + Quote.AllCostings + 
                  ", markupcost = " + Quote.MarkupCost + 
                  ", markuppercent = " + Quote.MarkupPercent + 
                  ",quotetotal = " + Quote.QuoteTotal + 
                  ", vatrate = " + Quote.VatRate +
                  ", nonvatcosts = " + Quote.NonVatCosts
                  + ", validtoday=" + Quote.ValidTill.Day
                  + ", validtomonth=" + Quote.ValidTill.Month
                  + ", validtoyear=" + Quote.ValidTill.Year
                + " WHERE jobid=" + Quote.Job.JobID;
            mySqlCommand.CommandText = str;
            AddTextParameter(mySqlCommand, Quote.Description);
            AddTextParameter(mySqlCommand, Quote.CustomerName);
            AddTextParameter(mySqlCommand, Quote.SiteAddress);

            mySqlConnection.Open();
            try
            {
                if (mySqlCommand.ExecuteNonQuery() > 0)
                {
                    mySqlConnection.Close();
                    return (true);
                }

            }
            catch (Exception)
            {
                mySqlConnection.Close();
                throw;
            }
            mySqlConnection.Close();
            return false;
        }

        /// <summary>
        /// Updates the invoice for Invoice.Job.JobID and returns its invoiceid. It returns -1 when
        /// no invoice exists for the job or when the update changes no rows, and SaveInvoice relies
        /// on this -1 to decide to insert instead.
        /// </summary>
        private static int UpdateInvoice(ClientBase.Invoice Invoice)
        {
            int returnval = -1;
            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            string str;
            str = "SELECT * FROM Invoices WHERE jobid = " + Invoice.Job.JobID;
            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            mySqlConnection.Open();
            if (mySqlCommand.ExecuteScalar() == null)
            {
                mySqlConnection.Close();
                return returnval;
            }

            mySqlConnection.Close();
            // Unlike the quote update, this statement also writes quoteid and custid, but no
            // validity date. The three "?" markers are filled with the description, then the
            // customer name, then the site address.
            str = "UPDATE Invoices SET paymethod = '" + Invoice.PaymentMethod + "', descr = ?" +
                  ",custname = ?, siteaddress = ?, _day = '"
                  + Invoice.Day + "', _month = '" + Invoice.Month + "', _year = '" + Invoice.Year +
                  "', vatcost=" + Invoice.VatCost + ", allcostings =" + Invoice.AllCostings + 
                  ", markupcost = " + Invoice.MarkupCost + 
                  ", markuppercent = " + Invoice.MarkupPercent + 
                  ",quotetotal = " + Invoice.QuoteTotal + 
                  ", vatrate = " + Invoice.VatRate +
                  ",quoteid = " + Invoice.QuoteID +
                  ",custid = " + Invoice.CustomerID +
                  ", nonvatcosts = " + Invoice.NonVatCosts
                + " WHERE jobid=" + Invoice.Job.JobID;
            mySqlCommand.CommandText = str;
            AddTextParameter(mySqlCommand, Invoice.Description);
            AddTextParameter(mySqlCommand, Invoice.CustomerName);
            AddTextParameter(mySqlCommand, Invoice.SiteAddress);

            mySqlConnection.Open();
            try
            {
                if (mySqlCommand.ExecuteNonQuery() > 0)
                {
                    mySqlConnection.Close();
                    // The id is read back with a second query by job id. If several invoices share
                    // the job id, the first row returned is taken.
                    System.Data.DataSet ds = Access.GetDataSet("SELECT invoiceid FROM Invoices WHERE jobid=" + Invoice.Job.JobID, "Invoices");
                    returnval = (int)ds.Tables[0].Rows[0]["invoiceid"];
                    return (returnval);
                }

            }
            catch (Exception)
            {
                mySqlConnection.Close();
                throw;
            }
            mySqlConnection.Close();
            return returnval;
        }
        /// <summary>
        /// Saves an invoice and returns its invoiceid. It first tries UpdateInvoice, and any result
        /// of 0 or more means an existing row was updated. Otherwise it inserts a new row and looks
        /// up the id by job id, returning -1 if the insert affects no rows. Exceptions are rethrown
        /// after the connection is closed.
        /// </summary>
        public static int SaveInvoice(ClientBase.Invoice Invoice)
        {
            int returnval = UpdateInvoice(Invoice);
            if (returnval > -1) return returnval;

            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();

            string str;

            // The insert takes custid from Invoice.Job.Customer.ID, whereas UpdateInvoice writes
            // Invoice.CustomerID. Both paths write Invoice.QuoteID. The three "?" markers are
            // filled with the description, then the customer name, then the site address, in that
            // order.
            str = "INSERT INTO Invoices (paymethod,descr,custname,siteaddress,_day,_month,_year,vatcost,allcostings,markupcost,markuppercent,quotetotal,vatrate,nonvatcosts,jobid, custid,quoteid) " +
                  "Values ('" + Invoice.PaymentMethod + "', ?, ?, ?, "
                  + Invoice.Day + ", " + Invoice.Month + ", " + Invoice.Year + ", " +
                  Invoice.VatCost + ", " + Invoice.AllCostings + "," + Invoice.MarkupCost + ", "
                  + Invoice.MarkupPercent + ", " + Invoice.QuoteTotal + 
                  ", " + Invoice.VatRate + ", " + Invoice.NonVatCosts + "," + 
                  Invoice.Job.JobID + ", " + Invoice.Job.Customer.ID + ", " + Invoice.QuoteID + ")";

            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            AddTextParameter(mySqlCommand, Invoice.Description);
            AddTextParameter(mySqlCommand, Invoice.CustomerName);
            AddTextParameter(mySqlCommand, Invoice.SiteAddress);

            mySqlConnection.Open();
            try
            {
                if (mySqlCommand.ExecuteNonQuery() > 0)
                {
                    mySqlConnection.Close();
                    // The connection is closed before GetDataSet runs, because GetDataSet opens a
                    // connection of its own.
                    System.Data.DataSet ds = Access.GetDataSet("SELECT invoiceid FROM Invoices WHERE jobid=" + Invoice.Job.JobID, "Invoices");
                    returnval = (int)ds.Tables[0].Rows[0]["invoiceid"];
                    return (returnval);
                }

            }
            catch (Exception)
            {
                mySqlConnection.Close();
                throw;
            }
            mySqlConnection.Close();
            return returnval;
        }
        /// <summary>
        /// Saves a quote and returns its quoteid. When UpdateQuote finds and changes a row, the id
        /// is looked up by job id. Otherwise a new row is inserted and the id is read back into
        /// qtid, which stays -1 if nothing was inserted.
        /// </summary>
        public static int SaveQuote(ClientBase.Quote Quote)
        {
            if (UpdateQuote(Quote))
            {
                // Rows[0] assumes the update just succeeded, so at least one quote exists for this
                // job. If several exist, the first row's id is returned.
                System.Data.DataSet saved = Access.GetDataSet("SELECT quoteid FROM Quotes WHERE jobid=" + Quote.Job.JobID, "Quotes");
                return((int)saved.Tables[0].Rows[0]["quoteid"]);
            }

            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();

            string str;

            // The insert also writes the validity date as three numeric columns from ValidTill.
            // GetQuoteFromRow later reads these back as 16-bit values.
            str = "INSERT INTO Quotes (paymethod,descr,custname,siteaddress,_day,_month,_year,vatcost,allcostings,markupcost,markuppercent,quotetotal,vatrate,nonvatcosts,jobid,validtoday,validtomonth,validtoyear) " +
                  "Values ('" + Quote.PaymentMethod + "', ?, ?, ?, "
                  + Quote.Day + ", " + Quote.Month + ", " + Quote.Year + ", " +
                  Quote.VatCost + ", " + Quote.AllCostings + "," + Quote.MarkupCost + ", "
                  + Quote.MarkupPercent + ", " + Quote.QuoteTotal + 
                  ", " + Quote.VatRate + ", " + Quote.NonVatCosts + "," + 
                  Quote.Job.JobID + ", " + Quote.ValidTill.Day + ", " + Quote.ValidTill.Month + ", " + Quote.ValidTill.Year + ")";

            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            AddTextParameter(mySqlCommand, Quote.Description);
            AddTextParameter(mySqlCommand, Quote.CustomerName);
            AddTextParameter(mySqlCommand, Quote.SiteAddress);

            // Resets the shared id before the attempt, so -1 is returned unless the insert below
            // succeeds.
            qtid = -1;
            mySqlConnection.Open();
            try
            {
                if (mySqlCommand.ExecuteNonQuery() > 0)
                {
                    mySqlConnection.Close();
                    System.Data.DataSet ds = Access.GetDataSet("SELECT quoteid FROM Quotes WHERE jobid=" + Quote.Job.JobID, "Quotes");
                    qtid = (int)ds.Tables[0].Rows[0]["quoteid"];
                }

            }
            catch (Exception)
            {
                mySqlConnection.Close();
                throw;
            }
            mySqlConnection.Close();
            return (qtid);
        }

        /// <summary>
        /// Tries UpdateCosting first and returns true if it changed an existing row. Otherwise it
        /// inserts a new costing row into the table selected by isInvoice. It returns true only
        /// when the insert affects a row, and an OleDbException is rethrown after the connection is
        /// closed.
        /// </summary>
        public static bool SaveCosting(ClientBase.CostItem Costing, bool isInvoice)
        {
            if (UpdateCosting(Costing, isInvoice))
                return (true);

            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            string str;
            String tablename = "Costings";
            if (isInvoice)
                tablename = "InvoiceCostings";
            // The values list mirrors the column list exactly: hourlyrate, labourhours, four "?"
            // markers for item1 to item4, then the remaining numeric columns including jobid and
            // costindex.
            str = "Insert INTO " + tablename + " (hourlyrate, labourhours,item1,item2,item3,item4, labourcost, jobid, itemcost1,itemcost2,itemcost3,itemcost4, totalcosts, traveltime, travelhourlycost, costindex,amount1,amount2,amount3,amount4,total1,total2,total3,total4) " +
                  "Values (" + Costing.HourlyRate + ", " + Costing.LabourHours
                  + ",?,?,?,?," +
                  Costing.LabourCost + "," + Costing.JobID + "," +
                  Costing.ItemCost1 + "," + Costing.ItemCost2 + "," + Costing.ItemCost3 + "," + Costing.ItemCost4
                  + "," + Costing.TotalCost + "," + Costing.TravelHours
                  + "," + Costing.TravelCostPerHour + "," + Costing.CostIndex
                  + "," + Costing.Amount1
                  + "," + Costing.Amount2
                  + "," + Costing.Amount3
                  + "," + Costing.Amount4
                  + "," + Costing.TotalCost1
                  + "," + Costing.TotalCost2
                  + "," + Costing.TotalCost3
                  + "," + Costing.TotalCost4
                  + ")";
            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            // These four parameters fill the four "?" markers positionally, so they must stay in
            // item1 to item4 order.
            AddTextParameter(mySqlCommand, Costing.Item1);
            AddTextParameter(mySqlCommand, Costing.Item2);
            AddTextParameter(mySqlCommand, Costing.Item3);
            AddTextParameter(mySqlCommand, Costing.Item4);
            mySqlConnection.Open();
            try
            {
                if (mySqlCommand.ExecuteNonQuery() > 0)
                {
                    mySqlConnection.Close();
                    return (true);
                }

            }
            catch (OleDbException)
            {
                mySqlConnection.Close();
                throw;
            }
            mySqlConnection.Close();
            return false;


        }

        /// <summary>
        /// Updates the Customers row whose ID matches, or inserts a new one. After a successful
        /// update the customer's name is copied into the Jobs rows through UpdateJob. An exception
        /// during the update returns false, while an exception during the insert is rethrown. The
        /// insert returns true only if a row was added.
        /// </summary>
        public static bool SaveCustomer(ClientBase.Customer Customer)
        {
            OleDbConnection mySqlConnection = new OleDbConnection();
            mySqlConnection.ConnectionString = scon;
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            OleDbDataAdapter mySqlAdapter = new OleDbDataAdapter();
            string str;
            System.Data.DataSet dsds = new DataSet();
            str = "SELECT * FROM Customers WHERE ID=" + Customer.ID + "";

            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            mySqlAdapter.SelectCommand = mySqlCommand;
            mySqlAdapter.Fill(dsds);
            if (dsds.Tables[0].Rows.Count > 0)
            {
                // Every field travels as a parameter. The six AddTextParameter calls below must
                // follow this exact order: SurName, Initial, Address, Telephone, Mobile, Email.
                str = "UPDATE Customers Set SurName=?, Initial=?"
                + ", Address=?, Telephone=?, Mobile=?"
                      + ", Email=? WHERE ID=" + Customer.ID;
                mySqlCommand.CommandText = str;
                AddTextParameter(mySqlCommand, Customer.Name);
                AddTextParameter(mySqlCommand, Customer.Initial);
                AddTextParameter(mySqlCommand, Customer.Address);
                AddTextParameter(mySqlCommand, Customer.Telephone);
                AddTextParameter(mySqlCommand, Customer.Mobile);
                AddTextParameter(mySqlCommand, Customer.Email);
                mySqlConnection.Open();
                try
                {
                    mySqlCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    mySqlConnection.Close();
                    return false;
                }
                mySqlConnection.Close();
                // Jobs stores its own copy of the customer name in custname, so a renamed customer
                // is pushed to every job with this custid. Any exception thrown from here
                // propagates to the caller.
                UpdateJob(Customer);
                return true;
            }

            // ID is not written here. The six "?" markers take the same six values, in the same
            // order, as the update branch.
            str = "Insert INTO Customers (SurName,Initial, Address, Telephone, Mobile, Email) " +
                  "Values (?,?,?,?,?,?)";
            mySqlCommand.CommandType = CommandType.Text;
            mySqlCommand.CommandText = str;
            AddTextParameter(mySqlCommand, Customer.Name);
            AddTextParameter(mySqlCommand, Customer.Initial);
            AddTextParameter(mySqlCommand, Customer.Address);
            AddTextParameter(mySqlCommand, Customer.Telephone);
            AddTextParameter(mySqlCommand, Customer.Mobile);
            AddTextParameter(mySqlCommand, Customer.Email);
            mySqlConnection.Open();
            try
            {
                if (mySqlCommand.ExecuteNonQuery() > 0)
                {
                    mySqlConnection.Close();

                    return true;
                }
            }
            catch (Exception)
            {
                mySqlConnection.Close();
                throw;
            }
            mySqlConnection.Close();
            return false;
        }

        /// <summary>
        /// Sets custname to Customer.Name on every Jobs row whose custid matches. It runs with no
        /// exception handling, so a failure leaves the connection open and reaches SaveCustomer's
        /// caller.
        /// </summary>
        private static void UpdateJob(ClientBase.Customer Customer)
        {
            string str = "UPDATE Jobs SET custname=? WHERE custid=" + Customer.ID;
            OleDbConnection mySqlConnection = new OleDbConnection(scon);
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            mySqlCommand.CommandText = str;
            AddTextParameter(mySqlCommand, Customer.Name);
            mySqlConnection.Open();
            mySqlCommand.ExecuteNonQuery();
            mySqlConnection.Close();

        }

        /// <summary>
        /// Deletes the job, and only if a Jobs row was removed does it go on to delete that job's
        /// quotes, invoices, costings and invoice costings. Each follow-up statement reuses the
        /// same command object and reopens the connection. Returns false when no job row matched,
        /// leaving the other tables untouched.
        /// </summary>
        public static bool DeleteJob(ClientBase.Job Job)
        {
            OleDbConnection mySqlConnection = new OleDbConnection(scon);
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            // "DELETE * FROM" is the Jet SQL form of a delete. ExecuteNonQuery reports how many
            // rows were removed.
            mySqlCommand.CommandText = "DELETE * FROM Jobs WHERE jobid=" + Job.JobID;
            mySqlConnection.Open();
            if (mySqlCommand.ExecuteNonQuery() > 0)
            {
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM Quotes WHERE jobid=" + Job.JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM Invoices WHERE jobid=" + Job.JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM Costings WHERE jobid=" + Job.JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM InvoiceCostings WHERE jobid=" + Job.JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();

                return true;
            }
            mySqlConnection.Close();
            return false;

        }

        /// <summary>
        /// Removes the invoice for a job id and, only if one was removed, its InvoiceCostings rows.
        /// Quote costings in Costings are left in place.
        /// </summary>
        public static bool DeleteInvoice( int JobID)
        {
            OleDbConnection mySqlConnection = new OleDbConnection(scon);
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            mySqlCommand.CommandText = "DELETE * FROM Invoices WHERE jobid=" + JobID;
            mySqlConnection.Open();
            if (mySqlCommand.ExecuteNonQuery() > 0)
            {
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM InvoiceCostings WHERE jobid=" + JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();

                return true;
            }
            mySqlConnection.Close();
            return false;

        }


        /// <summary>
        /// Removing a quote also removes the job's Costings, Invoices and InvoiceCostings rows, but
        /// the Jobs row itself stays. The cascade only runs if a Quotes row was actually deleted.
        /// </summary>
        public static bool DeleteQuote(ClientBase.Quote Quote)
        {
            OleDbConnection mySqlConnection = new OleDbConnection(scon);
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            mySqlCommand.CommandText = "DELETE * FROM Quotes WHERE jobid=" + Quote.Job.JobID;
            mySqlConnection.Open();
            if (mySqlCommand.ExecuteNonQuery() > 0)
            {
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM Costings WHERE jobid=" + Quote.Job.JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM Invoices WHERE jobid=" + Quote.Job.JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();
                mySqlCommand.CommandText = "DELETE * FROM InvoiceCostings WHERE jobid=" + Quote.Job.JobID;
                mySqlConnection.Open();
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();


                
                return true;
            }
            mySqlConnection.Close();
            return false;

        }

        /// <summary>
        /// Deletes the customer and then every job whose custid matches, with each DeleteJob call
        /// cascading to that job's quotes, invoices and costings. If no customer row matched, no
        /// jobs are touched.
        /// </summary>
        public static bool DeleteCustomer(ClientBase.Customer Customer)
        {
            OleDbConnection mySqlConnection = new OleDbConnection(scon);
            OleDbCommand mySqlCommand = mySqlConnection.CreateCommand();
            mySqlCommand.CommandText = "DELETE * FROM Customers WHERE ID=" + Customer.ID;
            mySqlConnection.Open();
            if (mySqlCommand.ExecuteNonQuery() > 0)
            {
                mySqlConnection.Close();
                // GetDataSet opens its own connection, so this loop runs after this method's
                // connection is already closed. Each row becomes a Job purely to carry its JobID
                // into DeleteJob.
                foreach (DataRow Row in GetDataSet("SELECT * FROM Jobs WHERE custid=" + Customer.ID, "Jobs").Tables[0].Rows)
                    DeleteJob(GetJobFromRow(Row));

                return true;
            }
            mySqlConnection.Close();
            return false;
        }

        /// <summary>
        /// Builds a Quote from a row view of the Quotes table and queries Jobs for the matching
        /// job. The job's customer gets only an id and a name, and the other five customer fields
        /// are empty strings. A DBNull in any column read here makes its cast throw.
        /// </summary>
        public static ClientBase.Quote GetQuoteFromRow(System.Data.DataRowView drow)
        {
            ClientBase.Quote Quote = new ClientBase.Quote();

            Quote.AllCostings = (double)drow["allcostings"];
            Quote.CustomerName = (string)drow["custname"];
            Quote.Day = (int)drow["_day"];
            Quote.Description = (string)drow["descr"];
            Quote.QuoteID = (int)drow["quoteid"];
            DataSet djob;
            // Rows[0] throws if no Jobs row has this jobid, so a quote whose job was removed
            // cannot be loaded.
            djob = GetDataSet("SELECT * FROM Jobs WHERE jobid=" + (int)drow["jobid"], "Jobs");
            ClientBase.Job Job = new ClientBase.Job();
            Job.JobID = (int)djob.Tables[0].Rows[0]["jobid"];
            ClientBase.Customer Customer = new ClientBase.Customer((int)
                djob.Tables[0].Rows[0]["custid"],
                (string)djob.Tables[0].Rows[0]["custname"], "", "", "", "", "");
            Job.Customer = Customer;
            Quote.Job = Job;
            Quote.MarkupCost = (double)drow["markupcost"];
            Quote.MarkupPercent = (double)drow["markuppercent"];
            Quote.Month = (int)drow["_month"];
            Quote.NonVatCosts = (double)drow["nonvatcosts"];
            string strpay = (string)drow["paymethod"];
            // A payment string other than these three leaves PaymentMethod at whatever value a new
            // Quote starts with.
            switch (strpay)
            {
                case "Full":
                    Quote.PaymentMethod = ClientBase.PaymentType.Full;
                    break;
                case "Interim":
                    Quote.PaymentMethod = ClientBase.PaymentType.Interim;
                    break;
                case "Credit":
                    Quote.PaymentMethod = ClientBase.PaymentType.Credit;
                    break;
                default:
                    break;
            }
            Quote.QuoteTotal = (double)drow["quotetotal"];
            Quote.SiteAddress = (string)drow["siteaddress"];
            Quote.VatCost = (double)drow["vatcost"];
            Quote.VatRate = (double)drow["vatrate"];
            Quote.Year = (int)drow["_year"];
            // The validity parts are unboxed as short, so those columns must hold 16-bit integers,
            // while _day, _month and _year above are read as int. An impossible date, such as
            // month 13, makes the DateTime constructor throw.
            Quote.ValidTill = new DateTime((short)drow["validtoyear"], (short)drow["validtomonth"], (short)drow["validtoday"]);

            return Quote;
        }

        /// <summary>
        /// Uses only the jobid column of the row it is given. It re-queries Quotes for that job and
        /// replaces drow with the first quote found, so it works with any row that has a jobid,
        /// such as a Jobs row. It throws if the job has no quote.
        /// </summary>
        public static ClientBase.Quote GetQuoteFromRow(System.Data.DataRow drow)
        {
            ClientBase.Quote Quote = new ClientBase.Quote();
            DataSet ds = GetDataSet("SELECT * FROM Quotes WHERE jobid=" + (int)drow["jobid"], "Quotes");
            drow = ds.Tables[0].Rows[0];
            Quote.AllCostings = (double)drow["allcostings"];
            Quote.CustomerName = (string)drow["custname"];
            Quote.Day = (int)drow["_day"];
            Quote.Description = (string)drow["descr"];
            Quote.QuoteID = (int)drow["quoteid"];
            DataSet djob;
            djob = GetDataSet("SELECT * FROM Jobs WHERE jobid=" + (int)drow["jobid"], "Jobs");
            ClientBase.Job Job = new ClientBase.Job();
            Job.JobID = (int)djob.Tables[0].Rows[0]["jobid"];
            ClientBase.Customer Customer = new ClientBase.Customer((int)
                djob.Tables[0].Rows[0]["custid"],
                (string)djob.Tables[0].Rows[0]["custname"], "", "", "", "", "");
            Job.Customer = Customer;
            Quote.Job = Job;
            Quote.MarkupCost = (double)drow["markupcost"];
            Quote.MarkupPercent = (double)drow["markuppercent"];
            Quote.Month = (int)drow["_month"];
            Quote.NonVatCosts = (double)drow["nonvatcosts"];
            string strpay = (string)drow["paymethod"];
            switch (strpay)
            {
                case "Full":
                    Quote.PaymentMethod = ClientBase.PaymentType.Full;
                    break;
                case "Interim":
                    Quote.PaymentMethod = ClientBase.PaymentType.Interim;
                    break;
                case "Credit":
                    Quote.PaymentMethod = ClientBase.PaymentType.Credit;
                    break;
                default:
                    break;
            }
            Quote.QuoteTotal = (double)drow["quotetotal"];
            Quote.SiteAddress = (string)drow["siteaddress"];
            Quote.VatCost = (double)drow["vatcost"];
            Quote.VatRate = (double)drow["vatrate"];
            Quote.Year = (int)drow["_year"];
            Quote.ValidTill = new DateTime((short)drow["validtoyear"], (short)drow["validtomonth"], (short)drow["validtoday"]);

            return Quote;
        }

        /// <summary>
        /// Builds a Job from a row view of Jobs. The customer gets only an id and a name. If the
        /// date parts are DBNull or form no valid date, the exception is swallowed and Date keeps
        /// the value a new Job starts with. For example, _month of 0 leaves Date unset.
        /// </summary>
        public static ClientBase.Job GetJobFromRow(System.Data.DataRowView Row)
        {
            ClientBase.Job Job = new ClientBase.Job();
            ClientBase.Customer Customer = new ClientBase.Customer();
            Customer.ID = (int)Row["custid"];
            Customer.Name = (string)Row["custname"];
            Job.Customer = Customer;
            try
            {
                Job.Date = new DateTime((int)Row["_year"],
                    (int)Row["_month"],
                    (int)Row["_day"]);
            }
            catch
            {
            }
            Job.Description = (string)Row["descr"];
            Job.JobID = (int)Row["jobid"];
            Job.SiteAddress = (string)Row["siteaddress"];

            return Job;
        }

        /// <summary>
        /// Deletes the costing identified by job id and cost index from Costings, or from
        /// InvoiceCostings when IsInvoice is true. It returns true only when the row existed and
        /// the delete removed at least one row.
        /// </summary>
        public static bool DeleteCosting(ClientBase.CostItem CostItem, bool IsInvoice)
        {
            int jobid = CostItem.JobID;
            int index = CostItem.CostIndex;
            String TableName = "Costings";
            if (IsInvoice)
                TableName = "InvoiceCostings";

            OleDbConnection mysqlConnection = new OleDbConnection(scon);
            OleDbCommand mysqlCommand = mysqlConnection.CreateCommand();
            mysqlCommand.CommandText = "SELECT * FROM " + TableName +
                                " WHERE jobid=" + jobid + " AND costindex=" + index;

            mysqlConnection.Open();
            // ExecuteScalar returns null when the SELECT matches no rows, so a missing costing
            // returns false without running the delete.
            if (mysqlCommand.ExecuteScalar() != null)
            {
                mysqlConnection.Close();
                mysqlCommand.CommandText = "DELETE * FROM " + TableName +
                                                " WHERE jobid=" + jobid + " AND costindex=" + index;
                mysqlConnection.Open();

                if (mysqlCommand.ExecuteNonQuery() > 0)
                {
                    mysqlConnection.Close();
                    return true;
                }

                mysqlConnection.Close();
                return false;
            }

            mysqlConnection.Close();
            return false;
        }

        /// <summary>
        /// Maps a Costings or InvoiceCostings row field by field. Every cast expects the exact
        /// stored type, int for the two ids and double for amounts, so a DBNull or a differently
        /// typed column throws. Unlike the save methods, this also reads the travelcost column.
        /// </summary>
        public static ClientBase.CostItem GetCostingFromRow(System.Data.DataRow Row)
        {

            ClientBase.CostItem Costing = new ClientBase.CostItem();
            Costing.CostIndex = (int) Row["costindex"];
            Costing.HourlyRate = (double)Row["hourlyrate"];
            Costing.JobID = (int)Row["jobid"];
                 
            Costing.LabourCost = (double)Row["labourcost"];
            Costing.LabourHours = (double)Row["labourhours"];
            Costing.ItemCost1 = (double)Row["itemcost1"];
            Costing.ItemCost2 = (double)Row["itemcost2"];
            Costing.ItemCost3 = (double)Row["itemcost3"];
            Costing.ItemCost4 = (double)Row["itemcost4"];
            Costing.Item1 = (string)Row["item1"];
            Costing.Item2 = (string)Row["item2"];
            Costing.Item3 = (string)Row["item3"];
            Costing.Item4 = (string)Row["item4"];
            Costing.Amount1 = (double)Row["amount1"];
            Costing.Amount2 = (double)Row["amount2"];
            Costing.Amount3 = (double)Row["amount3"];
            Costing.Amount4 = (double)Row["amount4"];
            Costing.TotalCost1 = (double)Row["total1"];
            Costing.TotalCost2 = (double)Row["total2"];
            Costing.TotalCost3 = (double)Row["total3"];
            Costing.TotalCost4 = (double)Row["total4"];
            Costing.TotalCost = (double)Row["totalcosts"];
            Costing.TravelCost = (double)Row["travelcost"];
            Costing.TravelCostPerHour = (double)Row["travelhourlycost"];
            Costing.TravelHours = (double)Row["traveltime"];
            return Costing;
        }

        /// <summary>
        /// Address, ID, SurName and Telephone are required: a DBNull in any of them makes the cast
        /// throw out of this method. Email, Initial and Mobile are each read inside their own try,
        /// so a DBNull there leaves that property at its default and the other fields still load.
        /// </summary>
        public static ClientBase.Customer GetCustomerFromRow(System.Data.DataRow Row)
        {
            ClientBase.Customer Customer = new ClientBase.Customer();
            Customer.Address = (string)Row["Address"];
            Customer.ID = (int)Row["ID"];
            Customer.Name = (string)Row["SurName"];
            Customer.Telephone = (string)Row["Telephone"];
            try
            {
                // The cast to string throws on DBNull before the comparison runs, so a missing
                // email is handled by the catch below rather than by this null test.
                if ((string)Row["Email"] != null)
                    Customer.Email = (string)Row["Email"];

            }
            catch
            {
            }
            try
            {
                Customer.Initial = (string)Row["Initial"];
            }
            catch { }
            try
            {
                Customer.Mobile = (string)Row["Mobile"];
            }
            catch { }

            return Customer;

        }

        /// <summary>
        /// Works the same as the DataRowView overload. custid, custname, descr, jobid and
        /// siteaddress are required, and an unreadable date is ignored, leaving Date at its
        /// default.
        /// </summary>
        public static ClientBase.Job GetJobFromRow(System.Data.DataRow Row)
        {
            ClientBase.Job job = new ClientBase.Job();
            ClientBase.Customer Customer = new ClientBase.Customer();
            Customer.ID = (int)Row["custid"];
            Customer.Name = (string)Row["custname"];
            job.Customer = Customer;
            try
            {
                job.Date = new DateTime((int)Row["_year"],
                    (int)Row["_month"],
                    (int)Row["_day"]);
            }
            catch { }
            job.Description = (string)Row["descr"];
            job.JobID = (int)Row["jobid"];
            job.SiteAddress = (string)Row["siteaddress"];
            return job;
        }

        /// <summary>
        /// Works the same as the DataRow overload, for rows reached through a DataView. Only the
        /// three optional fields are protected by their own try blocks.
        /// </summary>
        public static ClientBase.Customer GetCustomerFromRow(System.Data.DataRowView Row)
        {
            ClientBase.Customer Customer = new ClientBase.Customer();
            Customer.Address = (string)Row["Address"];
            Customer.ID = (int)Row["ID"];
            Customer.Name = (string)Row["SurName"];
            Customer.Telephone = (string)Row["Telephone"];
            try
            {
                if ((string)Row["Email"] != null)
                    Customer.Email = (string)Row["Email"];

            }
            catch { }
            try
            {
                Customer.Initial = (string)Row["Initial"];
            }
            catch { }
            try
            {
                Customer.Mobile = (string)Row["Mobile"];
            }
            catch { }

            return Customer;

        }


        /// <summary>
        /// Runs a query and returns its results as a DataSet. Both the DataSet and its first table
        /// are named TableName, so callers can use either Tables[0] or the name. The connection is
        /// opened before Fill, so Fill leaves it open and it is closed here. Any exception,
        /// including a query error, propagates to the caller.
        /// </summary>
        public static DataSet GetDataSet(string SQL, string TableName)
        {
            DataSet DS = new DataSet(TableName);

            OleDbConnection MyConnection = new OleDbConnection();
            MyConnection.ConnectionString = scon;
            MyConnection.Open();
            OleDbDataAdapter MyCommand = new OleDbDataAdapter(SQL, MyConnection);

            MyCommand.Fill(DS);
            // Fill names its first table "Table", so it is renamed here. This assumes the query
            // produced at least one table.
            DS.Tables[0].TableName = TableName;
            MyConnection.Close();


            return (DS);
        }

        /// <summary>
        /// Copies every result set of an open reader into its own DataTable, in order. A result set
        /// with rows gets one column per schema entry. A statement that returns no records gets a
        /// one-row table with a single RowsAffected column. The reader is advanced to its end but
        /// not closed, so the caller still owns it.
        /// </summary>
        public static DataSet ConvertDataReaderToDataSet(OleDbDataReader reader)
        {
            DataSet ds = new DataSet();
            do
            {
                // Create new data table
                DataTable schemaTable = reader.GetSchemaTable();
                // A new table is created for each result set, so two results become Tables[0] and
                // Tables[1].
                DataTable dataTable = new DataTable();

                // GetSchemaTable returns null for a result that has no columns, such as an UPDATE,
                // which sends control to the RowsAffected branch.
                if (schemaTable != null)
                {
                    // A query returning records was executed
                    for (int i = 0; i < schemaTable.Rows.Count; i++)
                    {
                        DataRow dataRow = schemaTable.Rows[i];
                        string columnName = (string)dataRow["ColumnName"];
                        // Add the column definition to the data table
                        DataColumn column = new DataColumn(columnName, (Type)dataRow["DataType"]);
                        dataTable.Columns.Add(column);
                    }

                    ds.Tables.Add(dataTable);
                    // Fill the data table we just created
                    while (reader.Read())
                    {
                        DataRow dataRow = dataTable.NewRow();
                        // Values are copied by ordinal, which matches the column order taken from
                        // the schema table.
                        for (int i = 0; i < reader.FieldCount; i++)
                            dataRow[i] = reader.GetValue(i);
                        dataTable.Rows.Add(dataRow);
                    }
                }
                else
                {
                    // No records were returned
                    DataColumn column = new DataColumn("RowsAffected");
                    dataTable.Columns.Add(column);
                    ds.Tables.Add(dataTable);
                    DataRow dataRow = dataTable.NewRow();
                    // RecordsAffected is the provider's count of changed rows for the statements
                    // run so far. It is -1 when nothing was changed by a data statement.
                    dataRow[0] = reader.RecordsAffected;
                    dataTable.Rows.Add(dataRow);
                }
            } while (reader.NextResult());

            return ds;
        }

        private static void AddTextParameter(OleDbCommand command, string value)
        {
            command.Parameters.AddWithValue("@p" + command.Parameters.Count, value ?? "");
        }

    }

}
