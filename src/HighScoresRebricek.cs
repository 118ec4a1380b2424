/*
 * Animates and fills one cell of the ten-row table, found in Start by locating this object in the
 * left, centre or right row array. Each frame it follows the shared phase flags: slide out, copy
 * Temp into Final once, slide back in, or sit at rest. It then sets its colour and text from the
 * Final arrays.
 */
using UnityEngine;

public class HighScoresRebricek : MonoBehaviour {
	
	int me;
	int pos;
	GUIText text;
	float nic_pos=0;

	float time=0.50f;
	float delay=0.03f;

	/// <summary>
	/// The lookup runs in Start, not Awake, because Awake fires inside Instantiate before
	/// HighScoresInit has stored the returned object.
	/// </summary>
	void Start () {
		for(int i=0;i<10;i++){
			if(HighScoresInit.rebricekL[i]==this.gameObject){
				me=i;
				pos=0;
			}
			if(HighScoresInit.rebricekC[i]==this.gameObject){
				me=i;
				pos=1;
			}
			if(HighScoresInit.rebricekR[i]==this.gameObject){
				me=i;
				pos=2;
			}
		}
	}

	void Awake () {
		text = gameObject.GetComponent("GUIText") as GUIText;
	}

	void Update () {
		if(!HighScoresInit.nic){
			nic_pos=0;
		}else{
			nic_pos=0.05f;
		}

		text.fontSize=(int)Image2d.GetResize(70,1440);
		if(HighScoresInit.prepinac1){
			// Rows leave with a 0.03 s stagger per row. Row 9 starts last, after 0.27 s, so its
			// oncomplete ends the slide-out and flags the copy.
			if(pos==0){
				if(me==9){
					iTween.MoveTo(gameObject, iTween.Hash("time", time, "position", new Vector3(-0.3f, 0.88f-0.08f*me, 0.1f),"delay",me*delay,"oncomplete","koniecPosunu1"));
				}else{
					iTween.MoveTo(gameObject, iTween.Hash("time", time, "position", new Vector3(-0.3f, 0.88f-0.08f*me, 0.1f),"delay",me*delay));
				}
			}else if(pos==1){
				// The centre column moves up by 1 instead of sideways.
				iTween.MoveTo(gameObject, iTween.Hash("time", time, "position", new Vector3(0.45f+nic_pos, 1.88f-0.08f*me, 0.1f),"delay",me*delay));
			}else if(pos==2){
				iTween.MoveTo(gameObject, iTween.Hash("time", time, "position", new Vector3(1.3f, 0.88f-0.08f*me, 0.1f),"delay",me*delay));
			}
		}else if(HighScoresInit.prepinac2){
			// Whichever cell updates first copies all ten rows, then clears prepis so the copy
			// runs once.
			if(HighScoresInit.prepis){
				HighScoresInit.prepis=false;
			
				for(int i=0;i<10;i++){
					HighScoresInit.chartFinal[i]=HighScoresInit.chartTemp[i];
					HighScoresInit.nameFinal[i]=HighScoresInit.nameTemp[i];
					HighScoresInit.scoreFinal[i]=HighScoresInit.scoreTemp[i];
					HighScoresInit.jaVScore[i]=HighScoresInit.jaVScoreTemp[i];
				}

				HighScoresInit.nic=HighScoresInit.nicTemp;
			}
			if(pos==1){
				if(me==0){
					// Centre delays run in reverse, so row 0 arrives last and its callback ends
					// the slide-in.
					iTween.MoveTo(gameObject, iTween.Hash("time", time, "position", new Vector3(0.15f+nic_pos+0.3f*pos, 0.88f-0.08f*me, 0.1f),"delay",(9-me)*delay,"oncomplete","koniecPosunu2"));
				}else{
					iTween.MoveTo(gameObject, iTween.Hash("time", time, "position", new Vector3(0.15f+nic_pos+0.3f*pos, 0.88f-0.08f*me, 0.1f),"delay",(9-me)*delay));
				}
			}else{
				iTween.MoveTo(gameObject, iTween.Hash("time", time, "position", new Vector3(0.2f+0.3f*pos, 0.88f-0.08f*me, 0.1f),"delay",me*delay));
			}
		}else if(!HighScoresInit.prepinac1 && !HighScoresInit.prepinac2 && !HighScoresInit.prepis){
			if(pos==1){
				transform.position = new Vector3(0.15f+nic_pos+0.3f*pos, 0.88f-0.08f*me, 0.1f);
			}else{
				transform.position = new Vector3(0.2f+0.3f*pos, 0.88f-0.08f*me, 0.1f);
			}
		}

		// 1 is yellow, 0 white, anything else red, as with the -1 no-connection row.
		if(HighScoresInit.jaVScore[me]==1){
			guiText.material.color=Color.yellow;
		}else if(HighScoresInit.jaVScore[me]==0){
			guiText.material.color=Color.white;
		}else{
			guiText.material.color=Color.red;
		}

		if(pos==0){
			guiText.text=HighScoresInit.chartFinal[me];
		}else if(pos==1){
			guiText.text=HighScoresInit.nameFinal[me];
		}else{
			guiText.text=HighScoresInit.scoreFinal[me];
		}
	}
	void koniecPosunu1(){
		if(HighScoresInit.prepinac1){
			HighScoresInit.prepinac1=false;
			HighScoresInit.prepis=true;
		}
	}
	void koniecPosunu2(){
		if(HighScoresInit.prepinac2){
			HighScoresInit.prepinac2=false;
		}
	}
}
