/*
 * Data grid that clears every selection right after it happens, so rows never stay highlighted.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Lss.UI.Common.Controls
{
  public sealed class NoSelectionDataGrid : DataGrid
  {
    public NoSelectionDataGrid()
    {
      SelectionChanged += OnSelectionChanged;
      SelectionUnit = DataGridSelectionUnit.FullRow;
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
    {
      // Deferred to the dispatcher at Render priority so the clear runs after the current
      // selection change finishes. UnselectAll raises SelectionChanged once more, which queues one
      // more clear that finds nothing selected.
      Dispatcher.BeginInvoke(DispatcherPriority.Render, (Action) (() => UnselectAll()));
    }
  }
}
