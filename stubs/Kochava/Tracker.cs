// Stand-in for the Kochava analytics service: each event sent is printed.
using System;

namespace Kochava
{
    public enum EventType { LevelComplete, Purchase }

    public class Event
    {
        public string name;
        public bool completed;
        internal readonly EventType type;

        public Event(EventType standardEventType) { type = standardEventType; }
    }

    public class Tracker
    {
        /// <summary>
        /// Nothing leaves the process here, whereas the real tracker sends the event to the
        /// service.
        /// </summary>
        public static void SendEvent(string eventName) { Console.WriteLine("Kochava event: " + eventName); }

        public static void SendEvent(Event kochavaEvent)
        {
            Console.WriteLine("Kochava event: " + kochavaEvent.type + " " + kochavaEvent.name + (kochavaEvent.completed ? " (completed)" : ""));
        }
    }
}
