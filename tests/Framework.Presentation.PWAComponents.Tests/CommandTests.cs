/*
 * Tests the command layer through the LibraryTest base, which supplies Tokens, Alerts, Render,
 * Buttons and Press. The tests cover how ExecuteIfCanExecute raises BeforExecute, Excute and
 * AfterExecute, or shows an alert when the ID is refused. They check how modules, groups, commands
 * and roles link through ParentID, and the caption, icon and Enabled value of each default form
 * command across FormState values. The last test checks how MainToolBar turns commands into
 * clickable buttons.
 */
using Framework.Presentation.PWA.Shared.Roles;
using Framework.Presentation.PWAComponents.Command;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Components.Toolbar;
using Framework.Presentation.PWAComponents.DefaultCommands;
using FrameworkPresentation.Shared;
using FrameworkPresentation.Shared.Global;
using Telerik.SvgIcons;

namespace Framework.Presentation.PWAComponents.Tests
{
    public class CommandTests : LibraryTest
    {
        /// <summary>
        /// Records the events in the order they fire. With cancelBefore the BeforExecute handler
        /// sets Cancel, so a test can check whether the later events still run.
        /// </summary>
        private static List<string> Watch(BaseCommand command, bool cancelBefore = false)
        {
            var events = new List<string>();
            command.BeforExecute += (s, e) => { events.Add("before"); e.Cancel = cancelBefore; };
            command.Excute += (s, e) => events.Add("execute");
            command.AfterExecute += (s, e) => events.Add("after");
            return events;
        }

        [Fact]
        public void GrantedCommandRaisesBeforeExecuteAndAfter()
        {
            var command = new BaseCommand { ID = Guid.NewGuid() };
            var events = Watch(command);
            // A granted ID fires all three events in order and shows no alert.
            command.ExecuteIfCanExecute();
            Assert.Equal(new[] { "before", "execute", "after" }, events);
            Assert.Empty(Alerts);
        }

        [Fact]
        public void RefusedCommandShowsTheAccessDeniedAlertAndRunsNothing()
        {
            var command = new BaseCommand { ID = Guid.NewGuid() };
            // With the ID in Tokens.Refused, the command raises no event and exactly one alert
            // with this title appears.
            Tokens.Refused.Add(command.ID);
            var events = Watch(command);
            command.ExecuteIfCanExecute();
            Assert.Empty(events);
            Assert.Equal(new[] { "عدم دسترسی" }, Alerts);
        }

        [Fact]
        public void EmptyIdRunsWithoutAskingTheTokenManager()
        {
            // There is no token manager and the ID stays Guid.Empty, yet all three events still
            // fire.
            SharedApplication.TokenManager = null;
            var command = new BaseCommand();
            var events = Watch(command);
            command.ExecuteIfCanExecute();
            Assert.Equal(new[] { "before", "execute", "after" }, events);
        }

        [Fact]
        public void BeforExecuteCancelSkipsExecuteAndAfter()
        {
            var command = new BaseCommand();
            var events = Watch(command, cancelBefore: true);
            // Cancel set in BeforExecute stops the run, so only "before" is recorded.
            command.ExecuteIfCanExecute();
            Assert.Equal(new[] { "before" }, events);
        }

        [Fact]
        public void RoleTreeLinksEachChildToItsParentAsTheConstructorsSetIt()
        {
            // Each level has exactly one child: the group is the module's only child role, the
            // command is the group's only child role, and the role is the command's only child
            // role.
            var module = new RowsModule();
            var group = (RowsGroup)module.ModuleGroups.Single();
            Assert.Same(group, module.ChildRoles.Single());
            Assert.Equal(module.ID, group.ParentID);
            var command = (RowsCommand)group.ModuleCommands.Single();
            Assert.Same(command, group.ChildRoles.Single());
            // The group and the command set their IDs in their constructor bodies, after their children were added.
            Assert.Equal(group.ID, command.ParentID);
            var role = (BaseApplicationRole)command.ChildRoles.Single();
            // One tuple comparison checks the role's caption, its ID and its parent, the command's
            // ID, together.
            Assert.Equal(("Delete rows", RowsCommand.DeleteRole, RowsCommand.CommandId), (role.Caption, role.ID, role.ParentID));
        }

        [Fact]
        public void RolesAddedLaterTakeTheParentsCurrentId()
        {
            var group = new RowsGroup();
            var dynamic = new DynamicModuleCommand("Dynamic", Guid.NewGuid(), "rows/dynamic", typeof(RowList));
            // A command added after construction takes the group's ID as ParentID and appears in
            // ModuleCommands.
            group.AddModuleCommands(new List<BaseModuleCommand> { dynamic });
            Assert.Equal(group.ID, dynamic.ParentID);
            Assert.Contains(dynamic, group.ModuleCommands);
            var edit = new BaseCommand { Caption = "Edit", ID = Guid.NewGuid() };
            // Registering a command as a role builds a BaseApplicationRole from that command's
            // caption and ID, with dynamic's ID as its parent.
            dynamic.RegisterApplicationRole(edit);
            var role = (BaseApplicationRole)dynamic.ChildRoles.Single();
            Assert.Equal((edit.Caption, edit.ID, dynamic.ID), (role.Caption, role.ID, role.ParentID));
        }

        [Fact]
        public void DefaultCommandsHaveTheirCaptionIconAndEnabledRule()
        {
            var form = new BaseComponent();
            var edit = new BaseEditCommand(form);
            var saveAndNew = new BaseSaveAndNewCommand(form);
            var save = new BaseSaveCommand(form);
            var others = new BaseFormCommand[] { new BaseNewCommand(form), new BaseCancelCommand(form), new BaseDeleteCommand(form) };
            // The captions are compared as literal strings, and the icons by reference to the
            // shared SvgIcon instances.
            Assert.Equal(new object[] { "ویرایش", SvgIcon.Pencil, "ذخیره و ایجاد", SvgIcon.Save, "ذخیره", SvgIcon.Save },
                new[] { edit.Caption, edit.Icon, saveAndNew.Caption, saveAndNew.Icon, save.Caption, save.Icon });
            Assert.Equal(new object[] { "جدید", SvgIcon.Plus, "انصراف", SvgIcon.Cancel, "حذف", SvgIcon.X },
                others.SelectMany(c => new[] { c.Caption, c.Icon }));

            // Edit is enabled only in Show; Save and Save-and-new are enabled in Insert and Update
            // but not in Show.
            form.FormState = FormState.Insert;
            Assert.Equal((false, true, true), (edit.Enabled, saveAndNew.Enabled, save.Enabled));
            form.FormState = FormState.Show;
            Assert.Equal((true, false, false), (edit.Enabled, saveAndNew.Enabled, save.Enabled));
            form.FormState = FormState.Update;
            Assert.Equal((false, true, true), (edit.Enabled, saveAndNew.Enabled, save.Enabled));
            // The other three commands are checked only in Update, the last state set.
            Assert.All(others, c => Assert.True(c.Enabled));
        }

        [Fact]
        public void CancelIsDisabledOnlyWhileAListParentInsertsOrUpdates()
        {
            var list = new BaseListComponent();
            var cancel = new BaseCancelCommand(list);
            list.FormState = FormState.Insert;
            Assert.False(cancel.Enabled);
            list.FormState = FormState.ViewList;
            Assert.True(cancel.Enabled);
            // After Dispose, moving the list to Update leaves Enabled true.
            cancel.Dispose();
            list.FormState = FormState.Update;
            Assert.True(cancel.Enabled);
        }

        [Fact]
        public void ToolbarShowsOneButtonPerCommandAndAClickRunsIt()
        {
            var toolbar = Render<MainToolBar>();
            var command = new BaseFormCommand(null) { Caption = "Run", ID = Guid.NewGuid() };
            var events = Watch(command);
            // AddDynamicButton calls StateHasChanged, so it must run on the renderer's dispatcher.
            toolbar.InvokeAsync(() =>
            {
                toolbar.Instance.AddDynamicButton(command);
                toolbar.Instance.AddDynamicButton(new BaseFormCommand(null) { Caption = "Off", Enabled = false });
            });
            Assert.Equal(new[] { "Run", "Off" }, Buttons(toolbar, ".toolbar"));
            // The second button belongs to a command with Enabled set to false, so it renders with
            // a disabled attribute.
            Assert.True(toolbar.FindAll("button")[1].HasAttribute("disabled"));
            // Clicking the button runs its command through all three events.
            Press(toolbar, "Run");
            Assert.Equal(new[] { "before", "execute", "after" }, events);
        }
    }
}
