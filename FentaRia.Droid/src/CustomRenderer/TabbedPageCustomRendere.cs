/*
 * Customizes the Android tabbed page so that its tab strip is handled apart from the default look.
 * On each layout pass it flips the page and its children vertically and hides the tab strip, and a
 * one-time layout listener then shifts the pager up by the strip's height. The tab-selection
 * callbacks swap icons and custom tab layouts by tab position (0, 1 or 2), and reselecting the
 * middle tab returns to the first page. OnElementChanged and Cleanup keep the child-added,
 * child-removed and page property handlers attached only to the current TabbedPage, and Dispose
 * detaches them.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using FentaRia.UtilityClasses;
using Google.Android.Material.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Tabbed page custom rendere.
    /// </summary>
    internal class TabbedPageCustomRendere : global::Xamarin.Forms.Platform.Android.AppCompat.TabbedPageRenderer, TabLayout.IOnTabSelectedListener
    {
        #region fields
        /// <summary>
        /// Delay in milliseconds that OnTabAdded waits before checking the added element.
        /// </summary>
        protected const int DelayBeforeTabAdded = 10;

        /// <summary>
        /// Cleanup resets this to null, and Initialize reads its child count when it is set.
        /// </summary>
        protected LinearLayout _tabLinearLayout;

        /// <summary>
        /// Runs once after the tab layout's next global layout. It sets the pager's top padding to
        /// minus the tab strip's measured height, so a 56 px strip gives -56 and moves the pager
        /// content up by that amount.
        /// </summary>
        private class GlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            private readonly ViewPager viewPager;
            private readonly TabLayout tabLayout;

            public GlobalLayoutListener(ViewPager viewPager, TabLayout tabLayout)
            {
                this.viewPager = viewPager;
                this.tabLayout = tabLayout;
            }

            public void OnGlobalLayout()
            {
                viewPager.SetPadding(0, -tabLayout.MeasuredHeight, 0, 0);
                // It removes itself so the padding is applied once for each listener registered.
                tabLayout.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Initialization delay in miliseconds
        /// </summary>
        public static int InitializationDelayInMiliseconds { get; set; } = 600;

        #endregion

        #region methods
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Xamarin.Forms.Platform.Android.AppCompat.TabbedPageRenderer"/> class.
        /// </summary>
        /// <param name="context">Context.</param>TabbedPageRenderer
        public TabbedPageCustomRendere(Context context) : base(context)
        {

        }

        /// <summary>
        /// Sets the icon and custom view for the tab that became selected. Each case clears the old
        /// custom view, inflates a layout resource, and puts the same drawable into its image view
        /// when the layout contains the expected id. Positions other than 0 to 2 are left
        /// unchanged.
        /// </summary>
        [Obsolete]
        void Google.Android.Material.Tabs.TabLayout.IOnTabSelectedListener.OnTabSelected(TabLayout.Tab tab)
        {
            if (tab == null)
            {
                return;
            }

            switch (tab.Position)
            {
                case 0:
                    // Position 0 shows iconHomeUnSel while selected; OnTabUnselected gives it
                    // iconHomeSel.
                    tab.SetIcon(Resource.Drawable.iconHomeUnSel);
                    tab.SetCustomView(null);
                    if (tab != null)
                    {
                        tab.SetCustomView(Resource.Layout.single_text_tab_item);
                        // FindViewById returns null when the inflated layout lacks this id, which
                        // the check below handles.
                        ImageView imgView1 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIcon);
                        if (imgView1 != null)
                        {
                            imgView1.SetImageResource(Resource.Drawable.iconHomeUnSel);
                        }
                    }
                    break;

                case 1:
                    tab.SetIcon(Resource.Drawable.home_iconSel);
                    tab.SetCustomView(null);
                    if (tab != null)
                    {
                        // The middle tab uses a two-icon layout, and its image goes into the
                        // right-hand icon view.
                        tab.SetCustomView(Resource.Layout.single_text_two_icons_tab_item);
                        ImageView imgViewRight = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIconRight);
                        if (imgViewRight != null)
                        {
                            imgViewRight.SetImageResource(Resource.Drawable.home_iconSel);
                        }
                    }
                    break;

                case 2:

                    tab.SetIcon(Resource.Drawable.ic_health_sum);
                    tab.SetCustomView(null);
                    if (tab != null)
                    {
                        tab.SetCustomView(Resource.Layout.single_text_tab_item);
                        ImageView imgView1 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIcon);
                        if (imgView1 != null)
                        {
                            imgView1.SetImageResource(Resource.Drawable.ic_health_sum);
                        }
                    }
                    break;
              
            }


        }

        /// <summary>
        /// Mirrors OnTabSelected for the tab that lost selection, putting back the other drawable
        /// for each position.
        /// </summary>
        [Obsolete]
        void Google.Android.Material.Tabs.TabLayout.IOnTabSelectedListener.OnTabUnselected(TabLayout.Tab tab)
        {
            if (tab == null)
            {
                return;
            }

            switch (tab.Position)
            {

                case 0:
                    tab.SetIcon(Resource.Drawable.iconHomeSel);
                    tab.SetCustomView(null);
                    if (tab != null)
                    {
                        tab.SetCustomView(Resource.Layout.single_text_tab_item);
                        ImageView imgView1 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIcon);
                        if (imgView1 != null)
                        {
                            imgView1.SetImageResource(Resource.Drawable.iconHomeSel);
                        }
                    }

                    break;
                // The unselected middle tab uses the upside-down arrow layout instead of the
                // two-icon layout it has while selected.
                case 1:

                    tab.SetIcon(Resource.Drawable.home_icon);
                    tab.SetCustomView(null);
                    if (tab != null)
                    {
                        tab.SetCustomView(Resource.Layout.single_tex_upsidedown_arrow_icon_tab);
                        ImageView imgView1 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIconRight);
                        if (imgView1 != null)
                        {
                            imgView1.SetImageResource(Resource.Drawable.home_icon);
                        }
                    }
                    break;

                case 2:

                    tab.SetIcon(Resource.Drawable.ic_health_sum_unsel);
                    tab.SetCustomView(null);
                    if (tab != null)
                    {
                        tab.SetCustomView(Resource.Layout.single_text_tab_item);
                        ImageView imgView1 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIcon);
                        if (imgView1 != null)
                        {
                            imgView1.SetImageResource(Resource.Drawable.ic_health_sum_unsel);
                        }
                    }
                    break;
                
            }

        }

        /// <summary>
        /// Only the middle tab reacts to reselection. It shows the reselect arrow layout and then
        /// switches the page back to the first child.
        /// </summary>
        void Google.Android.Material.Tabs.TabLayout.IOnTabSelectedListener.OnTabReselected(TabLayout.Tab tab)
        {
            if (tab.Position == 1)
            {
                tab.SetIcon(Resource.Drawable.home_icon);
                tab.SetCustomView(null);
                if (tab != null)
                {
                    tab.SetCustomView(Resource.Layout.single_tex_upsidedown_arrow_icon_ReSelect_tab);
                    ImageView imgView1 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIconRight);
                    if (imgView1 != null)
                    {
                        imgView1.SetImageResource(Resource.Drawable.home_icon);
                    }
                }
                // A tab at position 1 means there are at least two children, so index 0 exists.
                Element.CurrentPage = Element.Children[0];
            }
        }

        /// <summary>
        /// On attached to window.
        /// </summary>
        protected override async void OnAttachedToWindow()
        {
            // Initialize runs after the base attach, on every attach to a window.
            base.OnAttachedToWindow();
            Initialize();
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        protected virtual void Initialize()
        {
            // Any exception in the walk below is caught and logged rather than passed on.
            try
            {
                IViewParent parent = this.ViewGroup;
                // This climbs the parent chain and stops at the ancestor whose own parent is the
                // top of the chain, one step below the topmost parent.
                while (parent.Parent?.Parent != null)
                {
                    parent = parent.Parent;
                }

                // If that ancestor is not a ViewGroup, the method returns without doing anything.
                var relativelayout = parent as ViewGroup;
                if (relativelayout == null)
                    return;

                for (int i = 0; i < relativelayout.ChildCount; i++)
                {
                }

                if (_tabLinearLayout != null)
                {
                    var count = _tabLinearLayout.ChildCount;
                }

            }
            catch (System.Exception ex)
            {
                Logger.TraceLog("Error TabPageRenderer Initialize = " + ex.Message);


            }

        }

        /// <summary>
        /// covers the whole layout
        /// </summary>
        /// <param name="changed"></param>
        /// <param name="l"></param>
        /// <param name="t"></param>
        /// <param name="r"></param>
        /// <param name="b"></param>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            try
            {
                // The flip runs before base layout on every layout pass, and each pass registers
                // one more one-shot padding listener.
                InvertLayoutThroughScale();

                base.OnLayout(changed, l, t, r, b);
            }
            catch (System.Exception ex)
            {

                Logger.TraceLog("Error TabPageRenderer OnLayout = " + ex.Message);


            }

        }

        /// <summary>
        /// Invert layout throgh scale.
        /// </summary>
        private void InvertLayoutThroughScale()
        {
            try
            {
                // The whole renderer is mirrored vertically. The tab strip and pager are flipped
                // again below, and since -1 × -1 = 1 their contents appear upright while their
                // positions stay mirrored.
                ViewGroup.ScaleY = -1;
                TabLayout headerLayout = null;
                ViewPager viewPager = null;
                // If there are several TabLayout or ViewPager children, the last of each is kept.
                for (int i = 0; i < ChildCount; ++i)
                {
                    Android.Views.View child = GetChildAt(i);
                    if (child is TabLayout)
                    {
                        headerLayout = (TabLayout)child;
                    }
                    else if (child is ViewPager)
                    {
                        viewPager = (ViewPager)child;
                    }
                }
                // If either child is missing, this dereference throws and the catch below logs the
                // error.
                headerLayout.ScaleY = viewPager.ScaleY = -1;
                headerLayout.ViewTreeObserver.AddOnGlobalLayoutListener(new GlobalLayoutListener(viewPager, headerLayout));

                // The tab strip is hidden after it has been flipped and the listener has been
                // registered.
                headerLayout.Visibility = ViewStates.Gone;
            }
            catch (System.Exception ex)
            {

                Logger.TraceLog("Error TabPageRenderer InvertLayoutThroughScale = " + ex.Message);


            }

        }

        /// <summary>
        /// on set tab icon.
        /// </summary>
        /// <param name="tab">Tab.</param>
        /// <param name="icon">Icon.</param>
        protected override void SetTabIcon(global::Google.Android.Material.Tabs.TabLayout.Tab tab, Xamarin.Forms.FileImageSource icon)
        {
            //check icon selected then changed this icon.
            base.SetTabIcon(tab, icon);

            // The base icon has already been applied before this null check, so a null icon keeps
            // the base behavior only.
            if (icon == null)
            {
                return;
            }
            // Matching is by exact, case-sensitive file name. The upSideArrows or TabHome icon
            // gets the arrow layout without a drawable set in code.
            if (icon.File == ("upSideArrows") || icon.File == ("TabHome"))
            {
                if (tab != null)
                {
                    tab.SetCustomView(Resource.Layout.single_tex_upsidedown_arrow_icon_tab);
                }
            }
            else if (icon.File == ("home_iconSel"))
            {

                // The home_iconSel icon starts with the single-text layout showing iconHomeUnSel,
                // the same drawable OnTabSelected uses for position 0.
                tab.SetCustomView(null);
                if (tab != null)
                {
                    tab.SetCustomView(Resource.Layout.single_text_tab_item);

                    ImageView imgView2 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIcon);
                    if (imgView2 != null)
                    {
                        imgView2.SetImageResource(Resource.Drawable.iconHomeUnSel);
                    }
                }
            }
            else if (icon.File == ("ic_health_sum"))
            {

                // The ic_health_sum icon starts with the unselected health drawable until
                // OnTabSelected changes it.
                tab.SetCustomView(null);
                if (tab != null)
                {
                    tab.SetCustomView(Resource.Layout.single_text_tab_item);

                    ImageView imgView2 = tab.CustomView.FindViewById<ImageView>(Resource.Id.tabIcon);
                    if (imgView2 != null)
                    {
                        imgView2.SetImageResource(Resource.Drawable.ic_health_sum_unsel);
                    }
                }
            }
            
        }

        /// <summary>
        /// On element changed.
        /// </summary>
        /// <param name="e">E.</param>
        [Obsolete]
        protected override void OnElementChanged(ElementChangedEventArgs<TabbedPage> e)
        {
            // A failure in base setup or handler wiring is logged, and the renderer is left as it
            // is.
            try
            {
                base.OnElementChanged(e);

                // The handlers are removed from both the old and the new page first, so a page
                // that is attached again is not subscribed twice.
                Cleanup(e.OldElement);
                Cleanup(Element);

                // If Element is null after the change, this throws and the catch logs it.
                Element.ChildAdded += OnTabAdded;
                Element.ChildRemoved += OnTabRemoved;
            }
            catch (System.Exception ex)
            {

                Logger.TraceLog("Error TabPageRenderer OnElementChanged = " + ex.Message);


            }

        }

        /// <summary>
        /// on tab removed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void OnTabRemoved(object sender, ElementEventArgs e)
        {
            // This detaches the page property handler from the removed child and ignores any
            // error.
            try
            {
                e.Element.PropertyChanged -= OnTabbedPagePropertyChanged;
            }
            catch (Exception ev)
            {

            }
        }

        /// <summary>
        /// On tab added.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        async void OnTabAdded(object sender, ElementEventArgs e)
        {
            // As an async void handler, the try keeps exceptions raised after the await from
            // escaping to the UI thread.
            try
            {
                // We need to wait until tabs are added before we can build the UI
                await Task.Delay(DelayBeforeTabAdded);

                if (!(e.Element is Xamarin.Forms.Page))
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
            }

        }

        /// <summary>
        /// On tabbed page property changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void OnTabbedPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Cleanup and OnTabRemoved detach this handler from pages. Derived renderers can
            // override it to react to page property changes.
            try
            {
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Dispose the specified disposing.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected override void Dispose(bool disposing)
        {

            // The handlers on the current page are detached before the base renderer is disposed.
            Cleanup(Element);
            base.Dispose(disposing);

        }

        /// <summary>
        /// Cleaning the specified page.
        /// </summary>
        /// <returns>The cleanup.</returns>
        /// <param name="page">Page.</param>
        private void Cleanup(TabbedPage page)
        {
            // A null page, such as a missing OldElement, needs no cleanup.
            if (page == null)
            {
                return;
            }

            foreach (Xamarin.Forms.Page pageInfo in page.Children)
            {
                // Removing a handler that was never added has no effect, so this works for any
                // child.
                pageInfo.PropertyChanged -= OnTabbedPagePropertyChanged;
            }

            page.ChildRemoved -= OnTabRemoved;
            page.ChildAdded -= OnTabAdded;
            _tabLinearLayout = null;
        }

        /// <param name="tab"></param>
        public void OnTabReselected(TabLayout.Tab tab)
        {
            // Sets only the tab icon for reselection at positions 0 to 2, using the same drawables
            // that OnTabSelected uses, and leaves custom views unchanged.
            if (tab == null)
            {
                return;
            }

            switch (tab.Position)
            {
                case 0:
                    tab.SetIcon(Resource.Drawable.iconHomeUnSel);
                    break;

                case 1:
                    tab.SetIcon(Resource.Drawable.home_iconSel);
                    break;

                case 2:
                    tab.SetIcon(Resource.Drawable.ic_health_sum);
                    break;
               
            }
        }
        #endregion
    }
}
