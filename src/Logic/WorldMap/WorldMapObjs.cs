/*
 * Picks the pool name of the prefab that shows a world point, based on the point's type. Monsters
 * use the model number from the monster table, and resources map their tile row's res_type through
 * a fixed dictionary. Cities choose one of four variants by comparing their level against three
 * thresholds, which are read from config on first use. Types with no case, a missing monster row,
 * or a resource itemId of 0 or less give an empty string.
 */
using System.Collections.Generic;
using world;

namespace Logic.WorldMap
{
    public static class WorldMapObjs
    {
        /// <summary>
        /// Cached city level thresholds. The array is built on the first read of
        /// ArrayBuildingSetting and kept for the life of the process.
        /// </summary>
        private static int[] _array;
        private static readonly Dictionary<int, string> ResDict;
        private static int[] ArrayBuildingSetting
        {
            get
            {
                if (_array == null)
                {
                    // The config value must hold at least three integers separated by '|'. Only
                    // the first three are used, and a non-numeric part makes int.Parse throw.
                    string str = Global.getConstantConfigParam("city_show_level");
                    string[] str_arr = str.Split('|');
                    _array = new int[] { int.Parse(str_arr[0]), int.Parse(str_arr[1]), int.Parse(str_arr[2])};
                }
                return _array;
            }
        }

        //通过编号查找资源类型
        static WorldMapObjs()
        {
            // Keys are res_type values from the resource tile table, and 0 and 5 share one name. A
            // res_type outside 0 to 5 makes the lookup in GetWordObj throw KeyNotFoundException.
            ResDict = new Dictionary<int, string>();
            ResDict.Add(0, "nongchang");
            ResDict.Add(1, "famuchang");
            ResDict.Add(2, "caishichang");
            ResDict.Add(3, "kuangmai");
            ResDict.Add(4, "zhuangyuan");
            ResDict.Add(5, "nongchang");
        }

        public static string GetWordObj(PointInfo pointInfo)
        {
            string objname = string.Empty;
            switch ((WorldPointType)pointInfo.pointType)
            {
                case WorldPointType.ENCAMPMENT:
                    objname = "yingdi";
                    break;
                case WorldPointType.MONSTER: //itemid-rpg
                    int monsterId = pointInfo.itemId;
                    var config =
                        TableTool.GetTableDataRow<RpgMonsterData>(TableType.RpgMonsterClientData, monsterId);
                    if (config != null)
                    {
                        objname = string.Format("m{0}", config.model);
                    }
                    break;
                case WorldPointType.PLAYER_CITY:
                case WorldPointType.NPC_CITY:
                    // With thresholds 5|10|15, level 3 gives zhucheng_1, level 7 gives zhucheng_2,
                    // level 12 gives zhucheng_3, and level 20 gives zhucheng_4. Each upper bound
                    // is inclusive.
                    if (pointInfo.level <= ArrayBuildingSetting[0])
                    {
                        objname = "zhucheng_1";
                    }
                    else if (pointInfo.level > ArrayBuildingSetting[0] && pointInfo.level <= ArrayBuildingSetting[1])
                    {
                        objname = "zhucheng_2";
                    }
                    else if (pointInfo.level > ArrayBuildingSetting[1] && pointInfo.level <= ArrayBuildingSetting[2])
                    {
                        objname = "zhucheng_3";
                    }
                    else
                    {
                        objname = "zhucheng_4";
                    }
                    break;
                case WorldPointType.RESOURCE:
                    int resTile = pointInfo.itemId;
                    // An itemId of 0 or less skips the table lookup and leaves the name empty, so
                    // no model is spawned for it.
                    if (resTile > 0)
                    {
                        ResTileClientData temp =
                            TableTool.GetTableDataRow<ResTileClientData>(TableType.ResTileClient, resTile);
                        resTile = temp.res_type;
                        objname = ResDict[resTile];
                    }
                    break;
                case WorldPointType.FREEDOM_WONDER://万国博览
                case WorldPointType.OCCUPY_WONDER://万国博览
                    objname = "wonder";
                    break;
                default:
                    break;
            }
            return objname;
        }
    }
}
