/*
 * Builds the high-score screen and keeps its shared state in static fields that the row, arrow and
 * logo scripts read and write. Start instantiates two arrow buttons, six icons, ten rows of three
 * text columns and a hidden frame, storing each in a static array so every instance can find its
 * own index. Server pages land in the Temp arrays first and are copied into the Final arrays
 * mid-animation. prepinac1, prepis and prepinac2 mark the slide-out, pending copy and slide-in
 * phases. A nickname is sent to the server when saveNickname is set.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

public class HighScoresInit : MonoBehaviour {

	public static GameObject[] nabojLP=new GameObject[2];

	public GameObject naboj;
	public GameObject ico;
	public GameObject ramc;
	public GameObject rebrC;
	public GameObject rebrR;
	public GameObject rebrL;
	
	public static GameObject[] icon=new GameObject[6];
	public static GameObject[] rebricekC=new GameObject[10];
	public static GameObject[] rebricekR=new GameObject[10];
	public static GameObject[] rebricekL=new GameObject[10];

	public static string[] chartFinal=new string[10];
	public static string[] nameFinal=new string[10];
	public static string[] scoreFinal=new string[10];
	
	public static string[] chartTemp=new string[10];
	public static string[] nameTemp=new string[10];
	public static string[] scoreTemp=new string[10];

	public static int[] jaVScore=new int[10];
	public static int[] jaVScoreTemp=new int[10];

	public static int[] id=new int[10];

	public static GameObject ramcek;
	
	public static bool prepis=false;
	public static bool nic=false;
	public static bool nicTemp=false;

	public static int selected;
	public static int lastLeaderboard=-1;

	public static int first;
	public static int last;

	public static int playerId;
	public static string nickname;
	public static string nicknameOld;
	public static bool saveNickname;
	public static bool loadedId;
	public static bool loadedScore;

	public static bool prepinac1;
	public static bool prepinac2;

	public GameObject click;

	void Start(){
		if(saveNickname){
			saveNickname=false;
			SetPlayerIdName();
		}
		selected=-1;
		loadedScore=false;
		first=0;
		last=0;
		prepinac1=prepinac2=false;

		for(int i=0;i<2;i++){
			nabojLP[i]=Instantiate(naboj) as GameObject;
		}

		for(int i=0;i<icon.Length;i++){
			icon[i]=Instantiate(ico) as GameObject;
			icon[i].guiTexture.texture=Resources.Load("HighScores/ico"+(i+1)) as Texture2D;
		}

		for(int i=0;i<10;i++){
			rebricekC[i]=Instantiate(rebrC) as GameObject;
			rebricekR[i]=Instantiate(rebrR) as GameObject;
			rebricekL[i]=Instantiate(rebrL) as GameObject;
			
			chartFinal[i]=nameFinal[i]=scoreFinal[i]=string.Empty;

			jaVScore[i]=id[i]=0;
		}

		ramcek=Instantiate(ramc) as GameObject;
		ramcek.guiTexture.texture=Resources.Load("HighScores/ramcekico") as Texture2D;

		if(ramcek.activeSelf){
			ramcek.SetActive(false);
		}

	}

	void SetPlayerIdName(){
		string sp=Application.platform.ToString();

		// The request carries the hex-encoded nickname, the platform name and the current
		// playerId, plus an MD5 of the same values with a fixed suffix.
		WWW www=new WWW("http://www.scores.example/tanks/player_insert_update.php?par0="+HighScores.ConvertStringToHex(nickname)+"&par1="+sp+"&par2="+playerId+"&par3="+HighScores.Md5(HighScores.ConvertStringToHex(nickname)+sp+playerId+"SIGNING_SALT"));
		StartCoroutine(WaitForRequest(www));
	}
	
	IEnumerator WaitForRequest(WWW www){
		yield return www;

		if(www.error==null){
			// Only a positive integer reply replaces playerId, and it is also stored in
			// PlayerPrefs.
			if(int.Parse(www.text)>0){
				playerId=int.Parse(www.text);
				PlayerPrefs.SetInt("playerId",playerId);
			}
		}
	}
}
