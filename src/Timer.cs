/*
 * Counts down a whole number of seconds and shows the time as minutes and seconds in a text label.
 * Play starts a coroutine that lowers count once per second until it reaches zero. Stop halts it,
 * and reseteado restores startingTime and redraws the label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{

    public Text timerText;
    public int count;
    public int startingTime; 

    void Start()
    {
        StopCoroutine(OneSecondTimer());
    }

    //decrement every second and show the remaining time as minutes and seconds.
    IEnumerator OneSecondTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            count--;
            timerText.text = "" + count.ToString();
            int seconds = count % 60;
            // With count 125, seconds is 5 and minutes is 2, shown as 02:05. Minutes wrap back to
            // 0 after 59.
            int minutes = (count / 60) % 60;

            string timerstring = string.Format("{00:00}:{01:00}", minutes, seconds);
            timerText.text = timerstring;
            if (count <= 0) StopAllCoroutines();

        }
    }


    public void Play()
    {
        StartCoroutine(OneSecondTimer());
    }



    public void Stop()
    {
        StopAllCoroutines();
    }

    public void reseteado()
    {
        count = startingTime;

        int seconds = count % 60;
        int minutes = (count / 60) % 60;

        string timerstring = string.Format("{00:00}:{01:00}", minutes, seconds);
        timerText.text = timerstring;


    }

}
