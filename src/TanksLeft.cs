/*
 * Shows destroyed enemies over all opponents (deadTanks/countAllOpponents) at the top right, with
 * size and position recomputed from the screen every frame.
 */
using UnityEngine;

public class TanksLeft : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        guiText.fontSize = Screen.height / 20;
        guiText.text = LevelInit.deadTanks + "/" + LevelInit.countAllOpponents;
        guiText.pixelOffset = new Vector2(Screen.width - Screen.height / 30, Screen.height - Screen.height / 20);
    }
}
