/*
 * Shows an online leaderboard and lets the player submit the last run's score. Start copies the
 * static score and uses the device name as the default player name. OnGUI draws the list each
 * frame, fetching it whenever the held text is shorter than 50 characters. It parses that text as
 * lines of pipe-separated fields, with the name first and the score second. Escape or BACK returns
 * to the game scene, and BACK also zeroes the score.
 */
using UnityEngine;
using System.Collections;

public class highScores : MonoBehaviour {
	
	float bScore;
	
	public string PRIVATEURL="http://dreamlo.com/lb/YOUR_PRIVATE_CODE";
	public string PUBLICURL="http://dreamlo.com/lb/YOUR_PUBLIC_CODE";
	
	public GUISkin skin1,skin2;
	public GUIText currentScore;
	public GUIText bestScore;
	
	string highScoresString=string.Empty;
	public Vector2 scrollPosition=Vector2.zero;
	
	public string playerName="Enter Your Name";
	public float namesSpace;
	public float scoreSpace=12;

	void Start(){		
		bScore = ScoreManager.currentScore;
		playerName = SystemInfo.deviceName;

		// Screens under 700 pixels tall use the second skin.
		if (Screen.height < 700) {
			skin1=skin2;
		}
	}
	
	void Update(){
		
		if (Input.GetKey (KeyCode.Escape)) {
			ScoreManager.currentScore=0;
			Application.LoadLevel("FallDown");
		}
		
	}
	
	//=============================================================   
	IEnumerator AddScoreWithPipe(){		
		// The name is URL-escaped and the score rounded, e.g. 152.6 is sent as 153, and the reply
		// replaces the shown list.
		WWW www=new WWW(PRIVATEURL+"/add-pipe/"+ WWW.EscapeURL(playerName)+"/"+Mathf.RoundToInt(bScore));		
	
		yield return www;
		highScoresString=www.text;
	}
	//=============================================================
	//GetScores 
	IEnumerator GetScores(){
		WWW www=new WWW(PUBLICURL+"/pipe");
		yield return www;
		highScoresString=www.text;
	}
	
	//=============================================================
	//Clean 
	string Clean(string s){
		// Strips slash and pipe characters, which would otherwise break the path segments and the
		// pipe-separated format.
		s=s.Replace("/",string.Empty);
		s=s.Replace("|",string.Empty);
		return s;
	}
	
	//=============================================================   
	void OnGUI(){
		
		if (Input.GetKey (KeyCode.Escape)) {		
			Application.LoadLevel("FallDown");
		}

		GUI.skin=skin1;
		
		if(GUI.Button(new Rect(Screen.width-120,Screen.height-140,100,40),"BACK")){
			ScoreManager.currentScore=0;
			Application.LoadLevel("FallDown");
		}
		
		GUI.Box(new Rect(Screen.width/5.5f,Screen.height/5,Screen.width/1.5f,Screen.height/1.8f),string.Empty); //name its highScores
		scrollPosition=GUI.BeginScrollView(new Rect(Screen.width/5.5f,Screen.height/4,Screen.width/1.3f,Screen.height/2),scrollPosition,
		                                   new Rect(0,0,0,Screen.height));
		
		int i=0;		
		
		if (highScoresString.Length<50)
						StartCoroutine("GetScores");
		
		
		
		string[] lines=highScoresString.Split(new char[]{'\n'},System.StringSplitOptions.RemoveEmptyEntries);
		
		foreach(string l in lines){
			string[] sub=l.Split(new char[]{'|'},System.StringSplitOptions.RemoveEmptyEntries);

			GUI.Label(new Rect(10+namesSpace,30*i,Screen.width/2,30),sub[0]);
			GUI.Label(new Rect(Screen.width/scoreSpace+150,30*i,Screen.width/2,30),sub[1]);					
			
			i++;
		}
		
		GUI.EndScrollView();
		
		playerName=GUI.TextField(new Rect(10,Screen.height-90,200,40),playerName,25);
		
		// Only a positive score is sent.
		if(GUI.Button(new Rect(10,Screen.height-140,200,40),"Submit Score   "+ Mathf.RoundToInt(bScore))){
			if (bScore > 0)
									StartCoroutine(AddScoreWithPipe());
		}

	}
}
