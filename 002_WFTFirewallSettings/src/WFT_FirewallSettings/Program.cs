/*
 * Command-line entry point that picks one of two jobs by argument count. Two or more arguments set
 * the category of named connected networks through NetworkCategoryUtil. Zero or one argument makes
 * sure a firewall authorization entry exists for an executable beside this one, using
 * CheckFirewall. The exit code is 1 on success and 0 otherwise.
 */
using System;

namespace WFT_FirewallSettings
{
    class Program
    {
        static int Main(string[] args)
        {              
            if(args.Length >= 2){
                Object netCategory = null;
            
                // The text must equal a member name exactly, case included; anything else leaves
                // netCategory null and returns 0 without touching any network.
                switch (args[0])
                {
                    case "NLM_NETWORK_CATEGORY_PUBLIC":
                        netCategory = NETWORKLIST.NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PUBLIC;
                        break;
                    case "NLM_NETWORK_CATEGORY_PRIVATE":
                        netCategory = NETWORKLIST.NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PRIVATE;
                        break;
                    case "NLM_NETWORK_CATEGORY_DOMAIN_AUTHENTICATED":
                        netCategory = NETWORKLIST.NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_DOMAIN_AUTHENTICATED;
                        break;
                }

                int returnValue = 0;
                if (netCategory != null)
                {
                    NetworkCategoryUtil ncu = new NetworkCategoryUtil();
                    // For example, PRIVATE HomeNet Office makes two SetProfile calls and returns
                    // 1, even if neither name matches a connected network.
                    for (int i = 1; i < args.Length; i++)
                    {
                        ncu.SetProfile(args[i], (NETWORKLIST.NLM_NETWORK_CATEGORY)netCategory);
                        returnValue = 1;
                    }
                }

                return returnValue;
            }
            else
            {
                string currentPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                if (args.Length == 1)
                {
                    currentPath += "\\" + args[0];
                }
                else
                {
                    currentPath += "\\EOSUPNPSV.exe";
                }

                if (!System.IO.File.Exists(currentPath))
                    return 0;

                WFTPairing.CheckFirewall firewall = new WFTPairing.CheckFirewall("Canon EOS UPNP Detector", currentPath);
                // Check deletes same-named entries that are disabled or point elsewhere, so the
                // add starts fresh; the second Check confirms it.
                if (!firewall.Check())
                    firewall.SetAuthorizedApplication();

                // One last check that the entry is now in place
                if (!firewall.Check())                
                    return 0;

                return 1;
            }
        }
    }
}
