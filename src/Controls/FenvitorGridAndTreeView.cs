/*
 * Subclasses of the Telerik grid and tree view that add no behavior of their own, giving the
 * library its own names for both controls.
 */
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Controls
{
    public class FenvitorGrid<TItem> : TelerikGrid<TItem>
    {
        public FenvitorGrid()
        {

        }
    }
    public class FenvitorTreeView : TelerikTreeView
    {

        public FenvitorTreeView()
        {

        }
    }
}
