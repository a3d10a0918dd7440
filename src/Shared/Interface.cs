/*
 * Interfaces for the command tree: a module exposes its groups, a group exposes its fixed and
 * dynamic module commands, and each module command carries a URL.
 */
namespace Framework.Presentation.PWA.Shared.Interface
{
    public interface IBaseCommand
    {
    }

    public interface IBaseFormCommand : IBaseCommand
    {
    }

    public interface IBaseApplicationRole
    {
        Guid ParentID { get; set; }
    }

    public interface IBaseModuleCommand : IBaseCommand
    {
        string URL { get; }
    }

    public interface IBaseModuleGroupCommand : IBaseCommand
    {
        IEnumerable<IBaseModuleCommand> ModuleCommands { get; }
        List<IBaseModuleCommand> DynamicModuleCommands { get; set; }
    }

    public interface IBaseModule
    {
        IEnumerable<IBaseModuleGroupCommand> ModuleGroups { get; }
    }
}
