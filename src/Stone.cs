/*
 * A stone block that only the upgraded bullet (gula1) destroys. When hit, it destroys itself and
 * also the Up object of one neighbouring map cell. The bullet's yaw picks which map index to
 * shift, and the bullet's position relative to the stone picks the sign.
 */
using UnityEngine;

public class Stone : MonoBehaviour
{
    private Vector2 identity;

    private void Start()
    {
        // identity holds this block's map cell indices, which are used to find the neighbours in
        // LevelInit.map.
        identity = LevelInit.FindUp(gameObject);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "gula1(Clone)")
        {
            Destroy(gameObject);

            // A yaw within 10 degrees of 90 or 270 shifts the first map index, and one within 10
            // of 0 or 180 shifts the second. For example, yaw 90 with the bullet's z below the
            // stone's destroys map[x - 1, y]. Any other yaw destroys the stone alone.
            if ((collision.gameObject.transform.eulerAngles.y > 80 && collision.gameObject.transform.eulerAngles.y < 100) || (collision.gameObject.transform.eulerAngles.y > 260 && collision.gameObject.transform.eulerAngles.y < 280))
            {
                // _x
                if (collision.gameObject.transform.position.z < gameObject.transform.position.z)
                {
                    // A UnityException from this destroy is ignored, so the stone's own removal
                    // still stands.
                    try
                    {
                        Destroy(LevelInit.map[(int)identity.x - 1, (int)identity.y].Up);
                    }
                    catch (UnityException)
                    {
                    }
                }
                else
                {
                    try
                    {
                        Destroy(LevelInit.map[(int)identity.x + 1, (int)identity.y].Up);
                    }
                    catch (UnityException)
                    {
                    }
                }
            }
            else if ((collision.gameObject.transform.eulerAngles.y > 350 || collision.gameObject.transform.eulerAngles.y < 10) || (collision.gameObject.transform.eulerAngles.y > 170 && collision.gameObject.transform.eulerAngles.y < 190))
            {
                // _z
                if (collision.gameObject.transform.position.x > gameObject.transform.position.x)
                {
                    try
                    {
                        Destroy(LevelInit.map[(int)identity.x, (int)identity.y - 1].Up);
                    }
                    catch (UnityException)
                    {
                    }
                }
                else
                {
                    try
                    {
                        Destroy(LevelInit.map[(int)identity.x, (int)identity.y + 1].Up);
                    }
                    catch (UnityException)
                    {
                    }
                }
            }
        }
    }
}
