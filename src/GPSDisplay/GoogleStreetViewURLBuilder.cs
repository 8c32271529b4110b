using System;
using System.Windows.Forms;

namespace GPSDisplay
{
	public class GoogleStreetViewURLBuilder
	{
		const string BaseURL = @"http://maps.google.com/maps?q=";
		const string Layer = @"layer";
		const string LatLng = @"cbll";
		const string StreetViewWindow = @"cbp";

		/// <summary>
		/// Initializes a new instance of the <see cref="GPSDisplay.GoogleStreetViewURLBuilder"/> class.
		/// </summary>
		public GoogleStreetViewURLBuilder ()
		{
			// Pitch defaults to 5; all other view values start at 0.
			TiltAngle = 0;
			RotationDegrees = 0;
			Lat = 0;
			Lon = 0;
			Layers = StreetViewLayers.StreetView;
			Pitch = 5;
			ZoomLevel = 0;
		}

		/// <summary>
		/// Gets or sets the layers.
		/// </summary>
		/// <value>The layers.</value>
		public string Layers {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the lat.
		/// </summary>
		/// <value>The lat.</value>
		public double Lat {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the lon.
		/// </summary>
		/// <value>The lon.</value>
		public double Lon {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the rotation degrees.
		/// </summary>
		/// <value>The rotation degrees.</value>
		public double RotationDegrees {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the tilt angle.
		/// </summary>
		/// <value>The tilt angle.</value>
		public double TiltAngle {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the zoom level.
		/// </summary>
		/// <value>The zoom level.</value>
		public double ZoomLevel {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the pitch.
		/// </summary>
		/// <value>The pitch.</value>
		public double Pitch {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the type of the street view.
		/// </summary>
		/// <value>The type of the street view.</value>
		public StreetViewType StreetViewType {
			get;
			set;
		}

		/// <summary>
		/// Gets the constructed URL.
		/// </summary>
		/// <value>The URL.</value>
		public string URL {
			get {
				// Some cultures write a decimal comma, which would break the comma-separated
				// lat,lon pair.
				String strLat = Lat.ToString().Replace (',', '.');
				String strLon = Lon.ToString().Replace (',', '.');
				// Always uses StreetView and ignores the Layers property.
				string strLayers = Layer + "=" + StreetViewLayers.StreetView;
				string strLatLng = LatLng + "=" + strLat + "," + strLon;
				// Order is type, rotation, tilt, zoom, pitch. These values always use a
				// decimal point.
				string strCbp = StreetViewWindow + "=" + 
					string.Join (",",
						new string[] { ((int)this.StreetViewType).ToString(),
						RotationDegrees.ToString().Replace (',', '.'),
						TiltAngle.ToString().Replace (',', '.'), 
						ZoomLevel.ToString().Replace (',', '.'), 
						Pitch.ToString().Replace (',', '.') });
				// Joining with "&" puts one right after "q=", so q is left empty.
				string strUrl = string.Join("&", new string[] {GoogleStreetViewURLBuilder.BaseURL,
					strLayers,
					strLatLng,
					strCbp,
				});

				return strUrl;
			}
		}
	}
}
