// Stand-in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: it holds the loaded
// Xamarin.Forms Application, tells it of the activity's lifecycle (start, sleep, resume), tells the
// page shown (or pushed on a navigation page) that it appears, hands it app links (VIEW intents
// with a link) and sends it the Back button. There is no screen: pages are not rendered.
using System;
using System.Linq;
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : AppCompatActivity
	{
		enum State { None, Created, Started, Resumed, Paused, Stopped, Restarted, Destroyed }

		Application application;
		State previous, current;

		protected FormsAppCompatActivity () { }

		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		public delegate bool BackButtonPressedEventHandler (object sender, EventArgs e);

		public event BackButtonPressedEventHandler BackPressed;

		protected void LoadApplication (Application application)
		{
			if (application == null)
				throw new ArgumentException ("You must call Xamarin.Forms.Forms.Init(); prior to LoadApplication()");
			this.application = application;
			Application.Current = application;
			Xamarin.Forms.Platform.Android.Dialogs.Subscribe ();
			// Each page the window holds gets its platform, as its renderer would give it: from then
			// on its alerts go to the platform's dialogs rather than waiting for a renderer.
			application.PropertyChanged += (s, e) => { if (e.PropertyName == nameof (Application.MainPage)) GivePlatform (application.MainPage); };
			application.ModalPushed += (s, e) => GivePlatform (e.Modal);
			GivePlatform (application.MainPage);
			// The window shows the main page, or the top modal page over it: the page shown gets
			// Appearing and the one it replaces or covers Disappearing, as the platform's renderers do.
			application.PropertyChanging += (s, e) => { if (e.PropertyName == nameof (Application.MainPage)) Shown (application)?.SendDisappearing (); };
			application.PropertyChanged += (s, e) => { if (e.PropertyName == nameof (Application.MainPage)) Shown (application)?.SendAppearing (); };
			application.ModalPushing += (s, e) => Shown (application)?.SendDisappearing ();
			application.ModalPushed += (s, e) => e.Modal.SendAppearing ();
			application.ModalPopped += (s, e) => { e.Modal.SendDisappearing (); Shown (application)?.SendAppearing (); };
			Shown (application)?.SendAppearing ();
			CheckForAppLink (Intent);
		}

		/// <summary>The page and the pages it holds, now and later (a navigation stack, tabs).</summary>
		static void GivePlatform (Page page)
		{
			if (page == null || page.IsPlatformEnabled)
				return;
			page.IsPlatformEnabled = true;
			page.DescendantAdded += (s, e) => GivePlatform (e.Element as Page);
			foreach (var child in ((IElementController) page).LogicalChildren.OfType<Page> ())
				GivePlatform (child);
			if (page is NavigationPage nav)
				Follow (nav);
		}

		/// <summary>A navigation page's fragments do as the window does for a page pushed or popped, modal pages over it or not.</summary>
		static void Follow (NavigationPage nav)
		{
			nav.Pushed += (s, e) => {
				var stack = nav.Navigation.NavigationStack;
				if (stack.Count > 1)
					stack [stack.Count - 2].SendDisappearing ();
				e.Page.SendAppearing ();
			};
			nav.Popped += (s, e) => { e.Page.SendDisappearing (); nav.CurrentPage?.SendAppearing (); };
		}

		static Page Shown (Application application) =>
			application.MainPage?.Navigation.ModalStack.LastOrDefault () ?? application.MainPage;

		protected override void OnNewIntent (global::Android.Content.Intent intent)
		{
			base.OnNewIntent (intent);
			CheckForAppLink (intent);
		}

		/// <summary>A VIEW intent with a link (an app link) is handed to the application.</summary>
		void CheckForAppLink (global::Android.Content.Intent intent)
		{
			if (intent?.Action == global::Android.Content.Intent.ActionView && intent.Data != null)
				application?.SendOnAppLinkRequestReceived (new Uri (intent.Data.ToString ()));
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetState (State.Created);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			SetState (State.Started);
		}

		protected override void OnRestart ()
		{
			base.OnRestart ();
			SetState (State.Restarted);
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			SetState (State.Resumed);
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			SetState (State.Paused);
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			SetState (State.Stopped);
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			SetState (State.Destroyed);
		}

		/// <summary>The app starts when the activity first starts, sleeps when it stops and resumes when it restarts.</summary>
		void SetState (State state)
		{
			previous = current;
			current = state;
			if (application == null)
				return;
			if (previous == State.Created && current == State.Started)
				application.SendStart ();
			else if (previous == State.Paused && current == State.Stopped)
				application.SendSleep ();
			else if (previous == State.Stopped && current == State.Restarted)
				application.SendResume ();
		}

		/// <summary>The top modal page, or the main page, handles Back first; otherwise the activity finishes.</summary>
		public override void OnBackPressed ()
		{
			if (BackPressed != null && BackPressed (this, EventArgs.Empty))
				return;
			var main = application?.MainPage;
			if (main != null) {
				var modals = main.Navigation.ModalStack;
				if (modals.Count > 0) {
					var top = modals [modals.Count - 1];
					if (!top.SendBackButtonPressed ())
						main.Navigation.PopModalAsync ();
					return;
				}
				if (main.SendBackButtonPressed ())
					return;
			}
			base.OnBackPressed ();
		}
	}
}

namespace Xamarin.Forms.Platform.Android.AppLinks
{
	/// <summary>App links are indexed by the device's search service; this host only notes the activity.</summary>
	public class AndroidAppLinks
	{
		public static bool IsInitialized { get; private set; }

		public static void Init (Activity activity)
		{
			IsInitialized = true;
		}
	}
}
