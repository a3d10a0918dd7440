namespace Framework.Presentation.PWAComponents.Components
{


    /// <summary>
    /// Paging and sort of a list, kept so the list can be restored after the form closes.
    /// </summary>
    public class ListState
    {
        public int CurrentPage { get; set; } = 1;

        public int PageSize { get; set; } = 12;

        public string SortBy { get; set; } = null;

        /// <summary>
        /// Null means no sort direction has been chosen.
        /// </summary>
        public bool? IsAssending { get; set; } = null;

        /// <summary>
        /// The search term the list reads with while the grid sends no filters of its own.
        /// </summary>
        public string SearchTerm { get; set; }
    }
}
