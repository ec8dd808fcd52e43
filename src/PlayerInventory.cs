using UnityEngine;

public class PlayerInventory : MonoBehaviour
{
    public static PlayerInventory instance;

    int chapas;
    int botellas;

    bool canShoot = true;

    void Awake()
    {
        instance = this;
    }

    public void AddChapa(int amount)
    {
        chapas += amount;
    }

    public void AddBotella(int amount)
    {
        botellas += amount;
    }

    public void SetCanShoot(bool value)
    {
        canShoot = value;
    }

    /// <summary>
    /// Takes one chapa when shooting is allowed and one is left.
    /// </summary>
    public bool TakeChapa()
    {
        if (!canShoot || chapas == 0)
            return false;

        chapas--;
        return true;
    }

    /// <summary>
    /// Takes one bottle when shooting is allowed and one is left.
    /// </summary>
    public bool TakeBotella()
    {
        if (!canShoot || botellas == 0)
            return false;

        botellas--;
        return true;
    }
}
