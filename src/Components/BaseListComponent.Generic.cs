/*
 * Serves as the generic base for Blazor list pages built on a Telerik grid. It reads rows page by
 * page through an overridable GetData and turns New and Edit commands into ComponentEvent messages
 * sent through OnCommand, so a host can open a detail form. Grid selection flows into
 * SelectedItems, which enables editing and reports "CommandsChanged" together with the current
 * list state. ShowDetails first sends "SaveState" with OldListState, so the page and search term
 * can be restored later. A move back to ViewList, or an application or domain change from the
 * token manager, rebinds MainGridRef to reload the rows.
 */
using FrameworkPresentation.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Framework.Presentation.PWAComponents.DefaultCommands;
using Telerik.Blazor.Components;
using Telerik.Blazor;
using Framework.Presentation.PWAComponents.Command;
using Microsoft.AspNetCore.Components.Web;
using Framework.Common;
using System.Threading;
using System.ComponentModel.DataAnnotations;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components.Forms;

namespace Framework.Presentation.PWAComponents.Components
{
    /// <summary>
    /// Derived pages override GetData to supply rows, and override DetailComponentType and
    /// DetialIsPopup to tell the host which detail form to open and whether to open it as a popup.
    /// </summary>
    public   class  BaseListComponent<T>  : BaseComponent , IDisposable
    {

        /// <summary>
        /// The OldListState getter fills this field on first read, so callers of that getter never
        /// see null.
        /// </summary>
        ListState oldListState;
         [Inject]
        public ITokenManager _TokenManager { get; set; }
       
         /// <summary>
         /// A new source is created on each ReadItems call, and its token is passed to GetData.
         /// </summary>
         public CancellationTokenSource  cancellationToken;
        

        bool shouldLoad = false;

        public bool InsertNeedParentEntity { get; set; } = false;

        public TelerikGrid<T> MainGridRef { get; set; }

        public BaseNewCommand  NewCommand { get; set; }


        public BaseEditCommand EditCommand{ get; set; }

        /// <summary>
        /// Without an override this is null. It is sent as the first value of both the New and Edit
        /// events.
        /// </summary>
        public virtual  Type  DetailComponentType { get; }
  
        public virtual bool DetialIsPopup { get; }

        [Parameter]
        public bool ShowDetial { get; set; } = false;


        [Parameter]
        public long  IdToFind { get; set; } 


        [Parameter]
        public EventCallback<string> PopupVeryLargeWidthChanged { get; set; }
        [Parameter]
        public EventCallback<string> PopupLargeWidthChanged { get; set; }
        [Parameter]
        public EventCallback<string> PopupSmalWidthChanged { get; set; }

        [Parameter]
        public string PopupVeryLargeWidth { get; set; } = "60%";


        [Parameter]
        public string PopupLargeWidth { get; set; } = "60%";

        [Parameter]
        public string PopupSmalWidth { get; set; } = "98%";



        IEnumerable<T> gridSelectedItems = new List<T>();

        [Parameter]
        public IEnumerable<T> GridSelectedItems
        {
            get { return gridSelectedItems; }
            set
            {
                // Assigning through the SelectedItems property, not the field, runs that setter,
                // so a grid selection also enables editing and raises CommandsChanged.
                SelectedItems = gridSelectedItems = value;
            }
        }


        IEnumerable<T> selectedItems = new List<T>();
        [Parameter]
        public IEnumerable<T> SelectedItems
        {

            get
            {
                return selectedItems;
            }
            set
            {
                selectedItems = value;

                // Count() is called on the new value, so the value must not be null. This setter
                // only turns EditCommand on; an empty selection leaves Enabled as it was.
                if (selectedItems.Count() > 0)
                    if (EditCommand != null)
                        EditCommand.Enabled = true;

                ComponentEvent ce = new ComponentEvent();
                ce.CommandName = "CommandsChanged";
                // Receivers read the values by position: the list state at index 0, then the
                // command list cast to objects at index 1.
                ce.Values = new List<object> { this.OldListState, Commands.Cast<object>().ToList() };
                // The call is not awaited, so the setter returns before any handler finishes.
                OnCommand.InvokeAsync(ce);
            }

        }


        bool  _EnableListCommands= true;
        public virtual bool EnableListCommands
        {
            get
            { return _EnableListCommands; }
            set
            { _EnableListCommands = value; }
        }

        public override void AddCommands()
        {
            // With list commands turned off, NewCommand and EditCommand stay null, and a row
            // double-click then does nothing.
            if (EnableListCommands)
            {
                NewCommand = new BaseNewCommand(this);
                NewCommand.BeforExecute += NewCommand_BeforExecute;
                NewCommand.Excute += NewCommand_Excute;

                Commands.Add(NewCommand);


                EditCommand = new BaseEditCommand(this);
                EditCommand.Excute += EditCommand_Excute;
                Commands.Add(EditCommand);

            }
        

            // The base commands are added after New and Edit.
            base.AddCommands();
        }

        private void EditCommand_Excute(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShowDetails(FormState.Edit);
        }

        public void OnRowDoubleClickHandler(GridRowClickEventArgs args)
        {
            EditCommand?.ExecuteIfCanExecute();
        }


        private void NewCommand_Excute(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShowDetails(FormState.AddNew);
        }



        /// <summary>
        /// Only AddNew and Edit send an open request; any other state sends only SaveState. For New
        /// the values are [type, isPopup, true, [parentId]]. For Edit the third value is the
        /// selected items as a list of objects.
        /// </summary>
        public void ShowDetails(FormState state, object parentId = null)
        {
            ///save UI State

            ComponentEvent cev = new ComponentEvent();
            cev.CommandName = "SaveState";
            cev.Values = new List<object> { this.OldListState };
            OnCommand.InvokeAsync(cev);
            if (state == FormState.AddNew)
             {
                List<object> values = new List<object> { parentId };
                ComponentEvent ce = new ComponentEvent();
                ce.CommandName = "New";
                ce.Values = new List<object> { this.DetailComponentType, this.DetialIsPopup,true, values };
                OnCommand.InvokeAsync(ce);
                // For New, FormState changes after the event is raised; for Edit, it changes
                // before the event is raised.
                FormState = FormState.AddNew;

            }
            else if (state == FormState.Edit)
            {

                // ToList builds a new list, so a later change of selection does not alter what was
                // sent.
                List<object> toEdit = SelectedItems.Cast<object>().ToList();
                List<object> values = new List<object> { parentId };

                FormState = FormState.Edit;

                ComponentEvent ce = new ComponentEvent();
                ce.CommandName = "Edit";
                ce.Values = new List<object> { this.DetailComponentType, this.DetialIsPopup, toEdit, values };

                 OnCommand.InvokeAsync(ce);
            }

        }

        private void NewCommand_BeforExecute(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When a parent entity is required, New is cancelled unless at least one item is
            // selected. A null selection also cancels it.
            if (InsertNeedParentEntity)
            {
                if (SelectedItems == null || SelectedItems.Count() == 0)
                {
                    e.Cancel = true;
                }
            }
        }

  

        [Parameter]
        public ListState OldListState
        {
            get
            {
                // If null is assigned through the setter, the next read replaces it with a fresh
                // ListState, so CurrentPage and PageSize always have a state to read.
                if (oldListState == null)
                {
                    oldListState = new ListState();
                }
                return oldListState;
            }
            set { oldListState = value; }
        }
        public int CurrentPage
        {
            get { return OldListState.CurrentPage; }
        }
        public int PageSize
        {
            get { return OldListState.PageSize; }
        }
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
        }

        protected override async Task OnInitializedAsync()
        {
            shouldLoad = true;
            await base.OnInitializedAsync();
          

        }

        /// <summary>
        /// Translates a grid read request into a GetData call. Only the first sort descriptor is
        /// used: sorting by Name descending and then by Date gives sortBy "Name" and isAssending
        /// false. With no sorts, sortBy stays null and ascending stays true.
        /// </summary>
        public async virtual Task ReadItems(GridReadEventArgs args)
        {
            string sortBy = null;
            bool isAssending = true;
            string filter = "";
            foreach (var  sortDesc in args.Request.Sorts)
            {
                 sortBy = sortDesc.Member;
                isAssending = sortDesc.SortDirection == Telerik.DataSource.ListSortDirection.Ascending;
                break;
            }

            // If the grid sends filters, filter stays empty; otherwise the saved search term is
            // used.
            if (args.Request.Filters.Count > 0)
            {  

            }
            else
            {
               if (OldListState != null)
                {
                    filter = OldListState.SearchTerm;

                }
            }
           
            cancellationToken = new CancellationTokenSource();
            // Page number and page size come from the grid request, not from OldListState.
            var serverResult = await GetData(filter, args.Request.Page, args.Request.PageSize, sortBy, isAssending, cancellationToken.Token);
            // A null result leaves args.Data unset. The default GetData always returns null, so a
            // page that does not override it shows no rows.
            if (serverResult == null)
                return;

            args.Data = serverResult.Data;
            args.Total = serverResult.TotalCount;
        }

        /// <summary>
        /// Pushes the three popup widths to the parent through their callbacks, in the order small,
        /// large, then very large.
        /// </summary>
        public async  virtual void SetPopupSize()
        {
            await PopupSmalWidthChanged.InvokeAsync(PopupSmalWidth);
            await PopupLargeWidthChanged.InvokeAsync(PopupLargeWidth);
            await PopupVeryLargeWidthChanged.InvokeAsync(PopupVeryLargeWidth);
        }

        protected override void OnInitialized()
        {
            SetPopupSize();

            FormStateChanging += BaseListComponent_FormStateChanging;
            // The handler added here is removed in Dispose.
            _TokenManager.ApplicationOrDomainChanged += _TokenManager_ApplicationOrDomainChanged;
            
            base.OnInitialized();
            // Assigning the property to itself runs its setter once. This enables EditCommand if a
            // non-empty selection was passed in as a parameter, and raises the first
            // CommandsChanged.
            SelectedItems = SelectedItems;
        }

        private void _TokenManager_ApplicationOrDomainChanged(object sender, EventArgs e)
        {
            OnApplicationOrDomainChanged();
        }

        public virtual void OnApplicationOrDomainChanged()
        {
            if (MainGridRef != null)
            {
                MainGridRef.Rebind();
            }
           



        }

        private void BaseListComponent_FormStateChanging(object sender, FormStateChangingEventArgs e)
        {
            OnFormStateChanging(e);
        }

        public virtual void OnFormStateChanging(FormStateChangingEventArgs e)
        {
            // Rebinds only on entry into ViewList: going from Edit to ViewList reloads the grid,
            // while going from ViewList to ViewList does not.
            if ((e.OldFormState != FormState.ViewList && e.NewFormState == FormState.ViewList)
                    && MainGridRef != null)
            {
                MainGridRef.Rebind();
            }

        }

       //get the  actual  data {mainly used by the grid}
        public virtual Task<ServiceResult<List<T>>> GetData(string searchTerm,int pageNumber,int pageSize , string sortBy, bool isAssendinng,CancellationToken  cancellationToken)
        {
            // The base returns a completed task holding null, which ReadItems treats as no data.
            return Task.FromResult<ServiceResult<List<T>>>(null);
        }

        public void Dispose()
        {
            shouldLoad = false;
            // Detaching keeps token-manager changes from calling back into this component and
            // rebinding its grid after disposal.
            _TokenManager.ApplicationOrDomainChanged -= _TokenManager_ApplicationOrDomainChanged;
        }
    }






}
