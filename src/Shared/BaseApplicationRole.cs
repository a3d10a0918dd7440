using Framework.Presentation.PWA.Shared.Interface;

namespace Framework.Presentation.PWA.Shared.Roles
{
    /// <summary>
    /// A permission in the role tree that is not itself a command.
    /// </summary>
    public class BaseApplicationRole : IBaseApplicationRole
    {
        public BaseApplicationRole(string caption, Guid id)
        {
            Caption = caption;
            ID = id;
        }

        public string Caption { get; }
        public Guid ID { get; }
        public Guid ParentID { get; set; }
    }
}
