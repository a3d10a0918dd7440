using FrameworkPresentation.Shared.Global; using Framework.Presentation.PWA.Shared.Interface;using System;using System.Collections.Generic;using System.ComponentModel;using System.Linq;using System.Security.Principal;using System.Text;using System.Threading.Tasks;

using Framework.Presentation.PWA.Shared.Roles;

namespace Framework.Presentation.PWAComponents.Command
{
    public abstract class BaseModuleCommand : BaseCommand, IBaseModuleCommand
    {


        public abstract Type Type { get; }




        public abstract string URL { get; }



        public abstract object InitParameter { get; }

        /// <summary>
        /// RegisterApplicationRoles runs from the base constructor before a derived constructor
        /// body, so derived fields and ID are not yet set there; the roles' parent link follows ID
        /// once it is set.
        /// </summary>
        public BaseModuleCommand()
        {
            RegisterApplicationRoles();
        }
        public abstract void RegisterApplicationRoles();

      

        public virtual bool IsFavorite { get; set; }

        public override void CommandExecute()
        {
        }

        public void RegisterApplicationRole(Type roles)
        {
        }

        /// <summary>
        /// uniqueId must be a valid Guid string or the Guid constructor throws; the new role's
        /// parent is this command's ID at call time, and follows it when ID changes.
        /// </summary>
        public void RegisterApplicationRole(string caption, string uniqueId)
        {
            BaseApplicationRole baseRole = new BaseApplicationRole(caption ,new Guid (uniqueId) );
            baseRole.ParentID = ID;
            ChildRoles.Add(baseRole);
          
        }
        

        /// <summary>
        /// Copies the command's current caption and ID; later changes to that command do not reach
        /// the role.
        /// </summary>
        public void RegisterApplicationRole(BaseCommand  command)
        {
            BaseApplicationRole baseRole = new BaseApplicationRole(command.Caption, command.ID );
            baseRole.ParentID = ID;
            ChildRoles.Add(baseRole);

        }






    }


    public class DynamicModuleCommand : BaseModuleCommand
    {
        public DynamicModuleCommand()
        {

        }


        /// <summary>
        /// This constructor sets ID after the base constructor, so role registration sees an empty
        /// ID; the registered roles then follow the ID set here.
        /// </summary>
        public DynamicModuleCommand(string caption , Guid  id, string url , Type type)
        {
            this.Caption = caption;
            this.ID = id;
            _url = url;
            _Type = type;
        }
        private string _url = "";
        public override  string URL
        {
            get
            {
                return _url;
            }
        }
        public override object InitParameter
        {
            get
            {
                
                return null ;

            }
        }

        /// <summary>
        /// Always reports true; the setter still stores the value in the base property.
        /// </summary>
        public override bool IsFavorite
        {
            get { return true; }
            set
            {
                base.IsFavorite = value;
            }
        }

        Type _Type;
        public override Type Type
        {
            get
            {
                return _Type;
            }
        }

        public override void RegisterApplicationRoles()
        {
           
        }
    }
}
