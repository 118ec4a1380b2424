/*
 * Keeps the player's nickname and numeric id. Both are loaded once per session from PlayerPrefs
 * into HighScoresInit statics. A web request registers or updates the player, and its reply can
 * assign a new id. OnGUI edits the nickname, and Update writes each change back to PlayerPrefs and
 * raises HighScoresInit.saveNickname.
 */
using UnityEngine;
using System.Collections;
using System;

public class MenuScores : MonoBehaviour
{
	public 	GUIStyle 	nicknameStyle;
	
	void Start()
	{
		// loadedId is static, so this runs only until a positive stored id has been seen. Until
		// then, every visit re-sends the request.
		if ( !HighScoresInit.loadedId )
		{
			string nickname;
			
			// On Android the default nickname is "unknown". Elsewhere it is the OS user name.
			if ( Application.platform == RuntimePlatform.Android )
				nickname = "unknown";
			else
				nickname = System.Environment.UserName;
				
			HighScoresInit.playerId = PlayerPrefs.GetInt("playerId", 0 );
			HighScoresInit.nickname = HighScoresInit.nicknameOld = PlayerPrefs.GetString("nickname", nickname );
			
			
			SetPlayerIdName();
			
			if ( HighScoresInit.playerId > 0 )
				HighScoresInit.loadedId = true;
				
		}
	}
	
	void Update()
	{
		if ( HighScoresInit.nicknameOld != HighScoresInit.nickname )
		{
			PlayerPrefs.SetString("nickname", HighScoresInit.nickname );
			HighScoresInit.nicknameOld = HighScoresInit.nickname;
			
			HighScoresInit.saveNickname = true;
		}
	}
	
	void OnGUI()
	{
		// The field allows at most 16 characters, and newlines are stripped.
		HighScoresInit.nickname = GUI.TextField(new Rect(Screen.width/1.5f,Screen.height-Screen.height/1.5f,400,80),
		                                        HighScoresInit.nickname, 16, nicknameStyle).Replace("\n", string.Empty);
	}
	
	void SetPlayerIdName()
	{
		string platform = Application.platform.ToString();
		
		// Sends the hex-encoded nickname, the platform name and the current id, plus a
		// HighScores.Md5 digest of those same values with a constant appended.
		WWW www = new WWW ( "http://www.evvonor.example/tanks/player_insert_update.php?"+
		                   "par0="+HighScores.ConvertStringToHex(HighScoresInit.nickname)+
		                   "&par1="+platform+
		                   "&par2="+HighScoresInit.playerId+
		                   "&par3="+ HighScores.Md5(HighScores.ConvertStringToHex(HighScoresInit.nickname)+
		                                                 platform+HighScoresInit.playerId+"SALT_PLACEHOLDER"
		                                            ));
		StartCoroutine(WaitForRequest ( www ));
	}
	
	IEnumerator WaitForRequest (WWW www)
	{
		yield return www;
		
		// Only a reply with no error and a positive integer replaces the stored id.
		if (www.error == null && int.Parse( www.text ) > 0 )
		{
			// id vytvorene nove
			HighScoresInit.playerId = int.Parse( www.text );
			PlayerPrefs.SetInt("playerId", HighScoresInit.playerId );
			
		}
	}
}
