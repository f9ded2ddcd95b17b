/*
 * Plays the game's sound effects: each play method checks the isOn flag and, if set, plays one
 * assigned clip through this GameObject's AudioSource with PlayOneShot. Awake stores the instance
 * in a static field for other code to reach, caches the AudioSource and reads the on/off setting.
 * The flag is only read in refreshIsMute, so it must be called again after the "switchSon"
 * preference changes. The IEnumerator methods space clips out in time and do nothing unless run as
 * coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Sons : MonoBehaviour {
	public AudioClip menu;
	public AudioClip menuApparition;
	public AudioClip drop;
	public AudioClip gameOver;
	public AudioClip[] impact;
	public AudioClip missed;
	public AudioClip preMissed;
	public AudioClip killed;
	public AudioClip perfect;
	public AudioClip winMultiplayer;
	public AudioClip winMultiplayer2;
	public AudioClip duplicate;
	public AudioClip bonusActive;
	public AudioClip ligne;
	public AudioClip marteau;
	public AudioClip highScore;
	public AudioClip bounce;
	public AudioClip levelUnlocked;
	public AudioClip coinsIn;
	public AudioClip coinsOut;
	public AudioClip cadenasExplose;
	/// <summary>
	/// While false, every play method returns without sound.
	/// </summary>
	private bool isOn;
	private AudioSource SourceSound;
	
	/// <summary>
	/// Holds whichever instance ran Awake last; a second Sons component replaces the first.
	/// </summary>
	[System.NonSerialized]
	public static Sons sonComponent;
	
	public virtual void Awake () {
		sonComponent = this;
		SourceSound = GetComponent<AudioSource>();
		refreshIsMute();
	}
	
	/// <summary>
	/// Only a stored value of 1 turns sound on; a missing key reads as 0, so sound stays off until
	/// the preference is set to 1.
	/// </summary>
	public virtual void refreshIsMute () {
		if( PlayerPrefs.GetInt("switchSon") == 1)
			isOn = true;
		else
			isOn = false;
	}
	
	public virtual void playPlay () {
		if (isOn)
			SourceSound.PlayOneShot(menu);
	}
	
	/// <summary>
	/// Waits 0.1 s before playing, and plays nothing if sound is off.
	/// </summary>
	public virtual IEnumerator playGameOver () {
		if (isOn) {
			yield return new WaitForSeconds(0.1f);
			SourceSound.PlayOneShot(gameOver);
		}
	}
	
	/// <summary>
	/// Plays highScore four times, 0.25 s apart; the last wait only adds a silent pause, so the
	/// coroutine ends after about 1 s.
	/// </summary>
	public virtual IEnumerator playHighScore () {
		if (isOn) {
			SourceSound.PlayOneShot(highScore);
			yield return new WaitForSeconds(0.25f);
			SourceSound.PlayOneShot(highScore);
			yield return new WaitForSeconds(0.25f);
			SourceSound.PlayOneShot(highScore);
			yield return new WaitForSeconds(0.25f);
			SourceSound.PlayOneShot(highScore);
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	public virtual void playMenu () {
		if (isOn)
			SourceSound.PlayOneShot(menu);
	}
	public virtual void playAnimationMenu () {
		if (isOn)
			SourceSound.PlayOneShot(menuApparition);
	}
	
	public virtual void playDrop () {
		if (isOn)
			SourceSound.PlayOneShot(drop);
	}
	
	public virtual void PlayBonusActive () {
		if (isOn)
			SourceSound.PlayOneShot(bonusActive);
	}
	/// <summary>
	/// Plays the same bonusActive clip as PlayBonusActive.
	/// </summary>
	public virtual void PlayBonus () {
		if (isOn)
			SourceSound.PlayOneShot(bonusActive);
	}
	public virtual void PlayMarteau () {
		if (isOn)
			SourceSound.PlayOneShot(marteau);
	}
	
	/// <summary>
	/// tmp indexes impact directly, so a value outside 0 to impact.Length - 1 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public virtual void playImpact (int tmp) {
		if (isOn)
			SourceSound.PlayOneShot(impact[tmp]);
	}
	
	public virtual void playPerfect () {
		if (isOn)
			SourceSound.PlayOneShot(perfect);
	}
	
	public virtual void playMissed () {
		if (isOn)
			SourceSound.PlayOneShot(missed);
	}
	public virtual void playPreMissed () {
		if (isOn)
			SourceSound.PlayOneShot(preMissed);
	}
	
	public virtual void playKill () {
		if (isOn)
			SourceSound.PlayOneShot(killed);
	}
	
	/// <summary>
	/// winMultiplayer starts after 0.1 s and winMultiplayer2 starts 1 s after that.
	/// </summary>
	public virtual IEnumerator playGameOverMulti () {
		if (isOn) {
			yield return new WaitForSeconds(0.1f);
			SourceSound.PlayOneShot(winMultiplayer);
			yield return new WaitForSeconds(1);
			SourceSound.PlayOneShot(winMultiplayer2);
		}
	}
	
	public virtual void playDuplicate () {
		if (isOn)
			SourceSound.PlayOneShot(duplicate);
	}
	
	/// <summary>
	/// Plays ligne three times, 0.4 s apart.
	/// </summary>
	public virtual IEnumerator PlayLigne () {
		if (isOn) {
			SourceSound.PlayOneShot(ligne);
			yield return new WaitForSeconds(0.4f);
			SourceSound.PlayOneShot(ligne);
			yield return new WaitForSeconds(0.4f);
			SourceSound.PlayOneShot(ligne);
			yield return new WaitForSeconds(0.4f);
		}
	}
	
	
	
	public virtual void playBounce () {
		if (isOn)
			SourceSound.PlayOneShot(bounce);
	}
	
	public virtual void playLevelUnlocked () {
		if (isOn)
			SourceSound.PlayOneShot(levelUnlocked);
	}
	
	public virtual void playCoinsIn () {
		if (isOn)
		SourceSound.PlayOneShot(coinsIn);
	}
	
	public virtual void playCoinsOut () {
		if (isOn)
			SourceSound.PlayOneShot(coinsOut);
	}
	
	public virtual void playExploseCadenas () {
		if (isOn)
			SourceSound.PlayOneShot(cadenasExplose);
	}
	
	/// <summary>
	/// Reuses the cadenasExplose clip.
	/// </summary>
	public virtual void playFreeContinue () {
		if (isOn)
			SourceSound.PlayOneShot(cadenasExplose);
	}

}
