// Replacement of BitBenderGames' touch camera (called members only): a drag moves the camera over
// the ground (y = 0) so that the ground point under the pointer stays under it.
using UnityEngine;

namespace BitBenderGames
{
    public class MobileTouchCamera : MonoBehaviour
    {
        TouchInputController input;
        Camera cam;
        Vector3 anchor;

        public bool IsDragging { get; private set; }

        void Awake()
        {
            input = GetComponent<TouchInputController>();
            cam = GetComponent<Camera>();
        }

        void OnEnable()
        {
            input.OnDragStart += DragStart;
            input.OnDragStop += DragStop;
        }

        void OnDisable()
        {
            input.OnDragStart -= DragStart;
            input.OnDragStop -= DragStop;
            IsDragging = false;
        }

        bool Ground(Vector3 screenPos, out Vector3 point)
        {
            Ray ray = cam.ScreenPointToRay(screenPos);
            float enter;
            bool hit = new Plane(Vector3.up, Vector3.zero).Raycast(ray, out enter);
            point = hit ? ray.GetPoint(enter) : Vector3.zero;
            return hit;
        }

        void DragStart(Vector3 pos, bool isLongTap)
        {
            IsDragging = Ground(pos, out anchor);
        }

        /// <summary>
        /// The momentum argument is ignored, so the camera stops at the release point without the
        /// inertia the library can add after a drag.
        /// </summary>
        void DragStop(Vector3 pos, Vector3 momentum)
        {
            Follow(pos);
            IsDragging = false;
        }

        void Follow(Vector3 pos)
        {
            Vector3 under;
            if (IsDragging && Ground(pos, out under)) transform.position += anchor - under;
        }

        void LateUpdate()
        {
            if (IsDragging) Follow(Input.mousePosition);
        }
    }
}
