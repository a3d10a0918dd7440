/*
 * Defines the application-side pieces the tests run against. A token manager lets tests control
 * the user name, refused permissions and domain-change event. A row list returns three fixed rows
 * and logs each read, with variants that open the form in place or hide list commands, and a row
 * form loads, takes defaults or fails on demand. A module exposes the list under a fixed URL and
 * dynamic URLs through its group and command. LibraryTest ties these together: it registers the
 * module and hooks the library's static alert and loader events once, and gives each test a fresh
 * Tokens. Test parallelization is off because that shared state is static.
 */
using Bunit;
using Framework.Common;
using Framework.Presentation.PWA.Shared;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Controls;
using Framework.Presentation.PWAComponents.DefaultCommands;
using Framework.Presentation.PWAComponents.Module.Base;
using FrameworkPresentation.Shared;
using FrameworkPresentation.Shared.Global;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Telerik.Blazor.Components;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Framework.Presentation.PWAComponents.Tests
{
    // A caller's token manager, list screen, form and module, written as an app writes them.
    public class Tokens : ITokenManager
    {
        /// <summary>
        /// Non-null by default so pages do not redirect to login; a test sets it to null to force
        /// the redirect.
        /// </summary>
        public string UserName { get; set; } = "user";
        /// <summary>
        /// Permission is denied exactly for the IDs in this set; the set starts empty, so every
        /// check passes unless a test adds to it.
        /// </summary>
        public HashSet<Guid> Refused { get; } = new HashSet<Guid>();
        public event EventHandler ApplicationOrDomainChanged;
        public bool HavePermission(Guid id) => !Refused.Contains(id);
        /// <summary>
        /// Lets tests raise ApplicationOrDomainChanged, which the list answers with a new read.
        /// </summary>
        public void ChangeDomain() => ApplicationOrDomainChanged?.Invoke(this, EventArgs.Empty);
    }

    public class Row
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public class RowList : BaseListComponent<Row>
    {
        /// <summary>
        /// One entry per GetData call, in call order, which tests compare as plain strings.
        /// </summary>
        public List<string> Reads { get; } = new List<string>();

        public RowList()
        {
            // Only the very large popup width is set here; the host test reads it back as the
            // window width in that band.
            PopupVeryLargeWidth = "70%";
        }
        public override Type DetailComponentType => typeof(RowForm);
        /// <summary>
        /// The host opens RowForm in a window rather than in place of the list.
        /// </summary>
        public override bool DetialIsPopup => true;
        public override string GetPageTitle() => "Rows";

        public override Task<ServiceResult<List<Row>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
            Reads.Add($"{searchTerm}|{pageNumber}|{pageSize}|{sortBy}|{isAssendinng}");
            // Always the same three rows with TotalCount three, whatever the paging, sort or
            // search term.
            var rows = Enumerable.Range(1, 3).Select(i => new Row { Id = i, Name = "Row " + i }).ToList();
            return Task.FromResult(new ServiceResult<List<Row>> { Data = rows, TotalCount = 3 });
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FenvitorGrid<Row>>(0);
            // The grid's read request goes to the base class's ReadItems, which turns it into a
            // GetData call.
            builder.AddComponentParameter(1, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddComponentParameter(2, "PageSize", PageSize);
            builder.AddComponentParameter(3, "SelectedItems", GridSelectedItems);
            // Selection flows both ways, so the base class sees the clicked rows through
            // GridSelectedItems.
            builder.AddComponentParameter(4, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<Row>>(this, rows => GridSelectedItems = rows));
            builder.AddComponentParameter(5, "OnRowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClickHandler));
            builder.AddComponentParameter(6, "GridColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridColumn>(7);
                columns.AddComponentParameter(8, "Field", "Name");
                columns.CloseComponent();
            }));
            // Stores the rendered grid in MainGridRef so the base class can reach it.
            builder.AddComponentReferenceCapture(9, grid => MainGridRef = (TelerikGrid<Row>)grid);
            builder.CloseComponent();
        }
    }

    public class InPlaceRowList : RowList
    {
        public override bool DetialIsPopup => false;
    }

    public class PlainRowList : RowList
    {
        /// <summary>
        /// Turns off the list's own commands, so the host shows no toolbar until commands are
        /// added.
        /// </summary>
        public override bool EnableListCommands => false;
    }

    public class RowForm : BaseDetialComponent<Row, Row>
    {
        [Parameter]
        public Exception Failure { get; set; }

        public override string GetPageTitle() => "Row form";

        public override void AddCommands()
        {
            var save = new BaseSaveCommand(this);
            save.Excute += async (sender, e) =>
            {
                // Order matters: ReturnValue hands the id 7 to the host before CloseDetial closes
                // the form.
                await OnCommand.InvokeAsync(new ComponentEvent { CommandName = "ReturnValue", Values = new List<object> { 7L } });
                await OnCommand.InvokeAsync(new ComponentEvent { CommandName = "CloseDetial" });
            };
            Commands.Add(save);
        }

        public override async Task GetData(List<object> rows, CancellationToken cancellationToken)
        {
            if (Failure != null)
            {
                throw Failure;
            }
            // The form shows the first of the rows it was given.
            CurrentEntity = (Row)rows[0];
        }

        public override void SetDefaultValues()
        {
            CurrentEntity = new Row { Name = "default" };
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The name is written as raw markup inside the span with class form, which is the
            // element the tests read.
            builder.AddMarkupContent(0, "<span class=\"form\">" + CurrentEntity.Name + "</span>");
        }
    }

    public class RowsModule : BaseModule
    {
        /// <summary>
        /// One shared instance, since the static LibraryTest constructor adds it to the global
        /// module list once.
        /// </summary>
        public static readonly RowsModule Instance = new RowsModule();
        public override Guid ID => new Guid("c0000000-0000-0000-0000-000000000001");
        public override string Name => "Rows";
        public override bool IsVisible => true;
        public override bool NeedPreload => false;
        public override string CategoryName => "Tests";
        public override void AddModuleCommands() => AddModuleCommand(new RowsGroup());
        public override void RegisterServices(IServiceCollection services) { }
    }

    public class RowsGroup : BaseModuleGroupCommand
    {
        public RowsGroup()
        {
            ID = new Guid("c0000000-0000-0000-0000-000000000002");
            // Guid.NewGuid gives these entries fresh IDs each run; this shadow entry sits on
            // rows/list/1 so the host test can show that RowsCommand's fixed URL wins for
            // Rows/List.
            DynamicModuleCommands.Add(new DynamicModuleCommand("Shadow", Guid.NewGuid(), "rows/list/1", typeof(InPlaceRowList)));
            DynamicModuleCommands.Add(new DynamicModuleCommand("In place", Guid.NewGuid(), "rows/inplace/1", typeof(InPlaceRowList)));
            DynamicModuleCommands.Add(new DynamicModuleCommand("Plain", Guid.NewGuid(), "rows/plain/1", typeof(PlainRowList)));
        }

        public override void AddModuleCommands() => AddModuleCommand(new RowsCommand());
    }

    public class RowsCommand : BaseModuleCommand
    {
        public static readonly Guid DeleteRole = new Guid("c0000000-0000-0000-0000-000000000003");
        public static readonly Guid CommandId = new Guid("c0000000-0000-0000-0000-000000000004");

        public RowsCommand()
        {
            ID = CommandId;
        }

        public override Type Type => typeof(RowList);
        /// <summary>
        /// The host matches the module and component names of RenderHost against this URL.
        /// </summary>
        public override string URL => "Rows/List";
        public override object InitParameter => null;
        public override void RegisterApplicationRoles() => RegisterApplicationRole("Delete rows", DeleteRole.ToString());
    }

    /// <summary>
    /// A test context with the caller's services: loose JS interop, a signed-in user, the module,
    /// and the alerts and overlay changes the library sent.
    /// </summary>
    public abstract class LibraryTest : BunitContext
    {
        /// <summary>
        /// Static because the library raises alerts and loader changes through static events, which
        /// the static constructor subscribes to only once; each test's constructor clears both
        /// lists.
        /// </summary>
        public static readonly List<string> Alerts = new List<string>();
        public static readonly List<bool> Overlay = new List<bool>();
        protected readonly Tokens Tokens = new Tokens();

        static LibraryTest()
        {
            AlertManager.Alert += (title, message, type) => Alerts.Add(title);
            LoaderManager.Loader += (message, show) => Overlay.Add(show);
            // Runs once per process, so the module is registered only once however many test
            // classes run.
            MainApplication.Modules.Add(RowsModule.Instance);
        }

        protected LibraryTest()
        {
            Alerts.Clear();
            Overlay.Clear();
            // Loose mode makes JS calls without a setup return default values instead of failing
            // the render.
            JSInterop.Mode = JSRuntimeMode.Loose;
            // The token manager is set both on the static SharedApplication and in DI, so code
            // that reads either one sees this test's Tokens.
            SharedApplication.TokenManager = Tokens;
            Services.AddSingleton<ITokenManager>(Tokens);
        }

        protected IRenderedComponent<BaseMasterDetailComponent> RenderHost(string module, string component)
        {
            // The host is rendered under TelerikRootComponent so its popup windows and dialogs
            // have a root to render in.
            var root = Render<TelerikRootComponent>(p => p.AddChildContent<BaseMasterDetailComponent>(host => host
                .Add(h => h.Module, module).Add(h => h.Component, component)));
            return root.FindComponent<BaseMasterDetailComponent>();
        }

        protected static void Press<T>(IRenderedComponent<T> cut, string caption) where T : IComponent
        {
            // Clicks the first button whose text contains the caption; First throws if no button
            // matches.
            cut.FindAll("button").First(b => b.TextContent.Contains(caption)).Click();
        }

        protected static string[] Buttons<T>(IRenderedComponent<T> cut, string selector) where T : IComponent
        {
            // Captions are trimmed, so tests compare icon-plus-caption strings such as the plus
            // and pencil prefixes.
            return cut.FindAll(selector + " button").Select(b => b.TextContent.Trim()).ToArray();
        }
    }
}
