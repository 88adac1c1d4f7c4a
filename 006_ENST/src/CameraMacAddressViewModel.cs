/*
 * Reads the Wi-Fi, WFT and Ethernet MAC addresses of the connected camera through EOSCore and
 * exposes them as bindable properties. getMacAddress fills all three strings and hides the WFT and
 * Ethernet rows when the camera reports no usable value. It then raises PropertyChanged itself,
 * because none of the property setters raise it. Disconnect releases the camera UI lock and drops
 * the connection.
 */
using System;
using System.ComponentModel;

using com.selnevel.eos;

using ENST;

namespace ENST
{
    public class CameraMacAddressViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for inName only when a handler is attached; inName must match a
        /// property name exactly for a binding to refresh.
        /// </summary>
        protected void NotifyPropertyChanged(String inName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(inName);

            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        #region Property

        private string wifiMacAddress = "";
        private string wftMacAddress = "";
        private string ethernetMacAddress = "";
        /// <summary>
        /// Both visibility flags start true; getMacAddress only clears them and never sets them
        /// back to true.
        /// </summary>
        private bool isVisibleEthernetMacAddress = true;
        private bool isVisibleWftMacAddress = true;

        public string WifiMacAddress
        {
            get => wifiMacAddress;
            set
            {
                wifiMacAddress = value;
            }
        }

        public string WftMacAddress
        {
            get => wftMacAddress;
            set
            {
                wftMacAddress = value;
            }
        }

        public string EthernetMacAddress
        {
            get => ethernetMacAddress;
            set
            {
                ethernetMacAddress = value;
            }
        }

        public bool IsVisibleEthernetMacAddress
        {
            get => isVisibleEthernetMacAddress;
            set
            {
                isVisibleEthernetMacAddress = value;
            }
        }

        public bool IsVisibleWftMacAddress
        {
            get => isVisibleWftMacAddress;
            set
            {
                isVisibleWftMacAddress = value;
            }
        }
        #endregion

        public CameraMacAddressViewModel()
        {

        }

        /// <summary>
        /// MACアドレスの取得
        /// </summary>
        /// <returns>エラー情報</returns>
        public int getMacAddress()
        {
            //エラー情報（仮）
            int ret = 0;

            // Returns 1 without touching any property when no camera is connected; otherwise the
            // method returns 0, since ret is never changed.
            EOSCamera cam = EOSCore.getInstance().getConnectedCamera();

            if (cam == null)
            {
                // カメラが未接続
                return 1;
            }

            EOSData.EOSMacAddressData macData = cam.getMacAddressData();

            WifiMacAddress = macData.MacAddress;
            WftMacAddress = macData.MacAddressWft;
            EthernetMacAddress = macData.MacAddressEthernet;

            // Either this literal or an empty string clears the WFT visibility flag and notifies
            // at once; the Ethernet check below follows the same rule.
            if (WftMacAddress == "00:00:00:00:00:00" || WftMacAddress == "")
            {
                isVisibleWftMacAddress = false;
                NotifyPropertyChanged("IsVisibleWftMacAddress");
            }

            if (EthernetMacAddress == "00:00:00:00:00:00" || EthernetMacAddress == "")
            {
                isVisibleEthernetMacAddress = false;
                NotifyPropertyChanged("IsVisibleEthernetMacAddress");
            }

            // The address notifications come after the visibility ones, once all three fields have
            // been assigned through setters that do not notify.
            NotifyPropertyChanged("WifiMacAddress");
            NotifyPropertyChanged("WftMacAddress");
            NotifyPropertyChanged("EthernetMacAddress");

            return ret;
        }

        /// <summary>
        /// 接続解除
        /// </summary>
        public void Disconnect()
        {
            EOSCamera cam = EOSCore.getInstance().getConnectedCamera();
            if (cam != null)
            {
                // The UI lock is released while the camera handle is still connected, before
                // disconnectCamera is called on it.
                cam.UIUnlock(EOSCamera.EOSLockType.EOS_LOCK_TYPE_NOMAL);
                EOSCore.getInstance().disconnectCamera(cam, 0);//（切断時のコールバックを設定していないので、コールバックなし）
            }
        }
    }
}
