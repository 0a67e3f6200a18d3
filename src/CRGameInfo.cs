/*
 * Keeps references to the scene's valves, ladders, prop boxes, doors and spawned props, and
 * converts their state to and from one text string. Awake fills the lists by searching named scene
 * objects, so both conversion methods depend on it having run. ParseGameInfoToString writes seven
 * sections joined by '@', each a '_'-separated list in list order. ParseStringToGameInfo splits
 * that string and applies entries back by position, then reconciles the props list by dynamic
 * index: it destroys props the string no longer lists and instantiates missing ones from the
 * prefab fields, which CreateAPropObj also uses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class CRGameInfo : MonoBehaviour {

    /// <summary>
    /// Set in Awake; with more than one instance, the last to wake is the one referenced.
    /// </summary>
    public static CRGameInfo mInstance;

    /// <summary>
    /// Filled in Awake. List order defines the entry positions used by both the serializer and the
    /// parser, so both ends of a sync need the same hierarchy order.
    /// </summary>
    public List<CRValve> staticValves;
    public List<CRValve> dynamicValves;
    public List<CRLadder> dynamicLadders;
    public List<CRPropBox> probBoxs;
    public List<CRDoor> doors;
    /// <summary>
    /// Starts empty. ParseStringToGameInfo adds the props it instantiates and destroys and removes
    /// those the incoming string no longer lists.
    /// </summary>
    public List<CRProp> props = new List<CRProp>();
    /// <summary>
    /// Sent as the last section of the string and overwritten from it when that section parses.
    /// </summary>
    public int PropDynamicIndexCount;

    /// <summary>
    /// Prefabs chosen by CRPropType in CreateAPropObj and ParseStringToGameInfo; each must carry a
    /// CRProp component.
    /// </summary>
    public GameObject goPropClub;
    public GameObject goPropSword;
    public GameObject goPropBow;
    public GameObject goPropLadder;
    public GameObject goPropValve;

    private void Init()
    {
        
    }

    /// <summary>
    /// Instantiates the prefab for the type at pos with no rotation and returns its CRProp. Unlike
    /// the parser, it neither adds the prop to props nor sets its dynamic index.
    /// </summary>
    public CRProp CreateAPropObj(CRPropType type, Vector3 pos)
    {
        GameObject goProp = null;
        switch (type)
        {
            case CRPropType.PropClub:
                goProp = (GameObject)Instantiate(goPropClub, pos, Quaternion.identity);
                break;

            case CRPropType.PropSword:
                goProp = (GameObject)Instantiate(goPropSword, pos, Quaternion.identity);
                break;

            case CRPropType.PropBow:
                goProp = (GameObject)Instantiate(goPropBow, pos, Quaternion.identity);
                break;

            case CRPropType.PropLadder:
                goProp = (GameObject)Instantiate(goPropLadder, pos, Quaternion.identity);
                break;

            case CRPropType.PropValve:
                goProp = (GameObject)Instantiate(goPropValve, pos, Quaternion.identity);
                break;

            default:
                break;
        }

        return goProp.GetComponent<CRProp>();
    }

    /// <summary>
    /// Encodes visibility as 1 or 0 for the string format.
    /// </summary>
    public int BoolToInt(bool b)
    {
        if(b)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Only exactly 1 decodes as true; 0, 2 or -1 all give false.
    /// </summary>
    public bool IntToBool(int i)
    {
        if(i == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Each Find path must name an active object in the scene. Running in Awake means the lists
    /// exist before any Start method reads them.
    /// </summary>
    void Awake()
    {
        mInstance = this;
        // Valves under the house start visible; those under ValveStaticBox start hidden.
        staticValves = new List<CRValve>(GameObject.Find("Skookum-house1").GetComponentsInChildren<CRValve>());

        foreach (CRValve s in staticValves)
        {
            s.isVisible = true;
        }

        dynamicValves = new List<CRValve>(GameObject.Find("ValveStaticBox").GetComponentsInChildren<CRValve>());

        foreach (CRValve s in dynamicValves)
        {
            s.isVisible = false;
        }

        probBoxs = new List<CRPropBox>(GameObject.Find("PropBoxs").GetComponentsInChildren<CRPropBox>());

        dynamicLadders = new List<CRLadder>(GameObject.Find("LadderStaticBox").GetComponentsInChildren<CRLadder>());


        // The path form finds the doors child under the house object.
        doors = new List<CRDoor>(GameObject.Find("Skookum-house1/doors").GetComponentsInChildren<CRDoor>());
        
        Init();
    }

    public string ParseGameInfoToString()
    {
        string valvestatus = string.Empty;
        string dynamicValvestatus = string.Empty;
        string dynamicLadderstatus = string.Empty;
        string proplifes = string.Empty;
        string doorstatus = string.Empty;
        string propswhich = string.Empty;
        string PropDynamicIndexCountstr = string.Empty;
        
        int count = 0;
        foreach (CRValve v in staticValves)
        {
            // count is incremented first, so '_' follows every entry except the last.
            count++;
            valvestatus += ((int)v.m_Doorvalvestate).ToString() + '&' + BoolToInt(v.isVisible).ToString();
            if(count < staticValves.Count)
            {
                valvestatus += '_';
            }
        }
        count = 0;
        foreach (CRValve d in dynamicValves)
        {
            count++;
            dynamicValvestatus += ((int)d.m_Doorvalvestate).ToString() + '&' + BoolToInt(d.isVisible).ToString();
            if (count < dynamicValves.Count)
            {
                dynamicValvestatus += '_';
            }
        }

        count = 0;
        foreach (CRLadder d in dynamicLadders)
        {
            count++;
            dynamicLadderstatus += BoolToInt(d.isVisible).ToString();
            if (count < dynamicLadders.Count)
            {
                dynamicLadderstatus += '_';
            }
        }

        count = 0;
        foreach (CRPropBox p in probBoxs)
        {
            count++;
            proplifes += ((int)p.PropBoxLifeState).ToString();
            if (count < probBoxs.Count)
            {
                proplifes += '_';
            }
        }

        count = 0;
        foreach (CRDoor d in doors)
        {
            count++;
            doorstatus += ((int)d.m_Doorstate).ToString();
            if(count < doors.Count)
            {
                doorstatus += '_';
            }
        }

        for(int i = 0;i < props.Count; ++i)
        {
            // Each prop entry is index&position&type. The position is Vector3.ToString's
            // parenthesised, comma-separated form, which TryParseVector3 reads back; its commas do
            // not clash with the '_' and '&' separators.
            propswhich += props[i].m_DynamicIndex.ToString() + '&' + props[i].transform.position.ToString() + '&' + ((int)props[i].m_Proptype).ToString();
            if(i < props.Count-1)
            {
                propswhich += '_';
            }
        }

        PropDynamicIndexCountstr = PropDynamicIndexCount.ToString();

        string gameinfo = valvestatus + '@' + dynamicValvestatus + '@' + dynamicLadderstatus + '@' + proplifes + '@' + doorstatus + '@' + propswhich + '@' + PropDynamicIndexCountstr;
        return gameinfo;
    }

    /// <summary>
    /// Returns unchanged on null, empty input, or fewer than seven '@' sections. Entry i updates
    /// list item i. A malformed entry leaves its item unchanged but still uses up its position.
    /// Extra entries are ignored, and items past the last entry keep their state.
    /// </summary>
    public void ParseStringToGameInfo(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        string[] datas = str.Split('@');
        if (datas.Length < 7)
        {
            return;
        }

        string sValveStatus = datas[0];
        string sDynamicValvestatus = datas[1];
        string sDynamicLadderstatus = datas[2];
        string sProplifes = datas[3];
        string sDoorstatus = datas[4];
        string sPropswhich = datas[5];
        string sPropDynamicIndexCountstr = datas[6];


        string[] sArrValveStatus = sValveStatus.Split('_');
        string[] sArrDynamicValvestatus = sDynamicValvestatus.Split('_');
        string[] sArrDynamicLadderstatus = sDynamicLadderstatus.Split('_');
        string[] sArrProplifes = sProplifes.Split('_');
        string[] sArrDoorstatus = sDoorstatus.Split('_');
        string[] sArrPropswhich = sPropswhich.Split('_');
        int value;
        int visible;
       
        int i = 0;
        // Assigning m_Doorvalvestate only changes the rotation CRValve.Update shows; unlike
        // CRValve.SetDoorValveState, it opens or closes no door.
        foreach (CRValve v in staticValves)
        {
            if (i >= sArrValveStatus.Length)
            {
                break;
            }
            string[] items = sArrValveStatus[i].Split('&');
            if (items.Length >= 2 && int.TryParse(items[0], out value) && int.TryParse(items[1], out visible))
            {
                v.m_Doorvalvestate = (CRDoorValveState)value;
                v.isVisible = IntToBool(visible);
            }
            i++;
        }
        
        i = 0;
        foreach (CRValve d in dynamicValves)
        {
            if (i >= sArrDynamicValvestatus.Length)
            {
                break;
            }
            string[] items = sArrDynamicValvestatus[i].Split('&');
            if (items.Length >= 2 && int.TryParse(items[0], out value) && int.TryParse(items[1], out visible))
            {
                d.m_Doorvalvestate = (CRDoorValveState)value;
                d.isVisible = IntToBool(visible);
            }
            i++;
        }

        i = 0;
        foreach (CRLadder d in dynamicLadders)
        {
            if (i >= sArrDynamicLadderstatus.Length)
            {
                break;
            }
            // A ladder entry is a single visibility flag.
            if (int.TryParse(sArrDynamicLadderstatus[i], out value))
            {
                d.isVisible = IntToBool(value);
            }
            i++;
        }

        i = 0;
        foreach (CRPropBox p in probBoxs)
        {
            if (i >= sArrProplifes.Length)
            {
                break;
            }
            if (int.TryParse(sArrProplifes[i], out value))
            {
                p.PropBoxLifeState = (CRLifeState)value;
            }
            i++;
        }

        i = 0;
        foreach (CRDoor d in doors)
        {
            if (i >= sArrDoorstatus.Length)
            {
                break;
            }
            if (int.TryParse(sArrDoorstatus[i], out value))
            {
                d.m_Doorstate = (CRDoorState)value;
            }
            i++;
        }

        // isMissing stays true when a local prop's index is missing from the message, and that prop
        // is queued for removal. An empty prop section splits into one empty string that never
        // parses, so every local prop is removed.
        List<int> lstToBeDeleted = new List<int>();
        for(int k=0; k < props.Count; ++k)
        {
            bool isMissing = true;
            // Only the part before the first '&' is compared. An entry like "4&bad" still keeps
            // prop 4 alive here, although the second pass will not move it.
            for (i = 0; i < sArrPropswhich.Length; ++i)
            {
                string[] items = sArrPropswhich[i].Split('&');
                if(int.TryParse(items[0], out value) && value == props[k].m_DynamicIndex)
                {
                    isMissing = false;
                    break;
                }
            }
            if(isMissing == true)
            {
                lstToBeDeleted.Add(k);
            }
        }

        // Indices were collected in ascending order, so removing from the highest down keeps the
        // lower indices pointing at the same props. For example, deleting [1, 3] from five props
        // removes index 3, then index 1.
        lstToBeDeleted.Reverse();
        foreach(int k in lstToBeDeleted)
        {
            GameObject go = props[k].gameObject;
            props.Remove(props[k]);
            Destroy(go);
        }

        // Each entry with at least three '&' parts, a parsable index and a parsable position
        // either moves the prop with that dynamic index or, if none exists, instantiates one of
        // the listed type.
        for (i = 0; i < sArrPropswhich.Length; ++i)
        {
            string[] items = sArrPropswhich[i].Split('&');
            int dynamicIndex;
            Vector3 vec;
            if (items.Length < 3 || !int.TryParse(items[0], out dynamicIndex) || !TryParseVector3(items[1], out vec))
            {
                continue;
            }
            bool isFound = false;
            for (int k=0; k < props.Count; ++k)
            {
                if (dynamicIndex == props[k].m_DynamicIndex)
                {
                    isFound = true;
                    props[k].transform.position = vec;
                    break;
                }
            }
            // An unrecognised type value leaves goProp null, so nothing is created.
            if(isFound == false && int.TryParse(items[2], out value))
            {
                CRPropType type = (CRPropType)value;
                GameObject goProp = null;
                switch(type)
                {
                    case CRPropType.PropClub:
                        goProp = (GameObject)Instantiate(goPropClub, vec, Quaternion.identity);
                        break;
                    
                    case CRPropType.PropSword:
                        goProp = (GameObject)Instantiate(goPropSword, vec, Quaternion.identity);
                        break;

                    case CRPropType.PropBow:
                        goProp = (GameObject)Instantiate(goPropBow, vec, Quaternion.identity);
                        break;

                    case CRPropType.PropLadder:
                        goProp = (GameObject)Instantiate(goPropLadder, vec, Quaternion.identity);
                        break;

                    case CRPropType.PropValve:
                        goProp = (GameObject)Instantiate(goPropValve, vec, Quaternion.identity);
                        break;

                    default:
                        break;
                }
                if(goProp != null)
                {
                    // The new prop takes the sender's index, so later strings match it instead of
                    // creating a duplicate.
                    goProp.GetComponent<CRProp>().m_DynamicIndex = dynamicIndex;
                    props.Add(goProp.GetComponent<CRProp>());
                }
            }

        }

        // An unparsable count keeps the current value.
        if (int.TryParse(sPropDynamicIndexCountstr, out value))
        {
            PropDynamicIndexCount = value;
        }
    }

    /// <summary>
    /// Reads the text between the first '(' and the next ')' as comma-separated floats in invariant
    /// culture. Only the first three parts are used. Example: "(1.5, 0.0, -2.0)" splits into "1.5",
    /// " 0.0" and " -2.0"; NumberStyles.Float allows the leading spaces, giving (1.5, 0, -2). On
    /// failure, vec is Vector3.zero and the result is false.
    /// </summary>
    private bool TryParseVector3(string s, out Vector3 vec)
    {
        vec = Vector3.zero;
        int start = s.IndexOf('(');
        // With no '(' , start is -1 and this search begins at 0; the start check below then
        // rejects the input.
        int end = s.IndexOf(')', start + 1);
        if (start < 0 || end < 0)
        {
            return false;
        }
        string[] vecs = s.Substring(start + 1, end - start - 1).Split(',');
        float x, y, z;
        NumberStyles f = NumberStyles.Float;
        CultureInfo c = CultureInfo.InvariantCulture;
        if (vecs.Length < 3 || !float.TryParse(vecs[0], f, c, out x) || !float.TryParse(vecs[1], f, c, out y) || !float.TryParse(vecs[2], f, c, out z))
        {
            return false;
        }
        vec = new Vector3(x, y, z);
        return true;
    }
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
	}
}
