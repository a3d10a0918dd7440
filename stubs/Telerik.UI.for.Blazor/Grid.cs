// Stand-in for Telerik UI for Blazor: a grid that reads its pages through OnRead, sorts by a
// header click, selects a row by a click and reports a double-click.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.DataSource;

namespace Telerik.Blazor.Components
{
    public class GridReadEventArgs : EventArgs
    {
        public DataSourceRequest Request { get; set; }
        public System.Collections.IEnumerable Data { get; set; }
        public int Total { get; set; }
    }

    public class GridRowClickEventArgs : EventArgs
    {
        public object Item { get; set; }
    }

    internal interface IGridColumnOwner
    {
        void AddColumn(GridColumn column);
    }

    /// <summary>
    /// One column: the item's property named Field, headed by Title.
    /// </summary>
    public class GridColumn : ComponentBase
    {
        [CascadingParameter]
        internal IGridColumnOwner Owner { get; set; }

        [Parameter]
        public string Field { get; set; }

        [Parameter]
        public string Title { get; set; }

        protected override void OnInitialized()
        {
            Owner.AddColumn(this);
        }
    }

    /// <summary>
    /// Sorting and paging are always on here; Telerik's grid turns them on only through its
    /// Sortable and Pageable parameters, which this stub does not take.
    /// </summary>
    public class TelerikGrid<TItem> : ComponentBase, IGridColumnOwner
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private List<TItem> data = new List<TItem>();
        private int total;
        private int page = 1;
        private SortDescriptor sort;

        [Parameter]
        public EventCallback<GridReadEventArgs> OnRead { get; set; }

        [Parameter]
        public int PageSize { get; set; } = 10;

        [Parameter]
        public IEnumerable<TItem> SelectedItems { get; set; }

        [Parameter]
        public EventCallback<IEnumerable<TItem>> SelectedItemsChanged { get; set; }

        [Parameter]
        public EventCallback<GridRowClickEventArgs> OnRowDoubleClick { get; set; }

        [Parameter]
        public RenderFragment GridColumns { get; set; }

        void IGridColumnOwner.AddColumn(GridColumn column)
        {
            columns.Add(column);
            StateHasChanged();
        }

        /// <summary>
        /// Reads the current page again.
        /// </summary>
        public void Rebind()
        {
            _ = InvokeAsync(ReadAsync);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await ReadAsync();
            }
        }

        private async Task ReadAsync()
        {
            var args = new GridReadEventArgs { Request = new DataSourceRequest { Page = page, PageSize = PageSize } };
            if (sort != null)
            {
                args.Request.Sorts.Add(sort);
            }
            await OnRead.InvokeAsync(args);
            data = args.Data?.Cast<TItem>().ToList() ?? new List<TItem>();
            total = args.Total;
            StateHasChanged();
        }

        private Task SortBy(string field)
        {
            // Clicking the sorted column only switches between ascending and descending and never
            // clears the sort; Telerik's grid returns to unsorted on a third click.
            var direction = sort?.Member == field && sort.SortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending : ListSortDirection.Ascending;
            sort = new SortDescriptor { Member = field, SortDirection = direction };
            return ReadAsync();
        }

        private Task GoTo(int newPage)
        {
            page = newPage;
            return ReadAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<IGridColumnOwner>>(0);
            builder.AddComponentParameter(1, "Value", this);
            builder.AddComponentParameter(2, "IsFixed", true);
            builder.AddComponentParameter(3, "ChildContent", GridColumns);
            builder.CloseComponent();

            builder.OpenElement(4, "table");
            builder.AddAttribute(5, "class", "k-grid");
            builder.OpenElement(6, "thead");
            builder.OpenElement(7, "tr");
            foreach (var column in columns)
            {
                var field = column.Field;
                builder.OpenElement(8, "th");
                builder.AddAttribute(9, "style", "cursor:pointer");
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => SortBy(field)));
                builder.AddContent(11, column.Title ?? field);
                if (sort?.Member == field)
                {
                    builder.AddContent(12, sort.SortDirection == ListSortDirection.Ascending ? " ▲" : " ▼");
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(13, "tbody");
            foreach (var item in data)
            {
                builder.OpenElement(14, "tr");
                if (SelectedItems != null && SelectedItems.Contains(item))
                {
                    builder.AddAttribute(15, "class", "k-selected");
                    builder.AddAttribute(16, "style", "background:#cde");
                }
                // A click always selects that single row, with no SelectionMode to set; Telerik's
                // grid selects nothing unless SelectionMode is set.
                builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, () => SelectedItemsChanged.InvokeAsync(new List<TItem> { item })));
                builder.AddAttribute(18, "ondblclick", EventCallback.Factory.Create(this, () => OnRowDoubleClick.InvokeAsync(new GridRowClickEventArgs { Item = item })));
                foreach (var column in columns)
                {
                    builder.OpenElement(19, "td");
                    // Field is read as one top-level property; Telerik's grid also accepts nested
                    // paths such as a dotted name.
                    builder.AddContent(20, typeof(TItem).GetProperty(column.Field)?.GetValue(item));
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            var pages = Math.Max(1, (total + PageSize - 1) / PageSize);
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "k-pager");
            builder.OpenElement(23, "button");
            builder.AddAttribute(24, "type", "button");
            builder.AddAttribute(25, "disabled", page <= 1);
            builder.AddAttribute(26, "onclick", EventCallback.Factory.Create(this, () => GoTo(page - 1)));
            builder.AddContent(27, "‹");
            builder.CloseElement();
            builder.AddContent(28, $" {page} / {pages} ");
            builder.OpenElement(29, "button");
            builder.AddAttribute(30, "type", "button");
            builder.AddAttribute(31, "disabled", page >= pages);
            builder.AddAttribute(32, "onclick", EventCallback.Factory.Create(this, () => GoTo(page + 1)));
            builder.AddContent(33, "›");
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// The library only subclasses the tree view and never renders it.
    /// </summary>
    public class TelerikTreeView : ComponentBase
    {
    }
}
