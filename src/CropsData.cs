/*
 * Records a crop's type, start time and lifespan, and derives the time left from the local clock.
 */
using System;
using UnityEngine;

public class CropsData
{
    public EmCropsType CropsType;

    public DateTime StartTime;

    public TimeSpan LifeTime;

    public TimeSpan LeftTime
    {
        get { var span=DateTime.Now - StartTime; return LifeTime.Subtract(span); }
    }

}
