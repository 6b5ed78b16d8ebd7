using System.Collections.Generic;

/// <summary>
/// The resource output of the city under its buffs. Nothing in the code reads the output, so only
/// the buffs are kept.
/// </summary>
public class ResourceProduct
{
    private Dictionary<int, ProductBuffInfo> m_buffs = new Dictionary<int, ProductBuffInfo>();

    public void StartResBuffCal()
    {
    }

    public void Update()
    {
    }

    public void UpdateResBuffer(ProductBuffInfo buff)
    {
        m_buffs[buff.bufferInfo.buffId] = buff;
    }
}
