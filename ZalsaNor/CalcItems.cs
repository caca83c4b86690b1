/*
 * Holds up to four line items, each with a name, an amount, a unit cost and a line total, plus a
 * separate overall total and an index value. It is a plain data holder: each property only stores
 * or returns its field, and no member multiplies an amount by a unit cost, so callers must fill in
 * the line totals themselves. ToString reports the sum of the four line totals rather than the
 * stored overall total.
 */
namespace ZalsaNor
{
    public class CalcItems
    {
        /// <summary>
        /// Item names start as null and are never read by ToString, so unnamed slots do not affect
        /// the reported total.
        /// </summary>
        private string item1=null;
        private string item2=null;
        private string item3=null;
        private string item4=null;
        /// <summary>
        /// This overall total is stored on its own; no member here keeps it in step with the four
        /// line totals.
        /// </summary>
        private double totalcosts=0;
        private double amount1=0;
        private double amount2=0;
        private double amount3=0;
        private double amount4=0;
        private double itemcost1=0;
        private double itemcost2=0;
        private double itemcost3=0;
        private double itemcost4=0;
        /// <summary>
        /// Line totals default to 0, so any slot left unset adds nothing to the sum in ToString.
        /// </summary>
        private double totalcost1=0;
        private double totalcost2=0;
        private double totalcost3=0;
        private double totalcost4=0;
        /// <summary>
        /// Only stored and returned by CostIndex; no member in this class uses it in a calculation.
        /// </summary>
        int costindex = 0;

        /// <summary>
        /// Return the total costs as a string
        /// </summary>
        public override string ToString()
        {
            // Example: line totals 2.5, 0, 1.5 and 0 sum to 4 and return "4", formatted with the
            // current culture.
            return (totalcost1 + totalcost2 + totalcost3 + totalcost4).ToString();
        }

        public CalcItems()
        {
        }

        public int CostIndex
        {
            get { return costindex; }
            set { costindex = value; }
        }

        /// <summary>
        /// Setters store values as given with no range check, so negative or NaN totals pass
        /// straight into ToString.
        /// </summary>
        public double TotalCost1
        {
            get { return totalcost1; }
            set { totalcost1 = value; }
        }

        public double TotalCost2
        {
            get { return totalcost2; }
            set { totalcost2 = value; }
        }

        public double TotalCost3
        {
            get { return totalcost3; }
            set { totalcost3 = value; }
        }

        public double TotalCosts
        {
            get { return totalcosts; }
            set { totalcosts = value; }
        }

        public double TotalCost4
        {
            get { return totalcost4; }
            set { totalcost4 = value; }
        }

        public double ItemCost1
        {
            get { return itemcost1; }
            set { itemcost1 = value; }
        }

        public double ItemCost2
        {
            get { return itemcost2; }
            set { itemcost2 = value; }
        }

        public double ItemCost3
        {
            get { return itemcost3; }
            set { itemcost3 = value; }
        }

        public double ItemCost4
        {
            get { return itemcost4; }
            set { itemcost4 = value; }
        }

        public double Amount1
        {
            get { return amount1; }
            set { amount1 = value; }
        }

        public double Amount2
        {
            get { return amount2; }
            set { amount2 = value; }
        }

        public double Amount3
        {
            get { return amount3; }
            set { amount3 = value; }
        }

        public double Amount4
        {
            get { return amount4; }
            set { amount4 = value; }
        }

        public string Item1
        {
            get { return item1; }
            set { item1 = value; }
        }

        public string Item2
        {
            get { return item2; }
            set { item2 = value; }
        }

        public string Item3
        {
            get { return item3; }
            set { item3 = value; }
        }

        public string Item4
        {
            get { return item4; }
            set { item4 = value; }
        }
    }
}
