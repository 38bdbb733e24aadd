// Stand-in for the Unity 4 player, not the engine: only the members that the project's scripts
// call, run on a plain frame loop with a fixed time step. The host registers the scenes, loads the
// first one, gives input through tap, typed, back and drag, runs Frame and prints Output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	public static class Player {
		public static Dictionary<string,Action> scenes = new Dictionary<string,Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene, pending;
		public static bool quit;
		public static Vector2? tap;
		public static string typed;
		public static bool back;
		public static float drag;
		// What the engine did since the last Output, and what the last frame drew.
		public static List<string> log = new List<string>(), frame = new List<string>();
		static List<IEnumerator> routines = new List<IEnumerator>();

		public static void Load(string name){
			objects.Clear();
			routines.Clear();
			scene = name;
			pending = null;
			log.Add("LoadLevel " + name);
			Action build;
			if(scenes.TryGetValue(name,out build)){
				build();
			}
			Call("Awake");
			Call("Start");
		}

		public static void Frame(){
			Time.time += Time.deltaTime;
			frame.Clear();
			Call("Update");
			foreach(IEnumerator r in routines.ToArray()){
				WaitForSeconds w = r.Current as WaitForSeconds;
				if(w == null || Time.time >= w.end){
					routines.Remove(r);
					Resume(r);
				}
			}
			// OnGUI runs once per frame here; Unity calls it at least twice per frame, for layout
			// and for repaint, plus once per input event.
			Call("OnGUI");
			foreach(GameObject o in objects){
				Renderer r = o.GetComponent<Renderer>();
				if(r != null){
					Vector2 v = r.material.mainTextureOffset;
					// Texture wrap repeat: the offset shows modulo 1.
					frame.Add("renderer " + o.name + " offset " + N(v.x - (float)Math.Floor(v.x)) + "," + N(v.y - (float)Math.Floor(v.y)));
				}
			}
			tap = null;
			typed = null;
			back = false;
			drag = 0;
			if(pending != null){
				Load(pending);
			}
		}

		public static string Output(){
			string s = string.Join("\n",log.Concat(new[]{"-- " + N(Time.time) + " s, " + scene}).Concat(frame)) + "\n";
			log.Clear();
			return s;
		}

		internal static string N(float v){
			return v.ToString("0.##",CultureInfo.InvariantCulture);
		}

		internal static void Resume(IEnumerator r){
			if(r.MoveNext()){
				routines.Add(r);
			}
		}

		static void Call(string method){
			foreach(GameObject o in objects.ToArray()){
				foreach(Component c in o.components.ToArray()){
					GUI.Reset();
					MethodInfo m = c.GetType().GetMethod(method,BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if(m != null){
						m.Invoke(c,null);
					}
				}
			}
		}
	}

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public GameObject(string name){
			this.name = name;
			Player.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public static GameObject Find(string name){
			return Player.objects.Find(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Renderer renderer{ get{ return gameObject.GetComponent<Renderer>(); } }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Returns nothing, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Player.Resume(routine);
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class AudioSource : Component {
		public void Play(){
			Player.log.Add("Play " + name);
		}
	}

	public static class AudioListener {
		static bool paused;
		public static bool pause{
			get{ return paused; }
			set{ paused = value; Player.log.Add("AudioListener.pause " + value); }
		}
	}

	public static class Application {
		public static void LoadLevel(string name){
			Player.pending = name;
		}
		public static void OpenURL(string url){
			Player.log.Add("OpenURL " + url);
		}
		public static void Quit(){
			Player.quit = true;
			Player.log.Add("Quit");
		}
	}

	public static class Time {
		/// <summary>
		/// A fixed step, unlike Unity, where deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime = 1 / 32f;
		public static float time;
	}

	public static class Screen {
		/// <summary>
		/// A settable field that starts at 960, where Unity reports the real screen width.
		/// </summary>
		public static int width = 960;
		public static int sleepTimeout{ set{ Player.log.Add("Screen.sleepTimeout " + value); } }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 deltaPosition;
	}

	public static class Input {
		/// <summary>
		/// Only Escape is known, and it reads true only on the frame the host gives back; Unity
		/// reports any key that is held.
		/// </summary>
		public static bool GetKey(KeyCode key){
			return key == KeyCode.Escape && Player.back;
		}
		public static int touchCount{ get{ return Player.drag != 0 ? 1 : 0; } }
		public static Touch GetTouch(int index){
			return new Touch{ deltaPosition = new Vector2(0,Player.drag) };
		}
	}

	// Kept in a file of key=value lines, read at every call, so values survive a restart.
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string,string> Read(){
			Dictionary<string,string> d = new Dictionary<string,string>();
			if(File.Exists(path)){
				foreach(string l in File.ReadAllLines(path)){
					int i = l.IndexOf('=');
					if(i > 0){
						d[l.Substring(0,i)] = l.Substring(i + 1);
					}
				}
			}
			return d;
		}
		public static string GetString(string key){
			string v;
			return Read().TryGetValue(key,out v) ? v : "";
		}
		public static int GetInt(string key){
			int v;
			int.TryParse(GetString(key),out v);
			return v;
		}
		public static void SetString(string key,string value){
			Dictionary<string,string> d = Read();
			d[key] = value;
			File.WriteAllLines(path,d.Select(p => p.Key + "=" + p.Value));
		}
		public static void SetInt(string key,int value){
			SetString(key,value.ToString());
		}
	}

	public static class Debug {
		public static void LogError(object message){
			Player.log.Add("Error: " + message);
		}
	}

	public class WaitForSeconds {
		internal float end;
		public WaitForSeconds(float seconds){
			end = Time.time + seconds;
		}
	}

	// A real HTTP GET, finished when the constructor returns; a coroutine that yields it goes on
	// at the next frame. The texture is a blank placeholder named after the file.
	public class WWW {
		public string text, error;
		public Texture2D texture;
		public WWW(string url){
			Player.log.Add("WWW " + url);
			try{
				using(HttpClient c = new HttpClient()){
					HttpResponseMessage r = c.GetAsync(url).Result;
					r.EnsureSuccessStatusCode();
					text = r.Content.ReadAsStringAsync().Result;
					texture = new Texture2D{ name = new Uri(url).Segments.Last() };
				}
			}catch(Exception e){
				error = e.GetBaseException().Message;
			}
		}
	}
}
