/*
 * Cycles this object's Image through the conveyBelt sprites in a loop, one every 0.3 seconds,
 * starting on each enable; the static instance lets other code start or stop it by coroutine name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ConveyBeltAnimation : MonoBehaviour
{
    public Sprite[] conveyBelt;
    public static ConveyBeltAnimation instance;
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        StartConveyBeltAnimation();
    }
    IEnumerator ConveyBeltAnimate()
    {
        while (true)
        {
            for (int i = 0; i < conveyBelt.Length; i++)
            {
                // The wait comes before each swap, so the first sprite appears 0.3 seconds after
                // the loop starts.
                yield return new WaitForSeconds(0.3f);
                this.GetComponent<Image>().overrideSprite = conveyBelt[i];
            }
        }
    }
    public void StartConveyBeltAnimation()
    {
        StartCoroutine("ConveyBeltAnimate");
    }
    public void StopConveyBeltAnimation()
    {
        StopCoroutine("ConveyBeltAnimate");
    }
}
