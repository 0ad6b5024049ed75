using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class bluedragonfinalbossstage20hb : MonoBehaviour
{


    private Image bosshelthbar;
    private float maxbosshealth= 5000f;
    /// <summary>
    /// Static so the boss script can deduct from it. Start resets it to 5000 on every load.
    /// </summary>
    public static float bosshealth;

    // Start is called before the first frame update
    void Start()
    {
        bosshelthbar = GetComponent<Image>();
        bosshealth = maxbosshealth;

    }

    // Update is called once per frame
    void Update()
    {
        bosshelthbar.fillAmount = bosshealth / maxbosshealth;

       
    }
}
