/*
 * Holds a world-map point. Goto truncates X and Y to int, moves the map view there, then hides the
 * wonder panel.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;


    public class WonderInfoItem : MonoBehaviour
    {
        public float X;
        public float Y;
        public void Goto()
        {
            WorldMap.Instance.MoveScreenToPointXY((int)X, (int)Y, false);
            ViewWonderPanel.HideWonderPanel();
        }
    }
