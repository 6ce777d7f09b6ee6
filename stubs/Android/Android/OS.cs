// Stand-in for Mono.Android's Android.OS: the main loop (Looper, Handler), Bundle, Build and the
// process and storage calls the project makes, as on the stand-in device.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	public enum BuildVersionCodes
	{
		JellyBeanMr2 = 18,
		M = 23,
		O = 26,
		P = 28,
		Q = 29,
		R = 30,
	}

	public static class Build
	{
		public static class VERSION
		{
			/// <summary>The stand-in device runs Android 11.</summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.R;
		}
	}

	[Register ("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
	public interface IBinder : IJavaObject, Java.Interop.IJavaPeerable
	{
	}

	/// <summary>A thread's message queue: actions run in order of their due time, on the looper's thread.</summary>
	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed class Looper : Java.Lang.Object
	{
		static Looper mainLooper;
		[ThreadStatic] static Looper current;

		readonly List<(long due, long seq, Action action)> queue = new List<(long, long, Action)> ();
		long seq;
		bool quit;

		/// <summary>Counts the app processes this (main) looper has served; see EndProcess.</summary>
		internal int Generation { get; private set; }

		/// <summary>
		/// The app's process is gone: its queued work is dropped, and awaits it left pending never
		/// come back (their context belongs to the old process).
		/// </summary>
		internal void EndProcess ()
		{
			lock (queue) {
				queue.Clear ();
				Generation++;
			}
		}

		Looper ()
		{
			Thread = Thread.CurrentThread;
		}

		/// <summary>The thread that runs this looper's queue; for the main looper, the host's thread that last ran the main loop.</summary>
		public Thread Thread { get; private set; }
		public bool IsCurrentThread => Thread == Thread.CurrentThread;

		public static Looper MyLooper () => current;

		public static void Prepare ()
		{
			if (current != null)
				throw new InvalidOperationException ("Only one Looper may be created per thread");
			current = new Looper ();
		}

		/// <summary>Makes the calling thread the main (UI) thread; continuations of awaits on it come back through its queue.</summary>
		public static void PrepareMainLooper ()
		{
			if (mainLooper != null)
				throw new InvalidOperationException ("The main Looper has already been prepared.");
			Prepare ();
			mainLooper = current;
			SynchronizationContext.SetSynchronizationContext (new LooperSynchronizationContext (mainLooper));
		}

		/// <summary>The host prepares the main looper; without one, the first thread that asks for it is the main thread.</summary>
		public static Looper MainLooper {
			get {
				if (mainLooper == null) {
					lock (typeof (Looper)) {
						if (mainLooper == null)
							PrepareMainLooper ();
					}
				}
				return mainLooper;
			}
		}

		/// <summary>Runs the calling thread's queue until Quit.</summary>
		public static void Loop ()
		{
			var me = current ?? throw new InvalidOperationException ("No Looper; Looper.Prepare() wasn't called on this thread.");
			me.RunUntil (() => false, Timeout.InfiniteTimeSpan);
		}

		public void Quit ()
		{
			lock (queue) {
				quit = true;
				Monitor.PulseAll (queue);
			}
		}

		internal void Enqueue (Action action, long delayMillis)
		{
			lock (queue) {
				queue.Add ((System.Environment.TickCount64 + Math.Max (0, delayMillis), seq++, action));
				queue.Sort ((a, b) => a.due != b.due ? a.due.CompareTo (b.due) : a.seq.CompareTo (b.seq));
				Monitor.PulseAll (queue);
			}
		}

		internal void Remove (Action action)
		{
			lock (queue)
				queue.RemoveAll (m => m.action == action);
		}

		/// <summary>The thread that runs the main loop is the main thread, with the main thread's synchronization context.</summary>
		void TakeThread ()
		{
			// The context is checked on the same thread too: a caller (a test runner) may have set its own in between.
			Thread = Thread.CurrentThread;
			if (this == mainLooper && !(SynchronizationContext.Current is LooperSynchronizationContext context && context.Generation == Generation))
				SynchronizationContext.SetSynchronizationContext (new LooperSynchronizationContext (this));
		}

		/// <summary>
		/// Runs due actions on the calling thread until the condition holds, Quit is called or the
		/// timeout passes; returns whether the condition held.
		/// </summary>
		internal bool RunUntil (Func<bool> condition, TimeSpan timeout)
		{
			TakeThread ();
			long deadline = timeout == Timeout.InfiniteTimeSpan ? long.MaxValue : System.Environment.TickCount64 + (long) timeout.TotalMilliseconds;
			while (true) {
				if (condition ())
					return true;
				Action next = null;
				lock (queue) {
					if (quit) {
						quit = false;
						return condition ();
					}
					long now = System.Environment.TickCount64;
					if (queue.Count > 0 && queue [0].due <= now) {
						next = queue [0].action;
						queue.RemoveAt (0);
					} else {
						if (now >= deadline)
							return condition ();
						long wait = Math.Min (deadline, queue.Count > 0 ? queue [0].due : long.MaxValue) - now;
						Monitor.Wait (queue, (int) Math.Min (wait, 100));
					}
				}
				next?.Invoke ();
			}
		}

		/// <summary>Runs the actions that are due now; returns how many ran.</summary>
		internal int RunPending ()
		{
			TakeThread ();
			int ran = 0;
			while (true) {
				Action next = null;
				lock (queue) {
					if (queue.Count == 0 || queue [0].due > System.Environment.TickCount64)
						return ran;
					next = queue [0].action;
					queue.RemoveAt (0);
				}
				next ();
				ran++;
			}
		}
	}

	sealed class LooperSynchronizationContext : SynchronizationContext
	{
		readonly Looper looper;

		public LooperSynchronizationContext (Looper looper)
		{
			this.looper = looper;
			Generation = looper.Generation;
		}

		/// <summary>The process this context belongs to: work posted from an ended process is dropped.</summary>
		internal int Generation { get; }

		public override void Post (SendOrPostCallback d, object state)
		{
			if (Generation == looper.Generation)
				looper.Enqueue (() => d (state), 0);
		}

		public override void Send (SendOrPostCallback d, object state)
		{
			if (Generation != looper.Generation)
				return;
			if (looper.IsCurrentThread) {
				d (state);
				return;
			}
			using (var done = new ManualResetEventSlim ()) {
				looper.Enqueue (() => { try { d (state); } finally { done.Set (); } }, 0);
				done.Wait ();
			}
		}

		public override SynchronizationContext CreateCopy () => this;
	}

	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public class Handler : Java.Lang.Object
	{
		public Handler (Looper looper) { Looper = looper ?? throw new ArgumentNullException (nameof (looper)); }

		public Looper Looper { get; }

		public bool Post (Action action)
		{
			Looper.Enqueue (action, 0);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			Looper.Enqueue (action, delayMillis);
			return true;
		}

		public void RemoveCallbacks (Action action) => Looper.Remove (action);
	}

	[Register ("android/os/BaseBundle", DoNotGenerateAcw = true)]
	public class BaseBundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public ICollection<string> KeySet () => new List<string> (values.Keys);
		public string GetString (string key) => values.TryGetValue (key, out var v) ? v as string : null;
		public void PutString (string key, string value) => values [key] = value;
		public bool ContainsKey (string key) => values.ContainsKey (key);
		public bool IsEmpty => values.Count == 0;
	}

	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : BaseBundle
	{
		public Bundle () { }
		public Bundle (Bundle b)
		{
			if (b != null)
				foreach (var kv in b.values)
					values [kv.Key] = kv.Value;
		}
	}

	[Register ("android/os/Environment", DoNotGenerateAcw = true)]
	public class Environment : Java.Lang.Object
	{
		/// <summary>The device's shared storage: a folder beside the app's own data.</summary>
		public static Java.IO.File ExternalStorageDirectory {
			get {
				var path = System.IO.Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), "sdcard");
				System.IO.Directory.CreateDirectory (path);
				return new Java.IO.File (path);
			}
		}
	}

	[Register ("android/os/Process", DoNotGenerateAcw = true)]
	public class Process : Java.Lang.Object
	{
		public static int MyPid () => System.Environment.ProcessId;

		/// <summary>Killing the app's own process ends the host.</summary>
		public static void KillProcess (int pid)
		{
			if (pid != MyPid ())
				return;
			Console.Out.Flush ();
			System.Environment.Exit (0);
		}
	}
}
