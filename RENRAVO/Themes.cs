/*
 * Applies one of three colour schemes to a DataGrid by setting its background, alternating-row,
 * header and selection colours. A Theme value outside the three named cases matches no branch and
 * leaves the grid unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRAVO
{
	/// <summary>
	/// The colour schemes of the list.
	/// </summary>
	public class Themes
	{
		public enum Theme
		{
			Professional,
			Classic,
			Colorfull
		}

		public static void SetTheme(Theme Theme, ref System.Windows.Forms.DataGrid Grid)
		{
			switch(Theme)
			{
				case Theme.Professional:
					Grid.BackColor = Color.Gainsboro;
					Grid.AlternatingBackColor = Color.LightGray;
					Grid.HeaderBackColor = Color.MidnightBlue;
					Grid.HeaderForeColor = Color.White;
					Grid.SelectionBackColor = Color.DarkSlateGray;
					break;
				case Theme.Classic:
					Grid.BackColor = Color.White;
					// Classic uses the same white for the background and alternating rows, so its
					// rows do not alternate visibly.
					Grid.AlternatingBackColor = Color.White;
					Grid.HeaderBackColor = SystemColors.Control;
					Grid.HeaderForeColor = Color.Black;
					Grid.SelectionBackColor = SystemColors.Highlight;
					break;
				case Theme.Colorfull:
					Grid.BackColor = Color.LightYellow;
					Grid.AlternatingBackColor = Color.PaleGreen;
					Grid.HeaderBackColor = Color.DarkOrange;
					Grid.HeaderForeColor = Color.Navy;
					Grid.SelectionBackColor = Color.Crimson;
					break;
			}
		}
	}
}
