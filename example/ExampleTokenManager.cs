using Example.People;
using FrameworkPresentation.Shared;

namespace Example
{
    /// <summary>
    /// The signed-in user of this example: "admin" may run every command, anyone else every
    /// command but Delete.
    /// </summary>
    public class ExampleTokenManager : ITokenManager
    {
        public const string Admin = "admin";

        public string UserName { get; set; }

        public event EventHandler ApplicationOrDomainChanged;

        public bool HavePermission(Guid id)
        {
            return UserName == Admin || id != PeopleList.DeleteCommandId;
        }

        public void ChangeDomain()
        {
            ApplicationOrDomainChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
