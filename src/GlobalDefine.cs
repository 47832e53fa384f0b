using UnityEngine;

/// <summary>
/// Screen scale against the 480 x 320 layout, and the direction of a straight hit.
/// </summary>
public static class GlobalDefine
{
	public static Vector2 ScreenScale = new Vector2(1, 1);
	// A hit at angle 0 flies toward the fielders, who stand at negative z.
	public static readonly Vector2 HIT_DIR_FORCE = new Vector2(0, -1);

	public static void init()
	{
		ScreenScale = new Vector2(Screen.width / 480f, Screen.height / 320f);
	}
}
