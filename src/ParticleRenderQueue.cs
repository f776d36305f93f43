/*
 * Writes renderQueue into the shared materials of this object and, optionally, its children
 * whenever the value changes, which is checked every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleRenderQueue : MonoBehaviour
{
    public int renderQueue = 3300;

    public bool isInfluenceChildren = true;

    /// <summary>
    /// Starts at 0, so the first Update with a non-zero renderQueue applies it.
    /// </summary>
    int lastRenderQueue;

    bool isUpdateRenderQueue;

    void Start()
    {

    }

    void Update()
    {
        if (renderQueue != lastRenderQueue)
        {
            lastRenderQueue = renderQueue;
            isUpdateRenderQueue = true;
        }

        if (isUpdateRenderQueue == true)
        {
            isUpdateRenderQueue = false;
            ChangeRenderQueue(renderQueue);
        }
    }

    void ChangeRenderQueue(int queue)
    {
        List<Transform> list = new List<Transform>();
        if (isInfluenceChildren == true)
        {
            Transform[] allTs = GetComponentsInChildren<Transform>();
            foreach (var item in allTs)
            {
                list.Add(item);
            }
        }
        else
        {
            list.Add(transform);
        }

        for (int i = 0, iMax = list.Count; i < iMax; i++)
        {
            // Index 0 is always applied; any other transform carrying its own enabled
            // ParticleRenderQueue is skipped, so a child set to 3100 under a parent set to 3300
            // keeps 3100.
            if (i == 0 || list[i].GetComponent<ParticleRenderQueue>() == null ||
                 list[i].GetComponent<ParticleRenderQueue>().enabled == false)
            {
                if (list[i].renderer != null && list[i].renderer.sharedMaterial != null)
                {
                    // Writing sharedMaterial changes every renderer that uses that material, not
                    // only this one.
                    list[i].renderer.sharedMaterial.renderQueue = queue;
                }
            }
        }
    }



    public void CloseMe()
    {
        gameObject.SetActive(false);
    }
}
