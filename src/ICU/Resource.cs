/*
 * Reads the settings window's title and error strings from the ICU.Resource resource set in this
 * assembly, looking each up again on every property read so it follows the current UI culture.
 */
using System.Resources;

namespace ICU
{
    /// <summary>
    /// The title and error texts of the gateway settings window (Resource.resx).
    /// </summary>
    internal class Resource
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("ICU.Resource", typeof(Resource).Assembly);

        internal static string Splash_Settings { get { return resourceManager.GetString("Splash_Settings"); } }
        internal static string Unexpected_data_from_gateway { get { return resourceManager.GetString("Unexpected_data_from_gateway"); } }
        internal static string Error { get { return resourceManager.GetString("Error"); } }
        internal static string Gateway_Error { get { return resourceManager.GetString("Gateway_Error"); } }
    }
}
