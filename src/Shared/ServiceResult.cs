namespace Framework.Common
{
    /// <summary>
    /// One page of data and the count of all records it was taken from.
    /// </summary>
    public class ServiceResult<T>
    {
        public T Data { get; set; }
        public int TotalCount { get; set; }
    }
}
