/*
 * Holds 200 integer flags and saves them as one comma-joined string under "placeFlagtxt". Instance
 * finds the scene's component on first use and logs an error if there is none. load has to run
 * before flags are read; gamesceneController calls it in Awake.
 */
using UnityEngine;

public class placeFlag : MonoBehaviour
{

    protected static placeFlag instance;
    public int[] placeFlagNo = new int[200];

    public static placeFlag Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (placeFlag)FindObjectOfType(typeof(placeFlag));

                if (instance == null)
                {
                    Debug.LogError("placeFlag Instance Error");
                }
            }

            return instance;
        }
    }

    public void load()
    {
        // When nothing is saved yet, the default is the current in-memory values, so load leaves
        // them unchanged.
        string placeFlags = string.Empty;
        for (int i = 0; i < placeFlagNo.Length; i++)
        {
            placeFlags += placeFlagNo[i] + ",";
        }
        // RemoveEmptyEntries drops the empty piece after the final comma; "0,1,0," splits into
        // three entries.
        string[] savedFlags = PlayerPrefs.GetString("placeFlagtxt", placeFlags).Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < placeFlagNo.Length; i++)
        {
            // The saved string must hold at least 200 numbers.
            placeFlagNo[i] = int.Parse(savedFlags[i]);
        }
    }


    public void save(int _no, int _flagno)
    {
        // _no must be within 0..199, and the whole array is rewritten on every save.
        placeFlagNo[_no] = _flagno;
        string placeFlags = string.Empty;
        for (int i = 0; i < placeFlagNo.Length; i++)
        {
            placeFlags += placeFlagNo[i] + ",";
        }
        PlayerPrefs.SetString("placeFlagtxt", placeFlags);
        PlayerPrefs.Save();
    }

}
