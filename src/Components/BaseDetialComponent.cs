/*
 * Base for detail forms that loads its data once on initialization and sizes its layout to the
 * window. OnInitializedAsync runs BindDetail with CurrentRows before the base login check.
 * BindDetail shows the overlay and runs BindBaseData and AfterBindBaseData. It then runs GetData
 * and DataBound in Update or Show state, or SetDefaultValues in Insert state, and closes the
 * overlay at the end. The media-query handlers record the matched WindowSize and recompute the
 * column counts that markup can bind to.
 */
using FrameworkPresentation.Shared;
using Microsoft.AspNetCore.Components;

namespace Framework.Presentation.PWAComponents.Components
{
    public partial class BaseDetialComponent<T, C> : BaseComponent
        where C : class, new()
    {

        /// <summary>
        /// Defaults to Small, the first member, until a media-query handler runs.
        /// </summary>
        public DefaultWindowsSizes WindowSize { get; set; }

        public enum DefaultWindowsSizes
        {
            Small,
            Medium,
            Large,
            VeryLarge
        }

        /// <summary>
        /// Only a match changes the size; a false call is ignored, so the size stays at the last
        /// query that matched.
        /// </summary>
        public void SmallMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.Small;
                UpdateFormLayout();
            }
        }
        /// <summary>
        /// Form columns are always 1; subgroup columns are 2 for Large and VeryLarge and 1
        /// otherwise, e.g. Medium gives 1.
        /// </summary>
        public void UpdateFormLayout()
        {
            this.FormLayoutColumnsCount = 1;
            if (WindowSize == DefaultWindowsSizes.VeryLarge)
            {
                this.SubGroupLayoutColumnsCount = 2;
            }
            else
            {
                this.SubGroupLayoutColumnsCount = WindowSize == DefaultWindowsSizes.Large ? 2 : 1;
            }
        }

        /// <summary>
        /// Both counts stay 0 until the first matching media query calls UpdateFormLayout.
        /// </summary>
        public int FormLayoutColumnsCount { get; set; }
        public int SubGroupLayoutColumnsCount { get; set; }

        public void MediumMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.Medium;
                UpdateFormLayout();
            }
        }

        public void LargeMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.Large;
                UpdateFormLayout();
            }
        }

        public void VeryLargeMediaQueryChange(bool matchesMediaQuery)
        {
            if (matchesMediaQuery)
            {
                WindowSize = DefaultWindowsSizes.VeryLarge;
                UpdateFormLayout();
            }
        }

        /// <summary>
        /// Plain pass-through parameters; CurrentRows is what OnInitializedAsync hands to
        /// BindDetail.
        /// </summary>
        private List<object> currentRows;
        private List<object> parentRows;
        [Parameter]
        public List<object> CurrentRows
        {
            get
            {
                return currentRows;
            }
            set
            {
                currentRows = value;
            }
        }

        [Parameter]
        public List<object> ParentRows
        {
            get
            {
                return parentRows;
            }
            set
            {
                parentRows = value;

            }
        }

        [Parameter]
        public T PassedEntity { get; set; }
        private C currentEntity;

        [Parameter]
        public C CurrentEntity
        {
            // Creates an empty C on first read, so the getter never returns null, even after null
            // is assigned.
            get
            {
                if (currentEntity == null)
                {
                    currentEntity = new C();
                }
                return currentEntity;
            }
            set
            {
                currentEntity = value;
            }
        }

        public virtual void SetDefaultValues()
        {


        }
        /// <summary>
        /// Each BindDetail call replaces it with a new source, whose token is passed to every load
        /// hook of that run.
        /// </summary>
        public CancellationTokenSource cancellationToken;
        public virtual async Task BindDetail(List<Object> rows)
        {
            ShowOverlay();
            try
            {

                cancellationToken = new CancellationTokenSource();

                // Failures here are caught and dropped, so loading still goes on to GetData.
                try
                {
                    await BindBaseData(cancellationToken.Token);
                    await AfterBindBaseData(cancellationToken.Token);

                }
                catch (Exception ex)
                {

                }

                if (FormState == FormState.Update || FormState == FormState.Show)
                {
                    try
                    {
                        await GetData(rows, cancellationToken.Token);
                        await DataBound();
                    }
                    catch (Exception ex)
                    {
                        // Errors are told apart by message text. The cancellation message is
                        // rethrown to the outer catch, a connection message shows a
                        // connection-lost alert, and anything else shows a general error alert.
                        if (ex.Message == "The operation was canceled.")
                        {
                            throw ex;
                        }
                        if (ex.Message == "Service cant connect")
                        {
                            await Dialogs.AlertAsync("ارتباط شما با سرور قطع شده است، اتصالات شبکه خود را بررسی کنید. مجددا تلاش کنید و در صورت تکرار با مسئول نرم افزار خود تماس بگیرید", "خطا");
                        }
                        else
                        {
                            await Dialogs.AlertAsync("خطایی رخ داده است. لطفا مجددا تلاش کنید", "خطا");
                        }


                    }
                }
                // A state other than Insert, Update or Show neither loads data nor sets defaults.
                if (FormState == FormState.Insert)
                {
                    SetDefaultValues();
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Runs even when the outer catch swallows an error, so the overlay is closed on
                // every path.
                CloseOverlay();
            }
        }
        public virtual async Task DataBound()
        {
        }

        public virtual async Task BindBaseData(CancellationToken cancellationToken)
        {
        }

        public virtual async Task AfterBindBaseData(CancellationToken cancellationToken)
        {
        }

        public virtual async Task GetData(List<Object> rows, CancellationToken cancellationToken)
        {
        }

        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            return base.OnAfterRenderAsync(firstRender);
        }

        protected override async Task OnInitializedAsync()
        {
            await this.BindDetail(this.CurrentRows);
            await base.OnInitializedAsync();
        }

    }
}
