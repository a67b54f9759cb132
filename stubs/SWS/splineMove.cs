// Stand-in for the Simple Waypoint System (SWS), not the package: moves its object from waypoint
// to waypoint at its speed, in a loop, and prints when it pauses or resumes.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        int next;
        bool paused;

        void Update()
        {
            if (!paused)
            {
                Vector3 target = waypoints[next].position;
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
                if ((transform.position - target).magnitude < 0.01f)
                {
                    next = (next + 1) % waypoints.Length;
                }
            }
        }

        public void Pause() => Engine.Set(ref paused, true, gameObject, "paused");

        public void Resume() => Engine.Set(ref paused, false, gameObject, "resumed");
    }
}
