/*
 * Tests the list base class and the master-detail host, which opens a list screen from a module
 * name and a component name. Most tests render the host through RenderHost and wait for the grid's
 * asynchronous first read. They then click rows and toolbar buttons and check the GetData calls
 * logged in RowList.Reads, the popup window and the toolbar captions. Each logged read has the
 * form searchTerm|page|pageSize|sortBy|ascending, as written by RowList.GetData.
 */
using Framework.Presentation.PWAComponents.Components;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace Framework.Presentation.PWAComponents.Tests
{
    public class ListAndHostTests : LibraryTest
    {
        /// <summary>
        /// Captions of the library's default new, edit and save commands, matched by substring in
        /// Press and as part of the trimmed button text in Buttons.
        /// </summary>
        private const string New = "جدید", Edit = "ویرایش", Save = "ذخیره";

        [Fact]
        public void ListReadsItsFirstPageAndOpensTheFormForADoubleClickedRow()
        {
            var host = RenderHost("rows", "list");
            var list = host.FindComponent<RowList>().Instance;
            host.WaitForAssertion(() => Assert.Equal(3, host.FindAll("tbody tr").Count));
            // The first read has no search term, page 1, page size 12, no sort and ascending true.
            Assert.Equal("|1|12||True", list.Reads.Single());
            // A single click only selects a row; the double click then opens the popup window,
            // loaded with that row.
            host.FindAll("tbody tr")[1].Click();
            Assert.Equal("Row 2", list.SelectedItems.Single().Name);
            host.FindAll("tbody tr")[1].DoubleClick();
            host.WaitForAssertion(() => Assert.Equal("Row 2", host.Find(".k-window .form").TextContent));
        }

        [Fact]
        public async Task ReadItemsTakesTheFirstSortAndTheSavedSearchTermUnlessTheGridFilters()
        {
            var list = new RowList();
            list.OldListState.SearchTerm = "Ali";
            var args = new GridReadEventArgs { Request = new DataSourceRequest { Page = 2, PageSize = 5 } };
            // Only the first sort reaches GetData, with Descending turned into false, as the
            // expected strings show.
            args.Request.Sorts.Add(new SortDescriptor { Member = "Name", SortDirection = ListSortDirection.Descending });
            args.Request.Sorts.Add(new SortDescriptor { Member = "Id", SortDirection = ListSortDirection.Ascending });
            await list.ReadItems(args);
            // All three rows come back, and Total takes the service's TotalCount.
            Assert.Equal((3, 3), (args.Data.Cast<Row>().Count(), args.Total));
            args.Request.Filters.Add("Name contains x");
            await list.ReadItems(args);
            // The saved search term Ali is used until the grid request carries a filter; after
            // that the term is empty.
            Assert.Equal(new[] { "Ali|2|5|Name|False", "|2|5|Name|False" }, list.Reads);
        }

        [Fact]
        public void NewNeedsASelectionWhenTheInsertNeedsAParentEntity()
        {
            var host = RenderHost("rows", "list");
            var list = host.FindComponent<RowList>().Instance;
            // With InsertNeedParentEntity set, New opens nothing until a row is selected.
            list.InsertNeedParentEntity = true;
            Press(host, New);
            Assert.Empty(host.FindAll(".k-window"));
            host.WaitForAssertion(() => host.FindAll("tbody tr")[0].Click());
            Press(host, New);
            host.WaitForAssertion(() => Assert.Equal("default", host.Find(".k-window .form").TextContent));
            // The assertion expects the edit command to be disabled while the new form is open.
            Assert.False(list.EditCommand.Enabled);
        }

        [Fact]
        public void ListReadsAgainWhenTheFormClosesAndWhenTheDomainChanges()
        {
            var host = RenderHost("rows", "list");
            var list = host.FindComponent<RowList>().Instance;
            host.WaitForAssertion(() => host.FindAll("tbody tr")[0].Click());
            Press(host, Edit);
            // Closing the window with its title-bar action makes the list read again, taking the
            // count from one to two.
            host.WaitForAssertion(() => host.Find(".k-window-action").Click());
            host.WaitForAssertion(() => Assert.Equal(2, list.Reads.Count));
            Assert.Empty(host.FindAll(".k-window"));
            // A domain change raised by the token manager triggers a third read.
            host.InvokeAsync(Tokens.ChangeDomain);
            host.WaitForAssertion(() => Assert.Equal(3, list.Reads.Count));

            // After the host switches to the in-place component, the old list instance is no
            // longer rendered and logs no further read on a domain change.
            host.Render(p => p.Add(h => h.Component, "inplace"));
            host.InvokeAsync(Tokens.ChangeDomain);
            Assert.Equal(3, list.Reads.Count);
        }

        [Fact]
        public void HostPrefersTheExactUrlAndOpensThePopupFormWithItsFooterToolbar()
        {
            // Rows/List is RowsCommand's fixed URL, while the shadow dynamic command maps
            // rows/list/1 to InPlaceRowList; the host is expected to pick RowList.
            var host = RenderHost("Rows", "List");
            var list = host.FindComponent<RowList>().Instance;
            Assert.IsNotType<InPlaceRowList>(list);
            // In popup mode the list commands stay on the main toolbar, and the form's save
            // command goes to the window footer.
            host.WaitForAssertion(() => Assert.Equal(new[] { "+ " + New, "✎ " + Edit }, Buttons(host, ".toolbar")));
            host.FindAll("tbody tr")[0].Click();
            Press(host, Edit);
            host.WaitForAssertion(() => Assert.Equal(new[] { "✔ " + Save }, Buttons(host, ".k-window-footer")));
            Assert.Equal("Row 1", host.Find(".k-window .form").TextContent);
            // The form's save handler sends ReturnValue with 7 and then CloseDetial, so the window
            // closes and both the host and the list end up with IdToFind 7.
            host.Find(".k-window-footer button").Click();
            host.WaitForAssertion(() => Assert.Empty(host.FindAll(".k-window")));
            Assert.Equal(7, host.Instance.IdToFind);
            Assert.Equal(7, list.IdToFind);
        }

        [Fact]
        public void DynamicUrlOpensTheFormInPlaceOnTheMainToolbarUntilItCloses()
        {
            // The in-place dynamic command maps this URL to InPlaceRowList, whose form replaces
            // the grid instead of opening a window.
            var host = RenderHost("rows", "inplace");
            Assert.IsType<InPlaceRowList>(host.FindComponent<RowList>().Instance);
            host.WaitForAssertion(() => Assert.Equal(3, host.FindAll("tbody tr").Count));
            Press(host, New);
            host.WaitForAssertion(() => Assert.Equal("default", host.Find(".form").TextContent));
            // While the form is open, the grid rows are gone and the main toolbar shows only Save;
            // saving brings back the list commands and the three rows.
            Assert.Empty(host.FindAll("tbody tr"));
            Assert.Equal(new[] { "✔ " + Save }, Buttons(host, ".toolbar"));
            Press(host, Save);
            host.WaitForAssertion(() => Assert.Equal(new[] { "+ " + New, "✎ " + Edit }, Buttons(host, ".toolbar")));
            host.WaitForAssertion(() => Assert.Equal(3, host.FindAll("tbody tr").Count));
        }

        [Fact]
        public void ListWithoutListCommandsHidesTheToolbarUntilItSendsCommands()
        {
            var host = RenderHost("rows", "plain");
            var list = host.FindComponent<PlainRowList>().Instance;
            host.WaitForAssertion(() => Assert.Equal(3, host.FindAll("tbody tr").Count));
            // With EnableListCommands false there is no toolbar, and a double click opens no
            // window.
            Assert.Empty(host.FindAll(".toolbar"));
            host.FindAll("tbody tr")[0].DoubleClick();
            Assert.Empty(host.FindAll(".k-window"));
            // A command added later appears on the toolbar once the click causes a re-render.
            list.Commands.Add(new Command.BaseFormCommand(list) { Caption = "Later" });
            host.FindAll("tbody tr")[0].Click();
            host.WaitForAssertion(() => Assert.Equal(new[] { "Later" }, Buttons(host, ".toolbar")));
        }

        [Fact]
        public void WindowWidthFollowsTheWidthBandWithTheListsPopupWidths()
        {
            // Only the very large query, min-width 1025px, reports a match, so the host starts at
            // RowList's PopupVeryLargeWidth of 70%.
            JSInterop.Setup<bool>("TelerikBlazorStub.watchMedia", i => (string)i.Arguments[1] == "(min-width: 1025px)").SetResult(true);
            var host = RenderHost("rows", "list");
            host.WaitForAssertion(() => Assert.Equal("70%", host.Instance.WindowWidth));
            host.Instance.LargeMediaQueryChange(true);
            // The large band gives 60%, and a true small report followed by a false medium report
            // gives 98%.
            Assert.Equal("60%", host.Instance.WindowWidth);
            host.Instance.SmallMediaQueryChange(true);
            host.Instance.MediumMediaQueryChange(false);
            Assert.Equal("98%", host.Instance.WindowWidth);
        }
    }
}
