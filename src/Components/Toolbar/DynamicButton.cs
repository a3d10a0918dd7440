/*
 * Renders one BaseFormCommand as a Telerik toolbar button. The button's enabled state, icon and
 * caption are read from the command on each render, and a click hands the command to
 * ExecuteIfCanExecute.
 */
using Framework.Presentation.PWAComponents.Command;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Components.Toolbar
{
    public class DynamicButton : ComponentBase
    {
        /// <summary>
        /// Must be set before the first render, because every render reads its Enabled, Icon and
        /// Caption.
        /// </summary>
        [Parameter]
        public BaseFormCommand Command { get; set; }

        public void OnClick()
        {
            Command.ExecuteIfCanExecute();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<ToolBarButton>(0);
            __builder.AddComponentParameter(1, "onclick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, this.OnClick)));
            // Enabled is read only when this button renders, so a change on the command shows
            // after the next rerender.
            __builder.AddComponentParameter(2, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(this.Command.Enabled));
            __builder.AddComponentParameter(3, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>(this.Command.Icon));
            __builder.AddAttribute(4, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.AddContent(5, this.Command.Caption);
            }
            ));
            __builder.CloseComponent();
        }
    }
}
