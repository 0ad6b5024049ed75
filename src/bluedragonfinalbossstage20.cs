/*
 * Loads the saved coin total and arrow strength, then runs a boss whose health is the static pool
 * bluedragonfinalbossstage20hb.bosshealth. That class resets the pool in its Start and draws it as
 * a fill bar, so damage dealt here shows on that bar. Trigger entries from "player" or "crymagic"
 * colliders subtract the arrow strength, and staying in a "firearea" subtracts a small amount per
 * physics step. The first time the pool reaches zero, 5 coins are added to the shared total.
 * Update separately toggles firstutorial.selected3 while a given number of monsters remain.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class bluedragonfinalbossstage20 : MonoBehaviour
{
    public static bool stopcoincount = true;
    bool aimpoint = true;
    public float arrowstrength;
    bool guicheck = true;
    bool moving = true;
    bool monstercheck = true;
    bool coincheck = true;
    public static bool warningcheck = true;
    public static bool finalbosscheck = true;
    /// <summary>
    /// Counts the frames, plus any coroutine ticks, in which the monster-count condition held.
    /// Nothing here resets it, so once it passes 100 the flag stays false.
    /// </summary>
    int x;

    void Start()
    {
        // Restores the coin total into the static stonemonstermoving.count, which other monster
        // scripts also write, replacing whatever value is in memory.
        if (File.Exists(Application.persistentDataPath + "/savegamedata10.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savegamedata10.dat", FileMode.Open);
            playerdata newgamedata = (playerdata)bf.Deserialize(file);
            file.Close();

            stonemonstermoving.count = newgamedata.coinscount;
        }

        // The boss gets the saved strength plus a bonus of 5, so a saved 2.5 hits for 7.5; with no
        // save file each hit does 5.
        if (File.Exists(Application.persistentDataPath + "/savearrowstrength.dat"))
        {
            BinaryFormatter bf1 = new BinaryFormatter();
            FileStream file1 = File.Open(Application.persistentDataPath + "/savearrowstrength.dat", FileMode.Open);
            playerdata newgamedata1 = (playerdata)bf1.Deserialize(file1);
            file1.Close();

            arrowstrength = newgamedata1.arrowstrength;

            arrowstrength = arrowstrength + 5f;
        }
        else
        {
            arrowstrength = 5f;
        }
        // The label starts from chaptergui.count2 and only switches to stonemonstermoving.count
        // when the boss dies.
        coinscount.text = chaptergui.count2.ToString();
        animator1 = GetComponent<Animator>();
        mainfbhb.gameObject.SetActive(false);
        fbmh = fbmhb.rectTransform.localScale.x;
        firearea.transform.gameObject.SetActive(false);
        childfirearea.transform.gameObject.SetActive(false);
        anim = GetComponent<Animation>();
        anim2 = GetComponent<Animation>();
        castletext.text = castlehealth3.castle1health.ToString("0");
    }

    void Update()
    {
        // && binds tighter than ||, so each scene pairs with its own child count: 1 remaining
        // child in stage20, 2 in Day1 or Day2.
        if (monsters.transform.childCount == 1 && SceneManager.GetSceneByName("stage20").isLoaded ||
            monsters.transform.childCount == 2 && SceneManager.GetSceneByName("Day1").isLoaded ||
            monsters.transform.childCount == 2 && SceneManager.GetSceneByName("Day2").isLoaded)
        {
            x++;

            // selected3 is true for the first 100 frames that meet the condition and false from
            // the 101st on.
            if (x<=100)
            {
                firstutorial.selected3 = true;
            }
            else
            {
                firstutorial.selected3 = false;
            }
        }
    }
   
    IEnumerator Enabledragon()
    {
        // After 70 seconds x is advanced once and run through the same 100 threshold as Update.
        yield return new WaitForSeconds(70f);

        x++;

        if (x <= 100)
        {
            firstutorial.selected3 = true;
        }
        else
        {
            firstutorial.selected3 = false;
        }

    }

    public static bool movetotarget = true;
    IEnumerator changeanim3()
    {
        yield return new WaitForSeconds(20f);

        if (animpass2)
        {
            // This is a single step after the wait, sized by that one frame's deltaTime, not
            // continuous motion.
            transform.Translate(Vector3.right * 50000 * Time.deltaTime);
        }
    }

    IEnumerator changeanim4()
    {
        yield return new WaitForSeconds(10f);

        animpass2 = false;


        // MoveTowards does not overshoot the target, so this one step lands at most on
        // target.position.
        Vector3 newpos1 = Vector3.MoveTowards(transform.position, target.position, 100000 * Time.deltaTime);
        transform.GetComponent<Rigidbody>().MovePosition(newpos1);

    }

    public static bool animationpass = true;
    public static bool animpass2 = true;
    public static bool animpass3 = true;
    public static bool checkscale = true;
    IEnumerator endpos()
    {
        yield return new WaitForSeconds(90f);
        moving = false;
    }
    public static bool activateobj = true;
    private void OnTriggerEnter(Collider other)
    {
        // The sound plays on every trigger entry, whatever the tag.
        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);

        if (other.gameObject.tag == "player" || other.gameObject.tag == "crymagic")
        {
            // The pool is shared, so with 5000 health and a strength of 7.5 it takes 667 hits to
            // reach zero.
            bluedragonfinalbossstage20hb.bosshealth -= arrowstrength;

            mainfbhb.gameObject.SetActive(true);

        }

        // This check runs after every entry. Destroy waits 1 second, so more triggers can arrive
        // before removal; coincheck keeps the reward to one payout per instance.
        if (bluedragonfinalbossstage20hb.bosshealth <= 0)
        {
            bluedragonfinalbossstage20hb.bosshealth = 0;


            Destroy(gameObject, 1f);
            if (coincheck)
                stonemonstermoving.count += 5;
            coincheck = false;
            coinscount.text = stonemonstermoving.count.ToString();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any exit hides the bar, even if another collider is still inside.
        mainfbhb.gameObject.SetActive(false);
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "firearea")
        {

            // OnTriggerStay runs per physics step for each overlapping collider. At the default
            // 0.02-second step that is 0.5 health per second per fire area.
            bluedragonfinalbossstage20hb.bosshealth -= 0.01f;
            mainfbhb.gameObject.SetActive(true);
        }

        // A death on this path awards no coins and does not refresh the label.
        if (bluedragonfinalbossstage20hb.bosshealth <= 0)
        {
            bluedragonfinalbossstage20hb.bosshealth = 0;

            Destroy(gameObject, 1f);

        }

    }

    IEnumerator destroyobj()
    {
        yield return new WaitForSeconds(3f);
    }

    void takedamage(float damage)
    {
        hitpoint -= damage;
        if (hitpoint <= 0)
        {
            hitpoint = 0;
            anim.Play("death1");
            Destroy(gameObject, 3f);
        }

        // The bar width is the health fraction; the label shows that fraction times 30, so half
        // health reads "15".
        float calc_health = hitpoint / maxhitpoint;

        currenthealthbar.rectTransform.localScale = new Vector3(calc_health, 1, 1);
        text.text = (calc_health * 30).ToString("0");
    }


    void healdamage(float heal)
    {
        hitpoint += heal;
        // Healing is clamped at the maximum. The label here scales the fraction by 1000, so half
        // health reads "500".
        if (hitpoint > maxhitpoint)
        {
            hitpoint = maxhitpoint;
        }

        float calc_health = hitpoint / maxhitpoint;

        currenthealthbar.rectTransform.localScale = new Vector3(calc_health, 1, 1);
        text.text = (calc_health * 1000).ToString("0");
    }

    public Transform mainfbhb;
    public Image fbmhb;
    public float fbmh;
    Animator animator1;

    public Transform monstertarget2;
    public Transform allmonsters;

    public Transform firearea;
    public Transform childfirearea;

    public Transform coins;
    public static int count;
    public Text coinscount;


    public GUIStyle guis11;
    public GUIStyle guis22;



    public Transform castle1;

    public Transform maincastlehealthbar;
    public Image castlehealthbar;

    public TextMesh castletext;

    public float castle1health;
    public float maxcastle1health;

    float hitpoint;
    float maxhitpoint;
    public Image currenthealthbar;
    public Text text;

    public Transform monsters;
    public Text monsterkillcount;
    public static int monstercount;

    public Image monsterhealth;

    Animation anim;
    Animation anim2;
    Vector3 startoffset;

    public Transform maincamera;

    public Transform target;


    public Slider slider;
    public Transform slidertarget;

    public Transform arrow1;
    public Transform arrow2;


    public static bool guiend = true;
}
