/// <summary>
/// A fixed-size ring of the latest entries, oldest first, with a read cursor that walks it from
/// either end. Every call takes the queue's lock, so a network thread may add while a screen reads.
/// </summary>
public class ThreadSafeCircularQueue<T>
{
    private readonly object m_Lock = new object();
    private T[] m_Items;
    private int m_nHead = 0;     // slot of the oldest entry
    private int m_nCount = 0;
    private int m_nCursor = -1;  // position from the oldest entry, 0 .. Count - 1

    public ThreadSafeCircularQueue(int capacity)
    {
        m_Items = new T[capacity > 0 ? capacity : 1];
    }

    public int Count
    {
        get { lock (m_Lock) { return m_nCount; } }
    }

    /// <summary>
    /// Adds at the newest end; a full queue drops its oldest entry to make room.
    /// </summary>
    public void ForcedEnqueue(T item)
    {
        lock (m_Lock)
        {
            if (m_nCount == m_Items.Length)
            {
                m_Items[m_nHead] = item;
                m_nHead = (m_nHead + 1) % m_Items.Length;
                if (m_nCursor > 0)
                    m_nCursor--;
            }
            else
            {
                m_Items[(m_nHead + m_nCount) % m_Items.Length] = item;
                m_nCount++;
            }
        }
    }

    public T GetFirstData()
    {
        lock (m_Lock)
        {
            m_nCursor = 0;
            return At(m_nCursor);
        }
    }

    public T GetLastData()
    {
        lock (m_Lock)
        {
            m_nCursor = m_nCount - 1;
            return At(m_nCursor);
        }
    }

    public bool NextIndexIsValid()
    {
        lock (m_Lock) { return m_nCursor >= 0 && m_nCursor + 1 < m_nCount; }
    }

    public bool PrevIndexIsValid()
    {
        lock (m_Lock) { return m_nCursor > 0 && m_nCursor < m_nCount; }
    }

    public T GetNextData()
    {
        lock (m_Lock)
        {
            m_nCursor++;
            return At(m_nCursor);
        }
    }

    public T GetPrevData()
    {
        lock (m_Lock)
        {
            m_nCursor--;
            return At(m_nCursor);
        }
    }

    private T At(int position)
    {
        if (position < 0 || position >= m_nCount)
            return default(T);
        return m_Items[(m_nHead + position) % m_Items.Length];
    }
}
