/*
 * Base for pages that checks login, publishes a command list to its parent and keeps a form state
 * that handlers can veto. OnInitialized sets PageTitle from GetPageTitle, calls AddCommands, sends
 * Commands through CommandsChanged, then calls RegisterCommands. OnInitializedAsync then sends the
 * user to the login page when NeedLogin is set and the token manager has no user name. Command
 * objects subscribe to FormStateChanged, so setting FormState drives their enabled state. The
 * dialog helpers need a cascaded DialogFactory, and the overlay helpers use a shared global
 * loader.
 */
using Framework.Presentation.PWAComponents.Command;
using FrameworkPresentation.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Components
{
    public class BaseComponent : ComponentBase
    {
        [Inject]
        public IJSRuntime JS { get; set; }

        [Parameter]
        public bool NeedLogin { get; set; } = true;

        [Parameter]
        public EventCallback<ComponentEvent> OnCommand { get; set; }

        [Inject]
        public ITokenManager _TokenManager { get; set; }

        [Inject]
        public NavigationManager _NavigationManager { get; set; }

        [CascadingParameter]
        public DialogFactory Dialogs { get; set; }

        public event EventHandler FormStateChanged;

        public event EventHandler<FormStateChangingEventArgs> FormStateChanging;

        private FormState formState;
        /// <summary>
        /// Runs on code assignment and each time the parent passes the parameter, with no equality
        /// check. FormStateChanging gets the old and new values, and if Cancel ends up true the old
        /// state stays and FormStateChanged is skipped, e.g. a cancelled change from Show to Insert
        /// keeps Show.
        /// </summary>
        [Parameter]
        public FormState FormState
        {
            get
            {
                return formState;
            }
            set
            {
                bool DontCommit = false;
                // All subscribers share one args object, so the last handler to write Cancel
                // decides.
                if (this.FormStateChanging != null)
                {

                    FormStateChangingEventArgs args = new FormStateChangingEventArgs();
                    args.OldFormState = this.formState;
                    args.NewFormState = value;
                    this.FormStateChanging(this, args);
                    if (args.Cancel)
                    {
                        DontCommit = true;
                    }
                }
                if (!DontCommit)
                {
                    formState = value;
                    if (this.FormStateChanged != null)
                    {
                        this.FormStateChanged(this, new FormStateChangedEventArgs());
                    }
                }
            }

        }

        public virtual void AddCommands()
        {
        }
        public virtual void RegisterCommands()
        {

        }

        public void RegisterCommand(BaseCommand command, Guid uniqueId)
        {
            if (command != null)
                command.ID = uniqueId;

        }


        /// <summary>
        /// The string must be in Guid format or the Guid constructor throws; a null command is
        /// ignored, as in the Guid overload.
        /// </summary>
        public void RegisterCommand(BaseCommand command, string uniqueId)
        {
            if (command != null)
                command.ID = new Guid(uniqueId);

        }

        private List<BaseFormCommand> commands = new List<BaseFormCommand>();
        [Parameter]
        public List<BaseFormCommand> Commands
        {

            get { return commands; }
            set
            {
                // Only a new list notifies the parent, so a parent that binds Commands and passes
                // the same list back does not start another round; the task is not awaited.
                if (commands != value)
                {
                    commands = value;
                    CommandsChanged.InvokeAsync(commands);
                }
            }
        }

        [Parameter]
        public List<object> CurrentSelectedKeys { get; set; }
        [Parameter]
        public EventCallback<List<BaseFormCommand>> CommandsChanged { get; set; }

        private string pageTitle;
        /// <summary>
        /// Notifies only on change; the field starts null, so even the default empty title raises
        /// PageTitleChanged once.
        /// </summary>
        [Parameter]
        public string PageTitle { get { return pageTitle; } set 
        {
            if (pageTitle != value)
            {
                pageTitle = value;
                this.PageTitleChanged.InvokeAsync(value);
            }
        } }

        [Parameter]
        public EventCallback<string> PageTitleChanged { get; set; }
        public virtual string GetPageTitle() { return ""; }
        /// <summary>
        /// Both overlay helpers pass the same message to the shared loader and differ only in the
        /// flag.
        /// </summary>
        public void ShowOverlay()
        {
            FrameworkPresentation.Shared.Global.LoaderManager.ShowLoader("چند لحظه منتظر بمانید...", true);
        }
        public void CloseOverlay()
        {
            FrameworkPresentation.Shared.Global.LoaderManager.ShowLoader("چند لحظه منتظر بمانید...", false);

        }
        /// <summary>
        /// Resends the list even when it is the same instance, which the Commands setter would
        /// skip.
        /// </summary>
        public void ReBindCommands()
        {
            this.CommandsChanged.InvokeAsync(Commands);
        }

        protected override void OnInitialized()
        {
            this.PageTitle = this.GetPageTitle();
            AddCommands();
            // Needed because AddCommands fills the existing list in place, which never runs the
            // Commands setter.
            CommandsChanged.InvokeAsync(Commands);
            RegisterCommands();
            base.OnInitialized();
        }

        protected override async Task OnInitializedAsync()
        {
            // Blazor runs this after OnInitialized, so the title and commands are already set
            // before any redirect; the current address goes URL-encoded into returnurl.
            if (NeedLogin && string.IsNullOrEmpty(_TokenManager.UserName))
            {
                _NavigationManager.NavigateTo("/login?returnurl=" + System.Net.WebUtility.UrlEncode(_NavigationManager.Uri), false, false);
                return;
            }
        }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JS.InvokeVoidAsync("initRecording");
            }
        }

        public async Task ShowAlert(string message, string title)
        {
            await Dialogs.AlertAsync(message, title);
        }
        public async Task<bool> ShowConfirm(string message, string title)
        {
            var result = await Dialogs.ConfirmAsync(message, title);
            if (result == true)
            {
                return true;
            }
            return false;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h3>BaseComponent</h3>");
        }
    }
}
