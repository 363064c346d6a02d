// Stand-in for the Unity web player: only the members GameLoader uses, and the player loop (Run).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {
	public class MonoBehaviour {
		public static void print(object message){ Console.WriteLine(message); }
		/// <summary>
		/// Unity resumes a coroutine across later frames; this stub runs it to completion here,
		/// ignoring what it yields.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			while(routine.MoveNext()) Thread.Sleep(200);
		}
		public void Run(){
			WWW.loaded = null;
			GetType().GetMethod("Start").Invoke(this, null);
			while(WWW.loaded == null){
				GetType().GetMethod("OnGUI").Invoke(this, null);
				Thread.Sleep(50);
			}
		}
	}
	public class WWW {
		public static WWW loaded;
		string url;
		public string text, error;
		public bool isDone;
		public float progress;
		public WWW(string url, WWWForm form = null){
			this.url = url;
			Task.Run(async () => {
				var client = new WebClient();
				client.DownloadProgressChanged += (sender, e) => progress = e.ProgressPercentage / 100f;
				try{
					text = Encoding.UTF8.GetString(await (form == null ? client.DownloadDataTaskAsync(url) : client.UploadValuesTaskAsync(url, form)));
				}catch(Exception e){
					error = e.Message;
				}
				isDone = true;
			});
		}
		public void Dispose(){}
		/// <summary>
		/// Unity swaps in the downloaded game; this stub only prints the URL and records it, which
		/// ends Run.
		/// </summary>
		public void LoadUnityWeb(){
			MonoBehaviour.print("LoadUnityWeb:" + url);
			loaded = this;
		}
	}
	public class WWWForm : NameValueCollection {
		public void AddField(string name, string value){ Add(name, value); }
	}
	public class WaitForSeconds {
		public WaitForSeconds(float seconds){}
	}
	public static class GUI {
		public static string lastLabel;
		public static GUISkin skin { get => field ??= new GUISkin(); set; }
		public static void DrawTexture(Rect position, Texture image){}
		public static void Label(Rect position, string text){
			if(text != lastLabel) Console.WriteLine(lastLabel = text);
		}
	}
	public static class GUILayout {
		public static void Space(float pixels){}
	}
	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}
	public class GUIStyle {
		public TextAnchor alignment;
	}
	public enum TextAnchor { UpperCenter }
	public static class Screen {
		public static int width = 1024, height = 768;
	}
	public struct Rect {
		public Rect(float x, float y, float width, float height){}
	}
	public class Texture {}
}
