/*
 * Turns two shared level counters into on/off patterns for seven objects. nivelI and nivelD are
 * static, so every instance reads the same pair, and each instance's Start resets both to zero.
 * Every frame, Update takes the counter for the side this instance is flagged as and looks up that
 * level's fixed seven-flag pattern in a chain of if blocks. It stores the pattern in boolean1I to
 * boolean7I, then applies those flags to pinche1 to pinche7. A counter past the last level is
 * folded back to an earlier level, so the later patterns repeat in a loop.
 */
using System;
using UnityEngine;

[Serializable]
public class manejadorBordes : MonoBehaviour
{
    /// <summary>
    /// Side flags that choose which counter drives this instance. If both are set, the right-side
    /// pattern is applied last and wins; if neither is set, the flags keep whatever values they
    /// already have.
    /// </summary>
    public bool soyBordeIzquierdo;
    public bool soyBordeDerecho;

    /// <summary>
    /// The seven objects switched by Update, in order; all seven must be assigned, since Update
    /// calls a method on each of them every frame.
    /// </summary>
    public GameObject pinche1;  
    public GameObject pinche2;  
    public GameObject pinche3;
    public GameObject pinche4;
    public GameObject pinche5;
    public GameObject pinche6;
    public GameObject pinche7;

    /// <summary>
    /// Current on/off flags for pinche1 to pinche7, in order. The left and right branches both
    /// write these same fields, and a level with no matching block leaves them as they were in the
    /// previous frame or as serialized.
    /// </summary>
    public bool boolean1I;
    public bool boolean2I;
    public bool boolean3I;
    public bool boolean4I;
    public bool boolean5I;
    public bool boolean6I;
    public bool boolean7I;

    /// <summary>
    /// Static level counters shared by every instance of this class and kept out of serialization;
    /// this class only resets them in Start and wraps them in Update.
    /// </summary>
    [NonSerialized]
    public static int nivelI;
    [NonSerialized]
    public static int nivelD;

    /// <summary>
    /// Per-instance copies of the static counters, refreshed at the top of each Update.
    /// </summary>
    public int nivelLocalI;
    public int nivelLocalD;

    /// <summary>
    /// Every instance zeroes both shared counters here, so an instance that starts later resets
    /// levels the others have already reached.
    /// </summary>
    public virtual void Start()
    {
        nivelI = 0;
        nivelD = 0;	
    }

    public virtual void Update()
    {
        nivelLocalI = nivelI;
        nivelLocalD = nivelD;
        // Left side: levels 1 to 16 each have a pattern, while level 0 or a negative value matches
        // no block.
        if(soyBordeIzquierdo)
        {
            // Each block sets all seven flags, so the result for a level never depends on the
            // pattern from the previous frame.
            if(nivelI==1)
            {
                boolean1I = false;
                boolean2I = true;
                boolean3I = false;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelI==2)
            {
                boolean1I = false;
                boolean2I = false;
                boolean3I = true;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = false;	
            }

            // Worked example: at nivelI 3, flags 1 and 2 are true and the rest false, so after the
            // calls at the end of Update only pinche1 and pinche2 are active.
            if(nivelI==3)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelI==4)
            {
                boolean1I = true;
                boolean2I = false;
                boolean3I = true;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = true;	
            }

            if(nivelI==5)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = true;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = true;	
            }

            if(nivelI==6)
            {
                boolean1I = false;
                boolean2I = true;
                boolean3I = true;
                boolean4I = false;
                boolean5I = false;
                boolean6I = true;
                boolean7I = true;	
            }

            // The blocks are independent ifs, but each tests a distinct value, so at most one of
            // them runs per frame.
            if(nivelI==7)
            {
                boolean1I = false;
                boolean2I = false;
                boolean3I = false;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = true;	
            }

            if(nivelI==8)
            {
                boolean1I = false;
                boolean2I = false;
                boolean3I = true;
                boolean4I = false;
                boolean5I = true;
                boolean6I = false;
                boolean7I = true;	
            }

            if(nivelI==9)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = true;
                boolean5I = true;
                boolean6I = true;
                boolean7I = false;	
            }

            if(nivelI==10)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelI==11)
            {
                boolean1I = false;
                boolean2I = false;
                boolean3I = false;
                boolean4I = false;
                boolean5I = false;
                boolean6I = true;
                boolean7I = false;	
            }

            if(nivelI==12)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = true;
                boolean4I = false;
                boolean5I = true;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelI==13)
            {
                boolean1I = false;
                boolean2I = true;
                boolean3I = false;
                boolean4I = true;
                boolean5I = true;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelI==14)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = true;
                boolean4I = false;
                boolean5I = false;
                boolean6I = true;
                boolean7I = false;	
            }

            if(nivelI==15)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = true;
                boolean4I = false;
                boolean5I = true;
                boolean6I = true;
                boolean7I = false;	
            }

            if(nivelI==16)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = true;
                boolean4I = false;
                boolean5I = true;
                boolean6I = true;
                boolean7I = false;	
            }

            // Wrap for the left counter. At 17 no block matched this frame, so the previous
            // pattern stays for that frame. The counter then drops to 13 and the next Update
            // applies pattern 13. If the counter keeps rising by one, it cycles through 13 to 16.
            if(nivelI>16)
            nivelI = 13;
        }

        // Right side: reads nivelD but writes the same boolean1I to boolean7I fields, using its
        // own table for levels 1 to 15.
        if(soyBordeDerecho)
        {
            if(nivelD==1)
            {
                boolean1I = true;
                boolean2I = false;
                boolean3I = false;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = true;	
            }

            if(nivelD==2)
            {
                boolean1I = false;
                boolean2I = false;
                boolean3I = true;
                boolean4I = false;
                boolean5I = false;
                boolean6I = false;
                boolean7I = true;	
            }

            // For nivelD 3, only flags 3 and 4 are true, so pinche3 and pinche4 are active and the
            // other five are inactive.
            if(nivelD==3)
            {
                boolean1I = false;
                boolean2I = false;
                boolean3I = true;
                boolean4I = true;
                boolean5I = false;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelD==4)
            {
                boolean1I = true;
                boolean2I = false;
                boolean3I = false;
                boolean4I = false;
                boolean5I = true;
                boolean6I = true;
                boolean7I = true;	
            }

            if(nivelD==5)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = false;
                boolean5I = false;
                boolean6I = true;
                boolean7I = true;	
            }

            if(nivelD==6)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = true;
                boolean5I = true;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelD==7)
            {
                boolean1I = false;
                boolean2I = true;
                boolean3I = false;
                boolean4I = true;
                boolean5I = false;
                boolean6I = true;
                boolean7I = true;	
            }

            if(nivelD==8)
            {
                boolean1I = false;
                boolean2I = false;
                boolean3I = true;
                boolean4I = false;
                boolean5I = true;
                boolean6I = true;
                boolean7I = false;	
            }

            if(nivelD==9)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = true;
                boolean5I = false;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelD==10)
            {
                boolean1I = false;
                boolean2I = true;
                boolean3I = true;
                boolean4I = true;
                boolean5I = true;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelD==11)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = false;
                boolean5I = true;
                boolean6I = true;
                boolean7I = true;	
            }

            if(nivelD==12)
            {
                boolean1I = true;
                boolean2I = false;
                boolean3I = true;
                boolean4I = false;
                boolean5I = true;
                boolean6I = false;
                boolean7I = true;	
            }

            if(nivelD==13)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = false;
                boolean4I = true;
                boolean5I = true;
                boolean6I = false;
                boolean7I = true;	
            }

            if(nivelD==14)
            {
                boolean1I = true;
                boolean2I = true;
                boolean3I = true;
                boolean4I = true;
                boolean5I = true;
                boolean6I = false;
                boolean7I = false;	
            }

            if(nivelD==15)
            {
                boolean1I = true;
                boolean2I = false;
                boolean3I = true;
                boolean4I = false;
                boolean5I = true;
                boolean6I = true;
                boolean7I = true;	
            }

            // Wrap for the right counter. At 16 the old pattern stays for one frame, then the
            // counter falls back to 11. A counter rising by one then cycles through 11 to 15.
            if(nivelD>15)
            nivelD = 11;
        }

        // The flags are applied every frame whether or not they changed; SetActiveRecursively sets
        // the active state of each object and all of its children.
        pinche1.SetActiveRecursively(boolean1I);
        pinche2.SetActiveRecursively(boolean2I);
        pinche3.SetActiveRecursively(boolean3I);
        pinche4.SetActiveRecursively(boolean4I);
        pinche5.SetActiveRecursively(boolean5I);
        pinche6.SetActiveRecursively(boolean6I);
        pinche7.SetActiveRecursively(boolean7I);
    }

}
