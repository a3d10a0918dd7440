/*
 * Tests the page base class and a concrete form by rendering them in a bUnit context. The cases
 * cover a minimal page that registers one command, a parent that two-way binds that page's
 * commands and title, the login redirect, vetoing a form-state change, cascaded dialogs, form
 * loading and the layout width bands. Each test runs in a fresh LibraryTest, so the shared Alerts
 * and Overlay lists start empty and the token manager is the test's own. Every test renders a tree
 * and then reads the markup, the bound values or the lists that the library's static events fill.
 */
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Controls;
using FrameworkPresentation.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Telerik.Blazor.Components;

namespace Framework.Presentation.PWAComponents.Tests
{
    /// <summary>
    /// The smallest concrete page: it has one command captioned Go, registered under GoId, so tests
    /// can see exactly what the base class passes to bound callbacks.
    /// </summary>
    public class Page : BaseComponent
    {
        /// <summary>
        /// The first test expects the registered command's ID to equal this value, so
        /// RegisterCommand applies its string form to the command.
        /// </summary>
        public static readonly Guid GoId = new Guid("d0000000-0000-0000-0000-000000000001");

        public override string GetPageTitle() => "Page";

        public override void AddCommands() => Commands.Add(new BaseFormCommand(this) { Caption = "Go" });

        /// <summary>
        /// Commands[0] exists only after AddCommands has added the Go command, so this relies on
        /// the base class calling AddCommands first.
        /// </summary>
        public override void RegisterCommands() => RegisterCommand(Commands[0], GoId.ToString());
    }

    // A caller that two-way binds the page's commands and title; it stops rendering after ten renders.
    public class BindingParent : ComponentBase
    {
        /// <summary>
        /// Bound both ways: the page receives this list, and CommandsChanged replaces it with the
        /// list the page sends.
        /// </summary>
        public List<BaseFormCommand> Commands = new List<BaseFormCommand>();
        public string Title;
        /// <summary>
        /// Counts BuildRenderTree calls, so a test can tell whether the binding settled or kept
        /// re-rendering up to the cap.
        /// </summary>
        public int Renders;

        protected override bool ShouldRender() => Renders < 10;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            Renders++;
            builder.OpenComponent<Page>(0);
            builder.AddComponentParameter(1, "Commands", Commands);
            // An EventCallback created with this parent as receiver re-renders the parent after it
            // runs, which passes the new value back down to the page; a page that raised the
            // callback on every parameter set would drive renders up to the cap.
            builder.AddComponentParameter(2, "CommandsChanged", EventCallback.Factory.Create<List<BaseFormCommand>>(this, c => Commands = c));
            builder.AddComponentParameter(3, "PageTitle", Title);
            builder.AddComponentParameter(4, "PageTitleChanged", EventCallback.Factory.Create<string>(this, t => Title = t));
            builder.CloseComponent();
        }
    }

    public class ComponentTests : LibraryTest
    {
        [Fact]
        public void PageHandsItsTitleAndRegisteredCommandsToTheParent()
        {
            List<BaseFormCommand> sent = null;
            string title = null;
            // Renders the page on its own, with callbacks that capture what it sends; the asserts
            // show that the title and the single registered command both arrive during the first
            // render.
            var page = Render<Page>(p => p.Add(x => x.CommandsChanged, c => sent = c).Add(x => x.PageTitleChanged, t => title = t));
            Assert.Equal("Page", title);
            Assert.Equal(("Go", Page.GoId), (sent.Single().Caption, sent.Single().ID));
            // Rendering a page is expected to call the JS function initRecording; Loose mode lets
            // that call succeed without any setup.
            JSInterop.VerifyInvoke("initRecording");
            page.Instance.ShowOverlay();
            page.Instance.CloseOverlay();
            // Overlay records the show flag of each loader event in order, so one show followed by
            // one close yields true, then false.
            Assert.Equal(new[] { true, false }, Overlay);

            var parent = Render<BindingParent>().Instance;
            Assert.Equal(("Page", "Go"), (parent.Title, parent.Commands.Single().Caption));
            // Fewer than five renders shows that the two-way binding settles instead of looping to
            // the cap of ten.
            Assert.True(parent.Renders < 5, parent.Renders + " renders");
        }

        [Fact]
        public void NoUserNameRedirectsToLoginUnlessThePageNeedsNone()
        {
            Tokens.UserName = null;
            var navigation = Services.GetRequiredService<NavigationManager>();
            navigation.NavigateTo("/rows/list");
            // With NeedLogin false, a missing user name leaves the current URI untouched.
            Render<Page>(p => p.Add(x => x.NeedLogin, false));
            Assert.Equal("http://localhost/rows/list", navigation.Uri);
            Render<Page>();
            // The redirect goes to the login path, with the full previous URI percent-encoded in
            // returnurl.
            Assert.Equal("http://localhost/login?returnurl=http%3A%2F%2Flocalhost%2Frows%2Flist", navigation.Uri);
        }

        [Fact]
        public void FormStateChangingHandlerCanVetoTheChange()
        {
            var page = new Page();
            var changed = 0;
            page.FormStateChanged += (s, e) => changed++;
            // The changing handler cancels only a move to Show, so the first assignment is vetoed
            // and raises no changed event.
            page.FormStateChanging += (s, e) => e.Cancel = e.NewFormState == FormState.Show;
            page.FormState = FormState.Show;
            Assert.Equal((FormState.None, 0), (page.FormState, changed));
            page.FormState = FormState.Edit;
            // The assertion expects Edit to be stored as FormState.Update, with the changed event
            // raised once.
            Assert.Equal((FormState.Update, 1), (page.FormState, changed));
        }

        [Fact]
        public async Task AlertAndConfirmGoThroughTheCascadedDialogs()
        {
            // The page is rendered inside TelerikRootComponent, which hosts the dialogs that its
            // alert and confirm calls open.
            var root = Render<TelerikRootComponent>(p => p.AddChildContent<Page>());
            var page = root.FindComponent<Page>().Instance;
            // ShowConfirm runs on the renderer's dispatcher and stays pending until a dialog
            // button is clicked, so its task is awaited only after the click.
            var confirm = root.InvokeAsync(() => page.ShowConfirm("Sure?", "Delete"));
            // The dialog text is the title, then the message, then the two button captions, with
            // no separators.
            root.WaitForAssertion(() => Assert.Equal("DeleteSure?OKCancel", root.Find(".k-dialog").TextContent));
            root.Find(".k-dialog-cancel").Click();
            Assert.False(await confirm);
            var alert = root.InvokeAsync(() => page.ShowAlert("Saved", "Done"));
            root.WaitForAssertion(() => root.Find(".k-dialog-ok").Click());
            await alert;
            Assert.Empty(root.FindAll(".k-dialog"));
        }

        [Fact]
        public void EditFormLoadsTheRecordItWasGivenUnderTheOverlay()
        {
            // In Edit state with one current row, the form is expected to load that row and show
            // its name.
            var form = Render<RowForm>(p => p.Add(x => x.FormState, FormState.Edit).Add(x => x.CurrentRows, new List<object> { new Row { Name = "Two" } }));
            Assert.Equal("Two", form.Find(".form").TextContent);
            // Loading sits between exactly one overlay show and one hide.
            Assert.Equal(new[] { true, false }, Overlay);
        }

        [Fact]
        public void NewFormGetsDefaultsAndLoadsNothing()
        {
            // In Insert state the form takes its values from SetDefaultValues; the default markup
            // and the absence of any dialog show that GetData's exception is never raised.
            var root = Render<TelerikRootComponent>(p => p.AddChildContent<RowForm>(f => f
                .Add(x => x.FormState, FormState.Insert).Add(x => x.Failure, new Exception("not loaded"))));
            Assert.Equal("default", root.Find(".form").TextContent);
            Assert.Empty(root.FindAll(".k-dialog"));
        }

        [Theory]
        [InlineData("Service cant connect", "ارتباط شما با سرور قطع شده است")]
        [InlineData("Timeout", "خطایی رخ داده است")]
        public void FailedLoadShowsTheMatchingAlert(string error, string alert)
        {
            // In Show state GetData throws the given exception, and the alert text depends on its
            // message: one text for the connection message and another for the timeout.
            var root = Render<TelerikRootComponent>(p => p.AddChildContent<RowForm>(f => f
                .Add(x => x.FormState, FormState.Show).Add(x => x.Failure, new Exception(error))));
            root.WaitForAssertion(() => Assert.StartsWith(alert, root.Find(".k-dialog p").TextContent));
        }

        [Fact]
        public void FormLayoutColumnsFollowTheMatchingWidthBand()
        {
            var form = new RowForm();
            // Each band callback sets both column counts: very large gives one form column and two
            // sub-group columns, and medium then gives one and one.
            form.VeryLargeMediaQueryChange(true);
            Assert.Equal((1, 2), (form.FormLayoutColumnsCount, form.SubGroupLayoutColumnsCount));
            form.MediumMediaQueryChange(true);
            Assert.Equal((1, 1), (form.FormLayoutColumnsCount, form.SubGroupLayoutColumnsCount));
            form.LargeMediaQueryChange(true);
            // A false report for the small band after the large one leaves the large settings in
            // place.
            form.SmallMediaQueryChange(false);
            Assert.Equal(RowForm.DefaultWindowsSizes.Large, form.WindowSize);
            Assert.Equal(2, form.SubGroupLayoutColumnsCount);
        }

        [Fact]
        public void FixedMarkupComponentsRenderAsWritten()
        {
            // These components render fixed content: the tree view renders nothing, and the grid
            // renders exactly one Telerik grid table.
            Assert.Contains("This component is defined in the <strong", Render<Component1>().Markup);
            Render<BaseListComponent>().MarkupMatches("<div>kjkjkjkjk</div>");
            Render<BaseDetialComponent>().MarkupMatches("<h3>BaseDetialComponent</h3>");
            Render<FenvitorTreeView>().MarkupMatches("");
            Assert.Single(Render<FenvitorGrid<Row>>().FindAll("table.k-grid"));
        }
    }
}
