/*
 * Declares contracts the program implements: an action listener and action source keyed by
 * strings, a command whose execute returns a success flag, mouse callbacks, and hooks toward a
 * linked application for added files and folder changes.
 */
namespace BellaLin {
	public interface IActionListener {
		void actionPerformed(string action, System.EventArgs e);
	}

	public interface IActionSource {
		void addActionListener(IActionListener listener);
		void setActionCommand(string command);
		void fireEvent(object arg);
	}

	public interface ICommand {
		bool execute();
	}

	/// <summary>
	/// The signatures match MouseEventHandler and EventHandler, so these methods can be attached
	/// directly to a control's events.
	/// </summary>
	internal interface IMouseListener {
		void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e);
		void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e);
		void MouseUp(object sender, System.Windows.Forms.MouseEventArgs e);
		void MouseEnter(object sender, System.EventArgs e);
		void MouseLeave(object sender, System.EventArgs e);
	}

	internal interface INotifyLinkedApp {
		void FileAdded(string path);
		bool ChangeFolder(string path);
		bool ChangeFolderRequest(string path);
		bool Notify();
		bool IsInstall();
		void DownloadSource(DownloadEventArgs.DownloadSource source);
		void Close();
	}
}
