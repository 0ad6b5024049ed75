using UnityEngine;
using UnityEngine.UI;

public class smhb2 : MonoBehaviour
{
    private Image stonemhb;
    public static float stonemhealth;

    // Start is called before the first frame update
    void Start()
    {
        stonemhb = GetComponent<Image>();
        stonemhealth = stonemhb.rectTransform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        stonemhb.rectTransform.localScale = new Vector3(stonemhealth, stonemhb.rectTransform.localScale.y, stonemhb.rectTransform.localScale.z);
    }
}
