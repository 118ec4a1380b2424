/*
 * Controls the player's tank. Update fires on Space or the mobile fire button when the cooldown is
 * zero, counts the cooldown down, calls Death when the tank falls below y -2, runs down the
 * immortality timer and shows the bonus indicator children. OnCollisionEnter handles bullets and
 * pickup boxes, matched by clone name. Death weighs immortality and bonusLife: immortality absorbs
 * any hit, bonusLife is used up by one hit, and otherwise the tank explodes. Start must find the
 * four bonus children, because Update uses them every frame.
 */
using UnityEngine;

public class Tank : MonoBehaviour
{
    // global
    private int fireCooldown;
    // bonus
    private bool bonusLife;
    private bool bonusSpeed;
    private bool bonusShoot;
    // magazinelarge
    private Transform bt;
    private Transform bl;
    private Transform bsp;
    private Transform bsh;
    // myshield
    private Transform ll;
    private Transform lr;
    private Transform lu;
    // time bonus imortality
    private bool imortality;
    private float imortalityCounter;

    public bool BonusSpeed
    {
        get
        {
            return bonusSpeed;
        }
    }

    private void Start()
    {
        // bonus
        bonusLife = false;
        bonusSpeed = false;
        bonusShoot = false;
        // time bonus imortality
        imortality = false;
        imortalityCounter = 0;
        // magazinelarge
        bt = transform.FindChild("bonusTime");
        bl = transform.FindChild("bonusLife");
        bsp = transform.FindChild("bonusSpeed");
        bsh = transform.FindChild("bonusShoot");
    }

    private void Update()
    {
        if (LevelInit.pause == false)
        {
            // shoot
            if (Input.GetKey(KeyCode.Space) || MobileControls.buttonFire == 1)
            {
                if (fireCooldown == 0)
                {
                    GameObject gula;
                    // The bonusShoot bonus swaps in the gula1 bullet, which is the only bullet
                    // that breaks Stone blocks and removes two life from enemies.
                    if (bonusShoot == false)
                    {
                        gula = Instantiate(LevelInit.gula0) as GameObject;
                        LevelInit.sounds.Play(SoundsType.SHOT_NORMAL, transform.position);
                    }
                    else
                    {
                        gula = Instantiate(LevelInit.gula1) as GameObject;
                        LevelInit.sounds.Play(SoundsType.SHOT_UPGRADE, transform.position);
                    }
                    // bonusSpeed raises the bullet speed from 0.125 to 0.14 times gameRate. Other
                    // code can read it through BonusSpeed.
                    if (bonusSpeed == false)
                    {
                        gula.GetComponent<Gula>().speed = 0.125f * LevelInit.gameRate;
                    }
                    else
                    {
                        gula.GetComponent<Gula>().speed = 0.14f * LevelInit.gameRate;
                    }
                    // The shooter is recorded so that the collision handlers in Tank, AItank and
                    // elsewhere ignore this bullet hitting its own tank.
                    gula.GetComponent<Gula>().shooter = gameObject;
                    gula.transform.position = new Vector3(transform.position.x, transform.position.y + 0.542f, transform.position.z);
                    gula.transform.eulerAngles = transform.eulerAngles;
                    // The bullet starts 0.542 above the tank, then moves 1.2 along its own local y
                    // axis after taking the tank's rotation, so it spawns ahead of the tank in its
                    // facing.
                    gula.transform.Translate(0, 1.2f, 0);

                    // The decrement below runs in the same frame and makes this 19, so the next
                    // shot comes exactly 20 frames later.
                    fireCooldown = 20;

                    GameObject fire = Instantiate(LevelInit.tankFire) as GameObject;

                    fire.transform.parent = transform;
                    fire.transform.localPosition = new Vector3(0, 0.9f, 1);
                    fire.transform.eulerAngles = transform.eulerAngles;
                }
            }
            fireCooldown--;
            if (fireCooldown < 0)
            {
                fireCooldown = 0;
            }

            // This runs every frame while the tank is below -2. A bonusLife absorbs the first
            // call, and the next frame's call kills the tank unless it is immortal.
            if (transform.position.y < -2)
            {
                Death(0);
            }

            // imortality
            if (imortality == true)
            {
                imortalityCounter -= Time.deltaTime;
                if (imortalityCounter <= 0)
                {
                    imortality = false;
                }
            }

            // bonus, shield
            bt.gameObject.SetActive(imortality);
            bl.renderer.enabled = bonusLife;
            bsp.gameObject.SetActive(bonusSpeed);
            bsh.renderer.enabled = bonusShoot;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // health
        if (collision.gameObject.name == "gula0(Clone)" || collision.gameObject.name == "gula1(Clone)")
        {
            // Any bullet except this tank's own counts as a hit of kind 1.
            if (collision.gameObject.GetComponent<Gula>().shooter != gameObject)
            {
                Death(1);
            }
        }

        // life
        if (collision.gameObject.name == "BoxDeath(Clone)")
        {
            if (imortality == true)
            {
                LevelInit.CollectPoints(0, 5, 12, transform.position);
                LevelInit.Message(Messagetype.BOMB_DEFUSE);
                LevelInit.sounds.Play(SoundsType.SKULL_SHIELD_LIFE, transform.position);
            }
            else
            {
                if (bonusLife == true)
                {
                    LevelInit.CollectPoints(0, 6, 13, transform.position);
                    LevelInit.Message(Messagetype.BOMB_DEFUSE);
                    LevelInit.sounds.Play(SoundsType.SKULL_SHIELD_LIFE, transform.position);
                }
                else
                {
                    LevelInit.Message(Messagetype.SUICIDE);
                }
            }
            Death(2);
        }

        // bomb
        if (collision.gameObject.name == "BoxBomb(Clone)")
        {
            // The bomb kills every opponent and awards points at each one's position. The
            // try/catch skips opponents whose tank or AItank is gone.
            for (int i = 0; i < LevelInit.opponents.Count; i++)
            {
                try
                {
                    LevelInit.CollectPoints(0, 1.4f, 10, ((Opponent)LevelInit.opponents[i]).Tank.GetComponent<AItank>().transform.position);
                    ((Opponent)LevelInit.opponents[i]).Tank.GetComponent<AItank>().Death();
                }
                catch (System.Exception)
                {
                }
            }
            LevelInit.Message(Messagetype.FIRE_IN_THE_HOLE);
        }

        // stun
        if (collision.gameObject.name == "BoxStun(Clone)")
        {
            // Stuns every opponent, skipping any entry that throws.
            for (int i = 0; i < LevelInit.opponents.Count; i++)
            {
                try
                {
                    ((Opponent)LevelInit.opponents[i]).Tank.GetComponent<AItank>().Stun();
                }
                catch (System.Exception)
                {
                }
            }
            LevelInit.Message(Messagetype.STAY_MY_BABY);
        }

        // time, imortal
        if (collision.gameObject.name == "BoxTime(Clone)")
        {
            // Immortality lasts 10 seconds, counted down with Time.deltaTime in Update. Picking up
            // another box resets it to a full 10.
            LevelInit.CollectPoints(0, 5, 15, transform.position);
            imortality = true;
            imortalityCounter = 10;
            LevelInit.Message(Messagetype.IMMORTALITY);
        }

        // star, bonuses
        if (collision.gameObject.name == "BoxStar(Clone)")
        {
            LevelInit.CollectPoints(0, 5, 14, transform.position);
            // The maximum is excluded, so this picks 0, 1 or 2, matching the three cases. A bonus
            // that is already active is simply set again.
            int randomInt = Random.Range(0, 3);
            switch (randomInt)
            {
                case 0:
                    bonusLife = true;
                    LevelInit.Message(Messagetype.GOLEM);
                    break;
                case 1:
                    bonusSpeed = true;
                    LevelInit.Message(Messagetype.FAST_AND_FURIOUS);
                    break;
                case 2:
                    bonusShoot = true;
                    LevelInit.Message(Messagetype.SHARPSHOOTER);
                    break;
            }
            LevelInit.sounds.Play(SoundsType.STAR, transform.position);
        }
    }

    /// <summary>
    /// x is 0 for falling, 1 for a bullet and 2 for a death box, and only 1 plays the hit sound.
    /// The status check means the tank can explode only while status equals Status.GAME, and it
    /// then sets status to 101.
    /// </summary>
    private void Death(int x)
    {
        if (imortality == false)
        {
            if (bonusLife == false && LevelInit.status == Status.GAME)
            {
                LevelInit.status = 101;
                GameObject exp = Instantiate(LevelInit.myTankExplode) as GameObject;
                exp.transform.position = gameObject.transform.position;
                Destroy(gameObject);
                LevelInit.Message(Messagetype.YOU_FAILED);
                LevelInit.sounds.Play(SoundsType.EXPLOSION_MY, transform.position);
            }
            else
            {
                bonusLife = false;
                if (x == 1)
                {
                    LevelInit.sounds.Play(SoundsType.BULLET_TANK_NO_KILL, transform.position);
                }
            }
        }
        else
        {
            if (x == 1)
            {
                LevelInit.sounds.Play(SoundsType.BULLET_TANK_NO_KILL, transform.position);
            }
        }
    }
}
