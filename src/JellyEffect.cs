using UnityEngine;

/// <summary>
/// Wobbles the scale in x and y while the object is active.
/// </summary>
public class JellyEffect : MonoBehaviour
{
    float counterforAnimation;
    float xvalue;
    float yvalue;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.gameObject.activeInHierarchy)
        {
            counterforAnimation = counterforAnimation+(Time.deltaTime/1.5f);
            // Scale goes between 1.0 and 1.1, with x and y a quarter cycle apart. The counter
            // advances at 1/1.5 per second times 5, giving a period of about 1.88 s.
            xvalue = (float)((Mathf.Sin(counterforAnimation * 5)+1)/2d* 0.1+1);
            yvalue = (float)((Mathf.Cos(counterforAnimation * 5) + 1) / 2d * 0.1 + 1);
            transform.localScale = new Vector3(xvalue, yvalue,1);
        }
    }
}
