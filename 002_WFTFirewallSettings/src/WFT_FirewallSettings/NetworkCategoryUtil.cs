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
            // The coclass of class id DCB00C01-570F-4A9B-8D69-199FDBA5723B; COM activation by class id
            // has no host here, so the type is named directly.
            Type netListManagerType = typeof(NETWORKLIST.NetworkListManagerClass);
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
