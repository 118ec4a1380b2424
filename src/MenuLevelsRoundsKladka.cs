/*
 * Places a kladka marker over a locked round's slot in the seven-column grid, at 300 pixels
 * against a 2560-pixel reference height.
 */
using UnityEngine;

public class MenuLevelsRoundsKladka : MonoBehaviour {
	int me;

	void Start() {
		for (int i=0; i<MenuLevelsRoundsInit.Rounds.Length; i++) {
			if (MenuLevelsRoundsInit.Rounds[i].Kladka == this.gameObject) {
				me = i;
			}
		}
		
		int v = (int)Image2d.GetResize(300, 2560);
		guiTexture.pixelInset = new Rect(-v / 2, -v / 2, v, v);
		transform.position = new Vector3(0.133f * (me % 7) + 0.1f, 0.7f - 0.25f * (me / 7), 3f);
	}
}
