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
	private bool isOn;
	private AudioSource SourceSound;
	
	[System.NonSerialized]
	public static Sons sonComponent;
	
	public virtual void Awake () {
		sonComponent = this;
		SourceSound = GetComponent(typeof(AudioSource)) as AudioSource;
		refreshIsMute();
	}
	
	public virtual void refreshIsMute () {
		if( PlayerPrefs.GetInt("switchSon") == 1)
			isOn = true;
		else
			isOn = false;
	}
	
	public virtual void playPlay () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(menu);
	}
	
	public virtual IEnumerator playGameOver () {
		bool x = true;
		if (isOn == x) {
			yield return new WaitForSeconds(0.1f);
			SourceSound.PlayOneShot(gameOver);
		}
	}
	
	public virtual IEnumerator playHighScore () {
		bool x = true;
		if (isOn == x) {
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
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(menu);
	}
	public virtual void playAnimationMenu () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(menuApparition);
	}
	
	public virtual void playDrop () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(drop);
	}
	
	public virtual void PlayBonusActive () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(bonusActive);
	}
	public virtual void PlayBonus () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(bonusActive);
	}
	public virtual void PlayMarteau () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(marteau);
	}
	
	public virtual void playImpact (int tmp) {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(impact[tmp]);
	}
	
	public virtual void playPerfect () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(perfect);
	}
	
	public virtual void playMissed () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(missed);
	}
	public virtual void playPreMissed () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(preMissed);
	}
	
	public virtual void playKill () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(killed);
	}
	
	public virtual IEnumerator playGameOverMulti () {
		bool x = true;
		if (isOn == x) {
			yield return new WaitForSeconds(0.1f);
			SourceSound.PlayOneShot(winMultiplayer);
			yield return new WaitForSeconds(1);
			SourceSound.PlayOneShot(winMultiplayer2);
		}
	}
	
	public virtual void playDuplicate () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(duplicate);
	}
	
	public virtual IEnumerator PlayLigne () {
		bool x = true;
		if (isOn == x) {
			SourceSound.PlayOneShot(ligne);
			yield return new WaitForSeconds(0.4f);
			SourceSound.PlayOneShot(ligne);
			yield return new WaitForSeconds(0.4f);
			SourceSound.PlayOneShot(ligne);
			yield return new WaitForSeconds(0.4f);
		}
	}
	
	
	
	public virtual void playBounce () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(bounce);
	}
	
	public virtual void playLevelUnlocked () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(levelUnlocked);
	}
	
	public virtual void playCoinsIn () {
		bool x = true;
		if (isOn == x)
		SourceSound.PlayOneShot(coinsIn);
	}
	
	public virtual void playCoinsOut () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(coinsOut);
	}
	
	public virtual void playExploseCadenas () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(cadenasExplose);
	}
	
	public virtual void playFreeContinue () {
		bool x = true;
		if (isOn == x)
			SourceSound.PlayOneShot(cadenasExplose);
	}

}
