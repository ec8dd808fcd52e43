using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public enum audioclips { PickBottle, PickTap, Failure, FailureChapa }

    /// <summary>
    /// One clip for each audioclips value, in its order.
    /// </summary>
    [SerializeField]
    private AudioClip[] clips;

    private AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public void playSound(audioclips clip)
    {
        source.PlayOneShot(clips[(int)clip]);
    }
}
