/*
 * Holds one touch's state as a value type: its current and starting positions, phase, delta time,
 * finger id, GUI overlap flags and tap counts.
 */
using UnityEngine;

namespace fenladex.input
{
    // A touch point
    public struct TouchPoint
    {
        public Vector2 Position;
        public Vector2 StartedPos;
        public TouchPhase Phase;
        public float DeltaTime;
        public int FingerId;
        public bool IsOverGui;
        public bool StartedOnGui;
        public int TapCount;
        public int StationaryTapCount;
        public bool IsLongTap;
    }
}
