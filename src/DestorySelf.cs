using UnityEngine;

// destoryTime초 후에 Destory하는 클래스 DestorySelf
public class DestorySelf : MonoBehaviour
{
    /// <summary>
    /// Delay in seconds handed to Destroy; 2.0 removes the object two seconds after the call.
    /// </summary>
    public float destoryTime = 2.0f;

    void Update()
    {
        Destroy(gameObject, destoryTime);
    }
}
