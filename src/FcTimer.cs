/*
 * Countdown timer that ticks down while started, draws the remaining time as a fill and an mm:ss
 * label, and raises OnComplete once when it reaches zero.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FcTimer : MonoBehaviour {

	public delegate void EventAction();
	public event EventAction OnComplete;

	public UILabel labelCount;
	public UITexture spriteProgress;

	private bool once = false;

    public bool started = false;
    public float timeCurrent = 0;
    public float timeMax = 60;

    public static string ToString( int _time )
    {
         // Integer seconds to mm:ss: 125 gives "02" and "05", so "02:05".
         string m = Mathf.Floor(_time/60).ToString("00");
         string s = (_time%60).ToString("00");
         return m+":"+s;
    }

    public void SetTimer( float _time )
    {
		timeCurrent = _time;
		timeMax = _time;

		if(RestartedGame())
		{
			timeCurrent += 10f;
			timeMax += 10f;
		}
	}

	bool RestartedGame()
	{
		// A "Restarted" value of 1 or 2 grants 10 extra seconds in SetTimer; above 2 it is reset
		// to 0 and no bonus is given.
		if(PlayerPrefs.GetInt("Restarted") > 0)
		{
			if(PlayerPrefs.GetInt("Restarted") > 2)
			{
				PlayerPrefs.SetInt("Restarted", 0);
				return false;
			}
			else
				return true;
		}
		return false;
	}

    public void StartTimer()
    {
		started = true;
		Debug.Log("StartTimer");
	}

	public void StopTimer()
	{
		started = false;
	}

	public float GetPass()
	{
		return timeMax - timeCurrent;
	}

    private void Update()
    {
	    if(started)
			timeCurrent -= Time.deltaTime;

		timeCurrent = Mathf.Clamp( timeCurrent, 0f, timeMax );
		spriteProgress.fillAmount = Mathf.Clamp( timeCurrent/timeMax, 0f, 1f  );
		labelCount.text = ToString((int)timeCurrent);

		if(!once)
		{
			// The 100 is added after this frame's clamp, so the next frame's clamp caps it at
			// timeMax and the timer shows full from its first frame.
			timeCurrent+=100;
			once = true;
		}

	    if(started && timeCurrent <= 0)
		{
	       // started is cleared before invoking, so the event fires once per run.
	       started = false;
		     if( OnComplete != null )
		          OnComplete();
		}
    }
}
