// Stand-in for Telerik UI for Blazor: a media query reported from the browser's matchMedia.
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Telerik.Blazor.Components
{
    public class TelerikMediaQuery : ComponentBase, IDisposable
    {
        private DotNetObjectReference<TelerikMediaQuery> reference;

        [Inject]
        public IJSRuntime JS { get; set; }

        [Parameter]
        public string Media { get; set; }

        [Parameter]
        public EventCallback<bool> OnChange { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                reference = DotNetObjectReference.Create(this);
                var matches = await JS.InvokeAsync<bool>("TelerikBlazorStub.watchMedia", reference, Media);
                await OnChange.InvokeAsync(matches);
            }
        }

        [JSInvokable]
        public Task Changed(bool matches)
        {
            return OnChange.InvokeAsync(matches);
        }

        public void Dispose()
        {
            reference?.Dispose();
        }
    }
}
