/*
 * Animates a loading label by cycling through one to five dots, changing every half second.
 */
using UnityEngine;

public class LoadingAni : MonoBehaviour
{
    static readonly string[] dots = new[]
    {
        ".",
        "..",
        "...",
        "....",
        "....."
    };

    private const float DotTime = 0.5f;
    private UILabel mLabel;
    private int index = 0;
    private float mTimer = 0;

    // Use this for initialization
    void Start()
    {
        mLabel = GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update()
    {
        // Leftover time is dropped when the timer resets, so each step waits at least DotTime. The
        // label is first written after 0.5 s and shows two dots, since index starts at 0 and is
        // increased first.
        mTimer += Time.deltaTime;
        if (mTimer >= DotTime)
        {
            mTimer = 0;
            index++;
            // After five dots the cycle restarts at one dot.
            if (index >= dots.Length)
            {
                index = 0;
            }
            mLabel.text = dots[index];
        }
    }
}
