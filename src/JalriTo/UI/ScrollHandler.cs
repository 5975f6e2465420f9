/*
 * Drives drag and flick scrolling of a Transform along one axis, with optional snapping to page
 * boundaries and an elastic spring-back at the ends of the range. A single MonoBehaviour instance
 * keeps a map from a caller-chosen identifier to a ScrollStatus. HandleScroll or
 * HandleScrollAsModal registers an entry and subscribes OnGesture to GestureHandler for that
 * identifier. While dragging, gestures move the Transform directly; on release or flick,
 * SmoothScroll plans a target and sets isNeedSmoothScroll, and Update then animates it frame by
 * frame through _smoothScroll. Every static entry point goes through m_instance, so a
 * ScrollHandler must have run Awake first.
 */
using UnityEngine;
using System.Collections.Generic;
using JalriTo.Database;
using JalriTo.Utils;

namespace JalriTo.UI
{
	public class ScrollHandler : MonoBehaviour
	{
		
		
		//***********
		//変数宣言
		//***********	
		static ScrollHandler m_instance;
		/// <summary>
		/// Per-identifier state. Entries live until ReleaseHandle is called, and registering the
		/// same identifier again reuses the existing entry and overwrites its fields.
		/// </summary>
		Dictionary<object, ScrollStatus> m_status;

		void Awake ()
		{
			// Only the first instance becomes the singleton. Any later instance destroys its whole
			// GameObject, including other components on it.
			if (m_instance == null) {
				m_instance = this;
				m_status = new Dictionary<object, ScrollStatus> ();
			} else {
				DestroyObject (gameObject);
			}
		}
		
		
		/// <summary>
		/// Same as HandleScroll except that the subscription goes through
		/// GestureHandler.HandleAsModal. min and max bound the Transform's local coordinate on the
		/// scroll axis.
		/// </summary>
		public static bool HandleScrollAsModal (object identifer, Transform t, Bounds bound, float min, float max, float pageSize, ScrollType type, bool pagemode, bool revert)
		{
			// An inverted range collapses to an empty one at min, and the min == max check below
			// then returns false.
			if (max < min) {
				max = min;
			}
			// Pads the range so its length is a whole number of pages. Example: min 0, max 250,
			// pageSize 100 leaves a remainder of 50, so max becomes 300, or min becomes -50 when
			// revert is set.
			if (pagemode) {
				float range = (max - min) % pageSize;
				if (range > 0) {
					if (revert) {
						min -= (pageSize - range);
					} else {
						max += (pageSize - range);
					}
				}
			}
			// There is nothing to scroll, so the method returns false without registering or
			// subscribing anything.
			if (min == max) {
				return false;
			}
			ScrollStatus status = null;
			if (m_instance.m_status.ContainsKey (identifer)) {
				status = m_instance.m_status [identifer];
			} else {
				status = new ScrollStatus ();
				m_instance.m_status.Add (identifer, status); 
			}
			GestureHandler.HandleAsModal (identifer, bound, m_instance.OnGesture);
			status.scrollType = type;
			status.identifer = identifer;
			status.bound = bound;
			status.pageMode = pagemode;
			status.isRevert = revert;
			status.min = min;
			status.max = max;
			// Cancels any animation still running for a reused identifier.
			status.isNeedSmoothScroll = false;
			status.trans = t;
			status.pageSize = pageSize;
			return true;
		}

		/// <summary>
		/// Registers or updates the entry and subscribes OnGesture for gestures inside bound. It
		/// returns true when there is a non-empty range to scroll.
		/// </summary>
		public static bool HandleScroll (object identifer, Transform t, Bounds bound, float min, float max, float pageSize, ScrollType type, bool pagemode, bool revert)
		{
			if (max < min) {
				max = min;
			}
			if (pagemode) {
				float range = (max - min) % pageSize;
				if (range > 0f) {
					if (revert) {
						min -= (pageSize - range);
					} else {
						max += (pageSize - range);
					}
				}
			}
			// An empty range returns false before any state is created or any gesture is
			// subscribed.
			if (min == max) {
				return false;
			}
			ScrollStatus status = null;
			if (m_instance.m_status.ContainsKey (identifer)) {
				status = m_instance.m_status [identifer];
			} else {
				status = new ScrollStatus ();
				m_instance.m_status.Add (identifer, status); 
			}
			GestureHandler.Handle (identifer, bound, m_instance.OnGesture);
			status.scrollType = type;
			status.identifer = identifer;
			status.bound = bound;
			status.pageMode = pagemode;
			status.isRevert = revert;
			status.min = min;
			status.max = max;
			status.isNeedSmoothScroll = false;
			status.trans = t;
			status.pageSize = pageSize;
			return true;
		}

		/// <summary>
		/// Animates one page toward lower coordinates. An unknown identifier is ignored.
		/// SmoothScroll then applies page snapping and the range limits.
		/// </summary>
		public static void NextPage (object identifer)
		{
			m_instance._nextPage (identifer); 
		}

		void _nextPage (object identifer)
		{
			ScrollStatus status = null;
			if (m_status.ContainsKey (identifer)) {
				status = m_status [identifer];
			} else {
				return;
			}
			SmoothScroll (status, -status.pageSize);
		}

		/// <summary>
		/// Animates one page toward higher coordinates, with the same snapping and limits as
		/// NextPage.
		/// </summary>
		public static void PreviousPage (object identifer)
		{
			m_instance._previousPage (identifer); 
		}

		void _previousPage (object identifer)
		{
			ScrollStatus status = null;
			if (m_status.ContainsKey (identifer)) {
				status = m_status [identifer];
			} else {
				return;
			}
			SmoothScroll (status, status.pageSize);
		}
		
		public static void ScrollToPosition (object identifer, Vector2 pos)
		{
			m_instance._scrollToPosition (identifer, pos);
		}

		/// <summary>
		/// Only the component of pos on the scroll axis is used. The difference between the current
		/// local coordinate and pos is passed to SmoothScroll as the offset, which then snaps and
		/// limits it like any other scroll.
		/// </summary>
		void _scrollToPosition (object identifer, Vector2 pos)
		{
			ScrollStatus status = null;
			if (m_status.ContainsKey (identifer)) {
				status = m_status [identifer];
			} else {
				return;
			}
			switch (status.scrollType) {
			case ScrollType.Horz:
				SmoothScroll (status, status.trans.localPosition.x - pos.x);
				break;
			case ScrollType.Vert:
				SmoothScroll (status, status.trans.localPosition.y - pos.y);
				break;
			}
		}

		/// <summary>
		/// Removes the entry. After that, OnGesture and Update skip this identifier, and the page
		/// and position calls do nothing.
		/// </summary>
		public static void ReleaseHandle (object identifer)
		{
			if (m_instance.m_status.ContainsKey (identifer)) {
				m_instance.m_status.Remove (identifer);
			}
		}

		/// <summary>
		/// Reacts to gestures only for identifiers that are still registered. Each gesture either
		/// moves the Transform directly (Drag) or hands an offset to SmoothScroll, which plans the
		/// animation.
		/// </summary>
		void OnGesture (GestureType type, GestureStatus args)
		{
			ScreenLog.Log (type.ToString ());
			ScrollStatus status = null;
			if (m_status.ContainsKey (args.identifer)) {
				status = m_status [args.identifer];
			} else {
				return;
			}
			switch (type) {
			case GestureType.MouseDown:
				// A zero offset restarts from the current position. This freezes a running flick
				// where it is and, in page mode or past an end, starts settling onto a page or
				// back inside the range.
				SmoothScroll (status, 0);
				break;
			case GestureType.MouseUp:
                // Settles only when no animation is pending, so a release does not replace an
                // animation already started, for instance by a wipe.
                if (status.isNeedSmoothScroll == false)
                {  
                   SmoothScroll(status, 0);
                }
				break;
			case GestureType.Drag:
				// Dragging cancels any animation and moves the Transform by the gesture delta
				// directly. At or past either end the delta is halved, which gives resistance when
				// pulling beyond the range.
				status.isNeedSmoothScroll = false;
				float multiFactor = 1f;
				switch (status.scrollType) {
				case ScrollType.Horz:
					if (status.trans.localPosition.x >= status.max) {
						multiFactor = 0.5f;
					}
					if (status.trans.localPosition.x <= status.min) {
						multiFactor = 0.5f;
					}
					status.trans.localPosition -= new Vector3 (args.floatArgs [0] * multiFactor, 0, 0);
					break;
				case ScrollType.Vert:
					if (status.trans.localPosition.y >= status.max) {
						multiFactor = 0.5f;
					}
					if (status.trans.localPosition.y <= status.min) {
						multiFactor = 0.5f;
					}
					status.trans.localPosition -= new Vector3 (0, args.floatArgs [1] * multiFactor, 0);
					break;
				}

				break;
			case GestureType.WipeUp:
			case GestureType.WipeDown:
				if (status.scrollType == ScrollType.Vert) {
					status.isNeedSmoothScroll = false;
					// Vertical flicks travel twice the gesture delta, limited to two pages.
					// Example: pageSize 100 and a delta of 150 give 300, which is clamped to 200,
					// so the scroll is -200.
					float smoothY = Mathf.Clamp (args.floatArgs [1] * 2, -status.pageSize * 2, status.pageSize * 2);
					SmoothScroll (status, -smoothY);
				} else {
					SmoothScroll (status, 0);
				}
				break;

			case GestureType.WipeLeft:
			case GestureType.WipeRight:
				if (status.scrollType == ScrollType.Horz) {
					status.isNeedSmoothScroll = false;
					// Horizontal flicks use the delta unscaled but have the same two-page limit. A
					// wipe across the other axis just settles the current position.
					float smoothX = Mathf.Clamp (args.floatArgs [0], -status.pageSize * 2, status.pageSize * 2);
					SmoothScroll (status, -smoothX);
				} else {
					SmoothScroll (status, 0);
				}
				break;
			}

					
		}

		/// <summary>
		/// Plans an animation that starts at the current local position. scrollValue is the travel
		/// the animation heads toward, and safeScrollValue is the offset it finally lands on. The
		/// offset is first snapped to a page in page mode and then limited to the range; the two
		/// values differ only when the target lies beyond an end.
		/// </summary>
		void SmoothScroll (ScrollStatus status, float scrollHeight)
		{
			Vector3 local = status.trans.localPosition;
			status.scrollFrom = local;
			if (status.pageMode) {
				switch (status.scrollType) {
				case ScrollType.Horz:
					// Rounds the target to the nearest page boundary counted from min. Example:
					// min 0, pageSize 100, local 30, offset 40 gives distance 70 and progress 70 >
					// 50, so the offset becomes 70 and the target 100. With offset 10 the progress
					// is 40, so the offset becomes -30 and the target 0.
					if (local.x > status.min) {
						float distance = local.x + scrollHeight - status.min;
						float progress = distance % status.pageSize;
						if (distance > 0f) {
							if (progress > status.pageSize * 0.5f) {
								scrollHeight += (status.pageSize - progress);
							} else {
								scrollHeight -= progress;
							}
						}
					}
					break;
				case ScrollType.Vert:
					// Vertical snapping happens only while strictly inside the range. In revert
					// mode the distance is measured on the negated target, counted from 0 rather
					// than from min.
					if (local.y > status.min && local.y < status.max) {
						float distance = local.y + scrollHeight - status.min;
						if (status.isRevert) {
							distance = -(local.y + scrollHeight);
						}
						float progress = distance % status.pageSize;
						// A negative distance, meaning a target below the snapping origin, skips
						// snapping and is left to the range check below.
						if (distance > 0f) {
							if (progress > status.pageSize * 0.5f) {
								if (status.isRevert) {
									scrollHeight -= (status.pageSize - progress);
								} else {
									scrollHeight += (status.pageSize - progress);
								}
							} else {
								if (status.isRevert) {
									scrollHeight += (progress);
								} else {
									scrollHeight -= progress;
								}
							}
						}	

					}
					break;
				}
			}


			status.scrollValue = scrollHeight;
			status.safeScrollValue = scrollHeight;

			switch (status.scrollType) {
			case ScrollType.Horz:
				if (local.x + scrollHeight < status.min) {
					//左外へ行く
					if (local.x < status.min) {
						//すでに範囲外ならば
						status.safeScrollValue = 0;
						// Already below min: the animation runs from min with scrollValue equal to
						// the current overshoot. The first frame keeps the Transform where it is,
						// and _smoothScroll then decays the overshoot toward zero, springing back
						// to min.
						status.scrollValue = local.x - status.min;
						status.scrollFrom.x = status.min;
					} else {
						// Inside but heading past min: the animation lands exactly on min but
						// first overshoots it by half a page. Example: local 30, min 0, pageSize
						// 100 gives safeScrollValue -30 and scrollValue -80.
						status.safeScrollValue = status.min - local.x;
						status.scrollValue = status.safeScrollValue + status.pageSize * 0.5f * Mathf.Sign (status.safeScrollValue);
					}
				}
				// Mirror of the case above for the max end.
				if (local.x + scrollHeight > status.max) {
					//右外へ行く
					if (local.x > status.max) {
						status.safeScrollValue = 0;
						status.scrollValue = local.x - status.max;
						status.scrollFrom.x = status.max;
					} else {
						status.safeScrollValue = status.max - local.x;
						status.scrollValue = status.safeScrollValue + status.pageSize * 0.5f * Mathf.Sign (status.safeScrollValue);
					}
				}
				break;
			case ScrollType.Vert:
				if (local.y + scrollHeight < status.min) {
					if (local.y < status.min) {
						//すでに範囲外ならば
						status.safeScrollValue = 0;
						status.scrollValue = local.y - status.min;
						status.scrollFrom.y = status.min;
					} else {
						status.safeScrollValue = status.min - local.y;
						// Vertical scrolling overshoots by only 0.2 of a page instead of half.
						status.scrollValue = status.safeScrollValue + status.pageSize * 0.2f * Mathf.Sign (status.safeScrollValue);
					}
				}
				if (local.y + scrollHeight > status.max) {
					if (local.y > status.max) {
						status.safeScrollValue = 0;
						status.scrollValue = local.y - status.max;
						status.scrollFrom.y = status.max;
					} else {
						status.safeScrollValue = status.max - local.y;
						status.scrollValue = status.safeScrollValue + status.pageSize * 0.2f * Mathf.Sign (Mathf.Sign (status.safeScrollValue));
					}
				}
				break;
			}

			// Restarts the ease curve. Update picks the entry up from the next frame.
			status.offsetV = 0;
			status.step = 0f;
			status.isNeedSmoothScroll = true;
		}

		void Update ()
		{
			// Advances every entry with a pending animation by one frame.
			foreach (KeyValuePair<object, ScrollStatus> pair in m_status) {
				ScrollStatus status = pair.Value;
				if (!status.isNeedSmoothScroll) {
					continue;
				}
				_smoothScroll (status);
			}
		}

		/// <summary>
		/// Moves the Transform one frame along the planned animation. Inside the range it eases out
		/// along a sine curve; at or beyond an end it runs a spring that pulls scrollValue toward
		/// safeScrollValue.
		/// </summary>
		void _smoothScroll (ScrollStatus status)
		{
			Vector3 result = Vector3.zero;
			bool reach = false;
			float averageFactor = 1f;
			switch (status.scrollType) {
			case ScrollType.Horz:
				// At or past an end, the step is forced to 90 so the whole scrollValue applies.
				// scrollValue then shrinks by 20% of its gap to safeScrollValue each frame, but by
				// at least 0.1 in magnitude so the gap keeps closing.
				if (status.trans.localPosition.x <= status.min || status.trans.localPosition.x >= status.max) {
					averageFactor = 0f;
					status.step = 90f;
					float steep = (status.scrollValue - status.safeScrollValue) * 0.2f;
					if (Mathf.Abs (steep) < 0.1f) {
						steep = 0.1f * Mathf.Sign (steep);
					}
					status.scrollValue -= steep;
				} else {
					// At 225 degrees per second the angle reaches 90 in 0.4 seconds. Its sine
					// eases the fraction of scrollValue applied from 0 up to 1.
					status.step += 225f * Time.deltaTime;
					if (status.step > 90f) {
						status.step = 90f;
					}
				}
				status.offsetV = Mathf.Sin (status.step * Mathf.PI / 180f);	
				status.offsetV = Mathf.Clamp01 (status.offsetV);
				// The finish, snapping to scrollFrom + safeScrollValue and clearing the flag,
				// happens only in the in-range branch. While out of range the spring keeps running
				// until the position is strictly inside again; the next frame then snaps and
				// stops.
				if (status.offsetV > 0.99f && averageFactor != 0f) {
					result = status.scrollFrom + new Vector3 (status.safeScrollValue, 0, 0);
					reach = true;
				} else {
					result = status.scrollFrom + new Vector3 (status.offsetV * status.scrollValue, 0, 0);
				}
				break;
			case ScrollType.Vert:
				if (status.trans.localPosition.y <= status.min || status.trans.localPosition.y >= status.max) {
					averageFactor = 0f;
					status.step = 90f;
					float steep = (status.scrollValue - status.safeScrollValue) * 0.2f;
					if (Mathf.Abs (steep) < 0.1f) {
						steep = 0.1f * Mathf.Sign (steep);
					}
					status.scrollValue -= steep;
				} else {
					status.step += 225f * Time.deltaTime;
					if (status.step > 90f) {
						status.step = 90f;
					}
				}
				status.offsetV = Mathf.Sin (status.step * Mathf.PI / 180f);	
				status.offsetV = Mathf.Clamp01 (status.offsetV);
				if (status.offsetV > 0.99f && averageFactor != 0f) {
					result = status.scrollFrom + new Vector3 (0, status.safeScrollValue, 0);
					reach = true;
				} else {
					result = status.scrollFrom + new Vector3 (0, status.offsetV * status.scrollValue, 0);
				}
				break;
			}		
			status.trans.localPosition = result;
			if (reach) {
				status.isNeedSmoothScroll = false;
			}
		}

	}

}
