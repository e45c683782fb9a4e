/*
 * Checks that sound manager messages play the expected clips on the manager's AudioSource and
 * switch the train and helicopter background objects on and off, and that the AudioScript
 * singleton plays its button and horn clips. Also drives Timer with simulated time to check its
 * once-per-duration toggle, stopping, pausing and the shifts made by Increment and Decrement.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;
using static Scenes;

public class SoundTimerTests
{
	[Fact]
	public void SoundMessagesPlayTheirClipsAndSwitchTheBackgrounds ()
	{
		Level (1);
		GameObject manager = Find ("SoundManager");
		AudioSource source = manager.GetComponent<AudioSource> ();
		// Clearing the record first makes the five played clips the first five entries, which the
		// Skip(5) below depends on.
		source.played.Clear ();
		foreach (string message in new[] { "PlayPlayerGunSound", "PlaySoldierGunSound", "Play_EnemyDie_Sound", "Play_EnemyFire_Sound", "PlayHeliGunSound" })
			manager.SendMessage (message);
		// Two different messages, soldier gun and enemy fire, both map to the SoldierFire clip.
		Assert.Equal (new[] { "PlayerGun", "SoldierFire", "SoldierDie", "SoldierFire", "HeliFire" }, source.played.Select (c => c.name));
		Assert.False (Shown ("TrainBackgroundSound") || Shown ("HeliBackgroundSound"));
		manager.SendMessage ("PlayTrainSound");
		manager.SendMessage ("PlayHeliSound");
		Assert.True (Shown ("TrainBackgroundSound") && Shown ("HeliBackgroundSound"));
		manager.SendMessage ("StopTrainSound");
		manager.SendMessage ("StopHeliSound");
		Assert.False (Shown ("TrainBackgroundSound") || Shown ("HeliBackgroundSound"));
		manager.GetComponent<SoundManager> ().StopSound ();
		Assert.False (source.isPlaying);

		AudioScript buttons = Make ("Audio").AddComponent<AudioScript> ();
		buttons.audioPlay = manager.GetComponent<AudioSource> ();
		buttons.BtnClip = new AudioClip { name = "Click" };
		buttons.hrnClip = new AudioClip { name = "Horn" };
		AudioScript.Instance.ButtonSound ();
		AudioScript.Instance.HornSound ();
		Assert.Equal (new[] { "Click", "Horn" }, source.played.Skip (5).Select (c => c.name));
		Assert.Same (buttons, AudioScript.Instance);
	}

	static Timer Clock (float duration)
	{
		Fresh ();
		Timer timer = Make ("Timer").AddComponent<Timer> ();
		timer.SetTimeDuration (duration);
		timer.StartTimer ();
		return timer;
	}

	[Fact]
	public void TimerTogglesOncePerDurationAndIgnoresASecondStart ()
	{
		Timer timer = Clock (1);
		Run (0.5f);
		timer.StartTimer ();
		// A restart at 0.5 s would leave 0.55 s by the next check; the toggle at 1.05 s shows the
		// first start still counts.
		Assert.False (timer.Toggle ());
		Run (0.55f);
		Assert.True (timer.Toggle ());
		// Toggle reports true once per elapsed duration, then false until the next one.
		Assert.False (timer.Toggle ());
		Run (1);
		Assert.True (timer.Toggle ());
		Assert.Equal (2, timer.GetElapsedTime ());
		timer.Stop ();
		Run (2);
		Assert.False (timer.Toggle ());
	}

	[Fact]
	public void TimerLeavesOutPausedSpansAndShiftsByIncrementAndDecrement ()
	{
		Timer timer = Clock (1);
		Run (2);
		Assert.Equal (2, timer.GetElapsedTime ());
		timer.pause ();
		Run (4);
		Assert.Equal (2, timer.GetElapsedTime ());
		Assert.False (timer.Toggle ());
		timer.resume ();
		Run (1);
		Assert.Equal (3f, timer.GetElapsedSeconds (), 2);
		timer.Increment (1.5f);
		// Increment subtracts from elapsed time: 3 − 1.5 = 1.5, and Decrement adds 1 back to give
		// 2.5.
		Assert.Equal (1.5f, timer.GetElapsedSeconds (), 2);
		timer.Decrement (1);
		Assert.Equal (2.5f, timer.GetElapsedSeconds (), 2);
		// 2.5 − 10 would leave elapsed time negative, and the timer is expected to end up not
		// started.
		timer.Increment (10);
		Assert.False (timer.isStarted);
	}
}
