// Stand-in for Xamarin.Forms.Platform.Android's renderer base classes. Renderers are registered by
// Forms.Init but never created here (there is no screen); these bases give a renderer its element,
// its native control and the change notifications it overrides.
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Google.Android.Material.Tabs;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public static class ColorExtensions
	{
		public static AColor ToAndroid (this Color self) =>
			new AColor (Byte (self.R), Byte (self.G), Byte (self.B), Byte (self.A));

		public static AColor ToAndroid (this Color self, Color defaultColor) => self.IsDefault ? defaultColor.ToAndroid () : self.ToAndroid ();

		static byte Byte (double component) => (byte) Math.Round (Math.Clamp (component, 0, 1) * 255);
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement NewElement { get; }
		public TElement OldElement { get; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement) : base (oldElement, newElement) { }
	}

	public interface IVisualElementRenderer : IRegisterable, IDisposable
	{
		VisualElement Element { get; }
		AView View { get; }
		event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint);
		void SetElement (VisualElement element);
		void UpdateLayout ();
	}

	public class FormsViewGroup : ViewGroup
	{
		public FormsViewGroup (Context context) : base (context) { }
	}

	public abstract class VisualElementRenderer<TElement> : FormsViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer (Context context) : base (context) { }

		[Obsolete ("This constructor is obsolete as of version 2.5. Please use VisualElementRenderer(Context) instead.")]
		protected VisualElementRenderer () : base (Forms.Context) { }

		public TElement Element { get; private set; }
		public ViewGroup ViewGroup => this;
		public AView View => this;
		protected bool AutoPackage { get; set; } = true;

		VisualElement IVisualElementRenderer.Element => Element;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		public event EventHandler<ElementChangedEventArgs<TElement>> ElementChangedTyped;

		void IVisualElementRenderer.SetElement (VisualElement element) => SetElement ((TElement) element);

		public void SetElement (TElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (old, element));
		}

		/// <summary>
		/// Both constraints are ignored here, and the result is the view's current Width and
		/// Height. The library's renderer measures the view against the constraints and reports the
		/// measured size.
		/// </summary>
		public virtual SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint) => new SizeRequest (new Size (Width, Height));

		public void UpdateLayout () { }

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e)
		{
			ElementChanged?.Invoke (this, new VisualElementChangedEventArgs (e.OldElement, e.NewElement));
			ElementChangedTyped?.Invoke (this, e);
		}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }

		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null)
				Element.PropertyChanged -= OnElementPropertyChanged;
			base.Dispose (disposing);
		}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : Xamarin.Forms.View where TNativeView : AView
	{
		protected ViewRenderer (Context context) : base (context) { }

		[Obsolete ("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
		protected ViewRenderer () { }

		public TNativeView Control { get; private set; }

		protected virtual TNativeView CreateNativeControl () => default;

		protected void SetNativeControl (TNativeView control)
		{
			if (Control != null)
				RemoveView (Control);
			Control = control;
			if (control != null)
				AddView (control);
		}

		/// <summary>
		/// This stub creates the native control itself, through CreateNativeControl, when the first
		/// element arrives and before ElementChanged is raised. In the library, ViewRenderer leaves
		/// that to each derived renderer, which calls SetNativeControl in its own OnElementChanged.
		/// So a subclass written for the library that checks Control == null before making its
		/// control finds Control already set here and skips its own creation.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<TView> e)
		{
			if (Control == null && e.NewElement != null)
				SetNativeControl (CreateNativeControl ());
			base.OnElementChanged (e);
		}
	}

	public class LabelRenderer : ViewRenderer<Label, TextView>
	{
		public LabelRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use LabelRenderer(Context) instead.")]
		public LabelRenderer () { }
		protected override TextView CreateNativeControl () => new TextView (Context);
	}

	public class ButtonRenderer : ViewRenderer<Xamarin.Forms.Button, global::Android.Widget.Button>
	{
		public ButtonRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use ButtonRenderer(Context) instead.")]
		public ButtonRenderer () { }
		protected override global::Android.Widget.Button CreateNativeControl () => new global::Android.Widget.Button (Context);
	}

	public class FormsEditTextBase : EditText
	{
		public FormsEditTextBase (Context context) : base (context) { }
	}

	public class FormsEditText : FormsEditTextBase
	{
		public FormsEditText (Context context) : base (context) { }
	}

	public abstract class EntryRendererBase<TControl> : ViewRenderer<Entry, TControl> where TControl : AView
	{
		protected EntryRendererBase (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use EntryRenderer(Context) instead.")]
		protected EntryRendererBase () { }
	}

	public class EntryRenderer : EntryRendererBase<FormsEditText>
	{
		public EntryRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use EntryRenderer(Context) instead.")]
		public EntryRenderer () { }
		protected override FormsEditText CreateNativeControl () => new FormsEditText (Context);
	}

	public class PickerRenderer : ViewRenderer<Picker, EditText>
	{
		public PickerRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use PickerRenderer(Context) instead.")]
		public PickerRenderer () { }
		protected override EditText CreateNativeControl () => new EditText (Context);
	}

	public abstract class DatePickerRendererBase<TControl> : ViewRenderer<Xamarin.Forms.DatePicker, TControl> where TControl : AView
	{
		protected DatePickerRendererBase (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use DatePickerRenderer(Context) instead.")]
		protected DatePickerRendererBase () { }

		protected virtual DatePickerDialog CreateDatePickerDialog (int year, int month, int day) =>
			new DatePickerDialog (Context, 0, (o, e) => Element.Date = e.Date, year, month, day);
	}

	public class DatePickerRenderer : DatePickerRendererBase<EditText>
	{
		public DatePickerRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use DatePickerRenderer(Context) instead.")]
		public DatePickerRenderer () { }
		protected override EditText CreateNativeControl () => new EditText (Context);
	}

	public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
	{
		public SearchBarRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use SearchBarRenderer(Context) instead.")]
		public SearchBarRenderer () { }
		protected override SearchView CreateNativeControl () => new SearchView (Context);
	}

	public class ProgressBarRenderer : ViewRenderer<Xamarin.Forms.ProgressBar, global::Android.Widget.ProgressBar>
	{
		public ProgressBarRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use ProgressBarRenderer(Context) instead.")]
		public ProgressBarRenderer () { }
		protected override global::Android.Widget.ProgressBar CreateNativeControl () => new global::Android.Widget.ProgressBar (Context);
	}

	public class ImageRenderer : ViewRenderer<Image, ImageView>
	{
		public ImageRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use ImageRenderer(Context) instead.")]
		public ImageRenderer () { }
		protected override ImageView CreateNativeControl () => new ImageView (Context);
	}

	/// <summary>
	/// Without a CreateNativeControl override, the base default of null reaches SetNativeControl,
	/// so Control stays null here. The library's WebViewRenderer creates an Android WebView as its
	/// control.
	/// </summary>
	public class WebViewRenderer : ViewRenderer<Xamarin.Forms.WebView, global::Android.Webkit.WebView>
	{
		public WebViewRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use WebViewRenderer(Context) instead.")]
		public WebViewRenderer () { }
	}

	public class FrameRenderer : VisualElementRenderer<Frame>
	{
		public FrameRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use FrameRenderer(Context) instead.")]
		public FrameRenderer () { }
	}

	public class CellRenderer : IRegisterable
	{
		public CellRenderer () { }

		public AView GetCell (Cell item, AView convertView, ViewGroup parent, Context context) => GetCellCore (item, convertView, parent, context);

		protected virtual AView GetCellCore (Cell item, AView convertView, ViewGroup parent, Context context) =>
			convertView ?? new FrameLayout (context);
	}

	public class ViewCellRenderer : CellRenderer
	{
		public ViewCellRenderer () { }
	}
}

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
	public class FrameRenderer : CardView, IVisualElementRenderer
	{
		public FrameRenderer (Context context) : base (context) { }

		protected CardView Control => this;
		protected Frame Element { get; set; }
		public AView View => this;

		VisualElement IVisualElementRenderer.Element => Element;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = (Frame) element;
			if (Element != null)
				Element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<Frame> (old, Element));
		}

		/// <summary>
		/// As in the base renderer above, this stub ignores the constraints and returns the current
		/// Width and Height rather than measuring the view.
		/// </summary>
		public SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint) => new SizeRequest (new Size (Width, Height));

		public void UpdateLayout () { }

		protected virtual void OnElementChanged (ElementChangedEventArgs<Frame> e) =>
			ElementChanged?.Invoke (this, new VisualElementChangedEventArgs (e.OldElement, e.NewElement));

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }
	}
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
	public class FrameRenderer : FastRenderers.FrameRenderer
	{
		public FrameRenderer (Context context) : base (context) { }
	}

	public class TabbedPageRenderer : VisualElementRenderer<TabbedPage>, TabLayout.IOnTabSelectedListener
	{
		public TabbedPageRenderer (Context context) : base (context) { }
		[Obsolete ("This constructor is obsolete as of version 2.5. Please use TabbedPageRenderer(Context) instead.")]
		public TabbedPageRenderer () { }

		protected override void OnAttachedToWindow () => base.OnAttachedToWindow ();

		protected virtual void SetTabIcon (TabLayout.Tab tab, FileImageSource icon) { }

		void TabLayout.IOnTabSelectedListener.OnTabReselected (TabLayout.Tab tab) { }

		void TabLayout.IOnTabSelectedListener.OnTabSelected (TabLayout.Tab tab)
		{
			if (Element != null && tab.Position >= 0 && tab.Position < Element.Children.Count)
				Element.CurrentPage = Element.Children [tab.Position];
		}

		void TabLayout.IOnTabSelectedListener.OnTabUnselected (TabLayout.Tab tab) { }
	}
}
