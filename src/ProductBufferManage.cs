/*
 * Keeps every buff the server reports in three static indexes that share the same ProductBuffInfo
 * objects: one by buff id, one by effect type, and one by a string made from effect type,
 * paraType1 and para1. OnReceiveBuff deserializes a buff and passes it to UpdateProductBuffer.
 * That method either updates the stored value in place or creates and indexes a new entry, and it
 * forwards effect types 15 and 59 to resourceProduct. The query methods read the type-and-param
 * index and fold the matching buffs into a flat amount and a percentage. Nothing in this class
 * removes entries.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using Network;
using DG.Tweening;
using UnityEngine;


public class ProductBufferManage
{
    /// <summary>
    /// Keyed by buffId; holds each buff received, including those with no EffectBuffData row, which
    /// are not in the other two indexes.
    /// </summary>
    public static Dictionary<int, ProductBuffInfo> m_productBuffDic = new Dictionary<int, ProductBuffInfo>();
    /// <summary>
    /// Keyed by EffectBuffData.type; its lists share their objects with m_productBuffDic, so a
    /// value changed through one index shows in all of them.
    /// </summary>
    public static Dictionary<int, List<ProductBuffInfo>> m_conditionTypeDic = new Dictionary<int, List<ProductBuffInfo>>();
    /// <summary>
    /// Keyed by the concatenation of type, paraType1 and para1, e.g. type 3, paraType1 "res" and
    /// para1 2 give "3res2"; SearchByCategoryAndParam1 must build the same form.
    /// </summary>
    public static Dictionary<string, List<ProductBuffInfo>> m_conditionTypeParam1 = new Dictionary<string, List<ProductBuffInfo>>();
    #region resource
    public static ResourceProduct resourceProduct = new ResourceProduct();
    #endregion 
    public static OnBuffChange onBuffChange;

    /// <summary>
    /// Only val changes on an existing entry; it keeps its first EffectBuffData and its places in
    /// the indexes, so a buff's type and params are fixed by the first report for its id.
    /// </summary>
    public static void UpdateProductBuffer(common.BuffInfo p_bufferInfo)
    {
        if (m_productBuffDic.ContainsKey(p_bufferInfo.buffId))
        {
            m_productBuffDic[p_bufferInfo.buffId].bufferInfo.buffId = p_bufferInfo.buffId;
            m_productBuffDic[p_bufferInfo.buffId].bufferInfo.val = p_bufferInfo.val;

            // Effect types 15 and 59 also feed resourceProduct on an update, as on first insert,
            // so it sees the new val.
            if (m_productBuffDic[p_bufferInfo.buffId].effectBuffData != null)
            {
                if (m_productBuffDic[p_bufferInfo.buffId].effectBuffData.type == 15 ||
                   (m_productBuffDic[p_bufferInfo.buffId].effectBuffData.type == 59))
                {
                    UpdateResBuffer(m_productBuffDic[p_bufferInfo.buffId]);
                }
            }
           
        }
        else
        {
            ProductBuffInfo prodInfo = new ProductBuffInfo();
            prodInfo.bufferInfo = p_bufferInfo;

            // A null row leaves the buff reachable only by id; it is still added to
            // m_productBuffDic at the end.
            EffectBuffData tmpEffect = Global.getEffectBuffData(p_bufferInfo.buffId);
            prodInfo.effectBuffData = tmpEffect;
            if (tmpEffect != null)
            {
                #region SearchByCategory
                List<ProductBuffInfo> tmpProductBuffList = null;
                if (m_conditionTypeDic.TryGetValue(tmpEffect.type, out tmpProductBuffList))
                {
                    tmpProductBuffList.Add(prodInfo);
                }
                else
                {
                    tmpProductBuffList = new List<ProductBuffInfo>();
                    tmpProductBuffList.Add(prodInfo);
                    m_conditionTypeDic.Add(tmpEffect.type, tmpProductBuffList);
                }
                #endregion

                #region SearchByCategoryAndParam1
                // Same key format as SearchByCategoryAndParam1: the int type, then paraType1 and
                // para1 appended as text.
                string tmpKey = tmpEffect.type + prodInfo.effectBuffData.paraType1 + prodInfo.effectBuffData.para1;
                List<ProductBuffInfo> tmpProductBuffListParam1 = null;
                if (m_conditionTypeParam1.TryGetValue(tmpKey, out tmpProductBuffListParam1))
                {
                    tmpProductBuffListParam1.Add(prodInfo);
                }
                else
                {
                    tmpProductBuffListParam1 = new List<ProductBuffInfo>();
                    tmpProductBuffListParam1.Add(prodInfo);
                    m_conditionTypeParam1.Add(tmpKey, tmpProductBuffListParam1);
                }
                #endregion 

                if (tmpEffect.type == 15 || tmpEffect.type == 59)
                {
                    UpdateResBuffer(prodInfo);
                }
            }

            m_productBuffDic.Add(p_bufferInfo.buffId, prodInfo);
        }
    }

    #region 用id获取productBuffer
    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public static ProductBuffInfo GetProductBufferByID(int p_bufferID)
    {
        if (m_productBuffDic.ContainsKey(p_bufferID))
        {
            return m_productBuffDic[p_bufferID];
        }
        else
        {
            return null;
        }
    }
    #endregion

    #region 按照BufferType获取productBuffer
    /// <summary>
    /// Returns the stored list itself, not a copy, or null when no buff of that type was received,
    /// so the caller sees later additions.
    /// </summary>
    public static List<ProductBuffInfo> SearchByCategory(BufferType keyCategory)
    {
        if (m_conditionTypeDic.ContainsKey((int)keyCategory))
        {
            return m_conditionTypeDic[(int)keyCategory];
        }

        return null;
    }
    #endregion 

    #region 获取通用生产加成
    /// <summary>
    /// Builds the same key as UpdateProductBuffer, e.g. category 3, paramType "res" and param 2
    /// look up "3res2"; returns the stored list or null.
    /// </summary>
    public static List<ProductBuffInfo> SearchByCategoryAndParam1(BufferType keyCategory, string paramType, int param)
    {
        string tmpKey = (int)keyCategory + paramType + param;

        if (m_conditionTypeParam1.ContainsKey(tmpKey))
        {
            return m_conditionTypeParam1[tmpKey];
        }

        return null;
    }
    #endregion


    #region 获取通用生产加成
    /// <summary>
    /// Returns the flat bonus scaled by the percentage. Flat buffs (value_type 1) add val to
    /// productValue, and every other value_type adds val / value_type to percent, which starts at
    /// 1. E.g. a flat 500 and a 2000 at value_type 10000 give percent 1.2, productValue 500 and a
    /// result of 600. With no matching list the outs stay 1 and 0 and it returns 0.
    /// </summary>
    public static long GetProductBufferByID(BufferType p_bufferType, string p_typeName, int p_param, out float percent, out long productValue)
    {
        List<ProductBuffInfo> tmpBufferList = SearchByCategoryAndParam1(p_bufferType, p_typeName, p_param);

        percent = 1.0f;
        productValue = 0;

        if (tmpBufferList == null)
        {
            return 0;
        }

        // For RESOURCE_PROTECTED, buffs of that category with all three paraTypes empty also add
        // to percent, on top of the param-specific ones. Each param-index entry is added together
        // with an entry for its type in m_conditionTypeDic, which is what this pass relies on when
        // it reads the category list without a null check.
        if (p_bufferType == BufferType.RESOURCE_PROTECTED)
        {
            List<ProductBuffInfo> typeBufferList = SearchByCategory(p_bufferType);
            int typeCount = typeBufferList.Count;
            for (int i = 0; i < typeCount; i++)
            {
                ProductBuffInfo tmpBuffer = typeBufferList[i];
                EffectBuffData tmpEffect = TableTool.GetTableDataRow<EffectBuffData>(TableType.EffectBuffData, tmpBuffer.bufferInfo.buffId);
                if (tmpEffect != null)
                {
                    if (tmpEffect.paraType1 == string.Empty && tmpEffect.paraType2 == string.Empty && tmpEffect.paraType3 == string.Empty)
                    {
                        int valueType = tmpEffect.value_type;
                        switch (valueType)
                        {
                            // Flat buffs from this pass are ignored; only percentages carry over.
                            case 1:
                                break;

                            default:
                                percent = percent + tmpBuffer.bufferInfo.val / (float)tmpBuffer.effectBuffData.value_type;
                                break;
                        }
                    }
                }
            }
        }
        int listCount = tmpBufferList.Count;
        for (int i = 0; i < listCount; i++)
        {
            ProductBuffInfo tmpBuffer = tmpBufferList[i];
            EffectBuffData tmpEffect = TableTool.GetTableDataRow<EffectBuffData>(TableType.EffectBuffData, tmpBuffer.bufferInfo.buffId);
            if (tmpEffect != null)
            {
                int valueType = tmpEffect.value_type;
                switch (valueType)
                {
                    case 1:
                        productValue = productValue + tmpBuffer.bufferInfo.val;
                        break;

                    default:
                        percent = percent + tmpBuffer.bufferInfo.val / (float)tmpBuffer.effectBuffData.value_type;
                        break;
                }
            }
          
        }

        // Convert.ToInt64 rounds to the nearest whole number, so 599.6 becomes 600; with no flat
        // buff productValue is 0 and the result is 0 whatever percent is.
        return Convert.ToInt64(percent * productValue);
    }
    #endregion

    /// <summary>
    /// Same sum as the overload with out parameters, but without the RESOURCE_PROTECTED pass and
    /// without exposing percent.
    /// </summary>
    public static long GetProductBufferByID(BufferType p_bufferType, string p_typeName, int p_param)
    {
        List<ProductBuffInfo> tmpBufferList = SearchByCategoryAndParam1(p_bufferType, p_typeName, p_param);

        float percent = 1.0f;
        float productValue = 0;

        if (tmpBufferList == null)
        {
            return 0;
        }

        int listCount = tmpBufferList.Count;
        for (int i = 0; i < listCount; i++)
        {
            ProductBuffInfo tmpBuffer = tmpBufferList[i];
            EffectBuffData tmpEffect = TableTool.GetTableDataRow<EffectBuffData>(TableType.EffectBuffData, tmpBuffer.bufferInfo.buffId);
            if (tmpEffect != null)
            {
                int valueType = tmpEffect.value_type;
                switch (valueType)
                {
                    case 1:
                        productValue = productValue + tmpBuffer.bufferInfo.val;
                        break;

                    default:
                        percent = percent + tmpBuffer.bufferInfo.val / (float)tmpBuffer.effectBuffData.value_type;
                        break;

                }
            }

        }

        // The cast truncates toward zero, so 599.6 gives 599, unlike Convert.ToInt64 in the other
        // overload.
        return (long)(percent * productValue);
    }

    /// <summary>
    /// Sums only buffs whose value_type is 10000, as val / 10000, starting from 0: vals 1500 and
    /// 500 give 0.2. Other value types, flat ones included, are skipped.
    /// </summary>
    public static float GetBufferPercent(BufferType p_bufferType, string p_typeName, int p_param)
    {
        List<ProductBuffInfo> tmpBufferList = SearchByCategoryAndParam1(p_bufferType, p_typeName, p_param);

        float percent = 0f;

        if (tmpBufferList == null)
        {
            return 0;
        }

        int listCount = tmpBufferList.Count;
        for (int i = 0; i < listCount; i++)
        {
            ProductBuffInfo tmpBuffer = tmpBufferList[i];
            EffectBuffData tmpEffect = TableTool.GetTableDataRow<EffectBuffData>(TableType.EffectBuffData, tmpBuffer.bufferInfo.buffId);
            if (tmpEffect != null)
            {
                int valueType = tmpEffect.value_type;
                switch (valueType)
                {
                    case 10000:
                        percent = percent + tmpBuffer.bufferInfo.val / (float)tmpBuffer.effectBuffData.value_type;
                        break;
                }
            }

        }

        return percent;
    }

    /// <summary>
    /// Works like GetBufferPercent, but a buff counts only when its table row's para2 equals
    /// p_param2; p_param1 selects the list.
    /// </summary>
    public static float GetBufferPercentPara2(BufferType p_bufferType, string p_typeName, int p_param1, int p_param2)
    {
        List<ProductBuffInfo> tmpBufferList = SearchByCategoryAndParam1(p_bufferType, p_typeName, p_param1);

        float percent = 0f;

        if (tmpBufferList == null)
        {
            return 0;
        }

        int listCount = tmpBufferList.Count;
        for (int i = 0; i < listCount; i++)
        {
            ProductBuffInfo tmpBuffer = tmpBufferList[i];
            EffectBuffData tmpEffect = TableTool.GetTableDataRow<EffectBuffData>(TableType.EffectBuffData, tmpBuffer.bufferInfo.buffId);
            if (tmpEffect != null && tmpEffect.para2 == p_param2)
            {
                int valueType = tmpEffect.value_type;
                switch (valueType)
                {
                    case 10000:
                        percent = percent + tmpBuffer.bufferInfo.val / (float)tmpBuffer.effectBuffData.value_type;
                        break;
                }
            }

        }

        return percent;
    }

   
    #region 资源加成
    /// <summary>
    /// These wrappers hand resource bonus work to the shared resourceProduct instance.
    /// </summary>
    public static void RefreshResource()
    {
        resourceProduct.StartResBuffCal();
    }
    public static void Update()
    {
        resourceProduct.Update();
    }
    public static void UpdateResBuffer(ProductBuffInfo p_bufferInfo)
    {
        resourceProduct.UpdateResBuffer(p_bufferInfo);
    }
    #endregion
    /// <summary>
    /// The indexes are updated before onBuffChange fires, so a listener that queries this class
    /// sees the new value.
    /// </summary>
    public static void OnReceiveBuff(SocketConnectEventArgs e)
    {
        common.BuffInfo buffInfo = DataHelper.BytesToObject<common.BuffInfo>(e.bytesData, 0, e.bytesSize);

        UpdateProductBuffer(buffInfo);

        if (onBuffChange != null)
        {
            onBuffChange(buffInfo);
        }
    }
}
