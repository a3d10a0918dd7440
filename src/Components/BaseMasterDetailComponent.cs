/*
 * Hosts a master component and its detail form. The master type is chosen at render time from the
 * application's module commands, using the Module and Component parameters. The master reports
 * actions through OnCommand: ListOnCommandCallbacks turns New and Edit into a detail type, a form
 * state and rows, and turns CommandsChanged into buttons on the main toolbar. The detail shows
 * either in a modal Telerik window, whose width follows the media-query size, or inline in place
 * of the master; its own commands go to the popup footer toolbar or to the main toolbar to match.
 * ShowDetail, CurrentFormState and OldListState are shared state, and hiding the detail or
 * switching Component resets them. Toolbar references exist only after a render, so command
 * buttons are added to toolbars captured by an earlier pass.
 */
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components.Toolbar;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FrameworkPresentation.Shared;
using Telerik.Blazor.Components;
using FormState = FrameworkPresentation.Shared.FormState;

namespace Framework.Presentation.PWAComponents.Components
{

    public class BaseMasterDetailComponent : ComponentBase
    {

        /// <summary>
        /// Rendering reads this to decide whether the main toolbar exists at all;
        /// CreateMasterComponent clears it for masters without OnCommand, and CommandsChanged sets
        /// it by whether any commands arrived.
        /// </summary>
        public bool mainToolBarVisible { get; set; } = true;
        /// <summary>
        /// UpdateFormLayout copies these width strings into WindowWidth: Large uses
        /// WindowLargeWidth, while Small and Medium use WindowSmalWidth. The master can replace
        /// them through its Popup width callbacks.
        /// </summary>
        [Parameter]
        public string WindowLargeWidth { get; set; }
        [Parameter]
        public string WindowSmalWidth { get; set; }

        /// <summary>
        /// An empty value, the default, makes the VeryLarge size fall back to WindowLargeWidth.
        /// </summary>
        [Parameter]
        public string WindowVeryLargeWidth { get; set; } = "";

        /// <summary>
        /// Backing field for WindowWidth; it holds 60% until a media-query match runs
        /// UpdateFormLayout, and the popup window also writes back any width it reports.
        /// </summary>
        public string windowWidth = "60%";

        /// <summary>
        /// List state handed back to the master on render when the master declares OldListState;
        /// SaveState and CommandsChanged set it, and hiding the detail clears it.
        /// </summary>
        [Parameter]
        public object OldListState { get; set; }

        /// <summary>
        /// Rows passed to the detail form; Edit fills CurrentRows from its third value, and both
        /// New and Edit fill ParentRows from their fourth.
        /// </summary>
        [Parameter]
        public List<object> CurrentRows { get; set; }

        [Parameter]
        public List<object> ParentRows { get; set; }

        /// <summary>
        /// Set by the detail's ReturnValue command and passed to the master on the next render when
        /// the master declares IdToFind.
        /// </summary>
        [Parameter]
        public long IdToFind { get; set; }

        [Parameter]
        public string PageTitle { get; set; }
        /// <summary>
        /// Shown in the popup window header and filled by the detail's PageTitleChanged callback.
        /// </summary>
        public string DetailPageTitle { get; set; }

        [Parameter]
        public EventCallback<string> PageTitleChanged { get; set; }

        private bool showDetail = false;

        [Parameter]
        public bool ShowDetail
        {
            get => showDetail;
            // Hiding the detail, whether through the window's VisibleChanged binding, CloseDetial
            // or a Component change, also returns the form to None and drops the saved list state,
            // so a later open starts from FormState.None.
            set
            {
                showDetail = value;
                if (!value)
                {
                    CurrentFormState = FormState.None;
                    OldListState = null;
                }
            }
        }
        [Parameter]
        public string WindowWidth { get => windowWidth; set => windowWidth = value; }

        /// <summary>
        /// True shows the detail in a modal window above the master; false swaps the master out for
        /// the detail inline. New and Edit overwrite this flag from their second value.
        /// </summary>
        [Parameter]
        public bool DetialIsPopup { get; set; } = true;


        public enum DefaultWindowsSizes
        {
            Small,
            Medium,
            Large,
            VeryLarge

        }
        private FormState formState = FormState.None;

        [Parameter]
        public MainToolBar mainToolBar { get; set; }

        [Parameter]
        public MainToolBar popupToolBar { get; set; }

        public event EventHandler FormStateChanged;

        public event EventHandler<FormStateChangingEventArgs> FormStateChanging;


        /// <summary>
        /// Passed to both master and detail as FormState; New sets Add, Edit sets Edit, and closing
        /// the detail or switching Component sets None.
        /// </summary>
        [Parameter]
        public FrameworkPresentation.Shared.FormState CurrentFormState { get => formState; set => formState = value; }

        /// <summary>
        /// The last size whose media query reported a match; a false report from another query
        /// leaves it unchanged.
        /// </summary>
        public DefaultWindowsSizes WindowSize { get; set; }

        /// <summary>
        /// Each of the four media-query handlers acts only on a match, storing its size and
        /// recomputing WindowWidth; non-matching notifications are ignored.
        /// </summary>
        public void SmallMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery == true)
            {
                WindowSize = DefaultWindowsSizes.Small;
                UpdateFormLayout();
            }
        }

        /// <summary>
        /// Maps WindowSize to a width string. VeryLarge uses WindowVeryLargeWidth, or
        /// WindowLargeWidth when that is empty; Large uses WindowLargeWidth; Small and Medium both
        /// use WindowSmalWidth. Example: VeryLarge with WindowVeryLargeWidth "" and
        /// WindowLargeWidth "80%" gives "80%".
        /// </summary>
        public void UpdateFormLayout()
        {

            if (WindowSize == DefaultWindowsSizes.VeryLarge)
            {
                WindowWidth = WindowVeryLargeWidth != "" ? WindowVeryLargeWidth : WindowLargeWidth;
                return;

            }

            WindowWidth = (WindowSize == DefaultWindowsSizes.Large) ? WindowLargeWidth : WindowSmalWidth;


        }


        public int FormLayoutColumnsCount
        {
            get;
            set;
        }


        public int SubGroupLayoutColumnsCount
        {
            get;
            set;
        }
        public void MediumMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery == true)
            {
                WindowSize = DefaultWindowsSizes.Medium;
                UpdateFormLayout();
            }
        }

        private RenderFragment CustomRender{ get; set; }


        public void LargeMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery == true)
            {
                WindowSize = DefaultWindowsSizes.Large;
                UpdateFormLayout();
            }
        }

        public void VeryLargeMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery == true)
            {
                WindowSize = DefaultWindowsSizes.VeryLarge;
                UpdateFormLayout();
            }
        }

        public string Title { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The media-query component reports each breakpoint through its own callback, and
            // those callbacks drive WindowSize and the popup width.
            __builder.OpenComponent<Framework.Presentation.PWAComponents.Controls.MediaQueryComponent>(0);
            __builder.AddComponentParameter(1, "OnVeryLargeMediaQueryChange", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<System.Boolean>>(EventCallback.Factory.Create<System.Boolean>(this, this.VeryLargeMediaQueryChange)));
            __builder.AddComponentParameter(2, "OnLargeMediaQueryChange", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<System.Boolean>>(EventCallback.Factory.Create<System.Boolean>(this, this.LargeMediaQueryChange)));
            __builder.AddComponentParameter(3, "OnMediumMediaQueryChange", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<System.Boolean>>(EventCallback.Factory.Create<System.Boolean>(this, this.MediumMediaQueryChange)));
            __builder.AddComponentParameter(4, "OnSmallMediaQueryChange", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<System.Boolean>>(EventCallback.Factory.Create<System.Boolean>(this, this.SmallMediaQueryChange)));
            __builder.CloseComponent();

            // The master fragment further down can change this flag during the same pass; the
            // toolbar has already been emitted by then, so the change shows only on the next
            // render.
            if (mainToolBarVisible == true)
            {
                __builder.OpenComponent<MainToolBar>(5);
                // The captured reference is used by the CommandsChanged handlers; it stays null
                // until after the first render. A toolbar shown again after being hidden takes
                // over the buttons the handlers added to the hidden one.
                __builder.AddComponentReferenceCapture(6, (__value) => {
                    if (mainToolBar != null && mainToolBar != __value)
                        ((MainToolBar)__value).DynamicButtons = mainToolBar.DynamicButtons;
                    mainToolBar = (MainToolBar)__value;

                }

                );
                __builder.CloseComponent();
            }

            __builder.AddMarkupContent(7, "<br>");
            // Equivalent to DetialIsPopup || !ShowDetail: in popup mode the master stays visible
            // under the window, while inline mode hides the master whenever the detail is shown.
            if(DetialIsPopup == true || (DetialIsPopup == false && ShowDetail == false))
            {

                __builder.OpenElement(8, "div");
                __builder.AddAttribute(9, "style", "position:relative;padding-left:15px;padding-right:15px");
                __builder.AddContent(10, RenderMasterComponent());
                __builder.CloseElement();
            }

            if (DetialIsPopup == true)
            {
            // In popup mode the modal window is always in the tree. Its Visible and Width are
            // two-way bound to ShowDetail and WindowWidth, so closing it with the Close action or
            // an overlay click runs the ShowDetail setter and its resets.
            __builder.OpenComponent<TelerikWindow>(11);
            __builder.AddComponentParameter(12, "Class", "FenvitorDetailWindow");
            __builder.AddComponentParameter(13, "MaxWidth", "98%");
            __builder.AddComponentParameter(14, "MaxHeight", "98%");
           
            __builder.AddComponentParameter(15, "Centered", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(16, "Resizable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
            __builder.AddComponentParameter(17, "MinWidth", "60%");
            __builder.AddComponentParameter(18, "Draggable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
            __builder.AddComponentParameter(19, "Modal", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(20, "CloseOnOverlayClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(21, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(WindowWidth));
            __builder.AddComponentParameter(22, "WidthChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<System.String>>(EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => WindowWidth = __value, WindowWidth))));
            __builder.AddComponentParameter(23, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(ShowDetail));
            __builder.AddComponentParameter(24, "VisibleChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<System.Boolean>>(EventCallback.Factory.Create<System.Boolean>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ShowDetail = __value, ShowDetail))));
            __builder.AddAttribute(25, "WindowTitle", (RenderFragment)((__builder2) => {
                __builder2.OpenElement(26, "strong");
                __builder2.AddContent(27, DetailPageTitle);
                __builder2.CloseElement();
            }
            ));
            __builder.AddAttribute(28, "WindowActions", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<WindowAction>(29);
                __builder2.AddComponentParameter(30, "Name", "Close");
                __builder2.CloseComponent();
            }
            ));
            __builder.AddAttribute(31, "WindowContent", (RenderFragment)((__builder2) => {
                __builder2.OpenElement(32, "div");
                __builder2.AddContent(33, RenderDetialComponent());
                __builder2.CloseElement();
            }
            ));
            __builder.AddAttribute(34, "WindowFooter", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<MainToolBar>(35);
                // The footer toolbar is captured into popupToolBar, which OnAfterRender fills with
                // DetialCommands after each render while the popup is shown.
                __builder2.AddComponentReferenceCapture(36, (__value) => {
                    
                    popupToolBar = (MainToolBar)__value;
                }

                );
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();            
            }
            else 
            {
                // Inline mode renders the detail directly in the master's place, and only while
                // ShowDetail is true.
                if (ShowDetail == true)
                {
                    __builder.AddContent(37, RenderDetialComponent());
                }
            }

            __builder.AddMarkupContent(38, "<style>\r\n    .toolbar {\r\n        width: 100%;\r\n    }\r\n</style>");
        }

        private void VisibleChangedHandler(bool currVisible)
        {

        }


        private RenderFragment RenderMasterComponent()
        {


            return CreateMasterComponent();
        }



        /// <summary>
        /// The fragment looks up the master type each time it runs, comparing case-insensitively.
        /// Example: Module "Sales" and Component "Orders" match a module command whose URL is
        /// exactly "sales/orders" or, failing that, a dynamic command whose URL starts with
        /// "sales/orders/", such as "Sales/Orders/7".
        /// </summary>
        private RenderFragment CreateMasterComponent()
        {
            return builder =>
            {
                var dynamicCommand = Framework.Presentation.PWA.Shared.MainApplication.Modules.SelectMany(c => c.ModuleGroups).SelectMany(v => v.DynamicModuleCommands)
                    .Where(t => t.URL.ToLower().StartsWith(this.Module.ToLower() + "/" + Component.ToLower() + "/")).FirstOrDefault();

                var masterCommand = Framework.Presentation.PWA.Shared.MainApplication.Modules
                    .SelectMany(c => c.ModuleGroups.SelectMany(v => v.ModuleCommands))
                    .Where(t => t.URL.ToLower() == this.Module.ToLower() + "/" + Component.ToLower()).FirstOrDefault();

                // An exact module command wins over a dynamic one; when neither is found, the
                // master area stays empty.
                if (masterCommand == null)
                {
                    masterCommand = dynamicCommand;
                }

                if (masterCommand == null)
                {
                    return;
                }



                // Each property of the command typed as Type opens one component of that type, so
                // a command with two such properties renders two masters.
                var type = masterCommand.GetType();
                foreach (var item in type.GetProperties())
                {
                    if (typeof(Type) == item.PropertyType)
                    {
                        var masterType = (Type)(item.GetValue(masterCommand));
                        builder.OpenComponent(0, masterType);

                        // Each parameter below is added only when the master type declares a
                        // property of that name, so a master is never handed a parameter it does
                        // not declare.
                        var masterProperties = masterType.GetProperties();

                        if (masterProperties.Any(c => c.Name == "PageTitleChanged") == true)
                        {
                            // The master's title is kept in PageTitle and passed up to this
                            // component's own parent.
                            builder.AddAttribute(1, "PageTitleChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value =>
                            {
                                this.PageTitle = value;
                                PageTitleChanged.InvokeAsync(this.PageTitle);
                            })));
                        }

                        if (masterProperties.Any(c => c.Name == "FormState") == true)
                        {
                            builder.AddAttribute(1, "FormState", this.CurrentFormState);
                        }
                        // A master without OnCommand cannot send commands, so the main toolbar is
                        // hidden for it.
                        if (masterProperties.Any(c => c.Name == "OnCommand") == true)
                        {
                            builder.AddAttribute(0, "OnCommand", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ComponentEvent>(this, new Action<ComponentEvent>(value =>
                            {
                                this.ListOnCommandCallbacks(value);
                            })));
                        }
                        else
                        {
                            mainToolBarVisible = false;
                        }


                        if (masterProperties.Any(c => c.Name == "IdToFind") == true)
                        {

                            builder.AddAttribute(1, "IdToFind", this.IdToFind);
                        }
                        if (masterProperties.Any(c => c.Name == "OldListState") == true)
                        {

                            builder.AddAttribute(1, "OldListState", this.OldListState);
                        }

 
             

                        // The master can replace each popup width; each change at once recomputes
                        // WindowWidth for the current WindowSize.
                        if (masterProperties.Any(c => c.Name == "PopupLargeWidthChanged") == true)
                        {
                            builder.AddAttribute(1, "PopupLargeWidthChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value =>
                            {
                                this.WindowLargeWidth = value;
                                this.UpdateFormLayout();
                            })));
                        }
                        if (masterProperties.Any(c => c.Name == "PopupSmalWidthChanged") == true)
                        {
                            builder.AddAttribute(1, "PopupSmalWidthChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value =>
                            {
                                             this.WindowSmalWidth = value;
                                             this.UpdateFormLayout();
                            })));
                        }
                        if (masterProperties.Any(c => c.Name == "PopupVeryLargeWidthChanged") == true)
                        {
                            builder.AddAttribute(1, "PopupVeryLargeWidthChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value =>
                            {
                                             this.WindowVeryLargeWidth = value;
                                             this.UpdateFormLayout();
                            })));
                        }
                        
                        builder.CloseComponent();
                    }
                }

            };
        }
        /// <summary>
        /// Component type of the detail form, set from the first value of New and Edit; while it is
        /// null the detail area renders nothing.
        /// </summary>
        public Type DetialType { get; set; }

        private RenderFragment RenderDetialComponent()
        {
            return CreateDetialComponent();
        }

        private RenderFragment CreateDetialComponent()
        {
            return builder =>
            {
                if (DetialType == null)
                {
                    return;
                }
                   builder.OpenComponent(0, DetialType);
                // The detail's commands replace DetialCommands. Inline mode rebuilds the main
                // toolbar's buttons from them at once, while popup mode leaves them for
                // OnAfterRender to load into the footer toolbar.
                builder.AddAttribute(5, "CommandsChanged", EventCallback.Factory.Create<List<BaseFormCommand>>(this, new Action<List<BaseFormCommand>>(value => {
                    DetialCommands.Clear();
                    DetialCommands = value;
                    if (DetialIsPopup == false)
                    {

                        mainToolBar.DynamicButtons.Clear();
                        foreach (var command in DetialCommands)
                        {
                            mainToolBar.AddDynamicButton(command);
                        }
                    }
                })));

                // The detail title feeds the popup window header; inline mode has no window, so it
                // forwards the title to the parent instead.
                builder.AddAttribute(1, "PageTitleChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => {
                    this.DetailPageTitle = value;
                    if (DetialIsPopup == false)
                    {
                        PageTitleChanged.InvokeAsync(value);
                    }
                })));

                builder.AddAttribute(0, "OnCommand", EventCallback.Factory.Create<ComponentEvent>(this, new Action<ComponentEvent>(value =>
                {
                    detialOnCommandCallback(value);
                })));

                // The detail receives the form state and rows that New or Edit stored before
                // turning ShowDetail on.
                builder.AddAttribute(1, "FormState", this.CurrentFormState);

                builder.AddAttribute(1, "CurrentRows", this.CurrentRows);

                builder.AddAttribute(1, "ParentRows", this.ParentRows);

                builder.CloseComponent();

            };
        }
        private List<BaseFormCommand> mainCommands = new List<BaseFormCommand>();

        private List<BaseFormCommand> detialCommands = new List<BaseFormCommand>();
        /// <summary>
        /// Commands from the master's CommandsChanged event, shown as buttons on the main toolbar.
        /// </summary>
        public List<BaseFormCommand> MainCommands { get => mainCommands; set => mainCommands = value; }

        /// <summary>
        /// Commands from the detail form; their buttons go to the footer toolbar in popup mode or
        /// to the main toolbar inline.
        /// </summary>
        public List<BaseFormCommand> DetialCommands { get => detialCommands; set => detialCommands = value; }
        [Parameter]
        public string Module { get; set; }

        private string _Component;

        [Parameter]
        public string Component
        {
            // Only a different value resets the form and hides the detail, which also drops
            // OldListState. Assigning the same name again, as happens on each parent render, keeps
            // the current state.
            get => _Component; set
            {
                if (value != _Component)
                {
                    CurrentFormState = FormState.None;
                    ShowDetail = false;
                }
                _Component = value;
            }
        }
        [Parameter]
        public string Page { get; set; }


        private bool IsUserLoggedIn = false;

        /// <summary>
        /// Reads each command's Values by position; command names other than New, Edit, SaveState
        /// and CommandsChanged have no effect.
        /// </summary>
        private void ListOnCommandCallbacks(ComponentEvent value)
        {
            // New expects at least four values: the detail type, the popup flag, a slot that is
            // overwritten with true so the sender can read the new visibility, and the parent
            // rows.
            if (value.CommandName == "New")
            {
                DetialType = (Type)value.Values[0];
                DetialIsPopup = (bool)value.Values[1];
                CurrentFormState = FormState.Add;
                ShowDetail = true;
                value.Values[2] = ShowDetail;
                ParentRows = (List<object>)value.Values[3];
                return;
            }

            // Edit uses the same layout, except that the third value carries the rows to edit.
            if (value.CommandName == "Edit")
            {
                DetialType = (Type)value.Values[0];
                DetialIsPopup = (bool)value.Values[1];
                CurrentFormState = FormState.Edit;
                ShowDetail = true;
                CurrentRows = (List<object>)value.Values[2];
                ParentRows = (List<object>)value.Values[3];
                return;
            }

            // Values[0] must be a ListState or the cast throws; it is passed back to the master on
            // later renders.
            if (value.CommandName == "SaveState")
            {
                OldListState = (ListState)value.Values[0];
                return;
            }
            // Values[0] holds the list state and Values[1] a List<object> of BaseFormCommand
            // items; any other item type makes the Cast throw.
            if (value.CommandName == "CommandsChanged")
            {
                var collCommand = ((List<object>)value.Values[1]).Cast<BaseFormCommand>().ToList();
                OldListState = (ListState)value.Values[0];
                MainCommands.Clear();
                MainCommands = collCommand;
                // A fresh button list drops the old buttons; with zero commands, the toolbar is
                // hidden on the next render.
                mainToolBar.DynamicButtons = new List<Microsoft.AspNetCore.Components.RenderFragment>();
                if (MainCommands.Count == 0)
                {
                    mainToolBarVisible = false;

                }
                else
                {
                    mainToolBarVisible = true;
                }
                // StateHasChanged only queues a render, so the buttons below are added to the
                // toolbar captured by an earlier render.
                StateHasChanged();

                foreach (var command in MainCommands)
                {
                    mainToolBar.AddDynamicButton(command);
                }
            }

        }
        /// <summary>
        /// CloseDetial hides the detail and resets the form. ReturnValue stores Values[0] as
        /// IdToFind for the master; it must be a boxed long, since unboxing to long fails for any
        /// other numeric type.
        /// </summary>
        private void detialOnCommandCallback(ComponentEvent value)
        {
            if (value.CommandName == "CloseDetial")
            {
                CurrentFormState = FormState.None;
                ShowDetail = false;
            }

            if (value.CommandName == "ReturnValue")
            {
                IdToFind = (long)value.Values[0];
            }
        }
        /// <summary>
        /// After each render with a visible popup, the footer toolbar's buttons are rebuilt from
        /// DetialCommands. This happens here because popupToolBar is only captured once the window
        /// content has rendered.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {



            if (popupToolBar != null && DetialIsPopup == true && ShowDetail == true)
            {
                popupToolBar.DynamicButtons = new List<Microsoft.AspNetCore.Components.RenderFragment>();
                foreach (var command in DetialCommands)
                {
                    popupToolBar.AddDynamicButton(command);
                }
            }
            base.OnAfterRender(firstRender);
        }

    }
}
