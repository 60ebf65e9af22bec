// Stand-in for the Unity engine's immediate GUI, input and application calls, written for this
// project: what is drawn, clicked, loaded, opened and called on the page is recorded for the host.
// It is not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>One thing drawn by GUI in the last frame, with its rect on the screen.</summary>
	public class Drawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public Texture image;
		public Color color;
		public override string ToString() => $"{kind} {rect} {text}";
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static Vector2? click;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static Color color { get; set; } = Color.white;

		static Rect Draw(string kind, Rect rect, string text, Texture image = null)
		{
			var offset = groups.Count > 0 ? groups.Peek() : new Vector2();
			var screen = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
			Host.Drawn.Add(new Drawn { kind = kind, rect = screen, text = text, image = image, color = color });
			return screen;
		}

		public static bool Button(Rect position, string text)
		{
			var screen = Draw("Button", position, text);
			return click is Vector2 p && screen.Contains(p);
		}
		public static void Box(Rect position, string text) => Draw("Box", position, text);
		public static void DrawTexture(Rect position, Texture image) => Draw("DrawTexture", position, null, image);

		static void Group(string kind, Rect position, string text)
		{
			var screen = Draw(kind, position, text);
			groups.Push(new Vector2(screen.x, screen.y));
		}

		public static void BeginGroup(Rect position) => Group("Group", position, null);

		public static void EndGroup() => groups.Pop();

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Group("Window", clientRect, text);
			func(id);
			EndGroup();
			return clientRect;
		}
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttonsDown = new HashSet<string>(), keys = new HashSet<string>();

		internal static void Clear() { axes.Clear(); buttonsDown.Clear(); keys.Clear(); }
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
		public static bool GetKey(string name) => keys.Contains(name);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads the level at the end of the frame: the scene is cleared, the statics stay.</summary>
		public static void LoadLevel(string name)
		{
			Host.pendingLevel = name;
			Host.pendingIndex = Host.Levels.IndexOf(name);
		}

		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index < Host.Levels.Count ? Host.Levels[index] : "";
			Host.pendingIndex = index;
		}

		public static void Quit() => Host.QuitCalled = true;
		public static void OpenURL(string url) => Host.OpenedUrls.Add(url);

		public static void ExternalCall(string functionName, params object[] args)
		{
			Host.ExternalCalls.Add((functionName, args));
			Host.Page?.Invoke(functionName, args);
		}

		public static float GetStreamProgressForLevel(string levelName) => Host.StreamProgress.TryGetValue(levelName, out var p) ? p : 1;
		public static bool CanStreamedLevelBeLoaded(string levelName) => GetStreamProgressForLevel(levelName) >= 1;
	}
}
