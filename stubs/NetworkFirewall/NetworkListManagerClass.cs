// Stand-in for Windows' Network List Manager coclass behind the project's NETWORKLIST interfaces:
// the networks and their categories are NetworkFirewallState's "network" lines.
using System;
using System.Collections;
using System.Linq;
using NetworkFirewallStandIn;

namespace NETWORKLIST
{
    public class NetworkListManagerClass : NetworkListManager
    {
        public IEnumNetworkConnections GetNetworkConnections() => new Connections();
        void NetworkListManager._VtblGap1_2() { }

        class Connections : IEnumNetworkConnections
        {
            public IEnumerator GetEnumerator() => NetworkFirewallState.Load().Where(l => l[0] == "network")
                .Select(l => new Connection { line = l }).ToList().GetEnumerator();
        }

        class Connection : INetworkConnection, INetwork
        {
            internal string[] line;
            public INetwork GetNetwork() => this;
            public bool IsConnected => line[3] == "1";
            public Guid GetAdapterId() => Guid.Parse(line[4]);
            public string GetName() => line[1];
            public NLM_NETWORK_CATEGORY GetCategory() => (NLM_NETWORK_CATEGORY)Enum.Parse(typeof(NLM_NETWORK_CATEGORY), line[2]);
            /// <summary>
            /// Every network line with this name gets the new category, whereas Windows changes
            /// only the one network this object stands for.
            /// </summary>
            public void SetCategory(NLM_NETWORK_CATEGORY category) =>
                NetworkFirewallState.Update(l => l[0] == "network" && l[1] == line[1], 2, category.ToString());
            void INetworkConnection._VtblGap1_1() { }
            void INetworkConnection._VtblGap2_2() { }
            void INetwork._VtblGap1_10() { }
        }
    }
}
