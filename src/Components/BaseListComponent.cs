/*
 * A component built on BaseComponent that renders only one fixed placeholder div as its whole
 * output.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Framework.Presentation.PWAComponents.Components
{
    public class BaseListComponent: BaseComponent
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<div>kjkjkjkjk</div>");
        }
    }
}
