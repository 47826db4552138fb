/*
 * Recolours child mesh renderers that use one of the listed paint materials, either with a random
 * colour or with wantedColor. It runs once at start and can be called again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorChanger : MonoBehaviour {
    public Material[] paintMat;
    public bool randomcolor = true;
    public Color wantedColor = Color.red;
    HashSet<MeshRenderer> painted = new HashSet<MeshRenderer>();
    public void Change() {
        if (randomcolor) {
            // Only RGB are randomised, so wantedColor's alpha is kept.
            float r = Random.Range(0f,1f);
            float g = Random.Range(0f,1f);
            float b = Random.Range(0f,1f);
            wantedColor.r = r;
            wantedColor.g = g;
            wantedColor.b = b;
        }

        MeshRenderer[] dm = gameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer c in dm) {
            for (int i = 0; i < paintMat.Length; i++) {
                if (paintMat[i] != null) {
                    // The match is against sharedMaterial, but the colour goes to material, which
                    // gives each renderer its own copy and leaves the paint asset unchanged. Painted
                    // renderers are remembered, as their own copy no longer matches the paint list.
                    if (c.sharedMaterial == paintMat[i] || painted.Contains(c)) {
                        c.material.color = wantedColor;
                        painted.Add(c);
                    }
                }
            }
        }
    }

    void Start() {
        Change();
    }
    void Update() {
    }
}
