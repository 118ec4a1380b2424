/*
 * Shows the player's score and counts the displayed number up toward LevelInit.GetTotalPoints in
 * about 30 frames after each change. The text is sized and placed at the top left relative to
 * screen height.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    private int score;

    private int realScore;
    private int step;

    private void Start()
    {
        score = 0;
    }

    private void Update()
    {
        guiText.fontSize = Screen.height / 20;

        int x = LevelInit.GetTotalPoints();

        if (realScore != x)
        {
            realScore = x;
            // The step is set only when the real score changes. For example, going from 0 to 90
            // gives steps of 3. A gap under 30 gives 0, which becomes 1 so the count still moves.
            step = (realScore - score) / 30;
            if (step == 0)
            {
                step = 1;
            }
        }

        score += step;

        if (score > realScore)
        {
            score = realScore;
        }

        guiText.text = score.ToString();
        guiText.pixelOffset = new Vector2(Screen.height / 30, Screen.height - Screen.height / 20);
    }
}
