/*
 * A Blazor component that renders only a fixed level-three heading containing the class's own
 * name.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Framework.Presentation.PWAComponents.Components;

public class BaseDetialComponent: ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<h3>BaseDetialComponent</h3>");
    }
}
