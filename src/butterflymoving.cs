/*
 * Moves a health-bearing enemy back and forth along a chain of waypoints and lets hits shrink its
 * health bar until it is destroyed. Start restores the saved coin total and arrow strength from
 * binary files, then Update steps the body toward the current waypoint each frame. The trigger
 * callbacks take health: a tagged hit costs arrowstrength and knocks the body back, and standing
 * in a fire area drains it slowly. The first time health reaches zero, two coins are added to the
 * shared total and the counter text is refreshed.
 */
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;


public class butterflymoving : MonoBehaviour {

    [SerializeField]
    Transform[] waypoints;

    [SerializeField]
    float movespeed= 2f;

    /// <summary>
    /// Index into waypoints of the point the body is heading for; it starts at 0 and Update
    /// advances it.
    /// </summary>
    private int waypointindex;

    public float arrowstrength;

    public static int monstercount;

    bool aimpoint = true;

    bool animationpass = true;

    bool guicheck = true;

    public static bool  stopcoincount = true;

    public Transform mainbmhb;

    public Image bmhb;
    /// <summary>
    /// Current health, kept in the same units as the health bar's horizontal scale so it can be
    /// written straight back to the bar.
    /// </summary>
    public float  bmh;

    public static bool butcheck = true;

    bool moving = true;

    bool monstercheck = true;

    bool coincheck = true;

    public static bool movetotarget = true;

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



    void Start() {
        // Snaps to the first waypoint so the path starts from a known point whatever the scene
        // placement.
        transform.position = waypoints[waypointindex].transform.position;


        // Reads the coin total that castlehealthclicks writes into this file after a purchase;
        // with no file the shared count keeps its current value.
        if (File.Exists(Application.persistentDataPath + "/savegamedata10.dat")) {

            BinaryFormatter bf = new BinaryFormatter();

            FileStream file = File.Open(Application.persistentDataPath + "/savegamedata10.dat", FileMode.Open);

            playerdata data2 = (playerdata)bf.Deserialize(file);

            file.Close();

            stonemonstermoving.count = data2.coinscount;
        }


        // Arrow strength is the damage per hit; 2 is used when no upgrade has been saved.
        if (File.Exists(Application.persistentDataPath + "/savearrowstrength.dat"))
        {

            BinaryFormatter bf = new BinaryFormatter();

            FileStream file = File.Open(Application.persistentDataPath + "/savearrowstrength.dat", FileMode.Open);

            playerdata data2 = (playerdata)bf.Deserialize(file);

            file.Close();

            arrowstrength = data2.arrowstrength;
        }
        else
        {
            arrowstrength = 2;
        }

        coinscount.text = chaptergui.count2.ToString();

        animator1 = GetComponent<Animator>();

        mainbmhb.gameObject.SetActive(false);

        // The bar's starting width becomes full health: with a scale x of 10 and arrowstrength 2,
        // five hits empty it.
        bmh = bmhb.rectTransform.localScale.x;

        firearea.transform.gameObject.SetActive(false);

        childfirearea.transform.gameObject.SetActive(false);

        anim = GetComponent<Animation>();

        anim2 = GetComponent<Animation>();

        castletext.text = castlehealth3.castle1health.ToString("0");

    }

    void Update() {

        slider.enabled = false;
        // Drives the disabled slider's handle toward slidertarget at 13000 units per second
        // through its Rigidbody, so the handle follows the target rather than user input.
        Vector3 newPos = Vector3.MoveTowards(slider.handleRect.transform.position, slidertarget.transform.position, 13000 * Time.deltaTime);
        slider.handleRect.gameObject.GetComponent<Rigidbody>().MovePosition(newPos);

        Vector3 newPos2 = Vector3.MoveTowards(transform.position, waypoints[waypointindex].transform.position, movespeed * Time.deltaTime);
        GetComponent<Rigidbody>().MovePosition(newPos2);

        // Exact equality works here because MoveTowards returns the target position itself once it
        // is within one step.
        if (newPos2 == waypoints[waypointindex].transform.position)
        {
            waypointindex += 1;
        }
        // Past the end the index drops back by two: with 5 waypoints, reaching index 4 makes it 5,
        // then 3, so the body returns to waypoint 3 and then heads for 4 again.
        if (waypointindex == waypoints.Length)
        {
            waypointindex -= 2;
        }


    }

    IEnumerator endpos()
    {
        yield return new WaitForSeconds(90);
        moving = false;
    }

  

    void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.CompareTag("player") || other.gameObject.CompareTag("crymagic"))
        {
            GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
            // The hit also shows the bar and pushes the body 2000 units back along its local z
            // axis, scaled by timeScale so no push happens while the game is paused.
            bmh -= arrowstrength;

            bmhb.rectTransform.localScale = new Vector3(bmh, bmhb.rectTransform.localScale.y, bmhb.rectTransform.localScale.z);

            mainbmhb.gameObject.SetActive(true);

            transform.Translate(Vector3.back * 2000 * Time.timeScale);

        }

        // Runs on every trigger entry, not just on hits, so health already at zero is handled
        // again while the one-second destroy delay runs.
        if (bmh <= 0)
        {
            bmh = 0;

            bmhb.rectTransform.localScale = new Vector3(bmh, bmhb.rectTransform.localScale.y, bmhb.rectTransform.localScale.z);

            Destroy(gameObject, 1);

            // coincheck makes the two-coin reward happen once, even if more triggers fire before
            // the object is gone.
            if (coincheck)
                stonemonstermoving.count += 2;
            coincheck = false;

           coinscount.text = stonemonstermoving.count.ToString();
        }
        
    }

    void OnTriggerExit(Collider other) 
    {
     
            mainbmhb.gameObject.SetActive(false);
    }
    

    void OnTriggerStay(Collider other) 
    {
           if (other.gameObject.CompareTag("firearea"))
        {
            // Fire drains 0.01 per physics step while overlapping, with a smaller knockback of 70
            // units.
            bmh -= 0.01f;

            bmhb.rectTransform.localScale = new Vector3(bmh, bmhb.rectTransform.localScale.y, bmhb.rectTransform.localScale.z);

            mainbmhb.gameObject.SetActive(true);

            transform.Translate(Vector3.back * 70 * Time.timeScale);
        }
        if (bmh <= 0)
        {
            bmh = 0;

            bmhb.rectTransform.localScale = new Vector3(bmh, bmhb.rectTransform.localScale.y, bmhb.rectTransform.localScale.z);

            Destroy(gameObject, 1);
        }
    }

    IEnumerator destroyobj()
    {
        yield return new WaitForSeconds(3);
    }

    void takedamage(float damage)
    {
        hitpoint -= damage;

        if (hitpoint <= 0)
        {
            hitpoint = 0;

            anim.Play("death1");

            Object.DestroyObject(gameObject, 3);

        }

        // Bar width and text come from the ratio: 15 of 30 hit points gives a scale of 0.5 and the
        // text "15".
        float hpre = hitpoint / maxhitpoint;

        currenthealthbar.rectTransform.localScale = new Vector3(hpre, 1, 1);


        text.text = (hpre * 30).ToString("0");
    }

    void healdamage(float heal)
    {
        // Healing is capped at maxhitpoint, so the ratio never exceeds 1.
        hitpoint += heal;

        if (hitpoint > maxhitpoint)
            hitpoint = maxhitpoint;

        float hpre = hitpoint / maxhitpoint;
        currenthealthbar.rectTransform.localScale = new Vector3(hpre, 1, 1);

        // The same ratio is shown here multiplied by 1000, so 0.5 displays as "500".
        text.text = (hpre * 1000).ToString("0");
    }
}
