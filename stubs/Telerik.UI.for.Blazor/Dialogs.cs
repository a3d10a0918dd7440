// Stand-in for Telerik UI for Blazor: the root component that cascades a DialogFactory and shows
// its alert and confirm dialogs.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace Telerik.Blazor
{
    public class DialogFactory
    {
        private readonly TelerikRootComponent root;

        internal DialogFactory(TelerikRootComponent root)
        {
            this.root = root;
        }

        /// <summary>
        /// Completes when the user closes the alert.
        /// </summary>
        public Task AlertAsync(string message, string title)
        {
            return root.Open(message, title, false);
        }

        /// <summary>
        /// True for OK, false for Cancel.
        /// </summary>
        public Task<bool> ConfirmAsync(string message, string title)
        {
            return root.Open(message, title, true);
        }
    }
}

namespace Telerik.Blazor.Components
{
    public class TelerikRootComponent : ComponentBase
    {
        private sealed class Dialog
        {
            public string Message;
            public string Title;
            public bool IsConfirm;
            public TaskCompletionSource<bool> Answer = new TaskCompletionSource<bool>();
        }

        private readonly List<Dialog> dialogs = new List<Dialog>();
        private readonly DialogFactory factory;

        public TelerikRootComponent()
        {
            factory = new DialogFactory(this);
        }

        /// <summary>
        /// ChildContent is this stub's only parameter; Telerik's root component also takes settings
        /// such as EnableRtl.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        internal Task<bool> Open(string message, string title, bool isConfirm)
        {
            var dialog = new Dialog { Message = message, Title = title, IsConfirm = isConfirm };
            dialogs.Add(dialog);
            _ = InvokeAsync(StateHasChanged);
            return dialog.Answer.Task;
        }

        private void Answer(Dialog dialog, bool answer)
        {
            dialogs.Remove(dialog);
            dialog.Answer.SetResult(answer);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<DialogFactory>>(0);
            builder.AddComponentParameter(1, "Value", factory);
            builder.AddComponentParameter(2, "IsFixed", true);
            builder.AddComponentParameter(3, "ChildContent", ChildContent);
            builder.CloseComponent();
            if (dialogs.Count == 0)
            {
                return;
            }
            var dialog = dialogs[0];
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "k-overlay");
            builder.AddAttribute(6, "style", "position:fixed;inset:0;background:rgba(0,0,0,.4);z-index:2000");
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "k-dialog");
            builder.AddAttribute(9, "style", "position:fixed;left:50%;top:30%;transform:translate(-50%,0);z-index:2001;background:#fff;padding:12px;min-width:300px");
            builder.OpenElement(10, "strong");
            builder.AddContent(11, dialog.Title);
            builder.CloseElement();
            builder.OpenElement(12, "p");
            builder.AddContent(13, dialog.Message);
            builder.CloseElement();
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "type", "button");
            builder.AddAttribute(16, "class", "k-dialog-ok");
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, () => Answer(dialog, true)));
            builder.AddContent(18, "OK");
            builder.CloseElement();
            if (dialog.IsConfirm)
            {
                builder.OpenElement(19, "button");
                builder.AddAttribute(20, "type", "button");
                builder.AddAttribute(21, "class", "k-dialog-cancel");
                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create(this, () => Answer(dialog, false)));
                builder.AddContent(23, "Cancel");
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
