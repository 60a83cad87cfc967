// Stand-in for the Unity engine: immediate-mode GUI. Nothing is rendered; each control is added to the list of what the
// frame drew (Driver.drawn), with its rectangle on the screen.
namespace UnityEngine
{
	public class GUIStyle
	{
	}

	public class Texture : Object
	{
	}

	// A blank placeholder: it has a name and no pixels.
	public class Texture2D : Texture
	{
	}

	public enum ScaleMode
	{
		ScaleToFit,
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static Vector3 window;
		internal static Rect keyboard;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", text, Place(position));
		}

		public static bool Button(Rect position, string text)
		{
			// A button fires on the frame of the tap, unlike Unity's GUI.Button, which returns
			// true on release over it.
			return Tapped(Draw("button", text, Place(position)));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, text);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Button(position, image?.name);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture", image?.name, Place(position));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("window", text, Place(clientRect));
			var outside = window;
			window = outside + new Vector3(clientRect.x, clientRect.y, 0);
			func(id);
			window = outside;
			return clientRect;
		}

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			var screen = Place(position);
			if (Tapped(screen))
				keyboard = screen;
			if (keyboard.Equals(screen) && Input.typed != "")
			{
				// Typed text always goes on the end, unlike Unity, which inserts it at the cursor.
				text += Input.typed;
				if (text.Length > maxLength)
					text = text.Substring(0, maxLength);
			}
			Draw("field", text, screen);
			return text;
		}

		static Rect Place(Rect position)
		{
			var from = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0) + window);
			var to = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0) + window);
			return new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
		}

		static Rect Draw(string kind, string text, Rect screen)
		{
			Driver.drawn.Add(new Driver.Drawn(kind, text, screen));
			return screen;
		}

		static bool Tapped(Rect screen)
		{
			return Input.GetMouseButtonDown(0) && screen.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}
}
