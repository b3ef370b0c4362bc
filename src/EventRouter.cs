using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Static name-to-delegate table shared by the whole game; enum overloads key on the enum value's
/// name, so an enum member and an equal string reach the same listeners.
/// </summary>
public class EventRouter{
	public class Event{
		/* event type - match eventName passed to add/removeListener() */
		public string Type;
		/* reference to the Component that dispatched the event */
		public Component Sender;
		/* optional data associated with this event */
		public object[] Data;
		
		public bool HasData{
			get{
				return Data != null && Data.Length > 0;
			}
		}
	}

	//function to pass to event router
	public delegate void Handler(Event e);
    private static Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();
	
	public static void Subscribe(Enum evt, Handler h){
		Subscribe(evt.ToString(), h);
	}
	public static void Subscribe(string evt, Handler h){
		if(!handlers.ContainsKey(evt))
			handlers.Add(evt, null);
		
		// Combining onto a null entry yields just h; subscribing the same handler twice adds it
		// twice, so it runs twice per publish.
		handlers[evt] = (Handler)handlers[evt] + h;
	}

	public static void Unsubscribe(Enum evt, Handler h){
		Unsubscribe(evt.ToString(), h);
	}
	public static void Unsubscribe(string evt, Handler h){
		if(handlers.ContainsKey(evt)){
			// Removing drops only the last matching copy; once no handler is left the key is
			// deleted so Publish skips it.
			handlers[evt] = (Handler)handlers[evt] - h;
			if(handlers[evt] == null)
				handlers.Remove(evt);
		}
	}

	//these three additional Publish methods are just for our convenience, so we don't have to pass data[] every time.
	public static void Publish(Enum evt, Component sender){
		Publish(evt.ToString(), sender, null);
	}

	public static void Publish(Enum evt, Component sender, params object[] data){
		Publish(evt.ToString(), sender, data);
	}

	public static void Publish(string evt, Component sender){
		Publish(evt, sender, null);
	}
	
	public static void Publish(string evt, Component sender, params object[] data){
		Delegate d;
		//try to get a handler (dictionary)
		if(handlers.TryGetValue(evt, out d)){
			//create an object with the event information
			Event e = new Event();
			e.Type = evt;
			e.Sender = sender;
			// An empty data array is stored as null, so HasData is the one test handlers need.
			if(data != null && data.Length > 0)
				e.Data = data;
			
			//call handler that takes our Event
			Handler callback = (Handler)d;
			// Handlers run synchronously in subscription order; an exception in one stops the
			// rest.
			callback(e);
		}
	}

	public static void Clear(){
		handlers.Clear();
	}
}
