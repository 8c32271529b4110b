using System.Runtime.InteropServices;

namespace MapPoint
{
	/// <summary>
	/// Values are fixed by the type library, are not in alphabetical order and have gaps; never
	/// renumber them.
	/// </summary>
	[TypeIdentifier("51c0a9ca-f7b7-4f5a-96f4-43927c6fa50f", "MapPoint.GeoCountry")]
	public enum GeoCountry
	{
		/// <summary>
		/// Implicitly 0.
		/// </summary>
		geoCountryDefault,
		geoCountryAlbania = 6,
		geoCountryAndorra = 8,
		geoCountryArgentina = 11,
		geoCountryAustralia = 12,
		geoCountryAustria = 14,
		geoCountryBangladesh = 23,
		geoCountryBelarus = 29,
		geoCountryBelgium = 21,
		geoCountryBolivia = 26,
		geoCountryBosniaHerzegovina = 25,
		geoCountryBrazil = 32,
		geoCountryBulgaria = 35,
		geoCountryCanada = 39,
		geoCountryChile = 46,
		geoCountryChina = 45,
		geoCountryColombia = 51,
		geoCountryCongo = 43,
		geoCountryCongoDRC = 44,
		geoCountryCostaRica = 54,
		geoCountryCuba = 56,
		geoCountryCzechRepublic = 75,
		geoCountryDenmark = 61,
		geoCountryEcuador = 66,
		geoCountryEgypt = 67,
		geoCountryElSalvador = 72,
		geoCountryEstonia = 70,
		geoCountryFinland = 77,
		geoCountryFrance = 84,
		geoCountryGermany = 94,
		geoCountryGreece = 98,
		geoCountryGuatemala = 99,
		geoCountryHonduras = 106,
		geoCountryHungary = 109,
		geoCountryIndia = 113,
		geoCountryIndonesia = 111,
		geoCountryIran = 116,
		geoCountryIreland = 68,
		geoCountryIsrael = 117,
		geoCountryItaly = 118,
		geoCountryJapan = 122,
		geoCountryLatvia = 140,
		geoCountryLiechtenstein = 145,
		geoCountryLithuania = 141,
		geoCountryLuxembourg = 147,
		geoCountryMalaysia = 167,
		geoCountryMexico = 166,
		geoCountryMontenegro = 270,
		geoCountryNewZealand = 183,
		geoCountryNicaragua = 182,
		geoCountryNorthKorea = 131,
		geoCountryNorway = 177,
		geoCountryPakistan = 190,
		geoCountryPanama = 192,
		geoCountryParaguay = 185,
		geoCountryPeru = 187,
		geoCountryPoland = 191,
		geoCountryPortugal = 193,
		geoCountryPuertoRico = 202,
		geoCountryRomania = 200,
		geoCountryRussia = 203,
		geoCountrySerbia = 271,
		geoCountrySlovakia = 143,
		geoCountrySouthAfrica = 209,
		geoCountrySouthKorea = 134,
		geoCountrySpain = 217,
		geoCountrySuriname = 181,
		geoCountrySweden = 221,
		geoCountrySwitzerland = 223,
		geoCountryTheNetherlands = 176,
		geoCountryTurkey = 235,
		geoCountryUkraine = 241,
		geoCountryUnitedKingdom = 242,
		geoCountryUnitedStates = 244,
		geoCountryUruguay = 246,
		geoCountryVenezuela = 249,
		/// <summary>
		/// Value outside the individual country range.
		/// </summary>
		geoCountryMultiCountry = 39070
	}
}
