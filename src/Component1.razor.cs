/*
 * Renders one fixed piece of markup, a styled div naming this library, as a single markup frame at
 * sequence 0; it has no parameters or state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Framework.Presentation.PWAComponents
{
    public class Component1 : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div class=\"my-component\" b-wsq7id4rsq>\r\n    This component is defined in the <strong b-wsq7id4rsq>Framework.Presentation.PWAComponents</strong> library.\r\n</div>");
        }
    }
}
