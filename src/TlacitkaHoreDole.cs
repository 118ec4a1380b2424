/*
 * Runs the two paging arrows of the high-score table, each finding its index in
 * HighScoresInit.nabojLP. Update slides an arrow in when its page exists and out to its screen
 * edge when not. Releasing an enabled arrow starts the slide-out and requests the previous or next
 * ten rows, keyed by the first or last shown row. The reply is parsed into the Temp arrays, and
 * setting prepinac2 starts the slide-in.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System;

public class TlacitkaHoreDole : MonoBehaviour {
	
	int me;
	Vector3 vec;

	void Start () {
		for(int i=0;i<2;i++){
			if(HighScoresInit.nabojLP[i]==this.gameObject){
				me=i;
			}
		}
		// Arrow 0 turns 90 degrees about z and arrow 1 270, and each starts at its own screen
		// edge, x 0 or Screen.width.
		transform.Rotate(new Vector3(0,0,(90+me*180)));
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(me*Screen.width, Screen.height/16f, 10));
	}
	
	void Update () {
		if(me==0){
			// The previous arrow shows only when the first shown rank is above 1 and the last
			// reply did not fail.
			if(HighScoresInit.first>1 && !HighScoresInit.nicTemp){
				// Arrow 0 sits at 0.375 of the width; the same formula puts arrow 1 at 0.375 +
				// 0.25 = 0.625.
				vec=Camera.main.ScreenToWorldPoint(new Vector3((Screen.width*0.375f)+me*(Screen.width*0.25f), Screen.height/16f, 10));
				if(transform.position.x!=vec.x){
					iTween.MoveTo(gameObject, iTween.Hash("position",vec,"time",0.5f));
				}
			}else{
				vec=Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height/16f, 10));
				if(transform.position.x!=vec.x){
					iTween.MoveTo(gameObject, iTween.Hash("position",vec,"time",0.5f));
				}
			}
		}else{
			// The next arrow needs a full page, meaning a tenth row with an id, and last equal to
			// 0 from the reply.
			if(HighScoresInit.id[9]>0 && HighScoresInit.last==0 && !HighScoresInit.nicTemp){
				vec=Camera.main.ScreenToWorldPoint(new Vector3((Screen.width*0.375f)+me*(Screen.width*0.25f), Screen.height/16f, 10));
				if(transform.position.x!=vec.x){
					iTween.MoveTo(gameObject, iTween.Hash("position",vec,"time",0.5f));
				}
			}else{
				vec=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height/16f, 10));
				if(transform.position.x!=vec.x){
					iTween.MoveTo(gameObject, iTween.Hash("position",vec,"time",0.5f));
				}
			}
		}
	}
	void OnMouseDown(){
		iTween.ScaleTo(gameObject, iTween.Hash("time", 0.075f,"x",0.8f,"y",0.8f,"z",0.8f));
	}
	void OnMouseUp(){
		iTween.ScaleTo(gameObject, iTween.Hash("time", 0.075f,"x",1f,"y",1f,"z",1f));
		if(me==0){
			// Ignored while any phase flag is set, so a page change cannot start mid-animation.
			if(!HighScoresInit.prepinac1 && !HighScoresInit.prepinac2 && !HighScoresInit.prepis && HighScoresInit.first>1 && !HighScoresInit.nicTemp){
				HighScoresInit.prepinac1=true;

				string temp=HighScoresInit.playerId+""+HighScoresInit.selected+""+HighScoresInit.id[0]+""+HighScoresInit.scoreFinal[0]+"SIGNING_SALT";
				// par4 is 1 for the previous page and 0 for the next; par5 is an MD5 of the other
				// values with a fixed suffix.
				string url="http://www.scores.example/tanks/highscores2.php?par0="+HighScoresInit.playerId+"&par1="+HighScoresInit.selected+"&par2="+HighScoresInit.id[0]+
					"&par3="+HighScoresInit.scoreFinal[0]+"&par4="+1+"&par5="+HighScores.Md5(temp);
				WWW www=new WWW(url);
				StartCoroutine(WaitForRequest(www));
			}
		}else{
			if(!HighScoresInit.prepinac1 && !HighScoresInit.prepinac2 && !HighScoresInit.prepis && HighScoresInit.id[9]>0 && HighScoresInit.last==0 && !HighScoresInit.nicTemp){
				HighScoresInit.prepinac1=true;

				string temp=HighScoresInit.playerId+""+HighScoresInit.selected+""+HighScoresInit.id[9]+""+HighScoresInit.scoreFinal[9]+"SIGNING_SALT";
				string url="http://www.scores.example/tanks/highscores2.php?par0="+HighScoresInit.playerId+"&par1="+HighScoresInit.selected+"&par2="+HighScoresInit.id[9]+
					"&par3="+HighScoresInit.scoreFinal[9]+"&par4="+0+"&par5="+HighScores.Md5(temp);
				WWW www=new WWW(url);
				StartCoroutine(WaitForRequest(www));
			}
		}
	}
	
	IEnumerator WaitForRequest(WWW www){
		yield return www;
		// The reply is rows split by '*', each row split by ','; the second-to-last piece is the
		// last value. For example 'r1*r2*0*' splits into four pieces, giving two rows and last 0.
		if(www.error==null && www.text.Contains("*")){
			string[] riadky=www.text.Split("*"[0]);

			for(int i=0;i<10;i++){
				if(i<riadky.Length-2){
					string[] stlpce=riadky[i].Split(","[0]);

					if(i==0){
						HighScoresInit.first=int.Parse(stlpce[0]);
					}

					// Fields are rank, hex name, score, highlight flag and row id; row 0's rank
					// becomes first.
					HighScoresInit.chartTemp[i]=stlpce[0]+".";
					HighScoresInit.nameTemp[i]=HighScores.ConvertHexToString(stlpce[1]);
					HighScoresInit.scoreTemp[i]=stlpce[2];
					HighScoresInit.jaVScoreTemp[i]=int.Parse(stlpce[3]);
					// id is written directly, not through a Temp array, so arrow visibility
					// follows the new page at once.
					HighScoresInit.id[i]=int.Parse(stlpce[4]);
				}else{
					HighScoresInit.chartTemp[i]=string.Empty;
					HighScoresInit.nameTemp[i]=string.Empty;
					HighScoresInit.scoreTemp[i]=string.Empty;
					HighScoresInit.jaVScoreTemp[i]=0;
					HighScoresInit.id[i]=0;
				}			
			}
			HighScoresInit.last=int.Parse(riadky[riadky.Length-2]);
			HighScoresInit.nicTemp=false;
		}else{
			// On an error, or a reply without '*', the table is blanked with a red message on row
			// 4, and nicTemp hides both arrows.
			for(int i=0;i<10;i++){
				HighScoresInit.chartTemp[i]=string.Empty;
				if(i!=4){
					HighScoresInit.nameTemp[i]=string.Empty;
					HighScoresInit.jaVScoreTemp[i]=0;
				}else{
					HighScoresInit.nameTemp[i]="No Internet Connection";
					HighScoresInit.jaVScoreTemp[i]=-1;
				}
				HighScoresInit.scoreTemp[i]=string.Empty;
				HighScoresInit.id[i]=0;
			}
			HighScoresInit.nicTemp=true;	
		}
		// Set in every case, so the rows slide back in and copy the Temp arrays even after a
		// failure.
		HighScoresInit.prepinac2=true;
	}
}
