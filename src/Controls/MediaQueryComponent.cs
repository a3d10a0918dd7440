/*
 * Places four Telerik media queries that split the window width into small, medium, large and very
 * large bands. Each query's match changes are forwarded to the matching callback parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Controls
{
    public class MediaQueryComponent : ComponentBase
    {
        [Parameter]
        public EventCallback<bool> OnSmallMediaQueryChange { get; set; }

        [Parameter]
        public EventCallback<bool> OnMediumMediaQueryChange { get; set; }

        [Parameter]
        public EventCallback<bool> OnLargeMediaQueryChange { get; set; }

        [Parameter]
        public EventCallback<bool> OnVeryLargeMediaQueryChange { get; set; }

        /// <summary>
        /// Sequence numbers step by 3 because each query uses three slots: the component and its
        /// two attributes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            AddMediaQuery(builder, 0, "(max-width: 500px)", OnSmallMediaQueryChange);
            AddMediaQuery(builder, 3, "(min-width: 500px) and (max-width: 768px)", OnMediumMediaQueryChange);
            AddMediaQuery(builder, 6, "(min-width: 769px) and (max-width: 1024px)", OnLargeMediaQueryChange);
            AddMediaQuery(builder, 9, "(min-width: 1025px)", OnVeryLargeMediaQueryChange);
        }

        private void AddMediaQuery(RenderTreeBuilder builder, int sequence, string media, EventCallback<bool> onChange)
        {
            builder.OpenComponent<TelerikMediaQuery>(sequence);
            builder.AddAttribute(sequence + 1, "Media", media);
            // Hands the parent's callback to the query's OnChange with this component as receiver,
            // so each match change reaches it as a bool.
            builder.AddAttribute(sequence + 2, "OnChange", EventCallback.Factory.Create<bool>(this, onChange));
            builder.CloseComponent();
        }
    }
}
