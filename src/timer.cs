using System;
using UnityEngine;
/// <summary>
/// Counts down to an end time saved in PlayerPrefs as epoch seconds, so the countdown keeps running
/// across sessions, and shows it on this object's TextMesh.
/// </summary>
[Serializable]
public class timer : MonoBehaviour
{
	public float timerMinutes;

	public bool resetTimer;

	public float myTimer;

	public string timerstr;

	public bool timerExpired;

	public timer() => timerMinutes = 120f;

	public virtual void Awake()
	{
		if (!PlayerPrefs.HasKey("futurebonustimertext")) saveFutureTime();
        // Remaining seconds are the stored end time minus now; if the end has passed this is
        // negative and Update goes straight to the expired branch.
        myTimer = (float)(double.Parse(PlayerPrefs.GetString("futurebonustimertext"), System.Globalization.CultureInfo.InvariantCulture) - getNow());
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(myTimer <= 0))
		{
			myTimer -= Time.deltaTime;
			UpdateTimer(myTimer);
		}
		else if (!timerExpired)
		{
			Debug.Log("GAME OVER");
			((TextMesh)GetComponent(typeof(TextMesh))).text = "00:00:00";
			// The flag makes the zero display and log happen once instead of every frame.
			timerExpired = true;
		}
		// resetingTimer clears this flag, so one request yields one reset.
		if (resetTimer) resetingTimer();
	}

	public virtual void saveFutureTime()
	{
		double endTime = getNow() + (double)timerMinutes * 60.0;
		// Kept as text: a float of epoch seconds is only good to about two minutes.
		PlayerPrefs.SetString("futurebonustimertext", endTime.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
	}

	public virtual double getNow()
	{
		System.DateTime d = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        return (System.DateTime.UtcNow - d).TotalSeconds;
	}

	public virtual void resetingTimer()
	{
		resetTimer = false;
		saveFutureTime();
		// Set directly to the full span, matching the end time just saved.
		myTimer = timerMinutes * 60f;
		timerExpired = false;
	}

	public virtual void UpdateTimer(float TotalSeconds)
	{
		float seconds = TotalSeconds;
		// Example: 3725.4 seconds gives 0 days, 1 hour, 2 minutes and 5.4 seconds, shown as
		// "01:02:05".
		float days = Mathf.Floor(seconds / 86400f);
		seconds -= days * 86400f;
		float hours = Mathf.Floor(seconds / 3600f);
		seconds -= hours * 3600f;
		float minutes = Mathf.Floor(seconds / 60f);
		seconds -= minutes * 60f;
		timerstr = ((!(days > 0f)) ? string.Empty : (days + " days ")) + LeadingZero(hours) + ":" + LeadingZero(minutes) + ":" + LeadingZero(Mathf.Floor(seconds));
		((TextMesh)GetComponent(typeof(TextMesh))).text = timerstr;
	}

	public virtual string LeadingZero(float t)
	{
		// Values under 10 get a leading zero, so 7 becomes "07".
		string text = ((!(t >= 10f)) ? ("0" + t.ToString("#")) : t.ToString("#"));
		if (t < 0f || t.ToString("#") == "0" || t.ToString("#") == "60") text = "00";
        if (t.ToString("#") == "10") text = "10";
        if (text == "0") text = "00";
		if (text == "60") text = "00";
		return text;
	}
}
