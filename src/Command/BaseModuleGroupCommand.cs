/*
 * Groups module commands under one command. The constructor calls the abstract AddModuleCommands.
 * Its implementations add each module through AddModuleCommand, which links the module as a child
 * role by ParentID and stores it in a private list exposed as ModuleCommands. The group ID is
 * normally still empty during that call, so the links depend on BaseCommand.ID re-parenting
 * children once ID is set.
 */
using FrameworkPresentation.Shared.Global; using Framework.Presentation.PWA.Shared.Interface; using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;


using Framework.Presentation.PWA.Shared.Roles;

namespace Framework.Presentation.PWAComponents.Command
{
    public abstract class BaseModuleGroupCommand : BaseCommand, IBaseModuleGroupCommand
    {


     
        /// <summary>
        /// Field initializers run before this body, so the module list already exists when
        /// AddModuleCommands runs. The derived constructor body has not run yet.
        /// </summary>
        public BaseModuleGroupCommand() : base ()
        {

            AddModuleCommands();
            
        }

     
        public abstract void AddModuleCommands();



        /// <summary>
        /// Hides the base event. Setters inherited from BaseCommand raise the base event, and only
        /// the OnPropertyChanged below raises this one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        private readonly List<IBaseModuleCommand> moduleCommands = new List<IBaseModuleCommand>();

        public IEnumerable<IBaseModuleCommand> ModuleCommands
        {
            get
            {
                // Yields lazily over the live list, so adding modules while enumerating throws
                // InvalidOperationException.
                foreach (var moduleCommand in moduleCommands)
                {
                    yield return moduleCommand;
                }
            }
        }



        public void AddModuleCommand(IBaseModuleCommand  moduleCommand)
        {
            // moduleCommand must implement IBaseApplicationRole, or the next line fails on null.
            IBaseApplicationRole baseApplicationRole = moduleCommand as IBaseApplicationRole;
            // The parent link takes the group ID at call time; if called from the constructor, ID
            // is still empty and the link follows ID once it is set.
            baseApplicationRole.ParentID = ID;
            ChildRoles.Add(baseApplicationRole);

            moduleCommands.Add(moduleCommand);
            
        }


        public virtual void AddModuleCommands(List<BaseModuleCommand> moduleCommands)
        {
      
            foreach (var moduleCommand in moduleCommands)
            {
                IBaseApplicationRole baseApplicationRole = moduleCommand;
                baseApplicationRole.ParentID = ID;
                ChildRoles.Add(baseApplicationRole);

                this.moduleCommands.Add(moduleCommand);
            }
            
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }

        }

        public List<IBaseModuleCommand> DynamicModuleCommands { get; set; } = new List<IBaseModuleCommand>();

       

        public virtual  Task<List<IBaseModuleCommand>>  GetDynamicModuelCommands()
        {
           
            return null;
        }
    }


    
}
