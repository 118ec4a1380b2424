/*
 * Sends a signed score for an episode to the server when the player has an id, and records from
 * the reply whether it got through; clicking the object posts a fixed test score.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

public class PostScore : MonoBehaviour {

	private bool spravneZaslaneScore;
	
	public bool PostNewScore(int episode,int score){
		
		// Without a positive playerId nothing is sent and false is returned; true only means the
		// request started.
		if(HighScoresInit.playerId>0){
			string testStr=episode+""+HighScoresInit.playerId+""+score+"SIGNING_SALT";
			string url="http://www.scores.example/tanks/post_score.php?par0="+episode+"&par1="+HighScoresInit.playerId+"&par2="+score+"&par3="+HighScores.Md5(testStr);
			WWW www=new WWW(url);
			StartCoroutine(WaitForRequest(www));

			// The request is sent; WaitForRequest reports whether it arrived once it completes.
			return true;

		}else{
			return false;
		}
    }
	
	public IEnumerator WaitForRequest(WWW www){
		yield return www;

		if(www.error==null){
			spravneZaslaneScore=true;
		}else{
			spravneZaslaneScore=false;
		}
		print(spravneZaslaneScore ? "-----poslane" : "-----neposlane");
	}
	
	void OnMouseDown(){
		spravneZaslaneScore=false;
		if(PostNewScore(0,15980)){
			print("poslane");
		}else{
			print("neposlane");
		}

	}
}
