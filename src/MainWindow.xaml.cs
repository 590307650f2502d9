/*
 * Moves rows from one Telerik grid to another by drag and drop. Each grid is bound to its own
 * MainViewModel collection, so both start with the same 100 users but hold separate lists. The
 * source grid's handlers choose the dragged item and remove it from its list once the drag
 * completes. The destination handlers accept only a row-to-row drop and insert that item at the
 * target row's position.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;

namespace WpfApplication6
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.SourceGrid.ItemsSource = new MainViewModel().Data;
            // A second instance keeps this list separate, so removing an item from the source list
            // leaves this one unchanged.
            this.DestinationGrid.ItemsSource = new MainViewModel().Data;
        }

        private void SourceGrid_DragQuery(object sender, DragDropQueryEventArgs e)
        {
            e.QueryResult = true;
        }

        private void SourceGrid_DragInfo(object sender, DragDropEventArgs e)
        {
            var draggedRow = e.Options.Source as GridViewRow;
            if (draggedRow != null)
            {
                // The cue is still null only on the first call for a drag, so the payload is
                // captured once from the dragged row's data item.
                if (e.Options.DragCue == null)
                {
                    e.Options.Payload = e.Options.Source.DataContext;
                    e.Options.DragCue = new TextBlock { Text = "Dragging" };
                }

                // Remove uses the same payload object that was taken from this grid's list.
                if (e.Options.Status == DragStatus.DragComplete)
                {
                    ((IList)draggedRow.GridViewDataControl.ItemsSource).Remove(e.Options.Payload);
                }
            }
        }

        private void DestinationGrid_DropQuery(object sender, DragDropQueryEventArgs e)
        {
            // A drop onto anything other than a row, such as empty grid space, is refused.
            e.QueryResult = e.Options.Source is GridViewRow && e.Options.Destination is GridViewRow;
        }

        private void DestinationGrid_DropInfo(object sender, DragDropEventArgs e)
        {
            if (e.Options.Status == DragStatus.DropComplete)
            {
                var draggedRow = e.Options.Source as GridViewRow;
                var destinationRow = e.Options.Destination as GridViewRow;
                if (draggedRow != null && destinationRow != null)
                {
                    int destinationIndex = destinationRow.GridViewDataControl.ItemContainerGenerator.IndexFromContainer(destinationRow);
                    // IndexFromContainer gives a negative index when the row is not found, and
                    // clamping it to 0 inserts the item at the top.
                    if (destinationIndex < 0)
                    {
                        // Inserting at the target row's index puts the dragged item above that
                        // row, which shifts down by one.
                        destinationIndex = 0;
                    }

                    ((IList)destinationRow.GridViewDataControl.ItemsSource).Insert(destinationIndex, e.Options.Payload);
                }
            }
        }
    }
}
