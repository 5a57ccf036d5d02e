/*
 * Plays clips named by eSound on two AudioSources that share one persistent object. The lazy
 * getter finds that object or creates it. Unity runs Awake while AddComponent executes, so both
 * sources exist before the getter returns. Each source holds one clip at a time, so a new call
 * replaces whatever that source was playing.
 */
using UnityEngine;

namespace HDSound
{
	/// <summary>
	/// Plays the game's sounds (Resources "Sound/" + eSound) through two AudioSources: one for
	/// looping sounds (music), one for effects.
	/// </summary>
	public class SoundManager : MonoBehaviour
	{
		static SoundManager _instance;
		public static SoundManager instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType<SoundManager>();
					if (_instance == null)
						_instance = new GameObject("SoundManager").AddComponent<SoundManager>();
				}
				return _instance;
			}
		}

		AudioSource m_LoopSource;
		AudioSource m_EffectSource;

		void Awake()
		{
			DontDestroyOnLoad(gameObject);
			m_LoopSource = gameObject.AddComponent<AudioSource>();
			m_EffectSource = gameObject.AddComponent<AudioSource>();
		}

		void OnDestroy()
		{
			// Only the cached instance clears the cache, so destroying a duplicate does not lose
			// the live one.
			if (_instance == this) _instance = null;
		}

		public void PlaySound(eSound sound, bool loop, float volume, float pitch = 1f)
		{
			AudioSource source = loop ? m_LoopSource : m_EffectSource;
			// The resource path is "Sound/" followed by the enum member's name.
			source.clip = Resources.Load("Sound/" + sound, typeof(AudioClip)) as AudioClip;
			source.loop = loop;
			source.volume = volume;
			source.pitch = pitch;
			source.Play();
		}
	}
}
