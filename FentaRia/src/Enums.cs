/*
 * Holds fixed key-and-label lists for relationship, gender and gender identity choices, a lookup
 * that turns a stored key back into its label, and the notification type enum.
 */
using System.Collections.Generic;
using System.Linq;
using FentaRia.GenericControls.Models;

namespace FentaRia
{
	public static class Enums
	{
		/// <summary>
		/// These are iterators, so each enumeration of the public fields reruns them and builds new
		/// ListItem objects.
		/// </summary>
		static IEnumerable<ListItem<Relationship?>> GetRelationships()
		{
			yield return new ListItem<Relationship?>(Relationship.Daughter, "Daughter");
			yield return new ListItem<Relationship?>(Relationship.Son, "Son");
			yield return new ListItem<Relationship?>(Relationship.Spouse, "Spouse");
			yield return new ListItem<Relationship?>(Relationship.Parent, "Parent");
			yield return new ListItem<Relationship?>(Relationship.Other, "Other");
		}

		static IEnumerable<ListItem<Gender?>> GetGenders()
		{
			yield return new ListItem<Gender?>(Gender.Female, "Female");
			yield return new ListItem<Gender?>(Gender.Male, "Male");
			yield return new ListItem<Gender?>(Gender.Other, "Other");
			yield return new ListItem<Gender?>(Gender.Unknown, "Unknown");
		}

		/// <summary>
		/// Keys are the same strings as the labels, so a stored value is the display text itself.
		/// </summary>
		static IEnumerable<ListItem<string>> GetIdentityGenders()
        {
			yield return new ListItem<string>("Female", "Female");
			yield return new ListItem<string>("Male", "Male");
			yield return new ListItem<string>("Non-binary", "Non-binary");
			yield return new ListItem<string>("Gender diverse", "Gender diverse");
			yield return new ListItem<string>("Transgender", "Transgender");
			yield return new ListItem<string>("Different identity", "Different identity");
		}

		/// <summary>
		/// A null key gives an empty string, while a key with no match gives null from
		/// FirstOrDefault. Example: Genders.GetDisplayValue(Gender.Male) returns "Male".
		/// </summary>
		public static string GetDisplayValue<T>(this IEnumerable<ListItem<T>> items, T key)
        {
			if (key == null)
            {
				return string.Empty;
            }
			return items.Where(i => i.Key.Equals(key)).Select(i => i.Value).FirstOrDefault();
		}

		public static IEnumerable<ListItem<Relationship?>> Relationships = GetRelationships();
		public static IEnumerable<ListItem<Gender?>> Genders = GetGenders();
		public static IEnumerable<ListItem<string>> IdentityGenders = GetIdentityGenders();

		/// <summary>
		/// The type stored with a UserNotification. AppointmentScheduling (a booking) and CheckInGo
		/// (arrived at the practice, check in now) are the types the notification list and check-in
		/// page test for.
		/// </summary>
		public enum NotificationType
		{
			AppointmentScheduling = 0,
			BehindAlert = 1,
			OwnTurnConfirmation = 2,
			ComeNowForEarlyCheckIn = 3,
			ConfirmYourVisit = 4,
			CancellationMedicalCenter = 5,
			CheckInGo = 6,
			OtherGeneralNotification = 7
		}
	}
}
