/*
 * Immutable event record that pairs an EventID with an untyped argument. Only code inside the
 * assembly can create one, and listeners read it through getEventID and EventArg. EventType
 * separates core events from camera events.
 */
namespace com.selnevel.eos
{
	public class EOSEvent
	{
		public enum EventID
		{
			EOS_EVENT_CAMERA_DETECTED,
			EOS_EVENT_CAMERA_CONNECTED,
			EOS_EVENT_CAMERA_DISCONNECTED,
			EOS_EVENT_CAMERA_ERROR,
			EOS_EVENT_JOBSTATE_CHANGED,
			EOS_EVENT_AF_RESULT,
			EOS_EVENT_SHOOTING_ERROR,
			EOS_EVENT_PROPERTY_CHANGED,
			EOS_EVENT_PROPERTY_AVAILLIST_CHANGED,
			EOS_EVENT_ITEM_CONTENT_CHANGED,
			EOS_EVENT_ITEM_ATTRIBUTE_CHANGED,
			EOS_EVENT_ITEM_ADDED,
			EOS_EVENT_ITEM_REMOVED,
			EOS_EVENT_ITEM_REQUEST_TRANSFER,
			EOS_EVENT_ITEM_REQUEST_IMPORT,
			EOS_EVENT_STORAGE_FORMATED,
			EOS_EVENT_DATABASE_INIT_COMPLETE,
			EOS_EVENT_DATABASE_TARGET_CHANGED,
			EOS_EVENT_DATABASE_INFO_CHANGED,
			EOS_EVENT_LIVE_VIEW_UPDATE,
			EOS_EVENT_DOWNLOAD_IMAGE,
			EOS_EVENT_DOWNLOAD_THUMBNAIL,
			EOS_EVENT_DOWNLOAD_MPF,
			EOS_EVENT_DOWNLOAD_PARTIAL_MOVIE,
			EOS_EVENT_DISP_INFO_CHANGED,
			EOS_EVENT_DISPSTATE_CHANGED,
			EOS_EVENT_TOUCH_TRANS,
			EOS_EVENT_IMPORT_ERROR,
			EOS_EVENT_REQUEST_PUSH_MODE,
			EOS_EVENT_POWERZOOM_INFO_CHANGED,
			EOS_EVENT_REQUEST_BLEPAIRING,
			EOS_EVENT_TRANSCODE_PROGRESS
		}
		public enum EventType
		{
			EOS_CORE_EVENT,
			EOS_CAMERA_EVENT
		}
		/// <summary>
		/// Each value is a distinct single bit, so values combine with | without overlap. For
		/// example, ITEM_ADDED | ITEM_REMOVED gives 0x000C.
		/// </summary>
		public const int EOS_ITEM_DATABASE_STORAGE_FORMATED = 0x0001;
		public const int EOS_ITEM_DATABASE_ITEM_CONTENT_CHANGED = 0x0002;
		public const int EOS_ITEM_DATABASE_ITEM_ADDED = 0x0004;
		public const int EOS_ITEM_DATABASE_ITEM_REMOVED = 0x0008;
		public const int EOS_ITEM_DATABASE_RATING_COMPLETE = 0x0010;
		public const int EOS_ITEM_DATABASE_FOLDER_ADDED = 0x0100;
		
		private EventID mEventID;
		/// <summary>
		/// Stored as object with no type check, so listeners must cast EventArg themselves.
		/// </summary>
		private object mEventArg;
		
		public virtual object EventArg
		{
			get
			{
				return mEventArg;
			}
			
		}
		
		internal EOSEvent(EventID inEventID, object inEventArg)
		{
			mEventID = inEventID;
			mEventArg = inEventArg;
		}
		
		public virtual EventID getEventID()
		{
			return mEventID;
		}
	}
}
