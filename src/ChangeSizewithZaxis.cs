using UnityEngine;

public class ChangeSizewithZaxis : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Linear from maxScale at ZMIN to minScale at ZMAX, unclamped; z = 6 gives 0.205.
        transform.localScale = Vector3.one * (maxScale + (transform.position.z - ZMIN) / (ZMAX - ZMIN) * (minScale - maxScale));

    }

    [SerializeField]
    private float ZMIN = 4.5f;

    [SerializeField]
    private float ZMAX = 7.5f;

    [SerializeField]
    private float minScale = 0.13f;

    [SerializeField]
    private float maxScale = 0.28f;
}
