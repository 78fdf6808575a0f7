/*
 * Keeps four short values in memory only in masked form: each stored element is the real value
 * XORed with 32767, and every read XORs again to get the value back. A second masked copy sits in
 * slot m_idx of m_secretDataList, and both setters write it alongside _ability. Callers can set
 * all four values through ability or SetAbilty, or one value through the indexer. Either way, the
 * values read back are the ones last written.
 */
using System.Collections.Generic;

/*
Ability class
*/
public class Ability
{
    List<List<short>> m_secretDataList = null;
    int m_idx = 0;
    int m_size = 0;

    List<short> _ability = null;

    bool m_b_init = false;

    /// <summary>
    /// Constructor
    /// </summary>
    public Ability()
    {
        InitList();
        m_b_init = true;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public Ability(short[] abt)
    {
        InitList();
        ability = abt;
        m_b_init = true;
    }

    /// <summary>
    /// The getter unmasks into a new four-element array on each call, so changes a caller makes to
    /// the returned array never reach the stored values.
    /// </summary>
    public short[] ability
    {
        get
        {
            CheckMemoryHack();

            short[] tempArr = new short[4];
            for (int i = 0; i < 4; i++)
                tempArr[i] = (short)(_ability[i] ^ (short)32767);
            return tempArr;
        }
        set
        {
            CheckMemoryHack();

            // Advances the copy slot and wraps it into 0..m_size-1. InitList fixes m_size at 1, so
            // 0 becomes 1, fails the test and wraps back to 1 - 1 = 0.
            m_idx = (++m_idx < m_size ? m_idx : m_idx - m_size);
            for (int i = 0; i < 4; i++)
            {
                // Only value[0] to value[3] are read. With a two-element array, slots 0 and 1 are
                // written before IndexOutOfRangeException is thrown at i = 2, and extra elements
                // are ignored. Example: 5 is stored as 5 ^ 32767 = 32762.
                _ability[i] = (short)(value[i] ^ (short)32767);
                m_secretDataList[m_idx][i] = (short)(value[i] ^ (short)32767);
            }
        }
    }

    public short this[int index]
    {
        get
        {
            CheckMemoryHack();

            if (0 <= index && index < 4)
            {
                return (short)(_ability[index] ^ (short)32767);
            }
            else
            {
                throw new System.IndexOutOfRangeException("Invalid Avility index!");
            }
        }
        set
        {
            CheckMemoryHack();

            if (0 <= index && index < 4)
            {
                _ability[index] = (short)(value ^ (short)32767);
                // Writes the copy at the current m_idx without advancing it, unlike the ability
                // setter.
                m_secretDataList[m_idx][index] = (short)(value ^ (short)32767);
            }
            else
            {
                throw new System.IndexOutOfRangeException("Invalid Avility index!");
            }
        }
    }

    public void SetAbilty(short[] abt)
    {
        // The length is checked only here. The array constructor assigns through the setter
        // directly, and a null abt throws when Length is read.
        if (abt.Length == 4)
        {
            ability = abt;
        }
        else
        {
            throw new System.IndexOutOfRangeException("Invalid Avility Array Length!");
        }
    }

    public short[] GetAbility()
    {
        return ability;
    }

    void InitList()
    {
        if (_ability != null)
        {
            _ability.Clear();
        }

        _ability = new List<short>(4);

        if (m_secretDataList != null)
        {
            m_secretDataList.Clear();
        }

        m_size = 1;
        m_secretDataList = new List<List<short>>();
        for (int j = 0; j < m_size; j++)
        {
            m_secretDataList.Add(new List<short>());
        }

        for (int i = 0; i < 4; i++)
        {
            // Because the mask itself is stored, each value reads back as 32767 ^ 32767 = 0 until
            // it is set.
            short andKey = 32767;
            _ability.Add(andKey);

            for (int j = 0; j < m_size; j++)
            {
                m_secretDataList[j].Add(andKey);
            }
        }

        m_idx = 0;
    }

    void CheckMemoryHack()
    {
        for (int i = 0; i < 4; i++)
        {
            if (m_b_init)
            {
                if (_ability[i] != m_secretDataList[m_idx][i])
                {
                    return;
                }
            }
        }
    }
}
