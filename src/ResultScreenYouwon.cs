/*
 * Shows the level-complete screen. Start reads the tank, bonus and time points, saves their sum
 * for the current story and round, and posts the story's total. Update counts frames. At frame 100
 * it plays the door sound and spawns the result door. From frames 121, 156 and 191 it counts the
 * three tallies up to their totals in about 50 steps each, while a sound object plays. From frame
 * 121 OnGUI draws the score panel and the next, menu and restart buttons.
 */
using UnityEngine;

public class ResultScreenYouwon : MonoBehaviour
{
    private int counter;

    public GUISkin skin;
    public GUISkin empty;
    public GUIStyle emptyStyle;
    public GUIStyle levelCompleteStyle;
    public GUIStyle totalStyle;
    public GUIStyle totalScoreStyle;
    public GUIStyle anyScoreStyle;

    public Texture2D tank;
    public Texture2D bonus;
    public Texture2D time;
    public Texture2D levelNext;
    public Texture2D levelRestart;
    public Texture2D levelMenu;

    public GameObject sound;
    private GameObject sound1;
    private GameObject sound2;
    private GameObject sound3;

    private int tankTotalScore;
    private int bonusTotalScore;
    private int timeTotalScore;

    private float tankScore;
    private float bonusScore;
    private float timeScore;
    private float totalScore;

    private float tankScoreStep;
    private float bonusScoreStep;
    private float timeScoreStep;

    private void Start()
    {
        tankTotalScore = LevelInit.GetTanksPoints();
        bonusTotalScore = LevelInit.GetEffectsPoints();
        timeTotalScore = LevelInit.GetTimePoints();

        // Each tally climbs by a fiftieth of its total per frame. For example, 1000 points rise by
        // 20 a frame and finish in 50 frames.
        tankScoreStep = tankTotalScore / 50f;
        bonusScoreStep = bonusTotalScore / 50f;
        timeScoreStep = timeTotalScore / 50f;

        // The score is saved in Start, before the count-up, so leaving this screen early does not
        // lose it.
        Save.SaveLevelScore(LevelInit.story, LevelInit.round, tankTotalScore + bonusTotalScore + timeTotalScore);

        this.GetComponent<PostScore>().PostNewScore(LevelInit.story, Save.GetTotalPoints(LevelInit.story));
    }

    private void Update()
    {
        counter++;
        if (counter == 100)
        {
            LevelInit.sounds.Play(SoundsType.DOORS, new Vector3(0, 0, 0));
        }
        if (counter == 100)
        {
            Instantiate(LevelInit.resultDoor);
        }

        if (counter > 120)
        {
            // A sound object exists only while the tally is below its total. It is destroyed once
            // the tally is reached, and because the tally then equals the total, it is not created
            // again.
            if (sound1 == null && tankScore < tankTotalScore)
            {
                sound1 = Instantiate(sound) as GameObject;
                sound1.audio.volume = MenuInit.soundVolume;
            }
            tankScore += tankScoreStep;
            // The cast truncates, and the tally is then set to the exact total, so float steps
            // never show a value past the total.
            if ((int)tankScore >= tankTotalScore)
            {
                tankScore = tankTotalScore;
                Destroy(sound1);
            }
        }

        if (counter > 155)
        {
            if (sound2 == null && bonusScore < bonusTotalScore)
            {
                sound2 = Instantiate(sound) as GameObject;
                sound2.audio.volume = MenuInit.soundVolume;
            }
            bonusScore += bonusScoreStep;
            if ((int)bonusScore >= bonusTotalScore)
            {
                bonusScore = bonusTotalScore;
                Destroy(sound2);
            }
        }

        if (counter > 190)
        {
            if (sound3 == null && timeScore < timeTotalScore)
            {
                sound3 = Instantiate(sound) as GameObject;
                sound3.audio.volume = MenuInit.soundVolume;
            }
            timeScore += timeScoreStep;
            if ((int)timeScore >= timeTotalScore)
            {
                timeScore = timeTotalScore;
                Destroy(sound3);
            }
        }

        // The shown total is the sum of the three animated tallies, so it counts up along with
        // them.
        totalScore = tankScore + bonusScore + timeScore;
    }

    private void OnGUI()
    {
        if (counter > 120)
        {
            GUI.skin = skin;

            // A 300 by 500 panel centered on the screen. All labels inside use coordinates
            // relative to it.
            GUI.BeginGroup(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 250, 300, 500));
            GUI.Box(new Rect(0, 0, 300, 500), string.Empty);

            GUI.Label(new Rect(0, 0, 300, 100), "Level Complete", levelCompleteStyle);

            GUI.Box(new Rect(20, 100, 100, 100), tank, emptyStyle);
            GUI.Box(new Rect(20, 200, 100, 100), bonus, emptyStyle);
            GUI.Box(new Rect(20, 300, 100, 100), time, emptyStyle);

            GUI.Label(new Rect(20, 400, 100, 100), "Total", totalStyle);

            GUI.Label(new Rect(150, 100, 130, 100), tankScore.ToString(), anyScoreStyle);
            GUI.Label(new Rect(150, 200, 130, 100), bonusScore.ToString(), anyScoreStyle);
            GUI.Label(new Rect(150, 300, 130, 100), timeScore.ToString(), anyScoreStyle);

            GUI.Label(new Rect(150, 400, 130, 100), totalScore.ToString(), totalScoreStyle);

            GUI.EndGroup();

            // r is the side length of the three square buttons.
            float r = Image2d.GetResize(300, 1440);
            // The Next button appears only below round 20. It increments LevelInit.round before
            // reloading the Level scene.
            if (LevelInit.round < 20)
            {
                if (GUI.Button(new Rect(Screen.width / 4 * 3 - r / 2, Screen.height / 2 - r / 2, r, r), levelNext, emptyStyle))
                {
                    LevelInit.round++;
                    Application.LoadLevel("Level");
                }
            }
            if (GUI.Button(new Rect(Screen.width / 4 * 1 - r / 2, Screen.height / 4 * 3 - r / 2, r, r), levelMenu, emptyStyle))
            {
                Application.LoadLevel("MenuLevelsRounds");
            }
            // Restart reloads the Level scene without changing the round, so the same round is
            // played again.
            if (GUI.Button(new Rect(Screen.width / 4 * 1 - r / 2, Screen.height / 4 * 1 - r / 2, r, r), levelRestart, emptyStyle))
            {
                Application.LoadLevel("Level");
            }
        }
    }
}
