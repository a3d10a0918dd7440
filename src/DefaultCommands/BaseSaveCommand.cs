/*
 * Save button with a caption and a save icon whose enabled state tracks the parent form. It
 * subscribes to FormStateChanged in the constructor and detaches in Dispose. A change vetoed
 * through FormStateChanging raises no event, so Enabled stays as it was.
 */
using Framework.Presentation.PWAComponents.Components;
using FrameworkPresentation.Shared;
using System;
using Telerik.SvgIcons;

namespace Framework.Presentation.PWAComponents.DefaultCommands
{
    /// <summary>
    /// Save button with the same Insert or Update rule as save-and-new.
    /// </summary>
    public class BaseSaveCommand : Command.BaseFormCommand
    {
        public BaseSaveCommand(BaseComponent parentComponent) : base(parentComponent)
        {
            this.Caption = "ذخیره";
            this.Icon = SvgIcon.Save;
            this.ParentComponent.FormStateChanged += new EventHandler(ParentForm_FormStateChanged);
        }
        private void ParentForm_FormStateChanged(object sender, EventArgs e)
        {
            SetFormState();
        }
        private void SetFormState()
        {
            // Example: Show to Insert enables it, and Insert to Show disables it.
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
