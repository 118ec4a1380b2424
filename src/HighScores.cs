/*
 * Each leaderboard icon finds its index in HighScoresInit.icon and places itself on a three-row
 * grid. On a click, it requests that board from the server, signed with an MD5 of player id, index
 * and a suffix. The reply fills HighScoresInit's ten temp rows; a failure fills them with a "No
 * Internet Connection" row instead. A click only starts a request when loadedScore, prepinac1,
 * prepinac2 and prepis are all false. prepinac2 is raised once the coroutine finishes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Security.Cryptography;

public class HighScores : MonoBehaviour {
	
	private int me;
	
	void Start () {
		
		
		for(int j = 0; j < HighScoresInit.icon.Length; j++) {
			if(HighScoresInit.icon[j] == gameObject) {
				me = j;
			}
		}
		
		// On a fresh start (lastLeaderboard -1), board 0 opens; otherwise the last viewed board
		// reopens.
		if ((me == 0 && HighScoresInit.lastLeaderboard == -1) || me == HighScoresInit.lastLeaderboard) {
			OnMouseDown();
		}
	}
	
	void Update () {
		Vector2 d = Image2d.GetResizeByHeight(400, 336);
		guiTexture.pixelInset = new Rect(-d[0] / 2, -d[0] / 2, d[0], d[1]);
        // me / 3 picks the column and me % 3 the row. For example, me = 4 gives x 0.9 and y 0.55.
        transform.position = new Vector3(0.8f * (me / 3) + 0.1f, 0.85f-0.3f * (me % 3), 0.0f);
		
		if(me == HighScoresInit.selected) {
			Vector2 x = Image2d.GetResizeByHeight(410, 346);
			HighScoresInit.ramcek.guiTexture.pixelInset = new Rect(-x[0] / 2, -x[0] / 2, x[0], x[1]);
        	// The frame uses z 1.0 rather than the icons' 0.0, which sets its GUI draw order.
        	HighScoresInit.ramcek.transform.position = new Vector3(0.8f * (me / 3) + 0.1f, 0.85f-0.3f * (me % 3), 1.0f);
			
			if(!HighScoresInit.ramcek.activeSelf) {
				HighScoresInit.ramcek.SetActive(true);
			}
		}
	}
	
	void OnMouseDown () {
		if(HighScoresInit.selected != me && !HighScoresInit.loadedScore  && !HighScoresInit.prepinac1 && !HighScoresInit.prepinac2 && !HighScoresInit.prepis) {
			HighScoresInit.prepinac1 = true;
			
			string foundUrl = "http://www.studio.example/tanks/highscores.php?par0=" + HighScoresInit.playerId + "&par1=" + me + "&par2=" + Md5(HighScoresInit.playerId + me.ToString() + "SALT_PLACEHOLDER");
			HighScoresInit.loadedScore = true;

			WWW www = new WWW(foundUrl);
            StartCoroutine(WaitForRequest(www));
			
			HighScoresInit.selected = me;
			HighScoresInit.lastLeaderboard = me;
		}
	}
	
	IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null && www.text.Contains("*"))
        {
			string[] riadky = www.text.Split("*"[0]);
			// The reply holds "*"-separated rows, then a final value and a trailing piece. For
			// example, "a*b*7*" splits into four parts: rows 0–1 are filled, last becomes 7, and
			// slots 2–9 are blanked.
			for(int i = 0; i < 10; i++) {
				if(i < riadky.Length - 2) {
					string[] stlpce = riadky[i].Split(","[0]);
					
					if(i == 0) {
						HighScoresInit.first = int.Parse(stlpce[0]);
					}
					
					HighScoresInit.chartTemp[i] = stlpce[0] + ".";
					HighScoresInit.nameTemp[i] = ConvertHexToString(stlpce[1]);
					HighScoresInit.scoreTemp[i] = stlpce[2];
					HighScoresInit.jaVScoreTemp[i] = int.Parse(stlpce[3]);
					HighScoresInit.id[i] = int.Parse(stlpce[4]);
				}
				else {
					HighScoresInit.chartTemp[i] = string.Empty;
					HighScoresInit.nameTemp[i] = string.Empty;
					HighScoresInit.scoreTemp[i] = string.Empty;
					HighScoresInit.jaVScoreTemp[i] = 0;
					HighScoresInit.id[i] = 0;
				}
			}
			HighScoresInit.last = int.Parse(riadky[riadky.Length - 2]);
			HighScoresInit.nicTemp = false;
        }
        else
        {
			
			for(int i = 0; i < 10; i++) {
				HighScoresInit.chartTemp[i] = string.Empty;
				// On failure, the message goes in the middle slot and that row is marked with -1.
				if(i == 4) {
					HighScoresInit.nameTemp[i] = "No Internet Connection";
					HighScoresInit.jaVScoreTemp[i] = -1;
				}
				else {
					HighScoresInit.nameTemp[i] = string.Empty;
					HighScoresInit.jaVScoreTemp[i] = 0;
				}
				HighScoresInit.scoreTemp[i] = string.Empty;
				HighScoresInit.id[i] = 0;
			}
			HighScoresInit.nicTemp = true;
		}
		
		// This runs on both paths, so any result is signalled and loadedScore stops blocking
		// clicks.
		HighScoresInit.prepinac2 = true;
		HighScoresInit.loadedScore = false;
    }
	
	/// <summary>
	/// Each char becomes four lowercase hex digits, e.g. "A" becomes "0041"; ConvertHexToString
	/// reverses this.
	/// </summary>
	public static string ConvertStringToHex(string asciiString) {
		string hex = string.Empty;
		foreach (char c in asciiString)
		{
			hex += string.Format("{0:x4}", (int)c);
		}
		return hex;
	}
	
	public static string ConvertHexToString(string HexValue)
    {
        string StrValue = string.Empty;
        // Reads four digits per char, so a length that isn't a multiple of four makes Substring
        // throw.
        while (HexValue.Length > 0)
        {
            StrValue += Convert.ToChar(Convert.ToUInt32(HexValue.Substring(0, 4), 16)).ToString();
            HexValue = HexValue.Substring(4, HexValue.Length - 4);
        }
        return StrValue;
    }
	
	public static string Md5(string text) {
		byte[] textBytes = System.Text.Encoding.Default.GetBytes(text);
		
		using (MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider ())
        {
			byte[] hash = md5CSP.ComputeHash(textBytes);
            string Md5Text = string.Empty;
            foreach (byte digit in hash)
            {
                // Two lowercase hex digits per byte give a 32-character digest.
                Md5Text += digit.ToString("x2");
            }
            return Md5Text;
        }
	}
}
