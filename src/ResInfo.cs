/*
 * Plain data holder of float fields, with no logic of its own.
 */
using common;


public class ResInfo
{
    public float m_addFloatValue;
    public float m_subFloatValue;
    public float speed;
    public float orignSpeed;
    public float percent;
    public float percentPercent;
}
