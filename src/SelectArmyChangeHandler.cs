/*
 * Callback receiving a list of int-long pairs plus a separate long total.
 */
using System.Collections.Generic;

public delegate void SelectArmyChangeHandler(List<KeyValuePair<int, long>> armyList, long total);
