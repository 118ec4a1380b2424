/*
 * Places the camera above the eagle at height zoom, then follows the local player's tank. Each
 * frame it closes one eighth of the gap on x and z. When LevelInit.status is -1 and EagleDown has
 * set its flag, it tweens back over the eagle instead.
 */
using System;
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    private bool eagleDown;

    private float zoom = 10;

    private void Start()
    {
        transform.position = new Vector3(Levels.eagle.x, zoom, Levels.eagle.y);
    }

    private void Update()
    {
        if (LevelInit.status != -1)
        {
            try
            {
                // Closes one eighth of the gap each frame. For example, camera x 0 and tank x 8
                // gives 1, then 1.875. Any exception, such as one from a missing tank, is
                // swallowed, and the camera stays put for that frame.
                transform.position = new Vector3(
                    transform.position.x - (transform.position.x - LevelInit.players[LevelInit.me].Tank.transform.position.x) / 8,
                    zoom,
                    transform.position.z - (transform.position.z - LevelInit.players[LevelInit.me].Tank.transform.position.z) / 8);
            }
            catch (Exception)
            {
            }
        }
        else if (eagleDown == true)
        {
            // This branch runs only after EagleDown has set the flag while status is -1, and then
            // it starts a one-second iTween move every frame.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(Levels.eagle.x, zoom, Levels.eagle.y), "time", 1));
        }
    }

    private void EagleDown()
    {
        eagleDown = true;
    }
}
