/*
 * Holds a dictionary from int keys to int arrays, starting empty.
 */
using System.Collections.Generic;

public class AICorpsZhenxing
{
	public Dictionary<int, int[]> m_aiCorpsZhenxingDic = new Dictionary<int, int[]>();
}
