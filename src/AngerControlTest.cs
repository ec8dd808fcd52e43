/*
 * Test harness for the anger meter: each K press alternately attaches an AngerFill component to
 * the meter's fill Image, which animates the fill upward, and removes it again, and AngerFill's
 * OnDestroy then resets the fill to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class AngerControlTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Expects the fill Image on the first child of this object's first child.
        angerFillObject = transform.GetChild(0).GetChild(0).gameObject;

        angerFillObject.GetComponent<Image>().fillAmount= 0;
    }

    bool angerAlreadyFilling = false;
    GameObject angerFillObject;
    // Update is called once per frame
    void Update()
    {
        if(!angerAlreadyFilling && Input.GetKeyUp(KeyCode.K))
        {
            Debug.Log("HAS PRESIONADO LA TECLA K QUE ES PARA TESTEAR EL INDICADOR DE ANGRY");
            angerFillObject.AddComponent<AngerFill>();
            angerAlreadyFilling = true;
        }
        else if(Input.GetKeyUp(KeyCode.K))
        {
            Debug.Log("HAS PRESIONADO LA TECLA K QUE ES PARA TESTEAR EL INDICADOR DE ANGRY");
            Destroy(angerFillObject.GetComponent<AngerFill>());
            angerAlreadyFilling = false;
        }
    }
}
