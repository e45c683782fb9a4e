/*
 * A stopwatch on Time.timeSinceLevelLoad, where elapsed time equals now minus start minus
 * paused_seconds. Pause and resume add each paused span to paused_seconds. Toggle gives a
 * repeating tick every timeDelay seconds of elapsed time.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	double start = -1;
	double startTime = -1;

	/// <summary>
	/// Holds the last computed elapsed value, so reads return -1 before the timer has run.
	/// </summary>
	double seconds = -1;
	
	double start_paused_seconds = -1;
	double paused_seconds = -1;

	public bool isStarted = false;
	public bool isPaused = false;

    public Timer()
    {
    }

	public void reset()
	{
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void Stop()
	{
		reset();
		isPaused = false;
		isStarted = false;
		
	}

	public void StartTimer()
	{	
		// Calling it again while running is ignored, so the start point is not moved.
		if(isStarted) return;
		reset ();

		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}

	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused =true;
	}

	public  void resume()
	{
		isPaused = false;
		// Adds the paused span, so elapsed time excludes it.
		paused_seconds+= Time.timeSinceLevelLoad - start_paused_seconds;
	}

	private float timeDelay = 0f;
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}

	public void Increment(float t)
	{    
		// Moving start later shortens the elapsed time. If start would pass the current time, the
		// timer is reset.
		start+=t;
		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	
	public void Decrement(float t)
	{	 
		// Moving start earlier lengthens the elapsed time, and a negative start resets the timer.
		start-=t;
		if(start < 0)
		{
			reset();
		}

	}
	
	public int GetElapsedTime()
	{
		if (!isPaused && isStarted) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)(seconds);
		}

		// While paused or stopped, returns the last computed value truncated, so the reading
		// freezes.
		return (int)(seconds);
	}
	public float GetElapsedSeconds()
	{
		if (!isPaused && isStarted) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)(seconds);
		}
		
		return (float)(seconds);
	}


	public bool Toggle()
	{
		if (!isPaused && isStarted) {
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
				// With timeDelay 2, startTime 3 and seconds 5.3, the gap is 2.3, so this returns
				// true and moves startTime to 5.3.
				if((seconds - startTime)>=timeDelay)
				{
					startTime = seconds;
					return true;
				}
				return false;
		}

	
		return false;
	}
}
