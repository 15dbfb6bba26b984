/*
 * Decides whether a cell's text passes a grid column's auto-filter, choosing the comparison from
 * the column's AutoFilterCondition. The Like and NotLike conditions go through a private helper
 * that turns SQL-style wildcards into an anchored regular expression.
 */
namespace SelsaRen.Script.UI
{
	using System;
	using System.Windows.Forms;


	using SelsaRen.Script.UI.Controls;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.Data;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Layout;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraTreeList;
	using DevExpress.Skins;
	using System.Text.RegularExpressions;

	internal static class GridFilterRowHelper
	{
        /// <summary>
        /// Escapes regex metacharacters in toFind, then maps '_' to any one character and '%' to
        /// any run of characters, and matches the whole of toSearch case-sensitively. For example
        /// 'ab%' becomes \Aab.*\z, which matches 'abc' but not 'xab'. Singleline lets '%' span line
        /// breaks.
        /// </summary>
        private static bool Like(this string toSearch, string toFind)
        {
            return new Regex(@"\A" + new Regex(@"\.|\$|\^|\{|\[|\(|\||\)|\*|\+|\?|\\")
                .Replace(toFind, ch => @"\" + ch).Replace('_', '.').Replace("%", ".*") + @"\z", RegexOptions.Singleline)
                .IsMatch(toSearch);
        }

		/// <summary>
		/// A null filter accepts every row. An empty filteringString passes only when the filter is
		/// empty too. All branches except Like and NotLike compare ordinally, ignoring case, so
		/// Less and Greater order text, not numbers: '10' counts as less than '9'.
		/// </summary>
		internal static bool EvaluateStringFilter(GridColumn column, string filter, string filteringString)
		{
			//if filter is empty - just add this item to list and continue
			if (filter == null)
				return true;

			//get info about filter:
			string filterText;
			if (filter != null)
				filterText = filter;
			else
				filterText = string.Empty;

			//if filter text is empty...
			if (string.IsNullOrEmpty(filteringString))
			{
				//...I want this item...(as this will not change it...)
				if (string.IsNullOrEmpty(filterText))
					return true;

				//...otherwise I don't want empty filterResult
				return false;
			}

			switch (column.OptionsFilter.AutoFilterCondition)
			{
				case AutoFilterCondition.Equals:
					return string.Compare(filteringString, filterText, StringComparison.OrdinalIgnoreCase) == 0;
				case AutoFilterCondition.BeginsWith:
					return (filteringString.StartsWith(filterText, StringComparison.OrdinalIgnoreCase));
				case AutoFilterCondition.EndsWith:
					return filteringString.EndsWith(filterText, StringComparison.OrdinalIgnoreCase);
				case AutoFilterCondition.Contains:
					return filteringString.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
				case AutoFilterCondition.DoesNotContain:
					return filteringString.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) < 0;
				case AutoFilterCondition.DoesNotEqual:
					return string.Compare(filteringString, filterText, StringComparison.OrdinalIgnoreCase) != 0;
				case AutoFilterCondition.Less:
					return string.Compare(filteringString, filterText, StringComparison.OrdinalIgnoreCase) < 0;
				case AutoFilterCondition.LessOrEqual:
					return string.Compare(filteringString, filterText, StringComparison.OrdinalIgnoreCase) <= 0;
				case AutoFilterCondition.Greater:
					return string.Compare(filteringString, filterText, StringComparison.OrdinalIgnoreCase) > 0;
				case AutoFilterCondition.GreaterOrEqual:
					return string.Compare(filteringString, filterText, StringComparison.OrdinalIgnoreCase) >= 0;
				case AutoFilterCondition.Like:
                    return Like(filteringString, filterText);
				case AutoFilterCondition.NotLike:
                    return !Like(filteringString, filterText);
			}
			// Conditions without a case above accept the row.
			return true;
		}
	}
}
