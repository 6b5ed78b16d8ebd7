// Stand-in for the game engine's input: the Player's tap and drag commands become a queue of
// pointer states, one a frame, read as the mouse and as one touch.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        struct PointerFrame
        {
            public Vector2 position;
            public bool down, held, up;
        }

        static readonly Queue<PointerFrame> queue = new Queue<PointerFrame>();
        static PointerFrame current, previous;

        /// <summary>
        /// The pointer goes down at from, moves to to over the given frames (at least one), and is
        /// released there: a tap when from equals to.
        /// </summary>
        public static void QueuePointer(Vector2 from, Vector2 to, int moveFrames)
        {
            queue.Enqueue(new PointerFrame { position = from, down = true, held = true });
            for (int i = 1; i <= moveFrames; i++)
                queue.Enqueue(new PointerFrame { position = Vector2.zero + (from + (to - from) * ((float)i / moveFrames)), held = true });
            queue.Enqueue(new PointerFrame { position = to, up = true });
        }

        public static bool PointerQueued { get { return queue.Count > 0; } }

        internal static void BeginFrame()
        {
            previous = current;
            current = queue.Count > 0 ? queue.Dequeue() : new PointerFrame { position = current.position };
        }

        public static Vector3 mousePosition { get { return current.position; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && current.down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && current.up; }
        public static bool GetMouseButton(int button) { return button == 0 && current.held; }
        public static int touchCount { get { return current.held || current.up ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            TouchPhase phase = current.down ? TouchPhase.Began : current.up ? TouchPhase.Ended :
                current.position == previous.position ? TouchPhase.Stationary : TouchPhase.Moved;
            return new Touch { position = current.position, deltaPosition = current.down ? Vector2.zero : current.position - previous.position, phase = phase };
        }
    }
}
