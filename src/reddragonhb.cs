using UnityEngine;
using UnityEngine.UI;

public class reddragonhb : MonoBehaviour
{
    private Image bosshelthbar;
    private float maxbosshealth = 5000f;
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
