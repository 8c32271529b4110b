/*
 * Reads and maintains a SQLite tile cache whose Tiles table stores a numeric map type on each row.
 * The static constructor builds two lookups: legacyToCurrent maps older type numbers to the DbId
 * of the matching GMap.NET provider, and mapTypeIDMap maps both the older numbers and the current
 * DbIds to SelvoRix.MapType. UpgradeDatabase uses the first lookup to rewrite old type values and
 * the second to delete rows of unknown type. RunQuery uses the second to list the layers present
 * and also reports the zoom range and the bounds of the tiles at the lowest zoom. Both methods
 * report failure only through their return value.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using GMap.NET.MapProviders;
using GMap.NET.Projections;

namespace GPSHandler
{
	public class GMapQuery
	{
		
		private static readonly Dictionary<int, int> legacyToCurrent;
		private static readonly Dictionary<int , SelvoRix.MapType> mapTypeIDMap;
		private string path;


		public string Path
		{
			get { return path; }
			set { path = value; }
		}


		static GMapQuery()
		{
			mapTypeIDMap = new Dictionary<int, SelvoRix.MapType>();
			legacyToCurrent = new Dictionary<int, int>();
			
			// These locals hold the older type numbers. Each one is a key in both dictionaries, so
			// rows carrying it are rewritten by UpgradeDatabase and are still recognised by
			// RunQuery if they have not been rewritten.
			int googleMapTypeID_720 = 1;
			int googleSatelliteTypeID_720 = 4;
			int googleTerrainTypeID_720 = 16;
			int googleHybridTypeID_720 = 20;
			
            int bingMapTypeID_720 = 444;
            int bingSatelliteTypeID_720 = 555;
            int bingHybridTypeID_720 = 666;
            
            int openStreetMapTypeID_720 = 32;
            
            int yahooMapTypeID_720 = 64;
            int yahooSatelliteTypeID_720 = 128;
            int yahooHybridTypeID_720 = 333;

			//Legacy to Current type ID.
			legacyToCurrent.Add(googleMapTypeID_720, GoogleMapProvider.Instance.DbId);
			legacyToCurrent.Add(googleSatelliteTypeID_720, GoogleSatelliteMapProvider.Instance.DbId);
			legacyToCurrent.Add(googleTerrainTypeID_720, GoogleTerrainMapProvider.Instance.DbId);
			legacyToCurrent.Add(googleHybridTypeID_720, GoogleHybridMapProvider.Instance.DbId);
			legacyToCurrent.Add(bingMapTypeID_720, BingMapProvider.Instance.DbId);
			legacyToCurrent.Add(bingSatelliteTypeID_720, BingSatelliteMapProvider.Instance.DbId);
			legacyToCurrent.Add(bingHybridTypeID_720, BingHybridMapProvider.Instance.DbId);
			legacyToCurrent.Add(openStreetMapTypeID_720, OpenStreetMapProvider.Instance.DbId);
			legacyToCurrent.Add(yahooMapTypeID_720, YahooMapProvider.Instance.DbId);
			legacyToCurrent.Add(yahooSatelliteTypeID_720, YahooSatelliteMapProvider.Instance.DbId);
			legacyToCurrent.Add(yahooHybridTypeID_720, YahooHybridMapProvider.Instance.DbId);

			mapTypeIDMap.Add(googleMapTypeID_720, SelvoRix.MapType.Google_Map);
			mapTypeIDMap.Add(googleSatelliteTypeID_720, SelvoRix.MapType.Google_Satellite);
			mapTypeIDMap.Add(googleTerrainTypeID_720, SelvoRix.MapType.Google_Terrain);
			mapTypeIDMap.Add(googleHybridTypeID_720, SelvoRix.MapType.Google_Hybrid);
			mapTypeIDMap.Add(bingMapTypeID_720, SelvoRix.MapType.Bing_Map);
			mapTypeIDMap.Add(bingSatelliteTypeID_720, SelvoRix.MapType.Bing_Satellite);
			mapTypeIDMap.Add(bingHybridTypeID_720, SelvoRix.MapType.Bing_Hybrid);
			mapTypeIDMap.Add(openStreetMapTypeID_720, SelvoRix.MapType.OpenStreet_Map);
			mapTypeIDMap.Add(yahooMapTypeID_720, SelvoRix.MapType.OpenStreet_Map);
			mapTypeIDMap.Add(yahooSatelliteTypeID_720, SelvoRix.MapType.Yahoo_Satellite);
			mapTypeIDMap.Add(yahooHybridTypeID_720, SelvoRix.MapType.Yahoo_Hybrid);

			//// Updated definition
			
			mapTypeIDMap.Add(BingHybridMapProvider.Instance.DbId, SelvoRix.MapType.Bing_Hybrid);
            mapTypeIDMap.Add(BingMapProvider.Instance.DbId, SelvoRix.MapType.Bing_Map);
            mapTypeIDMap.Add(BingSatelliteMapProvider.Instance.DbId, SelvoRix.MapType.Bing_Satellite);
            mapTypeIDMap.Add(GoogleHybridMapProvider.Instance.DbId, SelvoRix.MapType.Google_Hybrid);
            mapTypeIDMap.Add(GoogleMapProvider.Instance.DbId, SelvoRix.MapType.Google_Map);
            mapTypeIDMap.Add(GoogleSatelliteMapProvider.Instance.DbId, SelvoRix.MapType.Google_Satellite);
            mapTypeIDMap.Add(GoogleTerrainMapProvider.Instance.DbId, SelvoRix.MapType.Google_Terrain);
            mapTypeIDMap.Add(OpenStreetMapProvider.Instance.DbId, SelvoRix.MapType.OpenStreet_Map);
            mapTypeIDMap.Add(YahooHybridMapProvider.Instance.DbId, SelvoRix.MapType.Yahoo_Hybrid);
            mapTypeIDMap.Add(YahooMapProvider.Instance.DbId, SelvoRix.MapType.Yahoo_Map);
            mapTypeIDMap.Add(YahooSatelliteMapProvider.Instance.DbId, SelvoRix.MapType.Yahoo_Satellite);


		}

		public GMapQuery(string path)
		{
			Path = path;
		}

		/// <summary>
		/// Returns true when both the UPDATE pass and the DELETE ran, and false on any exception.
		/// That includes a file that does not exist, because the connection string sets
		/// FailIfMissing=True.
		/// </summary>
		public static bool UpgradeDatabase(string dbPath)
		{
			bool retVal = true;
			try
			{
				using (SQLiteConnection conn = new SQLiteConnection())
				{
					String tableName = "Tiles";
					String typeColumn = "type";
					conn.ConnectionString = String.Format("Data Source=\"{0}\";FailIfMissing=True;Page Size=32768", dbPath);
					conn.Open();

					int rowChanges = 0;
					List<string> filterList = new List<string>();

					//First, update any legacy value.
					foreach (int oldType in legacyToCurrent.Keys)
					{
						int newType = legacyToCurrent[oldType];
						// For the key 1 this builds "UPDATE Tiles SET type=N where type=1;", where
						// N is the GoogleMapProvider DbId. One statement runs for each legacy key.
						String sql = "UPDATE " +
						             tableName +
						             " SET " + typeColumn + "=" +
						             newType + " where " + typeColumn + "=" + oldType + ";";

						using (SQLiteCommand comm = conn.CreateCommand())
						{
							comm.CommandText = sql;
							int changes = comm.ExecuteNonQuery();
							rowChanges += changes;
						}
					}

					//Second, delete all rows of unrecognized types.
					foreach (int knownType in mapTypeIDMap.Keys)
					{
						// Produces one clause per known ID, joined below into "DELETE from Tiles
						// where type!=1 AND type!=4 AND ...;". A row is removed only when its type
						// matches none of the older numbers or current DbIds. The static
						// constructor always fills mapTypeIDMap, so the WHERE clause is never
						// empty.
						filterList.Add(typeColumn + "!=" + knownType);
					}

					StringBuilder sb = new StringBuilder();

					sb.Append("DELETE from " + tableName + " where ");
					sb.Append(String.Join(" AND ", filterList.ToArray()));
					sb.Append(";");
					using (SQLiteCommand comm = conn.CreateCommand())
					{

						comm.CommandText = sb.ToString();
						int changes = comm.ExecuteNonQuery();
						rowChanges += changes;
					}
						 
				}
			}
			catch (Exception)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Returns null on any exception. An empty Tiles table is one such case: min(Zoom) yields
		/// DBNull there, and the Int64 unbox below throws.
		/// </summary>
		public SelvoRix.GMapCacheStats RunQuery(string dbPath)
		{
			try
			{
				using (SQLiteConnection conn = new SQLiteConnection())
				{
					conn.ConnectionString = String.Format("Data Source=\"{0}\";FailIfMissing=True;Page Size=32768", dbPath);
					conn.Open();
					string zoomCol = "Zoom";
					string typeCol = "Type";
					string xCol = "X";
					string yCol = "Y";
					string tilesName = "Tiles";

					//Get Min zoom
					string minZoomQuery = String.Format("select min({0}) from {1};", zoomCol, tilesName);
					//Get Max zoom
					string maxZoomQuery = String.Format("select max({0}) from {1};", zoomCol, tilesName);
					//Get Available Map Insets
					string mapInsetsQuery = String.Format("select distinct {0} from {1};", typeCol, tilesName);
					//Get Min/Max Y
					string globalQuery = "select min({0}), min({1}), max({0}), max({1}) from {2} where {3}=={4};";

					int minZoom = 0;
					int maxZoom = 0;
					int minX = 0, minY = 0, maxX = 0, maxY = 0;
					List<SelvoRix.MapType> layers = new List<SelvoRix.MapType>();
					

					//Get Min Zoom;
					using(SQLiteCommand comm = conn.CreateCommand())
					{
						comm.CommandText = minZoomQuery;
                        object o = comm.ExecuteScalar();
					    Type t = o.GetType();
						// SQLite returns integer aggregates as Int64, so the object is unboxed to
						// Int64 before being narrowed to int. Casting the boxed value straight to
						// int would throw InvalidCastException.
						minZoom = (int)(Int64)o;
					}

					//Get Max Zoom
					using (SQLiteCommand comm = conn.CreateCommand()) {
						comm.CommandText = maxZoomQuery;
						maxZoom = (int)(Int64)comm.ExecuteScalar();
					}

					//Get Map Layers
					using (SQLiteCommand comm = conn.CreateCommand())
					{
						comm.CommandText = mapInsetsQuery;
						using (SQLiteDataReader reader = comm.ExecuteReader())
						{
							int ordinal = reader.GetOrdinal(typeCol);
							while (reader.Read())
							{
								Int64 typeId = reader.GetInt64(ordinal);
								int val = (int)typeId;
								// Unknown type IDs are written to the console and left out of the
								// layer list, so the query does not fail. A file that still holds
								// both an older number and the current DbId for one provider adds
								// that MapType twice.
								if (mapTypeIDMap.ContainsKey(val))
								{
                                    SelvoRix.MapType mapType = mapTypeIDMap[val];
                                    layers.Add(mapType);
								}
								else
								{
									Console.WriteLine("Unrecognized MapType: " + val);
								}

							}
						}
					}
					using(SQLiteCommand comm = conn.CreateCommand())
					{
						// Bounds come only from tiles at minZoom, using "select min(X), min(Y),
						// max(X), max(Y) from Tiles where Zoom==<minZoom>;". The aggregate returns
						// a single row, so the loop body runs once. The ordinals rely on SQLite
						// naming the result columns exactly after their expressions.
						string globalQueryF = String.Format(globalQuery, new object[] { xCol, yCol, tilesName, zoomCol, minZoom });
						comm.CommandText = globalQueryF;
						using(SQLiteDataReader reader = comm.ExecuteReader())
						{
							int minXOrdinal	= reader.GetOrdinal("min(" + xCol + ")");
							int maxXOrdinal = reader.GetOrdinal("max(" + xCol + ")");
							int minYOrdinal = reader.GetOrdinal("min(" + yCol + ")");
							int maxYOrdinal = reader.GetOrdinal("max(" + yCol + ")");
							while(reader.Read())
							{
								minX = (int)reader.GetInt64(minXOrdinal);
								maxX = (int)reader.GetInt64(maxXOrdinal);
								minY = (int)reader.GetInt64(minYOrdinal);
								maxY = (int)reader.GetInt64(maxYOrdinal);
							}
						}
					}

					SelvoRix.MapType[] actualLayers = layers.ToArray();
					GMap.NET.Projections.MercatorProjection projection = new GMap.NET.Projections.MercatorProjection();
					GMap.NET.GPoint tileMin = new GMap.NET.GPoint(minX, minY);
					GMap.NET.GPoint tileMax = new GMap.NET.GPoint(maxX, maxY);
					// Tile indices become the pixel position of each tile's top-left corner, then
					// latitude and longitude at minZoom. With 256-pixel tiles at zoom 1, tile
					// (0,0) maps to pixel (0,0), about 85.05 N 180 W, and tile (1,1) maps to pixel
					// (256,256), 0 N 0 E. Because of this, the east and south limits fall at the
					// start of the last tile.
					GMap.NET.GPoint pixelMin = projection.FromTileXYToPixel(tileMin);
					GMap.NET.GPoint pixelMax = projection.FromTileXYToPixel(tileMax);
					GMap.NET.PointLatLng min = projection.FromPixelToLatLng(pixelMin, minZoom);
					GMap.NET.PointLatLng max = projection.FromPixelToLatLng(pixelMax, minZoom);
					// Pixel Y grows southward, so min is the north-west corner. FromLTRB therefore
					// receives the west longitude as left and the north latitude as top.
					SelvoRix.TurboRectLatLng bounds = SelvoRix.TurboRectLatLng.FromLTRB(min.Lng, min.Lat, max.Lng, max.Lat);
					SelvoRix.GMapCacheStats retVal = new SelvoRix.GMapCacheStats(actualLayers, minZoom, maxZoom, bounds);
					return retVal;
				}
			}
			catch (Exception)
			{
				return null;
			}
			
		}
	}

	class RowUpgradeUnit
	{
		public long rowID, newType;

		public RowUpgradeUnit(long rowID, long newType)
		{
			this.rowID = rowID;
			this.newType = newType;
		}

		public override string ToString()
		{
			return "[" + rowID + ", " + newType + "]";
		}
	}
}
