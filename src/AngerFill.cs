using UnityEngine;
using UnityEngine.UI;

public class AngerFill : MonoBehaviour
{
    Image img_;

    /// <summary>
    /// Fill per second; 0.4 fills the bar in 2.5 s.
    /// </summary>
    float speed = .4f;
    // Start is called before the first frame update
    void Start()
    {
        img_ = GetComponent<Image>();

        img_.fillAmount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Image clamps fillAmount to 1, so the exact comparison is reached.
        if(img_.fillAmount ==1)
        Destroy(this);
        else
        img_.fillAmount += Time.deltaTime* speed;
    }

    void OnDestroy()
    {
    img_.fillAmount = 0;
    }
}
