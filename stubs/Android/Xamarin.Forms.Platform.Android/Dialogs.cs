// Stand-in for the platform's dialogs: a page's DisplayAlert and DisplayActionSheet reach the
// platform as MessagingCenter signals, and a device shows an AlertDialog whose button the user
// taps. Here each dialog is printed and stays open until whoever plays the user (a test, the
// start) answers it with one of its buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public sealed class ShownDialog
	{
		readonly Action<string> answer;

		internal ShownDialog (string title, string message, IEnumerable<string> buttons, Action<string> answer)
		{
			Title = title;
			Message = message;
			Buttons = buttons.Where (b => b != null).ToArray ();
			this.answer = answer;
		}

		public string Title { get; }
		public string Message { get; }
		public IReadOnlyList<string> Buttons { get; }

		/// <summary>Taps the button with this text; the dialog closes.</summary>
		public void Answer (string button)
		{
			if (!Buttons.Contains (button))
				throw new ArgumentException ($"The dialog has no button \"{button}\"", nameof (button));
			lock (Dialogs.open)
				Dialogs.open.Remove (this);
			answer (button);
		}
	}

	public static class Dialogs
	{
		internal static readonly List<ShownDialog> open = new List<ShownDialog> ();
		static readonly object subscriber = new object ();
		static bool subscribed;

		/// <summary>The dialogs shown and not yet answered, oldest first.</summary>
		public static IReadOnlyList<ShownDialog> Open {
			get {
				lock (open)
					return open.ToArray ();
			}
		}

		internal static void Subscribe ()
		{
			if (subscribed)
				return;
			subscribed = true;
			MessagingCenter.Subscribe<Page, AlertArguments> (subscriber, Page.AlertSignalName, (page, a) =>
				Show (a.Title, a.Message, new [] { a.Accept, a.Cancel }, button => a.SetResult (button == a.Accept && a.Accept != null)));
			MessagingCenter.Subscribe<Page, ActionSheetArguments> (subscriber, Page.ActionSheetSignalName, (page, a) =>
				Show (a.Title, null, (a.Buttons ?? Enumerable.Empty<string> ()).Append (a.Destruction).Append (a.Cancel), a.SetResult));
		}

		static void Show (string title, string message, IEnumerable<string> buttons, Action<string> answer)
		{
			var dialog = new ShownDialog (title, message, buttons, answer);
			lock (open)
				open.Add (dialog);
			Console.WriteLine ($"[dialog] {title}: {message} [{string.Join (" | ", dialog.Buttons)}]");
		}
	}
}
