/*
 * Edit button whose enabled state follows the parent form's state. The constructor subscribes to
 * FormStateChanged, so each committed change reruns SetFormState. Dispose removes the handler, so
 * the parent's event no longer references this command.
 */
using Framework.Presentation.PWAComponents.Components;
using FrameworkPresentation.Shared;
using System;
using Telerik.SvgIcons;

namespace Framework.Presentation.PWAComponents.DefaultCommands
{
    public class BaseEditCommand : Command.BaseFormCommand
    {
        public BaseEditCommand(BaseComponent parentComponent) : base(parentComponent)
        {
            this.Caption = "ویرایش";
            this.Icon = SvgIcon.Pencil;
            this.ParentComponent.FormStateChanged += new EventHandler(ParentForm_FormStateChanged);
        }
        private void ParentForm_FormStateChanged(object sender, EventArgs e)
        {
            SetFormState();
        }
        private void SetFormState()
        {
            // Disabled while a record is being inserted or updated, enabled in any other state,
            // such as Show.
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
            this.ParentComponent.FormStateChanged -= new EventHandler(ParentForm_FormStateChanged);
            base.Dispose();
        }
    }
}
