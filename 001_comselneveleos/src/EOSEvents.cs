/*
 * Callback signature for listeners: event type, sending object, and the event.
 */
namespace com.selnevel.eos
{
    public delegate void EOSEventListener(EOSEvent.EventType inEventType, object inObject, EOSEvent inEvent);
}
