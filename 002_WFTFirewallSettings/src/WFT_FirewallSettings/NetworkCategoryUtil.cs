using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace WFT_FirewallSettings
{
    class NetworkCategoryUtil
    {
        /// <summary>
        /// Only connected networks whose name matches ap exactly, case included, are changed. When
        /// none match, nothing is changed and no error is raised.
        /// </summary>
        public void SetProfile(string ap,NETWORKLIST.NLM_NETWORK_CATEGORY category)
        {
            // The manager is created from its class id, so it does not depend on an interop
            // assembly for the coclass.
            Type netListManagerType = Type.GetTypeFromCLSID(Guid.Parse("DCB00C01-570F-4A9B-8D69-199FDBA5723B"));
            var manager = (NETWORKLIST.NetworkListManager)Activator.CreateInstance(netListManagerType);
            
            var connections = manager.GetNetworkConnections();
            foreach (NETWORKLIST.INetworkConnection conn in connections)
            {
                if(conn.IsConnected){
                    var network = conn.GetNetwork();
                    
                    if (ap.Equals(network.GetName()))
                    {
                        network.SetCategory(category);
                    }
                }
            }
        }
    }
}
