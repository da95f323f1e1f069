// Stand-in for the ControlFreak2 input asset: the host sets the pointer and presses keys and the left button.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static Vector3 mousePosition;
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool click;

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && click;

		// A key is down for the next frame and up the frame after; a click lasts one frame.
		public static void PressKey(KeyCode key) => down.Add(key);
		public static void Click() => click = true;

		internal static void EndFrame()
		{
			up.Clear();
			up.UnionWith(down);
			down.Clear();
			click = false;
		}
	}

	public static class CFScreen
	{
		public static bool lockCursor;
	}
}
