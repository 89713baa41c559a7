/*
 * Damages the player by 5 through healthBar when any collider enters, plays a bonk sound, and
 * ignores further entries for 0.6 s. If the bar reaches 0, the current scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Steamworks.Data;

public class Bonk : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource bonknoise;

    public GameObject Enemy;

    public AudioSource Damage;

    public Slider healthBar;

    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
        StartCoroutine(bonkenum());
        TakeDamage(5);
        
        alreadyPlayed = true;
        }
    }

    private IEnumerator bonkenum()
    {
        bonknoise.Play();
        yield return new WaitForSeconds(0.6f);
        // Reopening the trigger here makes 0.6 s the cooldown between hits.
        alreadyPlayed = false;
    }

    public void TakeDamage(int damage)
    {
        healthBar.value -= damage;
        if (healthBar.value <= 0)
        {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }

    }
}
