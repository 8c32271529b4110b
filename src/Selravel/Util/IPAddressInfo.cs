using System;
using System.Net;

namespace Selravel.Util
{
	/// <summary>
	/// This class holds a string object representing an IP address and port after parsing it from an
	/// unknown format. If it is in an "IP:Port" format, the :Port becomes a property and not part of the 
	/// IP address string. 
	/// </summary>
	public class IPAddressInfo
	{
		/// <summary>
		/// The constructors are private, so instances only come from Parse, handed to the callback.
		/// </summary>
		private IPAddressInfo()
			: this("", 0)
		{
		}

		private IPAddressInfo(string ip, ushort? port)
		{
			this.IPAddress = ip;
			this.Port = port;
		}

		public string IPAddress { get; set; }

		public ushort? Port { get; set; }

		// using DNS to lookup the IP address and port number.	
		public static void Parse(string ip, IPAddressInfoParsedCallback callback)
		{
			// Null or empty input reports failure at once, on the caller's thread.
			if (string.IsNullOrEmpty(ip))
			{
				callback.Invoke(ip, null);
				return;
			}

			string origIP = ip;
			ushort? port = null;

            //Check for and Remove Port
			int pIdx = ip.LastIndexOf(':');
			// The port is split off only when everything after the last colon parses as a ushort.
			// "host:99999" or "host:abc" keeps the whole string and gets no port.
			System.Net.IPAddress v6Literal;
			bool isBareIPv6 = ip.IndexOf(':') != pIdx && ip.IndexOf(']') < 0
				&& System.Net.IPAddress.TryParse(ip, out v6Literal);
			if (pIdx > -1 && pIdx + 1 < ip.Length && !isBareIPv6)
			{
				ushort p;
				if (ushort.TryParse(ip.Substring(pIdx + 1, ip.Length - pIdx - 1), out p))
				{
					port = p;
					ip = ip.Substring(0, pIdx);
				}
			}



			// See if this is an IP address and not a host name
			// so we don't do a lengthy lookup for something that 
			// isn't even a true address.
			bool isIPAddress = true;
			try
			{
				IPAddress ipAddr = System.Net.IPAddress.Parse(ip);
			}
			catch
			{
				isIPAddress = false;
			}

			if (isIPAddress)
			{
				// A literal address is reported synchronously, with no lookup.
				callback.Invoke(ip, new IPAddressInfo(ip, port));
				return;
			}
			//expensive, so only do it if we have to
            try
            {
                var u = new Uri(ip);
                ip = u.Host;
            }
            catch { }
			try
			{
				// If it's a host name, then do a DNS lookup.
				try
				{
                    Dns.BeginGetHostEntry(ip, new AsyncCallback(GetHostEntryCallback),
					  new DNSResolveState(origIP, port, callback));
					// From here the flag means the lookup was started, so the finally block
					// reports failure only if BeginGetHostEntry threw.
					isIPAddress = true;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
				}
			}
			finally
			{
				if (!isIPAddress)
				{
					callback.Invoke(ip, null);
				}
			}
		}


		/// <summary>
		/// Runs on the thread that completes the lookup. Its first callback argument is the
		/// original input, port text included.
		/// </summary>
		private static void GetHostEntryCallback(IAsyncResult ar)
		{
			IPHostEntry entry = null;
			try
			{
				entry = Dns.EndGetHostEntry(ar);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
			}
            var user = ar.AsyncState as DNSResolveState;
			if (entry != null)
			{
				IPAddress tmp = null;
				for (int i = 0; i < entry.AddressList.Length; i++)
				{
					if (System.Net.IPAddress.IsLoopback(entry.AddressList[i]))
					{
						tmp = System.Net.IPAddress.Parse("127.0.0.1");
						break;
					}
					if (System.Net.IPAddress.TryParse(entry.AddressList[i] + "", out tmp))
					{
						break;
					}
				}
                if (tmp != null)
                {
                    user.callback.Invoke(user.ip, new IPAddressInfo(tmp + "", user.port));
                }
                else
                {
                    user.callback.Invoke(user.ip, null);
                }
			}
			else
			{
                user.callback.Invoke(user.ip, null);
			}
		}
	}

    //Convenience class to serve as the DNS state that is holding the parse request
    internal class DNSResolveState
    {
        public string ip;
        public ushort? port;
        public IPAddressInfoParsedCallback callback;
        public DNSResolveState(string ip, ushort? port, IPAddressInfoParsedCallback callback)
        {
            this.ip = ip;
            this.port = port;
            this.callback = callback;
        }
    }

    }
