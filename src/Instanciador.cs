using UnityEngine;

public class Instanciador : MonoBehaviour
{
    [SerializeField]
    private GameObject npcPrefad;

    private int nextSpawn;

    private int maxTime = 8;
    private int minTime = 3;

    [SerializeField]
    private Transform npcSpawn;

    // Start is called before the first frame update
    void Start()
    {
        GeneraNPC();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void GeneraNPC()
    {
        Instantiate(npcPrefad, npcSpawn.position, Quaternion.identity);
        // Integer Random.Range excludes the maximum, so gaps are 3 to 7 seconds.
        nextSpawn = Random.Range(minTime,maxTime);
        // Reschedules itself by name; renaming the method breaks the spawn chain.
        Invoke("GeneraNPC", nextSpawn);
    }
}
