/*
 * Deals 20 damage with a hit sound each time this enemy collides with the object named
 * FirstPerson-AIO, subtracting straight from a health slider. At 0 or below it unlocks a Steam
 * achievement and switches to an ending: pause menu and player off, second camera and end canvas
 * on, music replaced by the low note and end song, and a fade object enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;
using Steamworks.Data;

public class InfiniteEnemyDamage : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Damage;
    public Slider healthBar;
    public GameObject player;
    public GameObject Camera2;
    public GameObject endcanvas;
    public GameObject music;
    public AudioSource lownote;
    public AudioSource endsong;
    public GameObject fadein;
    public GameObject pausemenu;

    public void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.name == "FirstPerson-AIO")
        {
            TakeDamage(20);
            Damage.Play();
        }
    }

    public void TakeDamage(int damage)
    {
        healthBar.value -= damage;
        if (healthBar.value <= 0)
        {
            // Unlock the achievement
            Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_BAD");
            achievement.Trigger(true);

            pausemenu.SetActive(false);
            player.SetActive(false);
            Camera2.SetActive(true);
            endcanvas.SetActive(true);
            lownote.Play();
            music.SetActive(false);
            endsong.Play();
            fadein.SetActive(true);
        }
    }
}
