// Stand-in for Telerik's RadGridView (Telerik.Windows.Controls.GridView.dll), which no registry serves:
// a plain grid on WPF's own DataGrid, with only the members that src/ uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls.GridView;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadGridView : GridViewDataControl
    {
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataControl : DataGrid
    {
        public GridViewDataControl()
        {
            this.CanUserAddRows = false;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }
    }

    public class GridViewRow : DataGridRow
    {
        public GridViewDataControl GridViewDataControl
        {
            get { return ItemsControl.ItemsControlFromItemContainer(this) as GridViewDataControl; }
        }
    }
}
