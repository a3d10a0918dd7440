// Stand-in for Telerik UI for Blazor: a window over a modal overlay, and its close action.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Resizable, Draggable and WidthChanged are taken but not acted on: the stand-in's window
    /// neither moves nor resizes.
    /// </summary>
    public class TelerikWindow : ComponentBase
    {
        [Parameter] public string Class { get; set; }
        [Parameter] public string MaxWidth { get; set; }
        [Parameter] public string MaxHeight { get; set; }
        [Parameter] public string MinWidth { get; set; }
        [Parameter] public bool Centered { get; set; }
        [Parameter] public bool Resizable { get; set; }
        [Parameter] public bool Draggable { get; set; }
        [Parameter] public bool Modal { get; set; }
        [Parameter] public bool CloseOnOverlayClick { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public EventCallback<string> WidthChanged { get; set; }
        [Parameter] public bool Visible { get; set; }
        [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
        [Parameter] public RenderFragment WindowTitle { get; set; }
        [Parameter] public RenderFragment WindowActions { get; set; }
        [Parameter] public RenderFragment WindowContent { get; set; }
        [Parameter] public RenderFragment WindowFooter { get; set; }

        public Task Close()
        {
            Visible = false;
            StateHasChanged();
            return VisibleChanged.InvokeAsync(false);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!Visible)
            {
                return;
            }
            if (Modal)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "k-overlay");
                builder.AddAttribute(2, "style", "position:fixed;inset:0;background:rgba(0,0,0,.4);z-index:1000");
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, () => CloseOnOverlayClick ? Close() : Task.CompletedTask));
                builder.CloseElement();
            }
            // Without Centered this stub pins the window near the top-left corner; it takes none
            // of the Top and Left parameters that Telerik's window uses for placement.
            var place = Centered ? "left:50%;top:50%;transform:translate(-50%,-50%)" : "left:1%;top:1%";
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "k-window " + Class);
            builder.AddAttribute(6, "style", $"position:fixed;{place};z-index:1001;background:#fff;overflow:auto;padding:8px;width:{Width};max-width:{MaxWidth};max-height:{MaxHeight};min-width:{MinWidth}");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "k-window-titlebar");
            builder.AddAttribute(9, "style", "display:flex;justify-content:space-between");
            builder.AddContent(10, WindowTitle);
            builder.OpenComponent<CascadingValue<TelerikWindow>>(11);
            builder.AddComponentParameter(12, "Value", this);
            builder.AddComponentParameter(13, "IsFixed", true);
            builder.AddComponentParameter(14, "ChildContent", WindowActions);
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "k-window-content");
            builder.AddContent(17, WindowContent);
            builder.CloseElement();
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "k-window-footer");
            builder.AddContent(20, WindowFooter);
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// A title-bar button; the stand-in knows only the action named Close.
    /// </summary>
    public class WindowAction : ComponentBase
    {
        [CascadingParameter]
        public TelerikWindow Window { get; set; }

        [Parameter]
        public string Name { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Name == "Close")
            {
                builder.OpenElement(0, "button");
                builder.AddAttribute(1, "type", "button");
                builder.AddAttribute(2, "class", "k-window-action");
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, Window.Close));
                builder.AddContent(4, "✕");
                builder.CloseElement();
            }
        }
    }
}
