// Stand-in for Telerik UI for Blazor (Telerik.DataSource): only what the library calls.
namespace Telerik.DataSource
{
    public enum ListSortDirection
    {
        Ascending,
        Descending
    }

    public class SortDescriptor
    {
        public string Member { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    /// <summary>
    /// What a grid asks its OnRead handler for: one page, in the order of Sorts.
    /// </summary>
    public class DataSourceRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        public List<SortDescriptor> Sorts { get; set; } = new List<SortDescriptor>();

        /// <summary>
        /// The stand-in's grid has no filter row, so it always sends this empty.
        /// </summary>
        public List<object> Filters { get; set; } = new List<object>();
    }
}
