/*
 * Reads the current gear from the name of the active toggle in a group: the name is parsed into
 * Gearval, gear 1 triggers the player's park check, and then the callback set through
 * ReferenceToGear runs. The first read waits 2 s after Start.
 */
using UnityEngine;
using UnityEngine.UI;

using Prime31;

public class GearTogglesUI : MonoBehaviour
{
    public static GearTogglesUI Instance;
    public ToggleGroup GearToggles;
    public int Gearval;

    GearReference gearCall;

    public delegate void GearReference();

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Invoke("Call_after_Delay", 2);

    }
    
    void Call_after_Delay() //cause to make sure all things are loaded
    {
        GetActiveToggle(GearToggles);
    }

    public void GetActiveToggle(ToggleGroup group)
    {
        foreach (Toggle toggle in group.ActiveToggles())
        {
            // A name that is not a number leaves Gearval at 0.
            int.TryParse(toggle.name, out Gearval);
            if (Gearval == 1 && PlayerManager.staticscript != null)
            {
                PlayerManager.staticscript.ParkCheck();
            }

            // Runs the callback from ReferenceToGear, which must be set first; the break means
            // only the first active toggle is used.
            gearCall();
            break;
        }
    }

    public void ReferenceToGear(GearReference callBack)
    {
        gearCall = callBack;
    }
}
