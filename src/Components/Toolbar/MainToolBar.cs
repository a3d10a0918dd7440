/*
 * A component whose toolbar buttons are added at run time. Each AddDynamicButton call appends a
 * fragment that renders a DynamicButton for one command and then asks for a re-render.
 * BuildRenderTree puts the fragments inside one TelerikToolBar, in the order they were added.
 */
using Framework.Presentation.PWAComponents.Command;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Components.Toolbar
{
    /// <summary>
    /// A Telerik toolbar that shows one DynamicButton per command added to it.
    /// </summary>
    public class MainToolBar : ComponentBase
    {
        public List<RenderFragment> DynamicButtons { get; set; } = new List<RenderFragment>();

        public void AddDynamicButton(BaseFormCommand command)
        {
            DynamicButtons.Add(__builder =>
            {
                __builder.OpenComponent<DynamicButton>(0);
                __builder.AddComponentParameter(1, "Command", command);
                __builder.CloseComponent();
            });
            // StateHasChanged must run on the renderer's dispatcher, so calls made outside an
            // event handler need InvokeAsync, as the toolbar test does.
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<TelerikToolBar>(0);
            __builder.AddComponentParameter(1, "Class", "toolbar");
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)((__builder2) => {
                foreach (var button in DynamicButtons)
                {
                    __builder2.AddContent(3, button);
                }
            }
            ));
            __builder.CloseComponent();
        }
    }
}
