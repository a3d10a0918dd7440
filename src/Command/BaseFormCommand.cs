/*
 * Adds only the IBaseFormCommand interface and a constructor that requires the owning component,
 * which it passes on to BaseCommand as ParentComponent.
 */
using FrameworkPresentation.Shared.Global; using Framework.Presentation.PWA.Shared.Interface;using Framework.Presentation.PWAComponents.Components;using Framework.Presentation.PWAComponents.Command;using System;using System.Collections.Generic;using System.ComponentModel;using System.Linq;using System.Security.Principal;using System.Text;using System.Threading.Tasks;



namespace Framework.Presentation.PWAComponents.Command
{
    public class BaseFormCommand :BaseCommand, IBaseFormCommand
    {

        public BaseFormCommand(BaseComponent parentComponent) : base(parentComponent)
        {

        }


    


    }
}
