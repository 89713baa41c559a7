/*
 * Chooses one of nine characters. Each spawn method moves one of the objectA to objectI transforms
 * onto SpawnPos, parents the chosen character under SpawnParent and the other eight under storage,
 * then sets the matching selected flag and clears the rest. The methods share no other state and
 * can be called in any order. Each call fully overwrites the hierarchy and flags left by the
 * previous one, so the last call decides which character is chosen.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpawnMenuMenu : MonoBehaviour
{
    /// <summary>
    /// After any spawn call, exactly one of the nine characters below is a child of this object.
    /// </summary>
    public GameObject SpawnParent;
    /// <summary>
    /// Holding parent for the eight characters that were not chosen in the latest call.
    /// </summary>
    public GameObject storage;

    /// <summary>
    /// The nine characters that get reparented. Each spawn method chooses one of them, and
    /// FardWinkaSpawn is the one that chooses O4272.
    /// </summary>
    public GameObject Bean;
    public GameObject AdvBean;
    public GameObject DupeBean;
    public GameObject Owinka428;
    public GameObject O4272;
    public GameObject Jerry2;
    public GameObject RoboBean;
    public GameObject GunBean;
    public GameObject Sebinka;

    /// <summary>
    /// One flag per character. Each spawn method leaves only its own flag true and sets the other
    /// eight false.
    /// </summary>
    public bool BeanSelected;
    public bool AdvBeanSelected;
    public bool DupeSelected;
    public bool O428Selected;
    public bool O4272Selected;
    public bool Jerr2Selected;
    public bool RBeanSelected;
    public bool GunBeanSelected;
    public bool SebinkaSelected;

    /// <summary>
    /// The positions that get moved. Each spawn method moves exactly one of these, in order A to I.
    /// The position change applies to these transforms, while the character objects are only
    /// reparented.
    /// </summary>
    public Transform objectA;
    public Transform objectB;
    public Transform objectC;
    public Transform objectD;
    public Transform objectE;
    public Transform objectF;
    public Transform objectG;
    public Transform objectH;
    public Transform objectI;

    /// <summary>
    /// Only its world position is copied. The rotation of the moved transform is left as it was.
    /// </summary>
    public Transform SpawnPos;


    /// <summary>
    /// Setting transform.parent keeps each object's world position. Because of that, the
    /// reparenting below neither undoes the move to SpawnPos nor shifts any stored character.
    /// </summary>
    public void BeanSpawn()
    {
        objectA.position = SpawnPos.position;

        // The chosen character goes under SpawnParent whether it was there already or in storage.
        Bean.transform.parent = SpawnParent.transform;

        // All eight others go to storage whichever one was chosen before, so the method needs no
        // record of the previous choice.
        AdvBean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;

        // Every flag is written, not just the two that changed, so the result does not depend on
        // earlier calls.
        BeanSelected = true;
        AdvBeanSelected = false;
        DupeSelected = false;
        O428Selected = false;
        O4272Selected = false;
        Jerr2Selected = false;
        RBeanSelected = false;
        GunBeanSelected = false;
        SebinkaSelected = false;

    }
    /// <summary>
    /// Same steps as BeanSpawn, using objectB, AdvBean and AdvBeanSelected.
    /// </summary>
    public void AdvBeanSpawn()
    {
        objectB.position = SpawnPos.position;

        AdvBean.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;
        
        AdvBeanSelected = true;
        BeanSelected = false;
        DupeSelected = false;
        O428Selected = false;
        O4272Selected = false;
        Jerr2Selected = false;
        RBeanSelected = false;
        GunBeanSelected = false;
        SebinkaSelected = false;
    }
    /// <summary>
    /// Same steps using objectC, DupeBean and DupeSelected.
    /// </summary>
    public void DupeBeanSpawn()
    {
        objectC.position = SpawnPos.position;



        DupeBean.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        AdvBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;

        DupeSelected = true;
        AdvBeanSelected = false;
        BeanSelected = false;
        O428Selected = false;
        O4272Selected = false;
        Jerr2Selected = false;
        RBeanSelected = false;
        GunBeanSelected = false;
        SebinkaSelected = false;
    }
    /// <summary>
    /// Same steps using objectD, Owinka428 and O428Selected. The storage lines are in a different
    /// order, but all eight others still go to storage.
    /// </summary>
    public void Owinka428Spawn()
    {
        objectD.position = SpawnPos.position;

        Owinka428.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        AdvBean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;

        DupeSelected = false;
        AdvBeanSelected = false;
        BeanSelected = false;
        O428Selected = true;
        O4272Selected = false;
        Jerr2Selected = false;
        RBeanSelected = false;
        GunBeanSelected = false;
        SebinkaSelected = false;
    }
    /// <summary>
    /// Moves objectE, chooses O4272 and sets O4272Selected. The eight others go to storage as in
    /// every other spawn method.
    /// </summary>
    public void FardWinkaSpawn()
    {
        objectE.position = SpawnPos.position;

        O4272.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        AdvBean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;

        DupeSelected = false;
        AdvBeanSelected = false;
        BeanSelected = false;
        O428Selected = false;
        O4272Selected = true;
        Jerr2Selected = false;
        RBeanSelected = false;
        GunBeanSelected = false;
        SebinkaSelected = false;
    }
    /// <summary>
    /// Same steps using objectF, Jerry2 and Jerr2Selected.
    /// </summary>
    public void Jerry2Spawn()
    {
        objectF.position = SpawnPos.position;

        Jerry2.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        AdvBean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;

        DupeSelected = false;
        AdvBeanSelected = false;
        BeanSelected = false;
        O428Selected = false;
        O4272Selected = false;
        Jerr2Selected = true;
        RBeanSelected = false;
        GunBeanSelected = false;
        SebinkaSelected = false;
    }
    /// <summary>
    /// Same steps using objectG, RoboBean and RBeanSelected.
    /// </summary>
    public void RBeanSpawn()
    {
        objectG.position = SpawnPos.position;

        RoboBean.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        AdvBean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;

        DupeSelected = false;
        AdvBeanSelected = false;
        BeanSelected = false;
        O428Selected = false;
        O4272Selected = false;
        Jerr2Selected = false;
        RBeanSelected = true;
        GunBeanSelected = false;
        SebinkaSelected = false;
    }
    /// <summary>
    /// Same steps using objectH, GunBean and GunBeanSelected. Listing RoboBean before Jerry2 does
    /// not change the outcome.
    /// </summary>
    public void GunBeanSpawn()
    {
        objectH.position = SpawnPos.position;

        GunBean.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        AdvBean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        Sebinka.transform.parent = storage.transform;

        DupeSelected = false;
        AdvBeanSelected = false;
        BeanSelected = false;
        O428Selected = false;
        O4272Selected = false;
        Jerr2Selected = false;
        RBeanSelected = false;
        GunBeanSelected = true;
        SebinkaSelected = false;
    }
    /// <summary>
    /// Same steps using objectI, Sebinka and SebinkaSelected.
    /// </summary>
    public void SebinkaSpawn()
    {
        objectI.position = SpawnPos.position;

        Sebinka.transform.parent = SpawnParent.transform;

        Bean.transform.parent = storage.transform;
        AdvBean.transform.parent = storage.transform;
        DupeBean.transform.parent = storage.transform;
        Owinka428.transform.parent = storage.transform;
        O4272.transform.parent = storage.transform;
        RoboBean.transform.parent = storage.transform;
        Jerry2.transform.parent = storage.transform;
        GunBean.transform.parent = storage.transform;
        
        DupeSelected = false;
        AdvBeanSelected = false;
        BeanSelected = false;
        O428Selected = false;
        O4272Selected = false;
        Jerr2Selected = false;
        RBeanSelected = false;
        GunBeanSelected = false;

        // Its own flag is set last, after the others are cleared. The assignments are independent,
        // so the result matches the other methods.
        SebinkaSelected = true;
    }
}
