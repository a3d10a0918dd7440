/*
 * Base for an application module that is also a role node, holding its module groups and child
 * roles. The constructor calls the abstract AddModuleCommands, whose overrides call
 * AddModuleCommand for each group. That links each group to this module by ID and records it both
 * as a child role and as a group.
 */
using Framework.Presentation.PWA.Shared.Interface;
using Microsoft.Extensions.DependencyInjection;

namespace Framework.Presentation.PWAComponents.Module.Base
{
    public abstract class BaseModule : IBaseModule, IBaseApplicationRole
    {
        public IEnumerable<IBaseModuleGroupCommand> ModuleGroups
        {
            get
            {
                foreach (var group in moduleGroups)
                {
                    yield return group;
                }
            }
        }

        private readonly List<IBaseModuleGroupCommand> moduleGroups = new List<IBaseModuleGroupCommand>();

        /// <summary>
        /// The override runs before any derived constructor body, so it, and the ID getter it
        /// triggers, cannot rely on values set there.
        /// </summary>
        public BaseModule()
        {
            AddModuleCommands();
        }

        public abstract void AddModuleCommands();

        public void AddModuleCommand(IBaseModuleGroupCommand moduleCommand)
        {
            // Each group must also implement IBaseApplicationRole; otherwise the cast gives null
            // and the next line throws.
            var roleCommand = moduleCommand as IBaseApplicationRole;
            roleCommand.ParentID = this.ID;
            ChildRoles.Add(roleCommand);

            this.moduleGroups.Add(moduleCommand);
        }

        public abstract Guid ID
        {
            get;
        }
        public abstract string Name
        {
            get;
        }
        /// <summary>
        /// Always mirrors Name; assigned values are discarded.
        /// </summary>
        public string Caption { get { return Name; } set { } }


        public Guid ParentID
        {
            get;
            set;
        }
        private List<IBaseApplicationRole> childRoles;
        public List<IBaseApplicationRole> ChildRoles
        {
            get
            {
                if (childRoles == null)
                {
                    childRoles = new List<IBaseApplicationRole>();
                }
                return childRoles;
            }
            set
            {
                childRoles = value;
            }
        }
        public abstract bool IsVisible { get; }
        public abstract bool NeedPreload { get; }
        public abstract string CategoryName { get; }
        public abstract void RegisterServices(IServiceCollection services);
    }
}
