/*
 * New button with a caption and a plus icon. It does not subscribe to the parent's
 * FormStateChanged, so form-state changes leave its Enabled value as it is; execution and disposal
 * go straight to the base command.
 */
using Framework.Presentation.PWAComponents.Components;
using FrameworkPresentation.Shared;
using System;
using Telerik.SvgIcons;

namespace Framework.Presentation.PWAComponents.DefaultCommands
{
    public class BaseNewCommand : Command.BaseFormCommand
    {
        public BaseNewCommand(BaseComponent parentComponent) : base(parentComponent)
        {
            this.Caption = "جدید";
            this.Icon = SvgIcon.Plus;
        }
        private void ParentForm_FormStateChanged(object sender, EventArgs e)
        {

        }
        private void SetFormState()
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
        public override void CommandExecute()
        {
            base.CommandExecute();
        }

        public override void Dispose()
        {

            base.Dispose();
        }
    }
}
