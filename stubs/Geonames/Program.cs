// Stand-in for the Geonames web service, which needs a registered account on the internet. It
// answers extendedFindNearby?lat=..&lng=..&username=.. on a loopback port with the address of its
// data file nearest to the point, in the XML form the project's Geonames geocoder reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;

namespace Geonames
{
    public static class Program
    {
        private const double EarthRadiusKm = 6371.0;

        /// <summary>
        /// Geonames.exe port [address file]; serves http://127.0.0.1:port/.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Geonames.exe port [address file]");
                return 2;
            }
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "addresses.txt");
            List<string[]> addresses = File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(';')).ToList();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Geonames listening on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string reply;
                int status = 200;
                double lat, lng;
                string username = context.Request.QueryString["username"];
                if (!context.Request.Url.AbsolutePath.EndsWith("/extendedFindNearby")
                    || !double.TryParse(context.Request.QueryString["lat"], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                    || !double.TryParse(context.Request.QueryString["lng"], NumberStyles.Float, CultureInfo.InvariantCulture, out lng))
                {
                    status = 400;
                    reply = "<geonames><status message=\"invalid request\" value=\"14\"/></geonames>";
                }
                else if (String.IsNullOrEmpty(username))
                {
                    // Any non-empty username gets an address here; the Geonames service answers
                    // only registered accounts that it has enabled.
                    reply = "<geonames><status message=\"invalid user\" value=\"10\"/></geonames>";
                }
                else
                {
                    reply = Nearest(addresses, lat, lng);
                }
                byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=UTF-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static double DistanceKm(double lat1, double lng1, double lat2, double lng2)
        {
            double dLat = (lat2 - lat1) * Math.PI / 180;
            double dLng = (lng2 - lng1) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * EarthRadiusKm * Math.Asin(Math.Sqrt(a));
        }

        private static string Nearest(List<string[]> addresses, double lat, double lng)
        {
            Func<string[], double> distance = a => DistanceKm(lat, lng,
                double.Parse(a[0], CultureInfo.InvariantCulture), double.Parse(a[1], CultureInfo.InvariantCulture));
            string[] n = addresses.OrderBy(distance).FirstOrDefault();
            if (n == null)
            {
                return "<geonames></geonames>";
            }
            string[] tags = { "lat", "lng", "streetNumber", "street", "postalcode", "placename", "adminCode1", "adminName1", "countryCode", "adminName2" };
            StringBuilder xml = new StringBuilder("<geonames><address>");
            for (int i = 0; i < tags.Length; i++)
            {
                xml.Append("<" + tags[i] + ">" + SecurityElement.Escape(n[i]) + "</" + tags[i] + ">");
            }
            xml.Append("<distance>" + distance(n).ToString("0.000", CultureInfo.InvariantCulture) + "</distance>");
            return xml.Append("</address></geonames>").ToString();
        }
    }
}
