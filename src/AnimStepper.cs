/*
 * Steps the target's animation clips one fixed pose at a time on each left-button release, cycling
 * through every clip. Start records clip names in order, StepNext picks a clip and a position
 * along it, and Update holds that pose every frame. With numsteps at 7, each clip shows 7 evenly
 * spaced poses before the next clip begins.
 */
using UnityEngine;
using System.Collections;

public class AnimStepper : MonoBehaviour {
    public GameObject target;
    int cranim = 0;
    float crtime = 0.0f;
    Animation anim = null;
    int numsteps = 7;
    int crstep = -1;
    string crname = string.Empty;
    ArrayList clips = new ArrayList();

    void Start() {
        if (target) {
            anim = target.GetComponent<Animation>();
            
            foreach (AnimationState a in anim) {
                clips.Add(a.name);
                Debug.Log(a.name);
            }
        }
    }
    /// <summary>
    /// Resets the finished clip's weight and enabled flag before moving on so it no longer blends
    /// into the next clip's pose.
    /// </summary>
    void StepNext() {
        crstep++;
        if (crstep == numsteps) {
            anim[crname].weight = 0;
            anim[crname].enabled = false;
            crstep = 0;
            cranim++;
            if (cranim >= anim.GetClipCount())
                cranim = 0;
        }
        
        crname = (string)clips[cranim];
        
        // Maps step 0..numsteps-1 onto 0..1. For example, step 3 gives 1/6 × 3 = 0.5, the middle
        // of the clip.
        crtime = Mathf.Clamp01((1.0f / (numsteps - 1)) * crstep);
        
        anim[crname].weight = 1;
        anim[crname].enabled = true;
        anim.Sample();
        
        Debug.Log(anim[crname].time);
    }
    void Update() {
        if (target && anim && anim.GetClipCount() != 0 &&
            Input.GetKeyUp(KeyCode.Mouse0)) {
            StepNext();
        }

        // The null check skips sampling when no state matches crname. Re-sampling every frame
        // keeps the clip frozen at crtime.
        if (target && anim && anim.GetClipCount() != 0 && anim[crname] != null) {
            anim[crname].normalizedTime = crtime;
            anim.Sample();
        }
    }
}
