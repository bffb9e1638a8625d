/*
 * Handles a DataGridView SortCompare event. Rows are first ordered by their two cell values
 * through ObjectsComparer; on a tie, CompareOnEqual decides, which a subclass can override and
 * which returns 0 here.
 */
using System;
using System.Windows.Forms;

using ValbeZa.Helper;

namespace ValbeZa.TradingGui
{
   internal class DgvRowComparer
   {
      private readonly ObjectsComparer _comparer = new ObjectsComparer();

      public void DoComparation(DataGridViewSortCompareEventArgs e)
      {
         try
         {
            int result = Compare(e);

            // If this setter throws, Handled stays false and the grid uses its own comparison
            // instead.
            e.SortResult = result;
            e.Handled = true;
         }
         catch (ArgumentException)
         {
            // SortResult parameter set to an invalid value.
         }
      }

      protected virtual int Compare(DataGridViewSortCompareEventArgs e)
      {
         int result = _comparer.Compare(e.CellValue1, e.CellValue2);
         if (result == 0)
            result = CompareOnEqual(e);
         return result;
      }

      protected virtual int CompareOnEqual(DataGridViewSortCompareEventArgs e) => 0;
   }
}
