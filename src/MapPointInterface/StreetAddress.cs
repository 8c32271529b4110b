/*
 * Holds a street address as five strings set only by the constructor, and formats them as a single
 * line.
 */
using MapPoint;

namespace MapPointInterface
{
    public class StreetAddress
    {
        public string City { get; private set; }
        public string Region { get; private set; }
        public string PostalCode { get; private set; }
        public string Street { get; private set; }
        public string Country { get; private set; }

        public StreetAddress(string city, string region, string postalCode, string street, string country)
        {
            City = city;
            Region = region;
            PostalCode = postalCode;
            Street = street;
            Country = country;
        }

        /// <summary>
        /// Example: Street "A", City "B", Region "C", PostalCode "D" and Country "E" give "A, B, C
        /// D E". A null part leaves an empty slot with its separators still in place.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, {1}, {2} {3} {4}", Street, City, Region, PostalCode, Country);
        }
    }
}
