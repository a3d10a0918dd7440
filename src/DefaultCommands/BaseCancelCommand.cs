/*
 * Cancel button whose enabled state follows the parent form's state. The constructor sets the
 * caption and icon and subscribes to FormStateChanged, so each committed state change reruns
 * SetFormState. Enabled is not set until the first such change. Dispose removes the handler.
 */
using Framework.Presentation.PWAComponents.Components;
using FrameworkPresentation.Shared;
using System;
using Telerik.SvgIcons;

namespace Framework.Presentation.PWAComponents.DefaultCommands
{
    public class BaseCancelCommand : Command.BaseFormCommand
    {
        public BaseCancelCommand(BaseComponent parentComponent) : base(parentComponent)
        {
            this.Caption = "انصراف";
            this.ParentComponent.FormStateChanged += new EventHandler(ParentForm_FormStateChanged);
            this.Icon = SvgIcon.Cancel;
        }
        private void ParentForm_FormStateChanged(object sender, EventArgs e)
        {
            SetFormState();
        }
        private void SetFormState()
        {
            // Only a BaseListComponent parent is handled: the button is disabled in Insert or
            // Update and enabled otherwise. For other parents Enabled is left as it is.
            if (this.ParentComponent is BaseListComponent)
            {
                if (this.ParentComponent.FormState == FormState.Insert || this.ParentComponent.FormState == FormState.Update)
                {
                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                }
            }
        }
        public override void CommandExecute()
        {
            base.CommandExecute();
        }

        public override void Dispose()
        {
            this.ParentComponent.FormStateChanged -= new EventHandler(ParentForm_FormStateChanged);
            base.Dispose();
        }
    }
}
