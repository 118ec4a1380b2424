/*
 * Turns queued message types into on-screen messages and keeps at most three stacked. Each new one
 * appears at height 0.65, older ones shift to 0.75 and 0.85, and the one already at 0.85 is
 * destroyed. Add may be called at any time; Update drains the queue.
 */
using UnityEngine;
using System.Collections;

public class IngameInterfaceMessageManager : MonoBehaviour {
	public GameObject message;
	public Texture2D enemyDown;
	public Texture2D eagleDead;
	public Texture2D fastAndFurious;
	public Texture2D fireInTheHole;
	public Texture2D golem;
	public Texture2D gyrosFlying;
	public Texture2D immortality;
	public Texture2D sharpshooter;
	public Texture2D stayMyBaby;
	public Texture2D suicide;
	public Texture2D youFailed;
	public Texture2D levelComplete;
	public Texture2D bombDefuse;
	public Texture2D boxInAir;

	private Queue queue;
	private GameObject[] list;
	
	void Start () {
		queue = new Queue();
		list = new GameObject[3];
	}
	
	void Update () {
		// The whole queue is drained in one frame, so with four queued at once and none showing,
		// the first is destroyed before it is ever drawn.
		while (queue.Count > 0){
			// Slots shift from oldest to newest, so each object is moved before its slot is
			// overwritten; a message that destroyed itself compares equal to null and is skipped.
			if (list[2] != null){
				DestroyImmediate(list[2]);
			}
			
			if (list[1] != null){
				list[2] = list[1];
				list[2].transform.position = new Vector3(0.5f, 0.85f, 1);
			}
			
			if (list[0] != null){
				list[1] = list[0];
				list[1].transform.position = new Vector3(0.5f, 0.75f, 2);
			}
		
			list[0] = Instantiate(message) as GameObject;
			// A type with no case here keeps the prefab's own texture.
			switch(GetMessage()){
				
				case Messagetype.ENEMY_DOWN:
					list[0].guiTexture.texture = enemyDown;
				break;
				
				case Messagetype.EAGLE_DEAD:
					list[0].guiTexture.texture = eagleDead;
				break;
				
				case Messagetype.FAST_AND_FURIOUS:
					list[0].guiTexture.texture = fastAndFurious;
				break;
				
				case Messagetype.FIRE_IN_THE_HOLE:
					list[0].guiTexture.texture = fireInTheHole;
				break;

				case Messagetype.GOLEM:
					list[0].guiTexture.texture = golem;
				break;				

				case Messagetype.GYROS_FLYING:
					list[0].guiTexture.texture = gyrosFlying;
				break;

				case Messagetype.IMMORTALITY:
					list[0].guiTexture.texture = immortality;
				break;

				case Messagetype.SHARPSHOOTER:
					list[0].guiTexture.texture = sharpshooter;
				break;

				case Messagetype.STAY_MY_BABY:
					list[0].guiTexture.texture = stayMyBaby;
				break;

				case Messagetype.SUICIDE:
					list[0].guiTexture.texture = suicide;
				break;

				case Messagetype.YOU_FAILED:
					list[0].guiTexture.texture = youFailed;
				break;

				case Messagetype.LEVEL_COMPLETE:
					list[0].guiTexture.texture = levelComplete;
				break;

				case Messagetype.BOMB_DEFUSE:
					list[0].guiTexture.texture = bombDefuse;
				break;

				case Messagetype.BOX_IN_AIR:
					list[0].guiTexture.texture = boxInAir;
				break;	
			}

			list[0].transform.position = new Vector3(0.5f, 0.65f, 3);
		}
	}
	
	public void Add(Messagetype type){
		queue.Enqueue(type);
	}
	
	private Messagetype GetMessage(){
		// The non-generic Queue stores boxed values, so each item is cast back to Messagetype.
		return (Messagetype)queue.Dequeue();
	}
}
