// Stand-in for Mono.Android's Android.Views and Android.Widget: the view classes that renderers and
// dialogs build on, and the window whose status bar the app styles. There is no screen: views keep
// their state and nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper () : base (null) { }
		protected ContextThemeWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/view/ViewParent", "", "Android.Views.IViewParentInvoker")]
	public interface IViewParent : IJavaObject, Java.Interop.IJavaPeerable
	{
		IViewParent Parent { get; }
		void RequestDisallowInterceptTouchEvent (bool disallowIntercept);
	}

	[Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
	public interface IMenu : IJavaObject, Java.Interop.IJavaPeerable
	{
	}

	[Register ("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
	public interface IMenuItem : IJavaObject, Java.Interop.IJavaPeerable
	{
	}

	[Register ("android/view/ActionMode", DoNotGenerateAcw = true)]
	public abstract class ActionMode : Java.Lang.Object
	{
		[Register ("android/view/ActionMode$Callback", "", "Android.Views.ActionMode/ICallbackInvoker")]
		public interface ICallback : IJavaObject, Java.Interop.IJavaPeerable
		{
			bool OnActionItemClicked (ActionMode mode, IMenuItem item);
			bool OnCreateActionMode (ActionMode mode, IMenu menu);
			void OnDestroyActionMode (ActionMode mode);
			bool OnPrepareActionMode (ActionMode mode, IMenu menu);
		}
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
	}

	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		public MotionEvent (MotionEventActions action) { Action = action; }
		public MotionEventActions Action { get; }
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		CenterVertical = 16,
	}

	public enum LayerType
	{
		None = 0,
		Software = 1,
		Hardware = 2,
	}

	[Flags]
	public enum SoftInput
	{
		AdjustResize = 16,
	}

	[Flags]
	public enum StatusBarVisibility
	{
		Visible = 0,
		LightStatusBar = 8192,
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Flags]
	public enum WindowManagerFlags
	{
		Fullscreen = 1024,
		TranslucentStatus = 67108864,
		DrawsSystemBarBackgrounds = int.MinValue,
	}

	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		/// <summary>
		/// Listeners are only stored: this stub never calls OnGlobalLayout on them, whereas Android
		/// calls each one after a layout pass.
		/// </summary>
		readonly List<IOnGlobalLayoutListener> layoutListeners = new List<IOnGlobalLayoutListener> ();

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener) => layoutListeners.Add (listener);
		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim) => layoutListeners.Remove (victim);

		[Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", "", "Android.Views.ViewTreeObserver/IOnGlobalLayoutListenerInvoker")]
		public interface IOnGlobalLayoutListener : IJavaObject, Java.Interop.IJavaPeerable
		{
			void OnGlobalLayout ();
		}
	}

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		ViewTreeObserver viewTreeObserver;

		public View (Context context) { Context = context; }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; }
		public int Id { get; set; }
		public Drawable Background { get; set; }
		public bool ClipToOutline { get; set; }
		public float Elevation { get; set; }
		public float TranslationZ { get; set; }
		public float ScaleY { get; set; } = 1;
		/// <summary>
		/// No measure or layout pass runs in this stub, so Width, Height and MeasuredHeight stay 0
		/// unless a subclass sets them; on Android, layout sets them.
		/// </summary>
		public int Width { get; protected set; }
		public int Height { get; protected set; }
		public int MeasuredHeight { get; protected set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public bool LongClickable { get; set; }
		public IViewParent Parent { get; internal set; }
		public Android.Animation.StateListAnimator StateListAnimator { get; set; }
		public StatusBarVisibility SystemUiVisibility { get; set; }
		public ViewStates Visibility { get; set; }
		public bool HorizontalScrollBarEnabled { get; set; }
		public bool VerticalScrollBarEnabled { get; set; }
		public ViewTreeObserver ViewTreeObserver => viewTreeObserver ??= new ViewTreeObserver ();
		internal int OutlineAmbientShadowColor { get; private set; }
		internal int OutlineSpotShadowColor { get; private set; }
		internal LayerType LayerType { get; private set; }

		public event EventHandler Click;
		public event EventHandler<TouchEventArgs> Touch;

		public void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public void SetBackground (Drawable background) => Background = background;
		public virtual void SetBackgroundColor (Color color) => Background = new ColorDrawable (color);
		public virtual void SetLayerType (LayerType layerType, Paint paint) => LayerType = layerType;
		public void SetOutlineAmbientShadowColor (int color) => OutlineAmbientShadowColor = color;
		public void SetOutlineSpotShadowColor (int color) => OutlineSpotShadowColor = color;

		public T FindViewById<T> (int id) where T : View => FindViewById (id) as T;

		/// <summary>
		/// Id starts at 0 here, not at Android's NO_ID of -1, and there is no NO_ID check, so
		/// FindViewById (0) matches any view whose Id was never set, where Android returns null for
		/// NO_ID.
		/// </summary>
		public View FindViewById (int id) => id == Id ? this : FindViewTraversal (id);

		internal virtual View FindViewTraversal (int id) => null;

		/// <summary>
		/// Unlike Android, Click fires on any Up event with no earlier Down, hit test or clickable
		/// check, and true comes back even when nothing handled the event, where Android returns
		/// false; a Touch handler that leaves Handled true, as the args start, stops Click.
		/// </summary>
		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			var args = new TouchEventArgs (true, e);
			if (Touch != null) {
				Touch (this, args);
				if (args.Handled)
					return true;
			}
			if (e.Action == MotionEventActions.Up)
				Click?.Invoke (this, EventArgs.Empty);
			return true;
		}

		public virtual void Draw (Canvas canvas) { }
		protected virtual void OnAttachedToWindow () { }
		protected virtual void OnDetachedFromWindow () { }
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec) { }

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}
	}

	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View> ();

		protected ViewGroup (Context context) : base (context) { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;

		public virtual void AddView (View child)
		{
			// Android throws IllegalStateException when the child already has a parent; this stub
			// adds it anyway and repoints Parent, leaving the child still listed in its old
			// parent.
			children.Add (child);
			child.Parent = this;
		}

		public virtual void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept) { }

		internal override View FindViewTraversal (int id)
		{
			foreach (var child in children) {
				var found = child.FindViewById (id);
				if (found != null)
					return found;
			}
			return null;
		}

		protected virtual void DispatchDraw (Canvas canvas) { }
		protected virtual bool DrawChild (Canvas canvas, View child, long drawingTime) => false;

		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			/// <summary>
			/// A null source gives WrapContent for both sizes here; Android reads the source's
			/// fields and throws NullPointerException.
			/// </summary>
			public LayoutParams (LayoutParams source) : this (source?.Width ?? WrapContent, source?.Height ?? WrapContent) { }

			public int Width { get; set; }
			public int Height { get; set; }
		}

		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public class MarginLayoutParams : LayoutParams
		{
			/// <summary>
			/// Android has a separate MarginLayoutParams (MarginLayoutParams) constructor that
			/// copies the margins; with only this one here, a MarginLayoutParams source loses its
			/// margins and they start at 0.
			/// </summary>
			public MarginLayoutParams (LayoutParams source) : base (source) { }

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }

			public void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	/// <summary>An activity's or dialog's window: its flags, status bar colour and decor view.</summary>
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		readonly Android.Widget.FrameLayout decor;

		internal Window (Context context)
		{
			Context = context;
			decor = new Android.Widget.FrameLayout (context);
		}

		public Context Context { get; }
		public View DecorView => decor;
		public WindowManagerFlags Flags { get; private set; }
		public Color StatusBarColor { get; private set; }
		public SoftInput SoftInputMode { get; private set; }
		internal int ContentLayout { get; set; }
		internal int BackgroundResource { get; private set; }

		public void AddFlags (WindowManagerFlags flags) => Flags |= flags;
		public void ClearFlags (WindowManagerFlags flags) => Flags &= ~flags;
		public void SetStatusBarColor (Color color) => StatusBarColor = color;
		public void SetSoftInputMode (SoftInput mode) => SoftInputMode = mode;
		public void SetLayout (int width, int height) => decor.LayoutParameters = new ViewGroup.LayoutParams (width, height);
		public void SetBackgroundDrawableResource (int resId) => BackgroundResource = resId;
		public View FindViewById (int id) => decor.FindViewById (id);
	}

	[Register ("android/view/WindowManager", "", "Android.Views.IWindowManagerInvoker")]
	public interface IWindowManager : IJavaObject, Java.Interop.IJavaPeerable
	{
		Display DefaultDisplay { get; }
	}

	sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display ();
	}

	/// <summary>The stand-in device's display.</summary>
	[Register ("android/view/Display", DoNotGenerateAcw = true)]
	public sealed class Display : Java.Lang.Object
	{
		internal Display () { }

		public void GetMetrics (Android.Util.DisplayMetrics outMetrics) => Android.App.ActivityThread.FillMetrics (outMetrics, real: false, fontScale: 1f);
		public void GetRealMetrics (Android.Util.DisplayMetrics outMetrics) => Android.App.ActivityThread.FillMetrics (outMetrics, real: true, fontScale: 1f);
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction
	{
		Done = 6,
	}
}

namespace Android.Views.Accessibility
{
	public enum ImportantForAccessibility
	{
		Auto = 0,
	}
}

namespace Android.Widget
{
	using Android.Views;

	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		public TextView (Context context) : base (context) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public string Text { get; set; }
		public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }
		public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
		public GravityFlags Gravity { get; set; }
		public Android.Text.InputTypes InputType { get; set; }
		public Typeface Typeface { get; set; }
		internal bool IncludeFontPadding { get; private set; } = true;

		public void SetIncludeFontPadding (bool includepad) => IncludeFontPadding = includepad;
		/// <summary>
		/// The BufferType is ignored and the text is kept as a plain string, whereas Android wraps
		/// it as a Spannable or Editable for those types.
		/// </summary>
		public void SetText (string text, BufferType type) => Text = text;

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
		protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		internal int ImageResource { get; private set; }
		public virtual void SetImageResource (int resId) => ImageResource = resId;
	}

	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public class ProgressBar : View
	{
		public ProgressBar (Context context) : base (context) { }
		protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context context) : base (context) { }
		protected HorizontalScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/widget/SearchView", DoNotGenerateAcw = true)]
	public class SearchView : LinearLayout
	{
		public SearchView (Context context) : base (context) { }
		protected SearchView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/widget/ListView", DoNotGenerateAcw = true)]
	public class ListView : ViewGroup
	{
		public ListView (Context context) : base (context) { }
		protected ListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Color CacheColorHint { get; set; }
		internal int Selector { get; private set; }
		public void SetSelector (int resID) => Selector = resID;
	}

	[Register ("android/widget/DatePicker", DoNotGenerateAcw = true)]
	public class DatePicker : FrameLayout
	{
		public DatePicker (Context context) : base (context) { }
		protected DatePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public DateTime DateTime { get; set; } = DateTime.Today;
		public long MaxDate { get; set; }
	}
}
