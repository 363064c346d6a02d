/*
 * Downloads a game bundle over HTTP, shows its progress as a percentage over a full-screen
 * background, and loads it with LoadUnityWeb once it finishes. Start chooses the path: a local
 * build uses an empty base path and skips the version check, while otherwise the GetGameVersion
 * coroutine asks the server's callback script for a version and then calls StartDownload. OnGUI
 * polls the shared www request every frame.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GameLoader : MonoBehaviour {
	public string gameName = String.Empty;
	public string gameVersion = String.Empty;
	public bool isLocal;
	[System.NonSerialized]
	public static string host = "games.example";
	private bool skipVersCheck;
	
	//gui
	public float loadingTxtScreenCoef_xpos = 0.5f;
	public float loadingTxtScreenCoef_ypos = 0.5f;
	public float loadingTxtScreenCoef_width = 0.5f;
	public float loadingTxtScreenCoef_height = 0.5f;
	
	private WWW www;
	private string loadingDescription = String.Empty;
	private bool isReady;
	private bool started;
	public GUISkin customSkin;
	public Texture bg;
	
	private string gameFilePath = String.Empty;
	private string phpPath = String.Empty;
	public string gameURL = String.Empty;
	
	public virtual void Start()
	{
		gameFilePath = "http://" + host + "/games/" + gameName + "/";
		phpPath = "http://" + host + "/games/" + gameName + "/php/";
		
		if(isLocal){
			print("isLocal");
			gameFilePath = String.Empty;
			skipVersCheck = true;
		}
		
		if(skipVersCheck){
			print("skipVersCheck");
			StartDownload();
		}else{
			// The underscore separates name and version in the file name, e.g. "quiz" and "1.2"
			// give "quiz_1.2.unity3d".
			gameName += "_";
			StartCoroutine(GetGameVersion());
		}
	}
	
	public virtual IEnumerator GetGameVersion()
	{
		print("GetGameVersion");
		WWWForm form = new WWWForm();
		
		//method
		form.AddField("callback","getGameVersion");
		
		WWW wwwGetVersion = new WWW( phpPath + "callback3.php" , form);
		// Polls every 0.2 seconds until the request finishes or reports an error.
		while(wwwGetVersion.isDone == false && wwwGetVersion.error == null){
			yield return new WaitForSeconds(0.2f);
		}
		
		if(wwwGetVersion.error != null || wwwGetVersion.text == "dberror"){
			print("ERROR:" + wwwGetVersion.text + ":" + wwwGetVersion.error);
			// A null version adds nothing to the file name, so "quiz_" gives "quiz_.unity3d".
			gameVersion = null;
		}else{
			gameVersion = wwwGetVersion.text;
			// Keeps the text before the first "~", e.g. "1.2~x" becomes "1.2"; a "~" at index 0
			// leaves the text whole.
			if(gameVersion.IndexOf("~") > 0 ) gameVersion = wwwGetVersion.text.Substring(0 , wwwGetVersion.text.IndexOf("~") );
			print("FOUND gameVersion:" + gameVersion);
		}
		
		wwwGetVersion.Dispose();
		StartDownload();
	}
	
	public virtual void StartDownload()
	{
		started = true;
		
		string unity3DFileName = gameName + gameVersion + ".unity3d";
		gameURL = gameFilePath + unity3DFileName;
		
		print("StartDownload:" + gameURL);
		www = new WWW(gameURL);
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		GUILayout.Space(Screen.height * 0.2f);
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bg);
		
		// Before StartDownload runs, only the background is drawn.
		if(www == null || !started) return;
		
		int p = 0;
		
		if(www.error == null ){
			p = (int)( www.progress * 100);
		}else{
			GUI.Label(new Rect(0,Screen.height * 0.5f , 900 , 256 ), www.error );
			print("Error=" +  www.error);
		}
		
		// isReady makes LoadUnityWeb run only once, although OnGUI keeps firing after the download
		// completes.
		if(www.isDone && !isReady ){
			isReady = true;
			www.LoadUnityWeb();
		}else{
			GUI.Label(	new Rect( ( Screen.width / 2 ) - (Screen.width * loadingTxtScreenCoef_xpos) , Screen.height * 0.5f ,
				loadingTxtScreenCoef_width * Screen.width ,  loadingTxtScreenCoef_width * Screen.height)
				
				,p + "%");
		}
		
		
	}
}
