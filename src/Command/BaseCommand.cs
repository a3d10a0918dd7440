/*
 * Holds the state of a UI command, such as caption, visibility, enabled flag, icon, tag and ID,
 * and raises PropertyChanged when most of these change. A command runs through
 * ExecuteIfCanExecute, which checks permission for a non-empty ID and on success calls Execute.
 * Execute raises BeforExecute, calls the overridable CommandExecute (which raises Excute), then
 * raises AfterExecute. A refused check shows an error alert instead. ID also serves as the parent
 * link for the roles kept in ChildRoles.
 */
using FrameworkPresentation.Shared.Global; using Framework.Presentation.PWA.Shared.Interface;using System;using System.Collections.Generic;using System.ComponentModel;using System.Linq;using System.Text;using System.Threading.Tasks;using System.Windows.Input;using Framework.Presentation.PWAComponents.Components;



namespace Framework.Presentation.PWAComponents.Command
{
    public  class BaseCommand : IBaseCommand,IDisposable, IBaseApplicationRole
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler
            <CancelEventArgs> BeforExecute;
        public event EventHandler
            <CancelEventArgs> AfterExecute;
        public event EventHandler
           <CancelEventArgs> Excute;

        /// <summary>
        /// Leaves ParentComponent null.
        /// </summary>
        public BaseCommand()
        {


        }
        public BaseCommand(BaseComponent parentComponent)
        {
            
            this.ParentComponent = parentComponent;
           
           

        }
        String caption;
        public String Caption
        {
            get { return caption; }
            set

            {
                // Raises PropertyChanged only on a real change, so assigning the same caption
                // again is silent.
                if (caption != value)
                {
                    caption = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Caption"));
                }
            }

        }

        private Guid uniqueId;
        /// <summary>
        /// Changes raise PropertyChanged under the name "UniqueId", not "ID", so listeners must
        /// watch that name. Child roles linked to the old ID follow the new one, so children added
        /// from a base constructor, before a derived constructor sets ID, keep their link.
        /// </summary>
        public Guid ID
        {
            get { return uniqueId; }
            set
            {

                if (uniqueId != value)
                {
                    // Example: if ID moves from Empty to G, every child whose ParentID is Empty
                    // gets G, while children linked to some other parent keep their link.
                    foreach (var childRole in ChildRoles.Where(c => c.ParentID == uniqueId))
                        childRole.ParentID = value;
                    uniqueId = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("UniqueId"));

                }
            }
        }

        private bool visible = true;

        public bool Visible
        {
            get { return visible; }

            set
            {
                if (visible != value)
                {
                    if (value == true)
                        return;
                    visible = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Visible"));

                }
            }
        }


        public String Description { get; set; }



        public KeyboardShortCut KeyboardShortCut { get; set; }


        private object _Icon;
        public object Icon
        {
            get
            {

                SetIcon();

                return _Icon;


            }

            // Unlike Caption, this raises PropertyChanged on every assignment, even when the value
            // is unchanged.
            set
            {
                _Icon = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Icon"));
            }
        }

        private bool enabled = true;

        public bool Enabled
        {
            get
            { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Enabled"));

                }
            }

        }


        /// <summary>
        /// Set by the one-argument constructor; changing it raises no PropertyChanged.
        /// </summary>
        public BaseComponent ParentComponent { get; set; }

        String tag;
        public string Tag
        {
            get { return tag; }
            // Also raises PropertyChanged on every assignment, without comparing to the old value.
            set
            {
                tag = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Tag"));
            }
        }

        /// <summary>
        /// Every property notification in this class goes through here; nothing is raised when
        /// there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }

        }


        /// <summary>
        /// Plain auto-property with no change notification; ID's setter and the role-registering
        /// code write it.
        /// </summary>
        public Guid ParentID { get; set; }


        List<IBaseApplicationRole> childRoles;
        public List<IBaseApplicationRole> ChildRoles
        {
            get
            {
                // Created on first read, so the getter never returns null, even after null is
                // assigned through the setter.
                if (childRoles is null)
                {
                    childRoles = new List<IBaseApplicationRole>();
                }
                return childRoles;
            }
            set
            {
                childRoles = value;
            }

        }

        #region ICommand

        public virtual async void ExecuteIfCanExecute()
        {
            bool havePermission = false;
            // An empty ID runs with no permission lookup. Any other ID must be granted by
            // SharedApplication.TokenManager.HavePermission.
            if (ID != Guid.Empty)
            {
                havePermission = SharedApplication.TokenManager.HavePermission(ID);
            }
            else
            {
                havePermission = true;
            }
            if (havePermission)
            {
                Execute();
            }
            else
            {
                ShowAccessDeniedMessage();
            }
        }


        /// <summary>
        /// Supplies the default access-denied text and shows it through the overload below as an
        /// error alert.
        /// </summary>
        public void ShowAccessDeniedMessage()
        {
            ShowAccessDeniedMessage("متاسفانه شما دسترسی کافی برای اجرای این عملیات را ندارید " + Environment.NewLine + "در صورت نیاز می توانید دسترسی مربوطه را از مدیرسیستم درخواست کنید");
        }
        public void ShowAccessDeniedMessage(string message)
        {
            AlertManager.ShowAlert("عدم دسترسی", message, AlertType.Error);
        }

        /// <summary>
        /// The base step only raises Excute and never reads the Cancel flag it passes. An override
        /// replaces this step and skips Excute unless it calls base.
        /// </summary>
        public virtual void CommandExecute()
        {
            if (Excute != null)
            {
                System.ComponentModel.CancelEventArgs c = new System.ComponentModel.CancelEventArgs();
                Excute(this, c);
            }
        }

        private void Execute()
        {

            // All BeforExecute handlers share one CancelEventArgs, which is read after they have
            // all run. Any handler can stop the command, and a later handler can clear the flag
            // again.
            if (BeforExecute != null)
            {
                System.ComponentModel.CancelEventArgs c = new System.ComponentModel.CancelEventArgs();
                BeforExecute(this, c);
                if (c.Cancel)
                    return;
            }

            CommandExecute();



            // Reached only when BeforExecute did not cancel, after CommandExecute returns.
            if (AfterExecute != null)
            {
                AfterExecute(this, null);
            }

        }




        void SetIcon()
        {
        }

        #endregion

        /// <summary>
        /// Virtual no-op, left for derived commands to override.
        /// </summary>
        public virtual void Dispose()
        {
            
        }
    }
}
