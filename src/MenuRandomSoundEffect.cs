/*
 * Plays an occasional random menu sound from the Inspector-set clips on the attached AudioSource,
 * checked each frame from Update.
 */
using UnityEngine;

public class MenuRandomSoundEffect : MonoBehaviour {
	
	public AudioClip[] mSoundEffects;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		RandomSoundEffectPlay();
	}

	void SoundEffectPlay_1()
	{
		audio.PlayOneShot(mSoundEffects[0]);
	}
	
	void SoundEffectPlay_2()
	{
		audio.PlayOneShot(mSoundEffects[1]);
	}
	
	void SoundEffectPlay_3()
	{
		audio.PlayOneShot(mSoundEffects[2]);
	}
	
	void RandomSoundEffectPlay()
	{
		// Only every 32nd frame rolls; the int Range(1,4) gives 1 to 3, so this passes one time in
		// three. The second roll picks clip 0, 1 or 2, so three clips are needed.
		if(Time.frameCount % 32 == 0)
		{
			int rndPlay = Random.Range(1,4);
			if(rndPlay > 2)
			{
				int soundEffectIndex = Random.Range(1,4);
				switch(soundEffectIndex)
				{
					case 1:
						SoundEffectPlay_1();
						break;
					case 2:
						SoundEffectPlay_2();
						break;
					case 3:
						SoundEffectPlay_3();
						break;
					case 4:
						break;
					default:
						break;
				}
			}
		}
	}
}
