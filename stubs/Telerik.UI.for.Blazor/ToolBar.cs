// Stand-in for Telerik UI for Blazor: a toolbar and its buttons.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.SvgIcons;

namespace Telerik.Blazor.Components
{
    public class TelerikToolBar : ComponentBase
    {
        [Parameter]
        public string Class { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-toolbar " + Class);
            builder.AddAttribute(2, "style", "display:flex;gap:4px;padding:4px;background:#f5f5f5");
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
        }
    }

    public class ToolBarButton : ComponentBase
    {
        [Parameter]
        public EventCallback<MouseEventArgs> OnClick { get; set; }

        [Parameter]
        public bool Enabled { get; set; } = true;

        [Parameter]
        public object Icon { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "k-button");
            builder.AddAttribute(3, "disabled", !Enabled);
            builder.AddAttribute(4, "onclick", OnClick);
            // Where Telerik draws the SVG icon, this stub writes the icon's Glyph text, and an
            // icon that is not an SvgIcon shows nothing.
            if (Icon is SvgIcon icon)
            {
                builder.OpenElement(5, "span");
                builder.AddAttribute(6, "class", "k-svg-icon k-svg-i-" + icon.Name);
                builder.AddContent(7, icon.Glyph + " ");
                builder.CloseElement();
            }
            builder.AddContent(8, ChildContent);
            builder.CloseElement();
        }
    }
}
