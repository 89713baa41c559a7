/*
 * A damageable scene object whose reaction on reaching zero health depends on the serialized
 * ObjectType string. TakeDamage subtracts from health and calls Die whenever health is at or below
 * zero; Die runs the branch whose string matches. A branch can play sounds, destroy this object or
 * its parent, switch other scene objects on or off, call other scripts or trigger Steam
 * achievements. The IsDead flag keeps a branch from repeating while the object still exists.
 * BulletProof and Jerry never set the flag, while CardBoardBean sets it and has RearmEnum clear it
 * three seconds later.
 */
using Steamworks.Data;
using System.Collections;
using UnityEngine;

public class Target : MonoBehaviour, IDamageable
{
    /// <summary>
    /// Set by a branch of Die after it acts, so later calls to Die on the same object do nothing
    /// until RearmEnum clears it.
    /// </summary>
    private bool IsDead;
    /// <summary>
    /// Reduced by TakeDamage and never restored, so every hit after the first lethal one calls Die
    /// again. With 30 damage per hit from 50, the second hit leaves -10 and calls Die, and the
    /// third leaves -40 and calls Die again.
    /// </summary>
    public float health = 50f;
    public MeshRenderer beanmesh;
    public GameObject beanobj;
    private KillCounter killCounterScript;
    public CardbeanCounter CardbeanCounterScript;
    public AudioSource music1;
    public AudioSource music2;
    public GameObject buttonobj;
    public AudioSource DoorBreak;
    public AudioSource BeanPop;
    public AudioSource AdvBeanPop;
    public AudioSource AdvBeanExplode;
    public AudioSource Explode;
    public AudioSource ButtonBoop;
    public AudioSource kaboomtune1;
    public AudioSource kaboomtune2;
    public AudioSource kaboomtune3;
    public AudioSource kaboomtune4;
    public GameObject mbean1;
    public GameObject mbean2;
    public GameObject mbean3;
    public AudioSource ricochet;
    /// <summary>
    /// The Explosive branch picks one clip at random. Integer Random.Range excludes its upper
    /// bound, so any index from 0 to Length-1 can come up, and the array must hold at least one
    /// clip.
    /// </summary>
    public AudioClip[] sounds;
    public AudioSource source;
    public GameObject Helmet;
    public GameObject fallplanks;
    public AudioSource plankbreak;
    /// <summary>
    /// Instantiated at this object's position and rotation by the DupeBean branch before this
    /// object is destroyed.
    /// </summary>
    public GameObject smallerbeans;
    public AudioSource DupePop;
    public AudioSource SmallPop;

    [SerializeField] private Animator Cutscene;
    [SerializeField] private string Cutscenething = "428Cutscene";

    [SerializeField] private Animator DarkDoor;
    [SerializeField] private string DarkDoorOpen = "DarkDoorOpen";

    [SerializeField] private Animator CardBean;
    [SerializeField] private string FallDown = "FallDown";

    public GameObject Player;
    public GameObject everything428;

    public GameObject thatdoor;
    public AudioSource brrrrrr;
    public GameObject fight1trigger;
    public GameObject thatdoor2;

    public GameObject pingscript;
    public AudioSource fastboop;
    public AudioSource dingping;

    public GameObject factory428Enemy;
    public GameObject factory428Cutscene;
    public GameObject factory428music;

    public GameObject thatotherdoor;

    public GameObject beanstwoodobj;
    public BridgeManager bridgescript;
    public GameObject redlightaaa;
    public GameObject greenlightaaa;
    public GameObject beanstwoodarea;

    public SebinkaBoss SebinkaBossScript;
    public GameObject newpipe;

    public LilJerrs LilJerrsScript;
    public GameObject JerrStatue;
    public GameObject JerrLight;

    public SebinkaSigns SebinkaSignsScript;

    /// <summary>
    /// Chooses which branch of Die runs. The match is exact and case-sensitive, so a value matching
    /// no branch makes Die do nothing.
    /// </summary>
    [SerializeField] private string ObjectType;
    private void Start()
    {
        // Looked up once by object name; only the InfBean branch uses this reference.
        killCounterScript = GameObject.Find("KCO").GetComponent<KillCounter>();
    }

    public void TakeDamage(float amount)
    {
        // The amount isn't clamped, so a negative amount raises health.
        health -= amount;

        if (health <= 0f)
        {
            Die();
        }
    }

    /// <summary>
    /// Only the CardBoardBean branch starts this. Hits during the three-second wait are ignored.
    /// </summary>
    IEnumerator RearmEnum()
    {
        yield return new WaitForSeconds(3f);
        IsDead = false;
    }
    /// <summary>
    /// Only the second branch uses else if; the rest are separate ifs. Each one compares the same
    /// field to a different string, so at most one branch runs per call.
    /// </summary>
    void Die()
    {
        if (ObjectType == "Bean")
        {
            if (!IsDead)
            {
                BeanPop.Play();
                Destroy(gameObject);
                // Destroy takes effect at the end of the frame, so this line still runs after the
                // call above.
                IsDead = true;
            }
        }
        else if (ObjectType == "Door")
        {
            if (!IsDead)
            {
                Destroy(gameObject);
                DoorBreak.Play();
                IsDead = true;
            }
        }
        if (ObjectType == "Bean2")
        {
            if (!IsDead)
            {
                AdvBeanPop.Play();
                // Destroys the parent, so this object is a child part of a larger one and is
                // removed along with it.
                Destroy(transform.parent.gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "Eye")
        {
            if (!IsDead)
            {
                AdvBeanExplode.Play();
                Destroy(transform.parent.gameObject);
                //Steamworks
                Achievement achievement = new Achievement("ACH_EYEFORANEYE");
                // The achievement is named by its API name, and Trigger unlocks it for the current
                // user.
                achievement.Trigger();
                IsDead = true;
            }
        }
        if (ObjectType == "Explosive")
        {
            if (!IsDead)
            {
                Explode.Play();
                // A random clip plays on source alongside the fixed Explode sound.
                source.clip = sounds[Random.Range(0, sounds.Length)];
                source.Play();
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "Button")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "MetroDoor")
        {
            if (!IsDead)
            {
                Destroy(gameObject);
                DoorBreak.Play();
                // Breaking this door releases three objects that were inactive until now.
                mbean1.SetActive(true);
                mbean2.SetActive(true);
                mbean3.SetActive(true);
                IsDead = true;
            }
        }
        if (ObjectType == "AnimDoor")
        {
            if (!IsDead)
            {
                Destroy(gameObject);
                DoorBreak.Play();
                IsDead = true;

                // Plays the cutscene state from its start on layer 0, then hides the Player and
                // shows the everything428 group.
                Cutscene.Play(Cutscenething, 0, 0f);
                Player.SetActive(false);
                everything428.SetActive(true);

            }
        }
        if (ObjectType == "ButtonFight1")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                brrrrrr.Play();
                // Hides the first door and shows the second door and the fight trigger, so the
                // route changes as the fight starts.
                thatdoor.SetActive(false);
                Destroy(gameObject);
                IsDead = true;

                thatdoor2.SetActive(true);
                fight1trigger.SetActive(true);
            }
        }
        if (ObjectType == "Plank")
        {
            if (!IsDead)
            {
                plankbreak.Play();
                Destroy(gameObject);
                fallplanks.SetActive(true);
                IsDead = true;
            }
        }
        if (ObjectType == "SpawnPlank")
        {
            if (!IsDead)
            {
                plankbreak.Play();
                Destroy(gameObject);
                fallplanks.SetActive(true);
                mbean1.SetActive(true);
                IsDead = true;
            }
        }
        if (ObjectType == "ButtonDarkDoor")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                Destroy(gameObject);

                // Starts the door's opening state from the beginning on layer 0.
                DarkDoor.Play(DarkDoorOpen, 0, 0f); 

                fastboop.Play();
                IsDead = true;
            }
        }
        if (ObjectType == "LOCKDOWNButton")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                pingscript.SetActive(true);
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "InfBean")
        {
            if (!IsDead)
            {
                BeanPop.Play();
                Destroy(gameObject);
                IsDead = true;
                // The only branch that reports to KillCounter.
                killCounterScript.AddKill();
            }
        }
        if (ObjectType == "BeanDoor")
        {
            if (!IsDead)
            {
                Destroy(gameObject);
                DoorBreak.Play();
                mbean1.SetActive(true);
                IsDead = true;
            }
        }
        if (ObjectType == "BulletProof")
        {
            if (!IsDead)
            {
                ricochet.Play();
                Achievement achievement = new Achievement("ACH_CANTTOUCHTHIS");
                achievement.Trigger();
                // Never sets IsDead and doesn't destroy the object, so every lethal hit ricochets
                // and calls Trigger again.
                IsDead = false;
            }
        }
        if (ObjectType == "Jerry")
        {
            if (!IsDead)
            {
                ricochet.Play();
                // As with BulletProof, the object stays and reacts to every later hit.
                IsDead = false;
                Achievement achievement = new Achievement("ACH_BEEPBEEP");
                achievement.Trigger();
            }
        }
        // Not destroyed; IsDead is cleared by RearmEnum, so this target can be knocked down again
        // after three seconds.
        if (ObjectType == "CardBoardBean")
        {
            if (!IsDead)
            {
                CardBean.Play(FallDown, 0, 0f);
                dingping.Play();
                StartCoroutine(RearmEnum());
                // Counted once per knockdown, since IsDead blocks hits until RearmEnum clears it.
                CardbeanCounterScript.AddKill();
                IsDead = true;
            }
        }
        if (ObjectType == "DupeBean")
        {
            if (!IsDead)
            {
                BeanPop.Play();
                DupePop.Play();
                // The copies are spawned before this object is destroyed.
                Instantiate(smallerbeans, transform.position, transform.rotation);
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "SmallBean")
        {
            if (!IsDead)
            {
                SmallPop.Play();
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "MusicButton")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                buttonobj.SetActive(false);
                StartCoroutine(MusicFadeEnum());
                IsDead = true;
            }
        }
        if (ObjectType == "MusicButton2")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                buttonobj.SetActive(false);
                // Unlike MusicButton, this stops music1 before starting the music2 fade.
                music1.Stop();
                StartCoroutine(MusicFadeEnum());
                IsDead = true;
            }
        }
        if (ObjectType == "MusicBean")
        {
            if (!IsDead)
            {
                BeanPop.Play();
                // The bean is hidden and made unhittable rather than destroyed, so the
                // MusicFadeEnum coroutine running on this object keeps going.
                beanobj.GetComponent<CapsuleCollider>().enabled = false;
                beanmesh.enabled = false;
                StartCoroutine(MusicFadeEnum());
                IsDead = true;
            }
        }
        if (ObjectType == "428Factory")
        {
            if (!IsDead)
            {
                // Neither destroyed nor given a sound: it turns the music and enemy off and the
                // cutscene object on.
                factory428music.SetActive(false);
                factory428Cutscene.SetActive(true);
                factory428Enemy.SetActive(false);
                IsDead = true;
            }
        }
        if (ObjectType == "MallButton")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                thatotherdoor.SetActive(false);
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "BeanstwoodButton")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                beanstwoodarea.SetActive(true);
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "BridgeButton")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                mbean1.SetActive(true);
                // Reports to the bridge script and switches the red light off and the green light
                // on.
                bridgescript.AddItBaby();
                redlightaaa.SetActive(false);
                greenlightaaa.SetActive(true);
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "BeanButton")
        {
            if (!IsDead)
            {
                ButtonBoop.Play();
                mbean1.SetActive(true);
                Destroy(gameObject);
                IsDead = true;
            }
        }
        if (ObjectType == "BossPipe")
        {
            if (!IsDead)
            {
                newpipe.SetActive(true);
                SebinkaBossScript.BreakPipe();
                // Switches mbean1 off rather than on, and leaves this object in place.
                mbean1.SetActive(false);
                IsDead = true;
            }
        }
        if (ObjectType == "LilJerr")
        {
            if (!IsDead)
            {
                // The count is increased before the statue is removed.
                LilJerrsScript.IncreaseJerrsShot();
                // JerrStatue is destroyed but this object lives on so FlashEnum can switch the
                // light back off.
                IsDead = true;
                StartCoroutine(FlashEnum());
                Destroy(JerrStatue);
            }
        }
        if (ObjectType == "SebSign")
        {
            if (!IsDead)
            {
                // This object is passed in before Destroy, which waits until frame end, so the
                // reference stays valid during the call.
                SebinkaSignsScript.IncreaseSignsShot(gameObject);
                plankbreak.Play();
                Destroy(gameObject);
                fallplanks.SetActive(true);
                IsDead = true;
            }
        }
        if (ObjectType == "SynthDoor")
        {
            if (!IsDead)
            {
                // Swaps the music from music1 to music2 as the door breaks.
                music1.Stop();
                music2.Play();
                mbean1.SetActive(true);
                Destroy(gameObject);
                DoorBreak.Play();
                IsDead = true;
            }
        }
    }

    /// <summary>
    /// Raises music2 volume by 0.1 every 0.01 s up to full, holds full volume for 1 s, then lowers
    /// it every 0.15 s down to 0. The value 0.9 is set twice, so it lasts 0.3 s. Every wait lasts
    /// at least one frame, so the rise takes longer than 0.1 s at low frame rates. It only sets
    /// volume and never starts or stops music2.
    /// </summary>
    IEnumerator MusicFadeEnum()
    {
        music2.volume = 0.1f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.2f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.3f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.4f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.5f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.6f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.7f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.8f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 0.9f;
        yield return new WaitForSeconds(0.01f);

        music2.volume = 1f;
        yield return new WaitForSeconds(1f);

        music2.volume = 0.9f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.9f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.8f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.7f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.6f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.5f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.4f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.3f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.2f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0.1f;
        yield return new WaitForSeconds(0.15f);

        music2.volume = 0f;
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Shows JerrLight for 0.05 s. It runs on this object, which the LilJerr branch leaves in
    /// place.
    /// </summary>
    IEnumerator FlashEnum()
    {
        JerrLight.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        JerrLight.SetActive(false);
    }

}
