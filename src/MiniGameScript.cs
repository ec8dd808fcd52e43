/*
 * Runs a two-phase drink minigame. R, when allowed, sends the camera down and disables shooting.
 * StartMinigame then shows a slider bouncing between 2.5 and 97.5 over a row of numCervezas areas,
 * one of which is the success area. Space in phase one decides whether a bottle is earned and
 * opens phase two, where Space above 85% of the second slider earns a cap. EndSecondPhase passes
 * the rewards to PlayerInventory through addStat and sends the camera back; CompleteMinigame
 * re-enables shooting and R. One instance persists across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGameScript : MonoBehaviour
{
    //PRIVATE 

    [SerializeField] private float numCervezas = 8;
    [SerializeField] private GameObject myAreaObject;
    [SerializeField] private GameObject failArea;
    [SerializeField] private GameObject layout;
    [SerializeField] private Canvas myCanvas;
    [SerializeField] private Slider mySlider;
    [SerializeField] private Slider mySecondSlider;
    /// <summary>
    /// Holds the spawned areas so EndFirstPhase can destroy them; numCervezas must fit within these
    /// 20 slots.
    /// </summary>
    private GameObject[] beers = new GameObject[20];

    private bool miniGameOn = false;

    private bool secondFase = false;

    [SerializeField] private float speed = 0f;

    bool start = true;

    [SerializeField] private GameObject tapIcon;
    [SerializeField] private GameObject bottleIcon;

    float value;

    private bool bottleToAdd = false;
    CameraMovementComponent cam;

    float sliderWidth;
    float successValueMin;
    float successValueMax;
    public static MiniGameScript instance;

    void Awake()
    {
        // A copy kept from an earlier match points at that scene's camera and sliders: this one replaces it.
        if(instance != null)
            Destroy(instance.gameObject);
        instance = this;
        DontDestroyOnLoad(gameObject);

        mySlider.gameObject.SetActive(false);
        // Slider width in UI units, used to divide the slider into numCervezas areas.
        sliderWidth = mySlider.GetComponent<RectTransform>().rect.width;
        

        mySecondSlider.gameObject.SetActive(false);
        mySecondSlider = mySecondSlider.gameObject.GetComponent<Slider>();
    }

    void Start()
    {
        cam = Camera.main.GetComponent<CameraMovementComponent>();
    }

    // Update is called once per frame
    void Update()
    {  
        // start blocks a second R press until CompleteMinigame sets it back to true.
        if(Input.GetKeyDown(KeyCode.R) && start && !miniGameOn)
        {

            cam.StartMovementDown();
            PlayerInventory.instance.SetCanShoot(false);
            start = false;
            return;
        }

        if (miniGameOn)
        {
            // This frame's step; the sign of speed gives the direction.
            value = Time.deltaTime * speed;

            // If the step would take the active slider outside the 2.5 to 97.5 band, speed is
            // reversed instead of moving. For example, at 97 with a step of 1, 98 >= 97.5 flips
            // the direction, and the slider moves down from the next frame on.
            if(!secondFase && (value + mySlider.value >= 97.5f || mySlider.value + value <= 2.5f) || secondFase && (value + mySecondSlider.value >= 97.5f || mySecondSlider.value + value <= 2.5f))
            {
                speed *= -1;
                
            }
            else
            {
                mySlider.value += value;
                // Both sliders advance together, including the hidden one.
                mySecondSlider.value += value;
            }

            if(!secondFase)
            {
            // Space inside the open range (successValueMin, successValueMax) earns the bottle;
            // Space anywhere else still ends phase one, but without it.
            if(mySlider.value > successValueMin && mySlider.value < successValueMax && Input.GetKeyDown(KeyCode.Space))
            {
                EndFirstPhase();
            }
            else if(Input.GetKeyDown(KeyCode.Space))
            {
                EndFirstPhase(false);
            }
            }
            else
            {
                // The threshold is relative to maxValue; with a maxValue of 100, for example, the
                // slider must be above 85.
                if(Input.GetKeyDown(KeyCode.Space) && mySecondSlider.value/mySecondSlider.maxValue > 0.85f/*maximos*/)
                {
                    EndSecondPhase();
                    SoundManager.instance.playSound(SoundManager.audioclips.PickTap);
                }
                else if(Input.GetKeyDown(KeyCode.Space))
                {
                    EndSecondPhase(false);
                }
            }
        }
    }

    public void addStat(string stat)
    {
        // Only the first letter matters: 'T' adds a chapa, 'B' adds a botella, and anything else
        // adds nothing. stat must not be empty.
        if (stat[0]=='T')
        {
            PlayerInventory.instance.AddChapa(1);

        }

        if (stat[0] == 'B')
        {
            PlayerInventory.instance.AddBotella(1);

        }
    }

    private void GenerateSuccessArea()
    {
        float areaWidth = 12;
        // Integer Random.Range excludes the upper bound, so the index runs from 0 to numCervezas -
        // 1.
        int successIndex = Random.Range(0, (int)numCervezas);
        Debug.Log(successIndex);

        // Each area spans 12 slider units; index 3, for example, gives a success range of 36 to
        // 48, and 8 areas cover 0 to 96.
        successValueMin = successIndex * areaWidth;
        successValueMax = successValueMin + areaWidth;

        Debug.Log(successValueMin.ToString() + " " + successValueMax.ToString());

        float cervezaWidth = sliderWidth / numCervezas;
        
        for(int i = 0; i < numCervezas; ++i)
        {
            GameObject temp;
            if(i == successIndex) temp = myAreaObject;
            else temp = failArea;

            // Every area is spawned at the same position, the slider's left edge raised by half an
            // area's height, as a child of layout.
            beers[i] = Instantiate(temp, mySlider.transform.position + Vector3.left * sliderWidth/2 + Vector3.up * ((failArea.GetComponent<RectTransform>().rect.height)/2), Quaternion.identity, layout.transform);
        }
        
    }

    public void StartMinigame()
    {
        myAreaObject.SetActive(true);
        miniGameOn = true;
        mySlider.gameObject.SetActive(true);
        // Integer Random.Range gives a start value from 5 to 94, inside the bounce band.
        mySlider.value = Random.Range(5, 95);
        GenerateSuccessArea();
        GestorAnimacionesMano.anim.SetBool("Point", true);

    }

    public void StartSecondPhase()
    {

        // Ignored unless the minigame is running.
        if (miniGameOn)
        {
            secondFase = true;
            mySlider.gameObject.SetActive(false);
            mySecondSlider.gameObject.SetActive(true);
            mySecondSlider.value = Random.Range(5, 95);
            GestorAnimacionesMano.anim.SetBool("Point", false);

        }

    }

    private void EndSecondPhase(bool addsChapa = true)
    {
        mySecondSlider.gameObject.SetActive(false);
        secondFase = false;
        miniGameOn = false;

        
        if(addsChapa)
        {
            Instantiate(tapIcon).SetActive(true);
            addStat("Tap");
        }
        else
        {
            //SOUND
            SoundManager.instance.playSound(SoundManager.audioclips.FailureChapa);
        }

        // The bottle earned in phase one is granted only here, after phase two, alongside the cap
        // result.
        if (bottleToAdd)
        {
            bottleToAdd = false;
            Instantiate(bottleIcon).SetActive(true);
            addStat("Bottle");
        }
        
        cam.StartBackToBarMovement();

    }
    void EndFirstPhase(bool addsBottle = true)
    {

        // The bottle sound plays even on a miss, and the failure sound follows it.
        SoundManager.instance.playSound(SoundManager.audioclips.PickBottle);

        mySlider.gameObject.SetActive(false);
        for(int i = 0; i < beers.Length; ++i)
        {
            if(beers[i] != null)
            {
                Destroy(beers[i].gameObject);
            }
        }
        if(!addsBottle)
        {
            SoundManager.instance.playSound(SoundManager.audioclips.Failure);
        }
        bottleToAdd = addsBottle;

        
        StartSecondPhase();
       
    }

    public void CompleteMinigame()
    {
        // Lets the player shoot again and re-arms the R key.
        PlayerInventory.instance.SetCanShoot(true);
        start = true;
    }
}
