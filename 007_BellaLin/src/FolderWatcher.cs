/*
 * Sends a command string and an argument to registered listeners. ActionSource holds the listener
 * list and the current command, and each fireEvent call notifies every listener in registration
 * order.
 */
using System;
using System.Collections.Generic;

namespace BellaLin {
    /// <summary>
    /// 処理の開始を通知するイベントオブジェクト
    /// </summary>
    public class ActionEvent : EventArgs {
        private string actionCommand;
        private object arg;

        public string getActionCommand() {
            return actionCommand;
        }

        private object getArg<T>(T a) {
            return arg;
        }

        public ActionEvent(string actionCommand, Object arg) {
            this.actionCommand = actionCommand;
            this.arg = arg;
        }
    }

    public class ActionSource {
        private List<IActionListener> listeners = new List<IActionListener>();
        private string actionCommand;

        public void addActionListener(IActionListener listener) {
            // Contains stops the same listener from being added twice, so each listener is
            // notified once per fire.
            if (!listeners.Contains(listener)) {
                listeners.Add(listener);
            }
        }

        public void setActionCommand(string actionCommand) {
            this.actionCommand = actionCommand;
        }

        public void fireEvent(Object arg) {

            foreach (IActionListener interfac in listeners) {
                // Each listener gets a new event object carrying the last command that was set, or
                // null if setActionCommand was never called.
                ActionEvent e = new ActionEvent(actionCommand, arg);
                interfac.actionPerformed(actionCommand, e);
            }
        }
    }
}
