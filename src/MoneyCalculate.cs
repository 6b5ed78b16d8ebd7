/*
 * Converts an amount of time or resource into a gold cost with a power curve per ItemSpeedType.
 * The curves live in a static table that the static constructor fills once. The second Calculate
 * subtracts a free allowance for queues marked free before applying the curve.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoneyCalculate
{
    /// <summary>
    /// Each entry pairs a multiplier (Key) with an exponent (Value).
    /// </summary>
    private static Dictionary<ItemSpeedType, KeyValuePair<float, float>> GoldCalculateDic;

    public static readonly  MoneyCalculate Instance = new MoneyCalculate();

    static MoneyCalculate()
    {
        GoldCalculateDic = new Dictionary<ItemSpeedType, KeyValuePair<float, float>>();
        GoldCalculateDic[ItemSpeedType.Time] = new KeyValuePair<float, float>(0.25f, 0.77f);
        GoldCalculateDic[ItemSpeedType.Food] = new KeyValuePair<float, float>(0.006f, 0.855f);
        GoldCalculateDic[ItemSpeedType.Stone] = new KeyValuePair<float, float>(0.01f, 0.897f);
        GoldCalculateDic[ItemSpeedType.Wood] = new KeyValuePair<float, float>(0.01f, 0.897f);
        GoldCalculateDic[ItemSpeedType.Iron] = new KeyValuePair<float, float>(0.01f, 0.897f);
        GoldCalculateDic[ItemSpeedType.Silver] = new KeyValuePair<float, float>(0.04f, 0.855f);
    }

    public MoneyCalculate()
    { }

    public long Calculate(ItemSpeedType type, float count)
    {
        long result = 0;
        // Zero or negative amounts, and types missing from the table, cost 0.
        if (count <= 0)
        {
            return result;
        }

        if (!GoldCalculateDic.ContainsKey(type))
        {
            return result;
        }

        // The cost is ceil(Key × count^Value). For example, Time with a count of 100 gives
        // 100^0.77 ≈ 34.7, × 0.25 ≈ 8.7, rounded up to 9.
        var calculateValue = GoldCalculateDic[type];
        var lastCount = Mathf.Pow(count, calculateValue.Value);
        result = (long)Mathf.Ceil(calculateValue.Key * lastCount);

        return result;
    }

    public long Calculate(ItemSpeedType type, float count, PROCESS_TYPE processType)
    {
        QueueData queueData = TableTool.GetTableDataRow<QueueData>(TableType.QueueData, (int)processType);

        // Only a queue row whose if_free equals 1 subtracts GlobalData.GetFreeTime. The result is
        // floored at 0, so an amount inside the allowance costs nothing.
        if (queueData !=null && queueData.if_free == 1)
        {
            int freeTime = GlobalData.GetFreeTime();
            count -= freeTime;
        }
        if (count < 0)
        {
            count = 0;
        }
        return Calculate(type, count);
    }
}
