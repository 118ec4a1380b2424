/*
 * A wall block that either bullet kind destroys. When hit, it removes itself and the Up object of
 * one neighbouring map cell. The bullet's yaw, split into four 90-degree quadrants, picks which
 * map index to shift, and the bullet's side of the wall picks the sign.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    private Vector2 identity;

    private void Start()
    {
        // identity holds this wall's map cell indices, which are used to find the neighbours in
        // LevelInit.map.
        identity = LevelInit.FindUp(gameObject);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "gula0(Clone)" || collision.gameObject.name == "gula1(Clone)")
        {
            Destroy(gameObject);

            // These quadrants together cover the whole circle, so every yaw picks a neighbour. For
            // example, yaw 100 with the bullet's z below the wall's destroys map[x - 1, y].
            if ((collision.gameObject.transform.eulerAngles.y >= 45 && collision.gameObject.transform.eulerAngles.y < 135) || (collision.gameObject.transform.eulerAngles.y >= 225 && collision.gameObject.transform.eulerAngles.y < 315))
            {
                // _x
                if (collision.gameObject.transform.position.z < gameObject.transform.position.z)
                {
                    // A UnityException from this destroy is ignored, so the wall's own removal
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
            else if ((collision.gameObject.transform.eulerAngles.y >= 315 || collision.gameObject.transform.eulerAngles.y < 45) || (collision.gameObject.transform.eulerAngles.y >= 135 && collision.gameObject.transform.eulerAngles.y < 225))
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
