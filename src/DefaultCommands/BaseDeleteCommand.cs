/*
 * Delete button with a caption and an X icon. It subscribes to the parent's FormStateChanged in
 * the constructor and unsubscribes in Dispose, but its state handler changes nothing, so Enabled
 * keeps whatever value it was given; execution is the base command's.
 */
using Framework.Presentation.PWAComponents.Components;
using System;
using Telerik.SvgIcons;

namespace Framework.Presentation.PWAComponents.DefaultCommands
{
    public class BaseDeleteCommand : Command.BaseFormCommand
    {
        public BaseDeleteCommand(BaseComponent parentComponent) : base(parentComponent)
        {
            this.Caption = "حذف";
            this.Icon = SvgIcon.X;
            this.ParentComponent.FormStateChanged += new EventHandler(ParentForm_FormStateChanged);
        }
        private void ParentForm_FormStateChanged(object sender, EventArgs e)
        {
            SetFormState();
        }
        private void SetFormState()
        {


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
