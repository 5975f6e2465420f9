/*
 * Turns pointer and touch input, polled each frame, into gesture callbacks: click, long press,
 * drag, wipe, zoom and mouse up. One scene-wide instance holds the registrations. Handle keeps a
 * GestureStatus per identifier with its bounds and callback, HandleAsModal also pushes the
 * identifier on a modal stack, and ReleaseHandle drops both. While the stack is non-empty only the
 * status on its top receives events; otherwise every registered status does. Update tracks one
 * gesture at a time and resets its state on release.
 */
using UnityEngine;
using JalriTo.Utils;
using JalriTo.Database;
using System.Collections.Generic;

namespace JalriTo.UI
{
    public class GestureHandler: MonoBehaviour {
        /// <summary>
        /// Milliseconds allowed between the last recorded drag step and the release for the release
        /// to count as a wipe; with 200, releasing 150 ms after the step is a wipe and 250 ms is
        /// not.
        /// </summary>
        public float WIPE_SENSITIVE = 200;
        /// <summary>
        /// Set by the first Awake; the static methods dereference it, so they need that Awake to
        /// have run.
        /// </summary>
        private static GestureHandler m_instance;

        public delegate void GestureCallback(GestureType type, GestureStatus arg);

        /// <summary>
        /// Statuses are reused, so their floatArgs keep values from earlier events. Callbacks run
        /// while this dictionary is being enumerated, so adding or releasing an identifier from
        /// inside one makes .NET throw InvalidOperationException.
        /// </summary>
        private Dictionary<object, GestureStatus> m_gestureInfo;

        /// <summary>
        /// Reference point for drag deltas: the press position, which follows the pointer for the
        /// first 50 ms, then each recorded drag step.
        /// </summary>
        private Vector3 m_lastTouch = Vector3.zero;
        /// <summary>
        /// Bounds checks for click, long press, drag and wipe test this press position, not the
        /// current one.
        /// </summary>
        private Vector3 m_firstTouch = Vector3.zero;
        private TouchMode m_touchMode;
        /// <summary>
        /// Time of the press, of the zoom baseline or of the last recorded drag step; long-press
        /// and wipe timing are measured from it.
        /// </summary>
        private long m_lastTouchTime;
        private long m_firstTouchTime;
        private float m_lastMultiTouchDistance;
        private List<Vector3> m_touchHistory;
        /// <summary>
        /// Set by a long press; it blocks zoom, drag and further long presses until release.
        /// </summary>
        private bool m_ignoreUtilRelease = false;

        private bool m_isDragMode = false;

        /// <summary>
        /// CLICK means pressed without passing the move threshold; WIPE is set only while a release
        /// is handled; UNKNOWN is idle or follows a long press.
        /// </summary>
        private enum TouchMode: int {
            UNKNOWN,
            ZOOM,
            CLICK,
            DRAG,
            WIPE
        }

        private List<object> m_modalStack;

        //To prevent multiple events in one scene
        void Awake() {
            if (m_instance == null) {
                m_instance = this;
                m_modalStack = new List<object>();
                m_touchHistory = new List<UnityEngine.Vector3>();
                m_gestureInfo = new Dictionary<object, GestureStatus>();
            } else {
                Debug.LogError("Only one instance needable");
                GameObject.DestroyObject(this.gameObject);
            }
        }

        public static void HandleAsModal(object identifer, Bounds bound, GestureCallback callback) {
            // Handle always returns true, so the identifier is always pushed unless it is already
            // on the stack.
            if (Handle(identifer, bound, callback)) {
                if (!m_instance.m_modalStack.Contains(identifer)) {
                    m_instance.m_modalStack.Add(identifer);
                }
            }
        }

        public static bool Handle(object identifer, Bounds bound, GestureCallback callback) {
            GestureStatus status = null;
            if (m_instance.m_gestureInfo.ContainsKey(identifer)) {
                status = m_instance.m_gestureInfo[identifer];
            } else {
                status = new GestureStatus();
                m_instance.m_gestureInfo.Add(identifer, status);
            }
            status.bound = bound;
            status.callback = callback;
            status.identifer = identifer;
            return true;
        }

        public static void ReleaseHandle(object identifer) {
            // Removing a missing key does nothing in either collection, so a repeated release has
            // no effect.
            m_instance.m_gestureInfo.Remove(identifer);
            m_instance.m_modalStack.Remove(identifer);
        }

        // Use this for initialization
        void Start() {
        }

        // Update is called once per frame
        void Update() {
            // Each frame handles zoom, then release, then press and hold. Zoom is skipped once a
            // drag or a long press has started.
            if (!m_ignoreUtilRelease && m_touchMode != TouchMode.DRAG && Input.touchCount > 1) {
                //Zoom
                m_touchMode = TouchMode.ZOOM;
                float distance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                // The first two-touch frame records the baseline. It is not updated afterwards, so
                // later frames compare against the distance at the start of the gesture.
                if (m_lastMultiTouchDistance == 0) {
                    m_lastMultiTouchDistance = distance;
                    m_lastTouchTime = Util.currentTimeMillis();
                }else {
                    long now = Util.currentTimeMillis();

                    // After 300 ms, Zoom carries distance divided by baseline in floatArgs[0]: a
                    // 200 px baseline and 300 px now give 1 + 100/200 = 1.5. Zoom events skip
                    // bounds checks.
                    if (now > m_lastTouchTime + 300) {
                        float zoomRate = 1 + (distance - m_lastMultiTouchDistance) / m_lastMultiTouchDistance;
                        object topModal = null;
                        if (m_modalStack.Count > 0) {
                            topModal = m_modalStack[m_modalStack.Count - 1];
                        }

                        foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                            GestureStatus status = pair.Value;
                            if (topModal == null || status.identifer == topModal) {
                                status.floatArgs[0] = zoomRate;
                                status.callback(GestureType.Zoom, status);
                            }
                        }
                    } else if (Mathf.Abs(distance - m_lastMultiTouchDistance) > 20) {
                        // Reached within 300 ms only when the distance has moved over 20 px from
                        // the baseline; each such frame sends ZoomIn when the fingers spread and
                        // ZoomOut when they close.
                        if (distance > m_lastMultiTouchDistance) {
                            object topModal = null;
                            if (m_modalStack.Count > 0) {
                                topModal = m_modalStack[m_modalStack.Count - 1];
                            }

                            foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                                GestureStatus status = pair.Value;
                                if (topModal == null || status.identifer == topModal) {
                                    status.callback(GestureType.ZoomIn, status);
                                }
                            }
                        } else {
                            object topModal = null;
                            if (m_modalStack.Count > 0) {
                                topModal = m_modalStack[m_modalStack.Count - 1];
                            }
                            foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                                GestureStatus status = pair.Value;
                                if (topModal == null || status.identifer == topModal) {
                                    status.callback(GestureType.ZoomOut, status);
                                }
                            }
                        }
                    }
                }

               
            }

            if (Input.GetMouseButtonUp(0)) {
                //Release
                object topModal = null;
                if (m_modalStack.Count > 0) {
                    topModal = m_modalStack[m_modalStack.Count - 1];
                }

                // A mode still at CLICK means there was no drag and no long press; Click gets the
                // release position in floatArgs 0 and 1.
                if (m_touchMode == TouchMode.CLICK) {
                    foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                        GestureStatus status = pair.Value;
                        if (topModal == null || status.identifer == topModal) { 
                            if (status.bound.Contains(m_firstTouch)) {
                                status.floatArgs[0] = Input.mousePosition.x;
                                status.floatArgs[1] = Input.mousePosition.y;
                                status.callback(GestureType.Click, status);
                            }
                        }
                    }
                } else if (m_touchMode == TouchMode.DRAG || m_touchMode == TouchMode.UNKNOWN) {
                    // A release within WIPE_SENSITIVE ms of m_lastTouchTime is a wipe; after a
                    // long press that time is already over 500 ms old.
                    if (Util.currentTimeMillis() < m_lastTouchTime + (long)WIPE_SENSITIVE) {
                        //判定为wipe
                        float lastTouchTime = (Util.currentTimeMillis() - m_firstTouchTime)/1000.0f;
                        float distant = 0;
                        Vector3 moveDirect = Vector3.zero;
                        // moveDirect starts at the first segment, and each later segment turns it
                        // by up to 108 degrees toward itself, so recent motion dominates. distant
                        // sums the segment lengths: (0,0), (30,0), (60,5) gives about 60.4, or
                        // about 302 per second over 0.2 s.
                        for (int i = 1; i < m_touchHistory.Count; i++) {
                            Vector3 direct = m_touchHistory[i] - m_touchHistory[i - 1];
                            if (moveDirect == Vector3.zero) {
                                moveDirect = direct;
                            } else {
                                moveDirect = Vector3.RotateTowards(moveDirect, direct, 108 * Mathf.Deg2Rad, 1);
                            }
                            distant += Vector3.Distance(m_touchHistory[i - 1], m_touchHistory[i]);
                        }
                        float speed = distant / lastTouchTime;
                        float x = moveDirect.x;
                        float y = moveDirect.y;

                        // If moveDirect is zero because no drag step was recorded, the direction
                        // falls back to release minus press. distant is zero too, so speed and
                        // both floatArgs end up zero and no wipe callback fires.
                        float absXDistant = Mathf.Abs(x);
                        float absYDistant = Mathf.Abs(y);

                        //Use finally
                        if (absXDistant == 0 && absYDistant == 0) {
                            x = Input.mousePosition.x - m_firstTouch.x;
                            y = Input.mousePosition.y - m_firstTouch.y;
                            absXDistant = Mathf.Abs(x);
                            absYDistant = Mathf.Abs(y);
                        }
                        
                        // The larger axis wins and a tie counts as vertical. The signed speed goes
                        // into floatArgs 0 or 1 for every eligible status, whatever its bounds.
                        bool xDirectOrY = absXDistant > absYDistant;

                        if (xDirectOrY) {
                            m_touchMode = TouchMode.WIPE;
                            foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                                GestureStatus status = pair.Value;
                                if (topModal == null || status.identifer == topModal) {
                                    status.floatArgs[0] = speed * Mathf.Sign(x);
                                    status.floatArgs[1] = 0;
                                }
                            }
                        } else {
                            m_touchMode = TouchMode.WIPE;
                            foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                                GestureStatus status = pair.Value;
                                if (topModal == null || status.identifer == topModal) {
                                    status.floatArgs[0] = 0;
                                    status.floatArgs[1] = speed * Mathf.Sign(y);
                                }
                            }
                        }
                    }

                    // Only statuses whose bounds contain the press position get the wipe, with
                    // floatArgs 2 and 3 holding release minus last recorded position. The sign of
                    // floatArgs[0] picks left or right before floatArgs[1] picks down or up.
                    if (m_touchMode == TouchMode.WIPE) {
                        
                        foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                            GestureStatus status = pair.Value;
                            if (topModal == null || status.identifer == topModal) {
                                if (status.bound.Contains(m_firstTouch)) {
                                    status.floatArgs[2] = Input.mousePosition.x - m_lastTouch.x;
                                    status.floatArgs[3] = Input.mousePosition.y - m_lastTouch.y;

                                    if (status.floatArgs[0] < 0) {
                                        status.callback(GestureType.WipeLeft, status);
                                    } else if (status.floatArgs[0] > 0) {
                                        status.callback(GestureType.WipeRight, status);
                                    } else if (status.floatArgs[1] < 0) {
                                        status.callback(GestureType.WipeDown, status);
                                    } else if (status.floatArgs[1] > 0) {
                                        status.callback(GestureType.WipeUp, status);
                                    }
                                }
                            }
                        }
                    }
                }

                // MouseUp ignores bounds and overwrites floatArgs 0 and 1, so wipe speeds are
                // valid only inside the wipe callback.
                foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                    GestureStatus status = pair.Value;
                    if (topModal == null || status.identifer == topModal) {
                        status.floatArgs[0] = Input.mousePosition.x;
                        status.floatArgs[1] = Input.mousePosition.y;
                        status.callback(GestureType.MouseUp, status);
                    }
                }

                m_touchMode = TouchMode.UNKNOWN;
                m_lastMultiTouchDistance = 0;
                m_ignoreUtilRelease = false;
                m_isDragMode = false;
            }

            if (m_touchMode != TouchMode.ZOOM && !m_ignoreUtilRelease && Input.touchCount < 2) {
                //Single Touch or Drag
                if (Input.GetMouseButtonDown(0)) {
                    m_touchMode = TouchMode.CLICK;
                    m_lastTouch = Input.mousePosition;
                    m_firstTouch = Input.mousePosition;
                    m_firstTouchTime = Util.currentTimeMillis();
                    m_lastTouchTime = m_firstTouchTime;
                    m_touchHistory.Clear();
                    m_touchHistory.Add(Input.mousePosition);
                } else if (Input.GetMouseButton(0)) {
                    //Check if press
                    float dx = Mathf.Abs(Input.mousePosition.x - m_lastTouch.x);
                    float dy = Mathf.Abs(Input.mousePosition.y - m_lastTouch.y);

                    // For the first 50 ms the reference point follows the pointer, which absorbs
                    // jitter. After that, moving over 0.5% of screen width or height from it makes
                    // a drag, which is 5.4 px on a 1080 px wide screen.
                    if (Util.currentTimeMillis() < m_firstTouchTime + 50) {
                        m_lastTouch = Input.mousePosition;
                    } else if (dx > 0.005f * Screen.width || dy > 0.005f * Screen.height) {
                        m_touchMode = TouchMode.DRAG;
                    }

                    // After holding for over 500 ms since the press without dragging, LongPress
                    // goes to statuses containing the press, with floatArgs 0 and 1 zeroed, and
                    // the return skips this frame's drag step.
                    if (!m_isDragMode && m_touchMode != TouchMode.DRAG && m_touchMode != TouchMode.WIPE && Util.currentTimeMillis() - m_lastTouchTime > 500) {
                        //超过一定时间同时未发生dx或者dy也会触发长按
                        m_touchMode = TouchMode.UNKNOWN;

                        //Long press
                        object topModal = null;
                        if (m_modalStack.Count > 0) {
                            topModal = m_modalStack[m_modalStack.Count - 1];
                        }
                        foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                            GestureStatus status = pair.Value;
                            if (topModal == null || status.identifer == topModal) {
                                if (status.bound.Contains(m_firstTouch)) {
                                    status.floatArgs[0] = 0;
                                    status.floatArgs[1] = 0;
                                    status.callback(GestureType.LongPress, status);
                                }
                            }
                        }
                        m_ignoreUtilRelease = true;
                        return ;
                    }

                    //drag event
                    if (m_isDragMode || m_touchMode == TouchMode.DRAG) {
                        m_isDragMode = true;

                        float fx = Input.mousePosition.x - m_lastTouch.x;
                        float fy = Input.mousePosition.y - m_lastTouch.y;

                        // A drag step fires only past 1% of screen width or height from the last
                        // recorded point, which is 10.8 px at 1080 px wide; smaller moves
                        // accumulate until they pass it.
                        if (Mathf.Abs(fx) > 0.01f * Screen.width || Mathf.Abs(fy) > 0.01f * Screen.height) {
                            object topModal = null;
                            if (m_modalStack.Count > 0) {
                                topModal = m_modalStack[m_modalStack.Count - 1];
                            }
                            foreach (KeyValuePair<object, GestureStatus> pair in m_gestureInfo) {
                                GestureStatus status = pair.Value;
                                if (topModal == null || status.identifer == topModal) {
                                    if (status.bound.Contains(m_firstTouch)) {
                                        status.floatArgs[0] = fx;
                                        status.floatArgs[1] = fy;
                                        status.callback(GestureType.Drag, status);
                                    }
                                }
                            }

                            // Recording the step refreshes m_lastTouchTime, which the wipe test on
                            // release measures against.
                            m_touchHistory.Add(Input.mousePosition);
                            m_lastTouch = Input.mousePosition;
                            m_lastTouchTime = Util.currentTimeMillis();
                        }
                    }
                }
            }
        }
    }
}
