/*
 * Drives the collectible scripts through the test engine: statues counted across scene loads,
 * signs, gems, key cards, doors, interactables and notes. Each fact builds objects with Make,
 * fills their references with Wire and sets private fields with Set. It then triggers the scripts
 * by calling their methods or by delivering trigger entries. The player loop is advanced so that
 * deferred work, such as destruction and timed delays, finishes before each assertion. Saved
 * progress is read back from PlayerPrefs, which the base class points at a fresh file for each
 * test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

public class CollectibleTests : EngineTest
{
    /// <summary>
    /// Tagged "Player" by Player(), so scripts that react to the player can be handed it through
    /// Enter.
    /// </summary>
    private readonly GameObject player;

    public CollectibleTests()
    {
        player = Player();
        // The kill counter and Steam integration exist before any fact runs, and the kill
        // counter's references are filled by Wire.
        Wire(Make<KillCounter>("KCO"));
        Make<SteamIntegration>();
    }

    [Fact]
    public void NineStatuesShotAcrossTheLevelsUnlockGoldGunsAndStayGone()
    {
        // Reassigned by every scene builder, so after a load it points at the last counter that
        // level made; on level 8 that is the second one.
        LilJerrs jerrs = null;
        // Shared list that each builder clears, so after a load it holds only the statues of the
        // loaded level.
        var statues = new List<Target>();
        for (int level = 1; level <= 8; level++)
        {
            // The eighth level holds two statues, each with its own counter.
            int count = level == 8 ? 2 : 1;
            // Builders run on every load, so reloading Level4 later builds a fresh counter and
            // statue; count is declared inside the loop, so each lambda keeps its own value.
            SceneManager.AddScene("Level" + level, () =>
            {
                Make<SteamIntegration>();
                Wire(Make<KillCounter>("KCO"));
                statues.Clear();
                for (int i = 0; i < count; i++)
                {
                    jerrs = Wire(Make<LilJerrs>("LilJerr" + i));
                    Target statue = Wire(Make<Target>("Statue"));
                    statue.LilJerrsScript = jerrs;
                    statue.health = 10f;
                    // Marks the target as a LilJerr statue, so its death reports to the counter
                    // held in LilJerrsScript.
                    Set(statue, "ObjectType", "LilJerr");
                    statues.Add(statue);
                }
            });
        }
        for (int level = 1; level <= 8; level++)
        {
            SceneManager.LoadScene("Level" + level);
            PlayerLoop.Run(0.1f);
            // Before shooting, the count equals the statues of earlier levels, one each for levels
            // 1 to 7, so level 8 starts at 7.
            Assert.Equal(level - 1, jerrs.GetJerrsShotCount());
            foreach (Target statue in statues)
            {
                // Two hits of 10 against 10 health; the second hit must not count the statue
                // again, which the total of 9 below checks.
                statue.TakeDamage(10f);
                statue.TakeDamage(10f);
            }
            PlayerLoop.Frame();
            Assert.All(statues, statue => Assert.False(statue.JerrStatue));
        }
        // Seven single statues plus the two on level 8 give 9, and reaching 9 saves the gold guns
        // unlock and the achievement.
        Assert.Equal(9, PlayerPrefs.GetInt("JerrsShot"));
        Assert.Equal(1, PlayerPrefs.GetInt("GoldGunsUnlocked"));
        Assert.True(Unlocked("ACH_ACUTE"));

        // Reloading a level after all statues are shot must rebuild it with the collectible hidden
        // and the counter text already reading the saved total.
        SceneManager.LoadScene("Level4");
        PlayerLoop.Run(0.1f);
        Assert.False(jerrs.collectibleObject.activeSelf);
        Assert.Equal("9 / 9", Get<TMPro.TextMeshProUGUI>(jerrs, "Text").text);
    }

    [Fact]
    public void SixSignsUnlockInvincibilityAndGemsCardsAndKeyCardsCount()
    {
        SebinkaSigns signs = Wire(Make<SebinkaSigns>());
        // Six sign objects; each gets a Target that reports to signs when hit.
        signs.signObjects = Enumerable.Range(0, 6).Select(i => new GameObject("Sign" + i)).ToList();
        var targets = signs.signObjects.Select(s =>
        {
            Target t = Wire(s.AddComponent<Target>());
            t.SebinkaSignsScript = signs;
            t.health = 1f;
            Set(t, "ObjectType", "SebSign");
            return t;
        }).ToList();
        CollectableCounter counter = Make<CollectableCounter>();
        CollectableGem gem = Make<CollectableGem>();
        gem.OnCollect = new UnityEvent();
        PlayerLoop.Frame();

        // Hitting sign 5 first shows that state is saved per sign, under a key built from the
        // sign's name and the loaded level.
        targets[5].TakeDamage(1f);
        Assert.Equal(1, PlayerPrefs.GetInt("CollectibleState_Sign5_" + Application.loadedLevelName));
        Assert.Equal(0, PlayerPrefs.GetInt("CollectibleState_Sign0_" + Application.loadedLevelName));
        // Five signs down leaves invincibility locked; the sixth, targets[4], unlocks it and the
        // achievement after a frame.
        foreach (Target t in targets.Take(4)) t.TakeDamage(1f);
        PlayerLoop.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("InvincibilityUnlocked"));
        targets[4].TakeDamage(1f);
        PlayerLoop.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("InvincibilityUnlocked"));
        Assert.True(Unlocked("ACH_LIBERATOR"));

        bool collected = false;
        gem.OnCollect.AddListener(() => collected = true);
        // Collecting fires OnCollect, raises the counter to 1 and destroys the gem by the next
        // frame; a destroyed Unity object compares as false.
        gem.Collect();
        PlayerLoop.Frame();
        Assert.True(collected);
        Assert.Equal(1, counter.count);
        Assert.False(gem);

        // Each card is entered twice, yet the speech shows only after the third card, so a
        // repeated entry must not count the same card again.
        PickupCardSpeech speech = Wire(Make<PickupCardSpeech>());
        speech.speech.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            PickupCard card = Make<PickupCard>();
            card.script = speech;
            Enter(card, player);
            Enter(card, player);
            PlayerLoop.Frame();
            Assert.Equal(i == 2, speech.speech.activeSelf);
        }
        Assert.True(Unlocked("ACH_PRIMARYKEYCOLORS"));
    }

    [Fact]
    public void ThreeGrabbedKeyCardsLightUpAndOpenTheDoor()
    {
        KeyCardsManager manager = Wire(Make<KeyCardsManager>());
        manager.realdoor.SetActive(false);
        var grabs = new MonoBehaviour[] { Wire(Make<GrabCard>()), Wire(Make<GrabCard1>()), Wire(Make<GrabCard2>()) };
        // Each grab script reaches the manager through its private Manager field.
        foreach (MonoBehaviour g in grabs) Set(g, "Manager", manager.gameObject);
        // Within 3.5 s, two cards turn on the first two green lights and turn off the first red
        // light, but the real door stays hidden.
        Enter(grabs[0], player);
        Enter(grabs[1], player);
        PlayerLoop.Run(3.5f);
        Assert.True(manager.greenlight1.activeSelf && !manager.redLight1.activeSelf && manager.greenlight2.activeSelf);
        Assert.False(manager.realdoor.activeSelf);
        Enter(grabs[2], player);
        // The door must still be hidden 3.3 s after the third card and shown by 3.5 s, which
        // brackets its delay.
        PlayerLoop.Run(3.3f);
        Assert.False(manager.realdoor.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(manager.realdoor.activeSelf && !manager.fakedoor.activeSelf && manager.doornoise.isPlaying);

        // A lone KeyCard shows its card on entry, hides it by 4.1 s and plays its second sound.
        KeyCard key = Wire(Make<KeyCard>());
        Enter(key, player);
        Assert.True(key.CardObj.activeSelf);
        PlayerLoop.Run(4.1f);
        Assert.False(key.CardObj.activeSelf);
        Assert.True(key.Sound2.isPlaying);
    }

    [Fact]
    public void DoorSwingsOpenOnceAndInteractablesRaiseTheirEvent()
    {
        Door door = Make<Door>();
        // Only the first Interact returns true; by 1.2 s the door has turned to 255 degrees on y
        // and destroyed itself.
        Assert.True(door.Interact());
        Assert.False(door.Interact());
        PlayerLoop.Run(1.2f);
        Assert.Equal(255f, door.transform.localEulerAngles.y, 1);
        Assert.False(door);

        Interactable button = Make<Interactable>();
        button.OnInteract = new UnityEvent();
        int raised = 0;
        button.OnInteract.AddListener(() => raised++);
        // Unlike the door, an Interactable accepts every call and raises OnInteract each time.
        Assert.True(button.Interact() && button.Interact());
        Assert.Equal(2, raised);

        Collectable item = Make<Collectable>();
        item.OnCollect = new UnityEvent();
        // With DestroySelf as the listener, collecting removes the item by the next frame.
        item.OnCollect.AddListener(item.DestroySelf);
        item.Collect();
        PlayerLoop.Frame();
        Assert.False(item);
    }

    [Fact]
    public void ELookingAtANoteOpensItAndFreezesTimeAndEClosesIt()
    {
        var cam = Make<Camera>("Camera");
        // Tagged MainCamera, the tag that Camera.main looks up; the camera starts facing +z.
        cam.tag = "MainCamera";
        Notes note = Wire(Make<Notes>());
        note.gameObject.AddComponent<BoxCollider>();
        // The note sits 3 units ahead on +z and the spook note sits on +x, so which one E opens
        // depends on where the camera looks.
        note.transform.position = new Vector3(0f, 0f, 3f);
        note.Note.SetActive(false);
        SpookNote spook = Wire(Make<SpookNote>());
        spook.gameObject.AddComponent<BoxCollider>();
        spook.transform.position = new Vector3(5f, 0f, 0f);
        spook.Note.SetActive(false);
        spook.bean.SetActive(false);
        PlayerLoop.Frame();

        // E opens only the note in view and sets time scale to 0; a second E closes it and
        // restores 1.
        Input.Press(KeyCode.E);
        PlayerLoop.Frame();
        Assert.True(note.isopen && note.Note.activeSelf);
        Assert.False(spook.isopen);
        Assert.Equal(0f, Time.timeScale);
        Input.Press(KeyCode.E);
        PlayerLoop.Frame();
        Assert.False(note.isopen || note.Note.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // Turning to +x puts the spook note in view, and opening it also shows bean.
        cam.transform.rotation = Quaternion.LookRotation(Vector3.right);
        Input.Press(KeyCode.E);
        PlayerLoop.Frame();
        Assert.True(spook.isopen && spook.bean.activeSelf);
        Assert.False(note.isopen);
        // Looking up, at neither note, two E presses must leave both notes closed.
        cam.transform.rotation = Quaternion.LookRotation(Vector3.up);
        Input.Press(KeyCode.E);
        PlayerLoop.Frame();
        Input.Press(KeyCode.E);
        PlayerLoop.Frame();
        Assert.False(spook.isopen || note.isopen);
    }
}
