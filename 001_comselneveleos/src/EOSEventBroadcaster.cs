/*
 * Process-wide singleton that relays every fired event to all registered EOSEventListener
 * delegates through one multicast event. The EventType given to addEventListener is not stored, so
 * each listener gets every event and must filter on the type passed to fireEvent. Firing with no
 * listeners does nothing.
 */
namespace com.selnevel.eos
{
	public class EOSEventBroadcaster
	{
		
		private event EOSEventListener listener;

        private static EOSEventBroadcaster sInstance = new EOSEventBroadcaster();
        
		private EOSEventBroadcaster()
		{
		}
		
		public static EOSEventBroadcaster getInstance()
		{
			return sInstance;
		}
		public virtual void  addEventListener(EOSEvent.EventType inEventType, EOSEventListener inEventListener)
		{
			listener += inEventListener;
		}
		public virtual void  removeEventListener(EOSEventListener inEventListener)
		{
			listener -= inEventListener;
		}
		public virtual void  removeAllEventListener()
		{
			listener = null;
		}
		public virtual void  fireEvent(EOSEvent.EventType inEventType, object inObject, EOSEvent inEvent)
		{
			if (listener != null)
			{
				listener.Invoke(inEventType, inObject, inEvent);
			}
		}
	}
}
