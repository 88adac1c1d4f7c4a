/*
 * Binding context for the browser remote settings view: it keeps a reference to the shared ActsBox
 * store and can raise property-change notifications, but its constructor and Save have empty
 * bodies, so saving through it changes nothing.
 */
using System;
using System.ComponentModel;

namespace ENST.BrowserRemoteSetting
{
    internal class BrowserRemoteSettingViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void NotifyPropertyChanged(String inName)
        {
            var changedEvent = new PropertyChangedEventArgs(inName);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, changedEvent);
            }
        }

        /// <summary>
        /// ActsStorageクラスのインスタンス
        /// </summary>
        private IDataStore<ActsBox> dsActs = DataManager.Instance.ActsBoxDataStore;

        public BrowserRemoteSettingViewModel()
        {
        }

        public void Save()
        {
        }
    }
}
