/*
 * Plays the assigned USSequencer once, after delay seconds of accumulated frame time; Start only
 * logs an error when no sequence is set.
 */
using UnityEngine;

namespace JaltaVan
{
public class AutoPlaySequence : MonoBehaviour
{
    public USSequencer sequence;
    public float delay = 1f;

    private float currentTime;
    private bool hasPlayed = false;

    void Start()
    {
        if (!sequence)
        {
            Debug.LogError("You have added an AutoPlaySequence, however you haven't assigned it a sequence", gameObject);
            return;
        }
    }

    void Update()
    {
        if (hasPlayed)
            return;

        currentTime += Time.deltaTime;
        // Testing sequence again skips playing while it is unassigned, so hasPlayed stays false.
        if (currentTime >= delay && sequence)
        {
            sequence.Play();
            hasPlayed = true;
        }
    }
}
}
