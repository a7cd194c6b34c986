// Stand-in for the Unity engine's LayerMask: layer names and numbers (the engine's built-in ones; any other
// name gets the next free user layer on first use, as a project's layer settings would hold it).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] s_Names = new string[32];

		static LayerMask()
		{
			s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast"; s_Names[4] = "Water"; s_Names[5] = "UI";
		}

		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			for (int i = 0; i < 32; i++) if (s_Names[i] == layerName) return i;
			for (int i = 8; i < 32; i++) if (s_Names[i] == null) { s_Names[i] = layerName; return i; }
			return -1;
		}
	}
}
