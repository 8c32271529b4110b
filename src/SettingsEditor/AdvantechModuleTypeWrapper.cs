/*
 * Holds one Adam6000Type value so the wrapper displays as that value's text.
 */
namespace SettingsEditor
{
    class AdvantechModuleTypeWrapper
    {
        public Advantech.Adam.Adam6000Type moduleType;

        public AdvantechModuleTypeWrapper(Advantech.Adam.Adam6000Type type)
        {
            moduleType = type;
        }

        public override string ToString()
        {
            // Prefixing the empty string leaves the text unchanged.
            return "" + moduleType.ToString();
        }

    }
}
