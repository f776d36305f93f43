/*
 * Wraps an int that Add and sub change in place, each returning the new value.
 */
using UnityEngine;

/// <summary>
/// 记数器
/// </summary>
public class Counter 
{
    private int m_number;
    
    public Counter()
    {
        m_number = 0;
    }
    public Counter(int number)
    {
        m_number = number;
    }

    public int number
    {
        get
        {
            return m_number;
        }
        
    }

    public int Add(int number)
    {
        m_number += number;
        return m_number;
    }

    public int sub(int number)
    {
        m_number -= number;
        return m_number;
    }

    /// <summary>
    /// The sum is a plain int, not a Counter, and neither operand changes; a null operand throws.
    /// </summary>
    public static int operator + (Counter v1,Counter v2)
    {
        return v1.m_number + v2.m_number;
    }
}
