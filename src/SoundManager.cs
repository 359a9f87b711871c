using UnityEngine;

public class SoundManager : CustomUnitySingletonPersistent<SoundManager>
{
	/// <summary>
	/// Empty by default, so pausing and restoring do nothing until sources are set.
	/// </summary>
	public AudioSource[] music = new AudioSource[0];

	public void pauseAllMusic()
	{
		foreach (AudioSource source in music)
			source.Pause();
	}

	//UnPause resumes only the music that was paused, so stopped music stays stopped
	public void restoreMusic()
	{
		foreach (AudioSource source in music)
			source.UnPause();
	}
}
