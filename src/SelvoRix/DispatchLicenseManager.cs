using System;
using System.Collections.Generic;
using TurboVUi;
using System.IO;
using System.Windows.Forms;

namespace SelvoRix
{
    public class DispatchLicenseManager
    {
        static string LICENSE_KEY_FILE;
        
        static DispatchLicenseManager()
        {
            LICENSE_KEY_FILE = Path.Combine(Application.StartupPath, "License.key");
        }

        /// <summary>
        /// Call this to get an instance of the software parameters read from the software license file.
        /// To update values in the license file, call SetSoftwareLicense
        /// </summary>
        /// <returns></returns>
        public static SoftwareLicenseFile GetSoftwareLicenseParameters()
        {
            SoftwareLicenseFileReader reader = new SoftwareLicenseFileReader();
            SoftwareLicenseFile parameters = null;
            try
            {
                parameters = reader.Read(LICENSE_KEY_FILE, GetEncKey());
            }
            catch
            {
            }
            return parameters;
        }

        /// <summary>
        /// The installed licence as the console's licence flags; null when there is no readable
        /// licence.
        /// </summary>
        public static DispatchLicenseSettings GetDispatchLicenseSettings()
        {
            SoftwareLicenseFile licParams = GetSoftwareLicenseParameters();
            if (licParams == null)
            {
                return null;
            }
            return new DispatchLicenseSettings(licParams.SerialNumber.ToString(), false, (int)licParams.MaxGatewayConnections,
                licParams.Telemetry, (int)licParams.GPSSubscribers, licParams.ReverseGeocoding, licParams.Voice,
                licParams.TextMessaging, (int)licParams.CallboxSubscribers, licParams.ExpirationDate);
        }

        /// <summary>
        /// Read a software license from a byte array
        /// </summary>
        public static SoftwareLicenseFile ReadSoftwareLicense(byte[] encData)
        {
            SoftwareLicenseFileReader reader = new SoftwareLicenseFileReader();
            return reader.Read(encData, GetEncKey());
        }

        /// <summary>
        /// This will only allow the new license file to be set if it contains a serial number.
        /// </summary>
        /// <param name="encData"></param>
        public static void SetSoftwareLicense(byte[] encData)
        {                        
            byte[] decData = DataUtil.Decrypt(encData, GetEncKey());            
            Dictionary<string, string> licenseData = (Dictionary<string, string>)DataUtil.Deserialize(decData);
            if (licenseData.ContainsKey(SoftwareLicenseConstants.SERIAL_NUMBER))
            {
                int serialNumber = Convert.ToInt32(licenseData[SoftwareLicenseConstants.SERIAL_NUMBER]);

                File.WriteAllBytes(LICENSE_KEY_FILE, encData);                        
            }
            else
            {
                throw new SoftwareLicenseDoesNotMatchHardwareKeyException();
            }
        }

        public static byte[] CreateNewSoftwareLicense(SoftwareLicenseFile licenseFile)
        {
            SoftwareLicenseSerializer serializer = new SoftwareLicenseSerializer();
            byte[] encData = serializer.Serialize(licenseFile, GetEncKey());
            return encData;
        }

        private static string GetEncKey()
        {            
            string res = "";
            int ptr = 13;
            for (int i = 0; i < 8; i++)
            {
                ptr += (int)(2 + i * 3 + 5 * Math.Pow(i, 2) + 11 * Math.Sin(i/4) + 7 * Math.Cos(i/3));
                res += ((char)(ptr % 256)).ToString();
            }
            return res;
        }
    }
}
