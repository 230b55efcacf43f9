/*
 * Turns on the selected level's data object in OnEnable and passes it to GameManager in Start.
 * sv_ilevelSelected is 1-based, so level 1 is element 0. Sending it in Start relies on
 * GameManager's Awake having already set staticscript.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public static LevelManager staticscript;

    public GameObject[] mg_levelDataArray;
    public int mi_levelSelected;

    public bool mb_istestLevel;

    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
        ActivateLevel();
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }

    
    void ActivateLevel()
    {
        mg_levelDataArray[StaticVariables.sv_ilevelSelected-1].SetActive(true);
    }

    void Start()
    {
        SendLevelData();
    }

    void SendLevelData()
    {
        GameManager.staticscript.SetLevelData(mg_levelDataArray[StaticVariables.sv_ilevelSelected - 1]);
    }
}
