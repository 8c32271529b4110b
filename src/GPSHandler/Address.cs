/*
 * Holds a postal address with coordinates and turns it into text. Address has value equality over
 * its text fields and coordinates. IsEmpty compares against a freshly constructed instance, and
 * Clone copies through the copy constructor. AddressFormatter builds a two-line form: the street
 * first, then city, state and postal code, with null or empty parts skipped.
 */
using System;

namespace GPSHandler
{
	public class Address
	{
		public string Country { get; set; }

		public string County { get; set; }

		public string State { get; set; }

		public string StateAbbreviated { get; set; }

		public string City { get; set; }
		public string Street { get; set; }
		public string PostalCode { get; set; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }
		public double DistanceFromLatLng { get; set; }

		/// <summary>
		/// Every string starts empty and every number starts at zero; this is the baseline that
		/// IsEmpty compares against.
		/// </summary>
		public Address()
		{
			Country = string.Empty;
			County = string.Empty;
			State = string.Empty;
			StateAbbreviated = string.Empty;
			City = string.Empty;
			Street = string.Empty;
			PostalCode = string.Empty;
			Latitude = 0;
			Longitude = 0;
			DistanceFromLatLng = 0;
		}

		/// <summary>
		/// True only when every field that Equals compares holds its default. DistanceFromLatLng is
		/// not compared, so a nonzero distance alone still counts as empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return Equals(new Address());
			}
		}

		/// <summary>
		/// Copies field by field. The strings are immutable, so the copy shares no mutable state
		/// with the source.
		/// </summary>
		public Address(Address address)
		{
			Country = address.Country;
			County = address.County;
			State = address.State;
			StateAbbreviated = address.StateAbbreviated;
			City = address.City;
			Street = address.Street;
			PostalCode = address.PostalCode;
			Latitude = address.Latitude;
			Longitude = address.Longitude;
			DistanceFromLatLng = address.DistanceFromLatLng;
		}

		public Address Clone()
		{
			return new Address(this); //  Making a copy.
		}

		/// <summary>
		/// A null or non-Address argument gives false. Coordinates are compared with exact double
		/// equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			Address address = obj as Address;

			if (address != null)
			{
				return Country == address.Country &&
					County == address.County &&
					State == address.State &&
					Street == address.Street &&
					StateAbbreviated == address.StateAbbreviated &&
					City == address.City &&
					PostalCode == address.PostalCode &&
					Latitude == address.Latitude &&
					Longitude == address.Longitude;
			}

			return false;
		}

		public override string ToString()
		{
			var list = new System.Collections.Generic.List<string>();
			list.Add(Street);
			list.Add(City);
			list.Add(State);
			list.Add(PostalCode);
			// Null or empty parts are dropped and the rest are joined by single spaces. For
			// example, an empty Street with City "Alpha", State "Beta" and PostalCode "123" gives
			// "Alpha Beta 123".
			string result = string.Join( " ", System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(list, s=>!string.IsNullOrEmpty(s))));
			return result;
		}
	}

	public static class AddressFormatter
	{
		public static string Format(Address address)
		{
			var list = new System.Collections.Generic.List<string>();
			list.Add(address.Street);

			list = new System.Collections.Generic.List<string>(System.Linq.Enumerable.Where(list, s => !string.IsNullOrEmpty(s)));
			string temp = string.Join(" ", list.ToArray());

			list.Clear();
			list.Add(address.City);
			list.Add(address.State);

			list = new System.Collections.Generic.List<string>(System.Linq.Enumerable.Where(list, s => !string.IsNullOrEmpty(s)));
			// City and State are joined by a comma and a space, and the postal code follows after
			// a space, giving "Alpha, Beta 123".
			string temp3 = string.Join(", ", list.ToArray());

			if (!string.IsNullOrEmpty(address.PostalCode))
			{
				temp3 += " " + address.PostalCode;
			}

			// The two lines are always joined, so an empty street still leaves a leading newline.
			string result = string.Join( System.Environment.NewLine, new string[] { temp, temp3 } );
			return result;
		}
	}
}
