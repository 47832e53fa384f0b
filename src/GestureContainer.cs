using UnityEngine;

/// <summary>
/// queue store the value of point collected by player when he slide his finger.
/// </summary>
public class GestureContainer
{
    /// <summary>
    /// Capacity is read from the static MAX_QUEEN_COUNT when the container is built, so these start
    /// with 8 slots.
    /// </summary>
    public int[] positions = new int[MAX_QUEEN_COUNT];
    public float[] times = new float[MAX_QUEEN_COUNT];

    /// <summary>
    /// Slots head up to (not including) tail hold the collected points; head is never moved by the
    /// shown code, so it stays 0.
    /// </summary>
    public int head = 0,tail = 0, length = 0;

    /// <summary>
    /// Static, so doubling it in push changes the capacity every GestureContainer sees, not just
    /// this one.
    /// </summary>
    public static int MAX_QUEEN_COUNT = 8;

    // whether the circle of point is will be checked as key gesture or not.
    public const bool isCircleSaved = false;

    // whether the container will contain the same value or not.
    public const bool isContainSameValue = false;
    public GestureContainer()
	{
	}
    
    /// <summary>
    /// clear
    /// </summary>
    public void clear()
    {
        head = tail = length = 0;
    }

    /// <summary>
    /// Tests tail, not length, because head stays at 0 and tail counts the stored points.
    /// </summary>
    public virtual bool empty() { return tail == 0; }
    public virtual bool full() { return tail >= MAX_QUEEN_COUNT; }
    /// <summary>
    /// Does not wrap, so tail reaches MAX_QUEEN_COUNT when the queue is full and push grows it.
    /// </summary>
    public virtual int next(int cur) { return cur + 1; }
    public int posInQueen(int pos)
    {
        if (MAX_QUEEN_COUNT > 1)
        {
            while (pos < 0)
            {
                pos += MAX_QUEEN_COUNT;
            }
            // The mask wraps correctly only while MAX_QUEEN_COUNT is a power of two, e.g. 8 gives
            // pos & 7, so -1 becomes 7 and 9 becomes 1. Doubling in push keeps it a power of two.
            return pos & (MAX_QUEEN_COUNT - 1);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// enqueue the data
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    public bool push(int pos, float time)
    {
        // On a full queue, capacity doubles (8 -> 16) and the stored positions and times are
        // copied over.
        if (full())
        {
            MAX_QUEEN_COUNT *= 2;
            int[] newPositions = new int[MAX_QUEEN_COUNT];
            float[] newTimes = new float[MAX_QUEEN_COUNT];

            for (int i = 0; i < tail; i++)
            {
                newPositions[i] = positions[i];
                newTimes[i] = times[i];
            }
            positions = newPositions;
            times = newTimes;
        }
        // if the point in the container has been collected, we don't collect it.
        if (!isContainSameValue)
        {
            // With duplicates disallowed, a position already in head..tail is rejected and nothing
            // is stored.
            for (int i = head; i != tail; i = next(i))
            {
                if (positions[i] == pos)
                {
                    return false;
                }
            }
        }
        positions[tail] = pos;
        times[tail] = time;
        tail = next(tail);
        // length counts only the points stored.
        length++;
        return true;
    }
}
