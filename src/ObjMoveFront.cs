using UnityEngine;

// 해당 오브젝트를 MoveSpeed만큼 forward Vector로 이동 시키는 클래스 ObjMoveFront
public class ObjMoveFront : MonoBehaviour
{
    /// <summary>
    /// Units per second. With deltaTime, 2.0 covers 2 units each second at any frame rate.
    /// </summary>
    public float MoveSpeed = 2.0f;

    // Update is called once per frame
    void Update()
    {
        // Translate uses local space by default, so forward is the object's own facing direction.
        transform.Translate(Vector3.forward * MoveSpeed * Time.deltaTime);
    }
}
