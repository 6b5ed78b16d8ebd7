/*
 * Keeps the trap list from the login reply and answers totals from it: the amount and the wounded
 * are summed over every entry, and the capacity comes from the TRAP_CAPACITY product buffer.
 * SetUserTraps stores the list it is given, with no copy, before it notifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's traps, from the login reply.
/// </summary>
public static class CUserTrapManage
{
    private static List<response.UserTrap> m_traps = new List<response.UserTrap>();

    /// <summary>
    /// Raised when the traps are replaced.
    /// </summary>
    public static Action TrapChangeCallBack;

    public static void SetUserTraps(List<response.UserTrap> traps)
    {
        m_traps = traps;
        // The list is stored first, so listeners read the new traps through GetAllUserTrap.
        if (TrapChangeCallBack != null)
        {
            TrapChangeCallBack();
        }
    }

    public static List<response.UserTrap> GetAllUserTrap()
    {
        return m_traps;
    }

    public static long GetTrapCount()
    {
        // An empty list sums to 0; amounts 100 and 250 give 350.
        return m_traps.Sum(t => t.trapAmount);
    }

    public static long GetTrapInjuredCount()
    {
        return m_traps.Sum(t => t.wounded);
    }

    public static long GetTrapCapacity()
    {
        return ProductBufferManage.GetProductBufferByID(BufferType.TRAP_CAPACITY, "", 0);
    }
}
