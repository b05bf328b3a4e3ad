using System;
using Server.Events;

namespace Server
{
    /// <summary>
    /// Hands every event from the robot link to the view models that subscribed.
    /// </summary>
    public class Publisher
    {
        public static Publisher Instance { get; } = new Publisher();

        public event EventHandler<BaseEventArgs> Raise_custom_event;

        private Publisher()
        {
        }

        public void Raise_event(BaseEventArgs event_to_raise)
        {
            Raise_custom_event?.Invoke(this, event_to_raise);
        }
    }
}
