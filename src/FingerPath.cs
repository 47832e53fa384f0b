/*
 * Draws the first finger's touch path as a fading white line. Update pushes touch positions into a
 * small ring buffer of screen points, clears it when a touch begins, and resets alpha to 1
 * whenever a point is accepted. When no point is accepted, no finger is down or isInputing is
 * false, alpha drops by a fixed step each frame until the LineRenderer is disabled. Each frame the
 * stored points are mapped to world space at the camera's near clip plane.
 */
using UnityEngine;

public class FingerPath : MonoBehaviour
{
    /// <summary>
    /// From full alpha the line fades out in 20 frames.
    /// </summary>
    private const float LINE_DECREASE_STEP = 0.05f;
    /// <summary>
    /// Static, so it is shared by every instance; Start sets it to true.
    /// </summary>
    public static bool isInputing;
    public Camera mCamera;
    private float fingerPathAlpha;

    public LineRenderer lineRender;

    /// <summary>
    /// Ring buffer that keeps one slot empty to tell full from empty, so it stores at most 31
    /// points.
    /// </summary>
    private class ScreenPoints
    {
        public const int POINTS_COUNT = 32;
        /// <summary>
        /// Minimum distance in screen pixels between stored points.
        /// </summary>
        private const float MIN_POINTS_STEP = 10f;
        private int _head;
        private int _tail;

        public Vector2[] points = new Vector2[POINTS_COUNT];

        public int head
        {
            get
            {
                return this._head;
            }
        }
        public int tail
        {
            get
            {
                return this._tail;
            }
        }

        public void init()
        {
            this.clear();
        }

        public void clear()
        {
            _head = _tail = 0;
        }

        public bool isEmpty()
        {
            return _head == _tail;
        }

        /// <summary>
        /// Full when advancing the tail would land on the head.
        /// </summary>
        public bool isFull()
        {
            return _head == next(_tail);
        }

        public int next(int num)
        {
            return (num + 1) % POINTS_COUNT;
        }

        /// <summary>
        /// Returns false when the buffer is full or the point is too close to the last one, and
        /// Update treats a false result as no new input and fades the line.
        /// </summary>
        public bool push(Vector2 point)
        {
            if (isFull())
            {
                return false;
            }
            // A finger held still adds no points, so the line starts fading while it rests.
            if (!isEmpty() && Vector2.Distance(point, points[_tail - 1]) < MIN_POINTS_STEP)
            {
                return false;
            }
            points[_tail] = point;
            _tail = next(_tail);
            if (_tail == _head)
            {
                _head = next(_head);
            }
            return true;
        }
    }

    private ScreenPoints screenPoints = new ScreenPoints();

    private void Start()
    {
        isInputing = true;
    }

    private void Update()
    {
        if (isInputing)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];
                // A new touch clears the buffer, and its first position is pushed right below as
                // the start of the path.
                if (touch.phase == TouchPhase.Began)
                {
                    this.screenPoints.clear();
                }
                if (this.screenPoints.push(touch.position))
                {
                    fingerPathAlpha = 1;
                    lineRender.enabled = true;
                }
                else
                {
                    // Once 31 points are stored every push fails, so a long stroke fades out until
                    // the next touch begins.
                    fingerPathAlpha -= LINE_DECREASE_STEP;
                }
            }
            else
            {
                fingerPathAlpha -= LINE_DECREASE_STEP;
            }
        }
        else
        {
            fingerPathAlpha -= LINE_DECREASE_STEP;
        }

        // Points are kept while hidden and are drawn again once a push succeeds.
        if (fingerPathAlpha <= 0)
        {
            fingerPathAlpha = 0;
            lineRender.enabled = false;
        }
        else
        {
            // The vertex count uses tail, which matches the slot indices used below because head
            // stays 0: clear resets both, and push stops at 31 points before the buffer wraps.
            lineRender.SetVertexCount(screenPoints.tail);
            lineRender.SetColors(new Color(1, 1, 1, fingerPathAlpha), new Color(1, 1, 1, fingerPathAlpha));
            if (!screenPoints.isEmpty())
            {
                for (int i = screenPoints.head;
                     i != screenPoints.tail;
                     i = this.screenPoints.next(i))
                {
                    lineRender.SetPosition(i,
                                           mCamera.ScreenToWorldPoint(new Vector3(this.screenPoints.points[i].x,
                                                                                this.screenPoints.points[i].y,
                                                                                mCamera.nearClipPlane)));

                }
            }
        }
    }
}
