// Replacement of BitBenderGames' touch input (called members only): turns the pointer into clicks
// and drags.
using UnityEngine;

namespace BitBenderGames
{
    public class TouchInputController : MonoBehaviour
    {
        public delegate void InputClickDelegate(Vector3 clickPosition, bool isDoubleClick, bool isLongTap);
        public delegate void InputDragStartDelegate(Vector3 pos, bool isLongTap);
        public delegate void DragStopDelegate(Vector3 dragStopPos, Vector3 dragFinalMomentum);

        public event InputClickDelegate OnInputClick;
        public event InputDragStartDelegate OnDragStart;
        public event DragStopDelegate OnDragStop;

        /// <summary>
        /// A pointer that moves no farther than this (pixels) before it is released is a click.
        /// </summary>
        const float ClickDistance = 10f;

        bool pressed, dragging;
        Vector3 pressPosition;

        /// <summary>
        /// Reads the pointer while enabled: a press is followed from its frame on (a press while
        /// disabled is dropped), a move past ClickDistance starts a drag, the release ends it or
        /// clicks.
        /// </summary>
        void Update()
        {
            Vector3 pos = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                pressed = true;
                dragging = false;
                pressPosition = pos;
            }
            if (!pressed) return;
            if (!dragging && (pos - pressPosition).magnitude > ClickDistance)
            {
                dragging = true;
                if (OnDragStart != null) OnDragStart(pressPosition, false);
            }
            if (!Input.GetMouseButtonUp(0)) return;
            pressed = false;
            if (dragging)
            {
                dragging = false;
                if (OnDragStop != null) OnDragStop(pos, Vector3.zero);
            }
            else if (OnInputClick != null)
            {
                OnInputClick(pos, false, false);
            }
        }

        void OnDisable()
        {
            pressed = false;
            dragging = false;
        }
    }
}
