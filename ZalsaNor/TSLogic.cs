using System.Globalization;

namespace CyneVio
{
	public class TSLogic
	{
		/// <summary>
		/// True when the text parses as a number in the current culture;
		/// callers strip the currency symbol first. An empty text is not a number.
		/// </summary>
		public static bool IsNumeric(string Text)
		{
			double number;
			// Float admits a sign, decimal point and exponent; AllowThousands adds group
			// separators, so "1,250.50" passes in an English culture.
			return double.TryParse(Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number);
		}
	}
}
