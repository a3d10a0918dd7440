/*
 * Save-and-new button whose enabled state follows the parent form's state, the inverse of the edit
 * button. The constructor subscribes to FormStateChanged, so each committed change reruns
 * SetFormState, and Dispose removes the handler.
 */
using Framework.Presentation.PWAComponents.Components;
using FrameworkPresentation.Shared;
using System;
using Telerik.SvgIcons;

namespace Framework.Presentation.PWAComponents.DefaultCommands
{
    public class BaseSaveAndNewCommand : Command.BaseFormCommand
    {
        public BaseSaveAndNewCommand(BaseComponent parentComponent) : base(parentComponent)
        {
            this.Caption = "ذخیره و ایجاد";
            this.Icon = SvgIcon.Save;
            this.ParentComponent.FormStateChanged += new EventHandler(ParentForm_FormStateChanged);
        }
        private void ParentForm_FormStateChanged(object sender, EventArgs e)
        {
            SetFormState();
        }
        private void SetFormState()
        {
            // Enabled only in Insert or Update; e.g. a change from Update to Show disables it.
            if (this.ParentComponent.FormState == FormState.Insert || this.ParentComponent.FormState == FormState.Update)
            {
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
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
