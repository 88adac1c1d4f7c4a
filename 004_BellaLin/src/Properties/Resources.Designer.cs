using System.Resources;

namespace BellaLin.Properties
{
    /// <summary>
    /// The pairing program's strings, looked up for the current UI culture.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BellaLin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string STR_WFT_PAIRING
        {
            get { return ResourceManager.GetString("STR_WFT_PAIRING"); }
        }

        internal static string STR_NOTIFY_BALOONTIP_TEXT
        {
            get { return ResourceManager.GetString("STR_NOTIFY_BALOONTIP_TEXT"); }
        }

        internal static string STR_EXIT
        {
            get { return ResourceManager.GetString("STR_EXIT"); }
        }
    }
}
