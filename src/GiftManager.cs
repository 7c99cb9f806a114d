/*
 * Holds a fixed catalogue of boost items split across two lists, and rolls random rewards for a
 * win page. The shared instance fills both lists once when first read. Lookup by id searches the
 * first list, then the second. The reward roll hands most outcomes to an even pick between two
 * spin rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BoostObject
{
    public int Id; // first index = 1
    public string name;
    public string desc; // item description
    public int days;

    public BoostObject(int id, string n, string d,int day)
    {
        Id = id;
        name = n;
        desc = d;
        days = day;
    }
}

public class GiftManager
{
    public List<BoostObject> BoostObjects1;
    public List<BoostObject> BoostObjects2;

    public int[] canUpgradeLevels = new int[] { 13,16,19,25,28,35,43,47,50,54,60,66,70,78,83,90,97,104};

    private GiftManager()
    {
        BoostObjects1 = new List<BoostObject>();
        BoostObjects2 = new List<BoostObject>();


        BoostObjects1.Add(new BoostObject(1, "toothbrush", "10",10));
        BoostObjects1.Add(new BoostObject(2, "toothpaste", "10",10));
        BoostObjects1.Add(new BoostObject(3, "towel", "10",10));
        BoostObjects2.Add(new BoostObject(4, "water", "10",10));
        BoostObjects2.Add(new BoostObject(5, "cola", "10",10));
    }
   
    private static GiftManager instance = null;

    /// <summary>
    /// Built on first read. The private constructor makes this the only way to get an instance.
    /// </summary>
    public static GiftManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GiftManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Ids 1 to 3 are found in the first list and 4 to 5 in the second; an unknown id such as 9
    /// gives null from both searches.
    /// </summary>
    public BoostObject GetboostObjectbyId(int id)
    {
        BoostObject boostObject = Instance.GetBoostObject1(id);

        if (boostObject == null)
            boostObject = Instance.GetBoostObject2(id);

        return boostObject;
    }

    public BoostObject GetBoostObject1(int id)
    {
     return   BoostObjects1.Find(x=>x.Id==id);
    }
    public BoostObject GetBoostObject2(int id)
    {
        return BoostObjects2.Find(x => x.Id == id);
    }
    public GiftType GetWinpageGiftType()
    {
        // The integer Range excludes its maximum, so rand is 0 to 99: 0 to 67 (68 in 100) gives a
        // spin, and 68 to 99 gives Coin_25.
        int rand = Random.Range(0, 100);

        if(rand<68)
        {
            return GetRandomSpinType();
        }
        if (rand < 100)
        {
            return GiftType.Coin_25;
        }
        else {

            return GiftType.Coin_25; }
    }

    private GiftType GetRandomSpinType()
    {
        // The result is 0 or 1, so Spin_3 and Spin_1 each come up half the time.
        int rand = Random.Range(0, 2);

        return rand == 1 ? GiftType.Spin_3 : GiftType.Spin_1;
    }
}
