// Plain stand-in of the first-person-shooter asset's player event handler: the activities, values
// and messages the game's scripts call. It prints each change of state.
using UnityEngine;

public class vp_FPPlayerEventHandler : MonoBehaviour
{
    public class Activity
    {
        private readonly string name;
        private readonly float duration;
        private float endTime;

        public bool Active { get; private set; }

        // A duration above zero makes a started activity stop by itself after it.
        public Activity(string name, float duration = 0)
        {
            this.name = name;
            this.duration = duration;
        }

        public bool TryStart()
        {
            if (Active)
            {
                return false;
            }
            Active = true;
            endTime = Time.time + duration;
            Debug.Log("player: " + name + " started");
            return true;
        }

        public bool TryStop()
        {
            if (!Active)
            {
                return false;
            }
            Active = false;
            Debug.Log("player: " + name + " stopped");
            return true;
        }

        internal void update()
        {
            if (Active && duration > 0 && Time.time >= endTime)
            {
                TryStop();
            }
        }
    }

    public class Value
    {
        private Vector2 value;

        public Vector2 Get() => value;

        public void Set(Vector2 newValue)
        {
            if (newValue.x != value.x || newValue.y != value.y)
            {
                value = newValue;
                Debug.Log("player: rotation " + value);
            }
        }
    }

    public class Message
    {
        public void Send(string text) => Debug.Log("player HUD: " + text);
    }

    public Activity Attack = new Activity("Attack");
    public Activity Reload = new Activity("Reload", 1f);
    public Activity Zoom = new Activity("Zoom");
    public Value Rotation = new Value();
    public Message HUDText = new Message();

    void Update()
    {
        Reload.update();
    }
}
