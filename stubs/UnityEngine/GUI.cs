// Stand-in for Unity 4's immediate-mode GUI, not a renderer: each call that draws adds a line to
// the frame (texture, label or text field, with its place on the screen and its opacity when below
// 1); a button returns true for the host's tap when it is the first whose rect, under GUI.matrix
// and the open groups, windows and scroll views, holds it; a text field takes the typed text.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public delegate void WindowFunction(int id);
		public static Matrix4x4 matrix;
		public static Color color;
		public static GUISkin skin;
		static Vector2 origin;
		static Stack<Vector2> origins = new Stack<Vector2>();

		internal static void Reset(){
			matrix = Matrix4x4.Scale(new Vector3(1,1,1));
			color = new Color(1,1,1,1);
			origin = new Vector2(0,0);
			origins.Clear();
		}

		internal static void Push(float x,float y){
			origins.Push(origin);
			origin = new Vector2(origin.x + x,origin.y + y);
		}

		internal static void Pop(){
			origin = origins.Pop();
		}

		static string Place(Rect r){
			return Player.N((origin.x + r.x) * matrix.m00) + "," + Player.N((origin.y + r.y) * matrix.m11);
		}

		static void Add(string line){
			Player.frame.Add(line + (color.a < 1 ? " alpha " + Player.N(color.a) : ""));
		}

		public static void DrawTexture(Rect position,Texture2D image){
			Add("texture " + image.name + " " + Place(position) + " " + Player.N(position.width * matrix.m00) + "x" + Player.N(position.height * matrix.m11));
		}

		public static void Label(Rect position,string text,GUIStyle style){
			Add("label \"" + text.Replace("\n","\\n") + "\" " + Place(position));
		}

		/// <summary>
		/// Unlike Unity's GUI.Button, which draws the button with its text and skin, this stub adds
		/// no line to the frame, so a button shows in the output only through textures or labels
		/// drawn at its place.
		/// </summary>
		public static bool Button(Rect position,string text,GUIStyle style){
			if(Player.tap == null){
				return false;
			}
			Vector2 t = Player.tap.Value;
			float x = t.x / matrix.m00 - origin.x, y = t.y / matrix.m11 - origin.y;
			if(x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height){
				Player.tap = null;
				return true;
			}
			return false;
		}

		public static string TextField(Rect position,string text,int maxLength,GUIStyle style){
			if(Player.typed != null){
				text = Player.typed.Length > maxLength ? Player.typed.Substring(0,maxLength) : Player.typed;
				Player.typed = null;
			}
			Add("field \"" + text + "\" " + Place(position));
			return text;
		}

		public static Rect Window(int id,Rect clientRect,WindowFunction func,string text){
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}

		public static void BeginGroup(Rect position){
			Push(position.x,position.y);
		}

		public static void EndGroup(){
			Pop();
		}
	}

	public static class GUILayout {
		public static Vector2 BeginScrollView(Vector2 scrollPosition){
			GUI.Push(-scrollPosition.x,-scrollPosition.y);
			return scrollPosition;
		}
		public static void EndScrollView(){
			GUI.Pop();
		}
		public static void BeginVertical(){
		}
		public static void EndVertical(){
		}
		/// <summary>
		/// Always false, unlike Unity, where a clicked layout button returns true.
		/// </summary>
		public static bool Button(string text,GUIStyle style){
			return false;
		}
	}

	public class GUIStyle {
		/// <summary>
		/// Any name gives a blank style here, while Unity looks the name up in the current
		/// GUI.skin.
		/// </summary>
		public static implicit operator GUIStyle(string name){
			return new GUIStyle();
		}
	}

	public class GUISkin : Object {
	}

	public class Texture2D : Object {
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x,float y,float width,float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x,float y){
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x,float y,float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r,float g,float b,float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Matrix4x4 {
		public float m00, m11;
		public static Matrix4x4 Scale(Vector3 v){
			return new Matrix4x4{ m00 = v.x, m11 = v.y };
		}
	}
}
