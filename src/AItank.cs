/*
 * Runs one enemy tank each frame. It moves the tank along its current direction and snaps the
 * other coordinate to a grid, counts down the fire cooldown and any stun, then calls ai.Step() on
 * the AI object that Start built from this tank and its difficulty. Start takes speed, life and
 * bullet speed from type, scaled by LevelInit.gameRate. Bullet collisions cost one or two life,
 * award points and call Death at zero or below. Bumping another AItank reverses the direction.
 * Nothing runs while LevelInit.pause is true.
 */
using UnityEngine;

public class AItank : MonoBehaviour
{
    public int type;
    public int difficulty;
    public bool onGroundBegin;

    public float speed;

    public int life;

    public float bulletSpeed;

    public int direction;
    public int fireCooldown;

    // defend
    private Vector2 myLastPoint;
    private int myLastPointCounter;

    // AI
    private AI ai;

    private bool stunned;
    private int stunSpan;

    private float stunCounter;
    private float stunSpeed;

    // lightup
    private Transform lu;

    // signleplayer
    private bool dead;

    /// <summary>
    /// Setting the point also resets the counter, so Update keeps this value for 20 more frames
    /// before it overwrites it with (-100, -100).
    /// </summary>
    public Vector2 MyLastPoint
    {
        get
        {
            return myLastPoint;
        }
        set
        {
            myLastPoint = value;
            myLastPointCounter = 0;
        }
    }

    public int MyLastPointCounter
    {
        get
        {
            return myLastPointCounter;
        }
    }

    private void Start()
    {
        // AI
        ai = new AI(this, difficulty);

        // speed
        switch (type)
        {
            case 0:
                speed = 0.065f * LevelInit.gameRate;
                life = 1;
                bulletSpeed = 0.125f * LevelInit.gameRate;
                break;
            case 1:
                speed = 0.075f * LevelInit.gameRate;
                life = 2;
                bulletSpeed = 0.13f * LevelInit.gameRate;
                break;
            case 2:
                speed = 0.09f * LevelInit.gameRate;
                life = 1;
                bulletSpeed = 0.14f * LevelInit.gameRate;
                break;
            case 3:
                speed = 0.07f * LevelInit.gameRate;
                life = 3;
                bulletSpeed = 0.12f * LevelInit.gameRate;
                break;
            // An unknown type gets speed and one life but leaves bulletSpeed at whatever value it
            // already had.
            default:
                speed = 0.07f * LevelInit.gameRate;
                life = 1;
                break;
        }

        // stun
        stunned = false;
        // This is captured after the switch, so it holds the speed for this type. Update restores
        // speed from it when a stun ends, because Stun sets speed to 0.
        stunSpeed = speed;

        // other
        direction = -1;
        fireCooldown = 0;

        // lightup
        lu = transform.FindChild("lightUp");
    }

    private void Update()
    {
        if (LevelInit.pause == false)
        {
            // Even directions snap x and odd ones snap z. Direction starts at -1, and in C# -1 % 4
            // is -1, so until the AI sets a direction the tank takes the z branch.
            if (direction % 4 == 0 || direction % 4 == 2)
            {
                MoveAITankX(0, speed, 0);
            }
            else
            {
                MoveAITankZ(0, speed, 0);
            }
            transform.eulerAngles = new Vector3(270, 0, direction * 90);

            // Once past 20 frames, every frame resets the point and pins the counter at 21, so the
            // counter never grows further.
            myLastPointCounter++;
            if (myLastPointCounter > 20)
            {
                myLastPoint = new Vector2(-100, -100);
                myLastPointCounter = 21;
            }

            fireCooldown--;
            if (fireCooldown < 0)
            {
                fireCooldown = 0;
            }

            // stun
            if (stunned == true)
            {
                stunCounter += Time.deltaTime;
                // stunCounter adds up seconds through Time.deltaTime, so the stun lasts stunSpan
                // whole seconds.
                if (stunCounter > stunSpan)
                {
                    speed = stunSpeed;
                    stunned = false;
                }
            }

            ai.Step();
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "CollisionGround")
        {
            onGroundBegin = true;
        }

        // death from cannonball
        if (collision.gameObject.name == "gula0(Clone)")
        {
            // Its own bullets never hurt the tank. The gula0 kind removes one life point, so a
            // type 3 tank (life 3) takes three hits.
            if (collision.gameObject.GetComponent<Gula>().shooter != gameObject)
            {
                life--;
                if (life <= 0)
                {
                    // The multiplier is 1 here and 1.1 for the gula1 kind below, and the tank type
                    // is passed shifted by one.
                    LevelInit.CollectPoints(collision.gameObject.GetComponent<Gula>().life, 1, type + 1, transform.position);
                    Death();
                }
                else
                {
                    LevelInit.sounds.Play(SoundsType.BULLET_TANK_NO_KILL, transform.position);

                    GameObject a = Instantiate(LevelInit.shotCollision) as GameObject;
                    a.transform.position = transform.position;
                }
            }
        }
        if (collision.gameObject.name == "gula1(Clone)")
        {
            if (collision.gameObject.GetComponent<Gula>().shooter != gameObject)
            {
                // The gula1 kind removes two life points, so it kills type 0, 1 and 2 tanks in one
                // hit.
                life -= 2;
                if (life <= 0)
                {
                    LevelInit.CollectPoints(collision.gameObject.GetComponent<Gula>().life, 1.1f, type + 1, transform.position);
                    Death();
                }
                else
                {
                    LevelInit.sounds.Play(SoundsType.BULLET_TANK_NO_KILL, transform.position);

                    GameObject a = Instantiate(LevelInit.shotCollision) as GameObject;
                    a.transform.position = transform.position;
                }
            }
        }

        // Meeting another enemy tank turns this one around through GetBackWay, for example
        // direction 1 becomes 3.
        if (collision.gameObject.GetComponent<AItank>() != null)
        {
            direction = GetBackWay(direction);
        }
    }

    public void Death()
    {
        GameObject exp = Instantiate(LevelInit.aiTankExplode) as GameObject;
        exp.transform.position = gameObject.transform.position;
        // The flag makes sure deadTanks counts this tank only once, even if Death runs again
        // before Destroy takes effect at the end of the frame.
        if (dead == false)
        {
            LevelInit.deadTanks++;
            dead = true;
        }
        Destroy(gameObject);
        LevelInit.Message(Messagetype.ENEMY_DOWN);

        // transform can still be read after Destroy because Unity removes the object only at the
        // end of the frame.
        LevelInit.sounds.Play(SoundsType.EXPLOSION_ENEMY, transform.position);
    }

    public void Stun()
    {
        // The integer overload of Random.Range excludes its maximum, so the stun lasts 5 to 11
        // seconds.
        stunSpan = Random.Range(5, 12);
        stunCounter = 0;
        stunned = true;
        speed = 0;

        LevelInit.CollectPoints(0, 0.5f, 11, transform.position);
        LevelInit.sounds.Play(SoundsType.STUN, transform.position);
    }

    private void MoveAITankX(float x, float y, float z)
    {
        transform.Translate(x, y, z);
        // Snaps x onto values ending in .75. For example, 3.6 becomes Round(3.85) - 0.25 = 3.75,
        // and 3.1 becomes Round(3.35) - 0.25 = 2.75.
        float newX = (float)(System.Math.Round(transform.position.x + 0.25) - 0.25);
        transform.position = new Vector3(newX, transform.position.y, transform.position.z);
    }

    private void MoveAITankZ(float x, float y, float z)
    {
        transform.Translate(x, y, z);
        float newZ = (float)(System.Math.Round(transform.position.z + 0.25) - 0.25);
        transform.position = new Vector3(transform.position.x, transform.position.y, newZ);
    }

    /// <summary>
    /// Gives the opposite direction. Any value outside 0 to 3, such as the starting -1, maps to 0.
    /// </summary>
    private int GetBackWay(int dir)
    {
        if (dir == 0) return 2;
        if (dir == 2) return 0;
        if (dir == 1) return 3;
        if (dir == 3) return 1;
        return 0;
    }
}
