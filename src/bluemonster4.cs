/*
 * Runs a walking monster that moves toward a target at a speed picked from the loaded scene. It
 * loses health when hit by tagged colliders, is knocked back on each hit, and adds 3 coins to the
 * shared total once when it dies. Health is stonemon's bar: stonemh starts as the bar image's x
 * scale, and each change writes it back as that scale, so health and bar width are the same
 * number. Start loads the coin total and arrow strength. Update refreshes the shared static
 * monstercount from the child count of monsters, moves the slider handle, and advances the
 * monster. The static movetotarget, shared by every instance, gates movement.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class bluemonster4 : MonoBehaviour
{
    public static bool stopcoincount = true;
    bool aimpoint = true;
    public float arrowstrength;
    /// <summary>
    /// Static, so one value is shared by every instance of this class.
    /// </summary>
    public static int stonemonscount;

    public Transform mainsmhb;
    public Image smhb;
    public float stonemh;
    public float maxstonemh;
    bool animationpass = true;

    public Transform monstertarget2;
    public Transform allmonsters;

    public Transform firearea;
    public Transform childfirearea;

    public Transform coins;
    public static int count;
    public static int count2;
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

    bool guicheck = true;
    bool coincheck = true;


    // Start is called before the first frame update
    void Start()
    {

        // Loads the saved coin total into the static stonemonstermoving.count, replacing the value
        // currently in memory.
        if (File.Exists(Application.persistentDataPath + "/savegamedata10.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savegamedata10.dat", FileMode.Open);
            playerdata newgamedata = (playerdata)bf.Deserialize(file);
            file.Close();

            stonemonstermoving.count = newgamedata.coinscount;
        }

        // Unlike the boss, the saved strength is used with no bonus. With no file it is 0.6, so a
        // bar that starts at scale 1 dies on the second hit: 1 - 0.6 = 0.4, then 0.4 - 0.6 is
        // below 0.
        if (File.Exists(Application.persistentDataPath + "/savearrowstrength.dat"))
        {
            BinaryFormatter bf1 = new BinaryFormatter();
            FileStream file1 = File.Open(Application.persistentDataPath + "/savearrowstrength.dat", FileMode.Open);
            playerdata newgamedata1 = (playerdata)bf1.Deserialize(file1);
            file1.Close();

            arrowstrength = newgamedata1.arrowstrength;
         
        }
        else
        {
            arrowstrength = 0.6f;
        }

        // Every instance writes the same static from its own monsters reference, so the last
        // writer's count is the one other scripts read.
        monstercount = monsters.transform.childCount;
        coinscount.text = chaptergui.count2.ToString();

        mainsmhb.gameObject.SetActive(false);
        // Health comes from how the bar is scaled in the scene; a bar laid out at x scale 1 means
        // 1 health.
        stonemh = smhb.rectTransform.localScale.x;

        firearea.transform.gameObject.SetActive(false);
        childfirearea.transform.gameObject.SetActive(false);
        anim = GetComponent<Animation>();
        anim2 = GetComponent<Animation>();
        castletext.text = castlehealth3.castle1health.ToString("0");
    }

    // Update is called once per frame
    void Update()
    {
        monstercount = monsters.transform.childCount;

        // The slider is disabled every frame so it takes no input. Its handle is then moved
        // through its Rigidbody instead of by value.
        slider.enabled = false;


        // At 60 frames per second the handle moves about 216.7 units per frame. MoveTowards stops
        // exactly at slidertarget rather than overshooting.
        Vector3 newpos1 = Vector3.MoveTowards(slider.handleRect.transform.position, slidertarget.transform.position, 13000 * Time.deltaTime);
        slider.handleRect.gameObject.GetComponent<Rigidbody>().MovePosition(newpos1);

        
        // The first loaded scene in this order wins. Speeds rise from 50000 in stage11 to 135000
        // in stage20, Day1 and Day2. If movetotarget is false or none of these scenes is loaded,
        // the monster does not move.
        if (movetotarget && SceneManager.GetSceneByName("stage11").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 50000 * Time.deltaTime);
            // MovePosition moves the body through the physics system, so trigger callbacks still
            // fire along the way.
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if(movetotarget && SceneManager.GetSceneByName("stage12").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 65000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage13").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 80000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage14").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 90000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage15").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 120000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage16").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 130000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage17").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 132000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage18").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 133000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage19").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 134000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("stage20").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 135000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("Day1").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 135000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }
        else if (movetotarget && SceneManager.GetSceneByName("Day2").isLoaded)
        {
            Vector3 newpos = Vector3.MoveTowards(transform.position, target.position, 135000 * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(newpos);
        }

        // animationpass is cleared at death so this per-frame call stops overriding the death
        // animation.
        if (animationpass)
        {
            anim.Play("Walking 1");
        }

    }

    public static bool stonecheck = true;
    public static bool movetotarget = true;
    public static bool monstercheck = true;
    bool moving = true;
    /// <summary>
    /// After 90 seconds moving is set to false; Update does not read that field.
    /// </summary>
    IEnumerator endpos()
    {
        yield return new WaitForSeconds(90f);
        moving = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        // The sound plays on every trigger entry, whatever the tag.
        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);

        if (other.gameObject.CompareTag("player") || other.gameObject.CompareTag("crymagic"))
        {

            stonemh = stonemh - arrowstrength;

            // Only the x scale carries health; y and z are copied through so the bar keeps its
            // height.
            smhb.rectTransform.localScale = new Vector3(stonemh,smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);
            mainsmhb.gameObject.SetActive(true);

            // The knockback is scaled by timeScale rather than deltaTime. Each hit therefore
            // pushes 2000 units along the local back direction regardless of frame rate, and
            // nothing while timeScale is 0.
            transform.Translate(Vector3.back * 2000f * Time.timeScale);//backward

        }

        // This check runs after every entry, including non-damaging tags. The object survives 1
        // more second, so coincheck keeps the 3-coin reward to one payout.
        if (stonemh <= 0)
        {

            stonemh = 0;

            smhb.rectTransform.localScale = new Vector3(stonemh, smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);

            animationpass = false;
            anim.Play("Death");

            Destroy(gameObject, 1f);
            if (coincheck)
                stonemonstermoving.count += 3;
            coincheck = false;
            coinscount.text = stonemonstermoving.count.ToString();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any exit hides the bar, even if another collider is still overlapping.
        mainsmhb.gameObject.SetActive(false);
    }

   
    private void OnTriggerStay(Collider other)
    {
        // Runs per physics step for each overlapping fire collider. At the default 0.02-second
        // step that is 0.5 health and 3500 units of pushback per second.
        if (other.gameObject.CompareTag("firearea"))
        {

            stonemh = stonemh - 0.01f;

            smhb.rectTransform.localScale = new Vector3(stonemh, smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);
            mainsmhb.gameObject.SetActive(true);

            transform.Translate(Vector3.back * 70f * Time.timeScale);//backward

        }

        // Death by fire plays the same death animation but awards no coins and leaves the label
        // unchanged.
        if (stonemh <= 0)
        {
            stonemh = 0;

            smhb.rectTransform.localScale = new Vector3(stonemh, smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);
            animationpass = false;
            anim.Play("Death");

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

        // The bar width is the health fraction, and the label shows that fraction times 30.
        float calc_health = hitpoint / maxhitpoint;

        currenthealthbar.rectTransform.localScale = new Vector3(calc_health, 1, 1);
        text.text = (calc_health * 30).ToString("0");
    }


    void healdamage(float heal)
    {
        hitpoint += heal;
        // Healing is clamped at the maximum. The label then shows the fraction times 1000, so full
        // health reads "1000".
        if (hitpoint > maxhitpoint)
        {
            hitpoint = maxhitpoint;
        }

        float calc_health = hitpoint / maxhitpoint;

        currenthealthbar.rectTransform.localScale = new Vector3(calc_health, 1, 1);
        text.text = (calc_health * 1000).ToString("0");
    }


    
}
