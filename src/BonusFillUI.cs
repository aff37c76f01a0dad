/*
 * Drives a countdown display for one bonus event, reading its next fire time and refresh delay
 * from TimelyEventsManager and comparing the fire time with UnbiasedTime. Refresh runs on enable
 * and again at the start of every Update, and disables the component when no event is set or the
 * total is negative. Update fills the image, writes the remaining time, and hides or shows the
 * listed objects; bonusReady makes the ready state apply only once per expiry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using System;
using Mog;

[Obsolete("Not using")]
public class BonusFillUI : MonoBehaviour
{
	public TimelyEventsManager.BonusEvents bonusEvent = 0;
	public Image image;
	public Text text;
    public Button interactiveButton;
	public List<GameObject> animatedObjToActivate;
	public bool CheckForDestroyedObjects = true;

	private DateTime fireTime;
	private bool bonusReady = false;
	private float totalSeconds;

	void OnEnable () {
		Refresh();
	}

    private void Start()
    {
		if(CheckForDestroyedObjects)
		{
			StartCoroutine(CheckNullListCoroutine());	
		}
    }

    IEnumerator CheckNullListCoroutine()
	{
        // Waiting until the end of the frame lets objects destroyed during this frame already
        // compare equal to null.
        yield return new WaitForEndOfFrame();

        if (animatedObjToActivate != null)
        {
			animatedObjToActivate.RemoveAll((item) => item == null);
			if(animatedObjToActivate.Count == 0)
			{
				// A null list makes Update skip the objects and show "Ready" in the text instead.
				animatedObjToActivate = null;
			}
        }
	}

	public void Refresh() {
		if (bonusEvent != TimelyEventsManager.BonusEvents.None) {
			if(bonusEvent != TimelyEventsManager.BonusEvents.None)
			{										
				fireTime = TimelyEventsManager.BonusEventInfo[(int)bonusEvent].nextTime;
				// The stored delay is multiplied by 3600, so a value of 2 gives a span of 7200
				// seconds for the fill.
				totalSeconds = TimelyEventsManager.BonusEventInfo[(int)bonusEvent].refreshDelayInSeconds * 60 * 60;
			}
			if(totalSeconds < 0)
			{
				MogLog.Error( gameObject.name+ " totalSeconds <= 0.", null);
				enabled = false;
			}	
		} else {
			MogLog.Error(gameObject.name + " Only one event should be set.", null);
			enabled = false;						
		}
	}

	void Update () {
		float seconds = 0;
		Refresh();
		if (bonusEvent != TimelyEventsManager.BonusEvents.None) {
			// When no event is set, seconds stays 0 and the ready branch runs.
			seconds = (float)fireTime.Subtract(UnbiasedTime.Instance.UtcNow()).TotalSeconds;
		} 
		if (seconds > 0) {
			bonusReady = false;
			if (image != null) {
				// With a 7200-second span and 1800 seconds left, the fill is 1 - 0.25 = 0.75.
				image.fillAmount = 1 - (seconds / totalSeconds); 
			}

			if (animatedObjToActivate != null) {
                foreach(GameObject t in animatedObjToActivate)
                {
                    if (t != null)
                    {
                        t.SetActive(false);
                    }
                    else
                    {
                        StartCoroutine(CheckNullListCoroutine());
                        bonusReady = true;
                    }
                }					
			}
			if (text != null)
				text.text = new TimeSpan(0,0,(int)seconds).ToMogString();

		} else {
			if (!bonusReady) {
				bonusReady = true;
				if (image != null) image.fillAmount = 1;
				if (animatedObjToActivate != null) {
					if (text != null) text.text = "";
                    foreach (GameObject t in animatedObjToActivate)
                    {
                        if (t != null)
						{							
							t.SetActive(true);
						}
						else
						{
							StartCoroutine(CheckNullListCoroutine());
                            // Leaving bonusReady false makes the next frame apply the ready state
                            // again, after the list has been pruned.
                            bonusReady = false;
						}
                    }			
				} else if (text != null) {
					text.text = "Ready";
				}
			}			
		}
	}

}
