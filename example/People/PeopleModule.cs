/*
 * Registers the People screen with the framework. The module adds one group, and the group holds a
 * fixed command and a dynamic command, both opening PeopleList. The fixed command registers the
 * Delete role under PeopleList.DeleteCommandId, the id that ExampleTokenManager refuses to anyone
 * but admin.
 */
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Module.Base;

namespace Example.People
{
    public class PeopleModule : BaseModule
    {
        public override Guid ID => new Guid("a1000000-0000-0000-0000-000000000001");
        public override string Name => "People";
        public override bool IsVisible => true;
        public override bool NeedPreload => false;
        public override string CategoryName => "Example";

        public override void AddModuleCommands()
        {
            AddModuleCommand(new PeopleGroup());
        }

        public override void RegisterServices(IServiceCollection services)
        {
            // A singleton, so every user and circuit reads and edits the same in-memory list of
            // people.
            services.AddSingleton<PersonStore>();
        }
    }

    public class PeopleGroup : BaseModuleGroupCommand
    {
        public PeopleGroup()
        {
            Caption = "People";
            // The dynamic command uses its own id and the URL people/all/1, but it opens the same
            // PeopleList type as PeopleCommand.
            DynamicModuleCommands.Add(new DynamicModuleCommand("All people", new Guid("a1000000-0000-0000-0000-000000000003"), "people/all/1", typeof(PeopleList)));
        }

        public override void AddModuleCommands()
        {
            AddModuleCommand(new PeopleCommand());
        }
    }

    public class PeopleCommand : BaseModuleCommand
    {
        public PeopleCommand()
        {
            Caption = "People";
            ID = new Guid("a1000000-0000-0000-0000-000000000002");
        }

        public override Type Type => typeof(PeopleList);
        public override string URL => "people/list";
        public override object InitParameter => null;

        public override void RegisterApplicationRoles()
        {
            RegisterApplicationRole("Delete people", PeopleList.DeleteCommandId.ToString());
        }
    }
}
