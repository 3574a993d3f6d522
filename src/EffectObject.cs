using UnityEngine;
using System.Collections;

public class EffectObject : MonoBehaviour
{
    public static EffectObject Instance;
    public GameObject _Object;
    public float _Scale;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EffectZoom(GameObject g)
    {
        EffectZoomStart(g);
    }

    private void EffectZoomStart(GameObject g)
    {
        float scale = g.transform.localScale.x;
        StartCoroutine(EffectZoomGrow(g, scale / 4, scale));
    }

    /// <summary>
    /// Grows from a quarter of the start x scale in 0.1 steps until it reaches at least 1.125 times
    /// that scale, then EffectZoomShrink shrinks it back. For origin 1 it rises from 0.25 to 1.15,
    /// steps down by 0.05 and snaps to exactly 1. Only x is read; y follows it and z becomes 1.
    /// </summary>
    IEnumerator EffectZoomGrow(GameObject g, float scale, float origin)
    {
        if (scale < origin + origin / 8)
        {
            scale += 0.1f;
            g.transform.localScale = new Vector3(scale, scale, 1);
            // Each wait is a fraction of the last frame time, so each step takes about one frame.
            yield return new WaitForSeconds(0.9f * Time.deltaTime);
            StartCoroutine(EffectZoomGrow(g, scale, origin));
        }
        else
        {
            StartCoroutine(EffectZoomShrink(g, scale, origin));
        }
    }

    IEnumerator EffectZoomShrink(GameObject g, float scale, float origin)
    {
        if (scale > origin)
        {
            scale -= 0.05f;
            g.transform.localScale = new Vector3(scale, scale, 1);
            yield return new WaitForSeconds(0.2f * Time.deltaTime);
            StartCoroutine(EffectZoomShrink(g, scale, origin));
        }
        else
        {
            scale = origin;
            g.transform.localScale = new Vector3(scale, scale, 1);
        }
    }
}
