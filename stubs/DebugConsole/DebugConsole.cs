// Stand-in for the on-screen debug console component: keeps whether it is shown; draws nothing.
using UnityEngine;

public class DebugConsole : MonoBehaviour
{
	public bool isShow { get; private set; }

	public void Show()
	{
		isShow = true;
	}

	public void Hide()
	{
		isShow = false;
	}
}
