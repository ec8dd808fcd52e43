/*
 * Pins this object to the mouse cursor every frame: the cursor is projected onto the camera's near
 * clip plane in world space, and the object copies the camera's rotation so it faces the same way
 * as the view.
 */
using UnityEngine;

public class FollowMouseComponent : MonoBehaviour
{
    private Transform tr_;

    [SerializeField]
    private float sensivity = 1f;

    [SerializeField]
    private Camera mainCamera;
    private Transform camTr_;
    private float camZ;

    void Start()
    {
        tr_ = GetComponent<Transform>();
        camTr_ = mainCamera.GetComponent<Transform>();
        
        camZ = mainCamera.transform.position.z;
    }

    void Update()
    {
        Vector3 mpos = Input.mousePosition;

        mpos = new Vector3(mpos.x, mpos.y, mainCamera.nearClipPlane);
        Vector3 wpos = mainCamera.ScreenToWorldPoint(mpos);

        tr_.position = wpos;

        tr_.SetPositionAndRotation(tr_.position, camTr_.rotation);

    }
}
