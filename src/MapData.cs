/*
 * Serializable board data; Scenes fills each int array as column, row and value.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MapData {
	public List<int[]> BubbleData = new List<int[]>();
}
