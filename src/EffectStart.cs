/*
 * Keeps a spawn spot as a trigger while something sits in it. After 10 frames with no overlap, or
 * once a collider leaves, it makes the collider solid and marks the opponent ReadyToSpawn.
 */
using UnityEngine;

public class EffectStart : MonoBehaviour
{
    public Opponent opponent;
    private int stayCount = 10;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // OnTriggerStay puts this back to 10 while anything overlaps, so the countdown reaches
        // zero only after 10 frames with nothing inside.
        if (stayCount > 0)
        {
            stayCount--;
            if (stayCount == 0)
            {
                gameObject.collider.isTrigger = false;
                opponent.ReadyToSpawn = true;
            }
        }
    }

    private void OnTriggerStay(Collider collider)
    {
        stayCount = 10;
    }

    private void OnTriggerExit(Collider collider)
    {
        gameObject.collider.isTrigger = false;
        opponent.ReadyToSpawn = true;
    }
}
