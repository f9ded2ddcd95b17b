/*
 * Shows a character's facial reactions by swapping eye and mouth sprites. Init picks one eye
 * renderer and copies its sprite set into a shared list. Each reaction coroutine then sets a pose,
 * waits, and returns to resting eyes (index 1) and mouth 5. Init must run before any reaction,
 * because every reaction reads that list and renderer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class animSpriteMaster : MonoBehaviour
{
	private SpriteRenderer oeilObject;
	public SpriteRenderer oeilAObject;
	public Sprite[] spriteOeilA;
	public SpriteRenderer oeilBObject;
	public Sprite[] spriteOeilB;
	public SpriteRenderer boucheObject;
	public Sprite spriteBouche1;
	public Sprite spriteBouche2;
	public Sprite spriteBouche3;
	public Sprite spriteBouche4;
	public Sprite spriteBouche5;
	private Sprite[] oeilList;

	public virtual void Init ( int wichEyes  )
	{
		// The list is sized from spriteOeilA even when set B is copied, so set B must hold no more
		// sprites than set A.
		oeilList = new Sprite[ spriteOeilA.Length ];
		// 0 selects eye set A; any other value selects set B.
		if (wichEyes==0)
		{
			for(var i = 0; i<spriteOeilA.Length; i++)
			{
				oeilList[ i ] = spriteOeilA[i];
				oeilObject=oeilAObject;
			}
		}else{
			for(var j = 0; j<spriteOeilB.Length; j++)
			{
				oeilList[ j ] = spriteOeilB[j];
				oeilObject=oeilBObject;
			}
		}
	}

	/// <summary>
	/// The reaction coroutines only restore the resting face if the caller runs them with
	/// StartCoroutine.
	/// </summary>
	public virtual IEnumerator perfect (  )
	{
		oeilObject.sprite=oeilList[2];
		boucheObject.sprite=spriteBouche2;
		yield return new WaitForSeconds(0.6f);
		oeilObject.sprite=oeilList[1];
		boucheObject.sprite=spriteBouche5;
	}

	public virtual IEnumerator missed (  )
	{
		// Index 4 means the chosen eye set needs at least five sprites.
		oeilObject.sprite=oeilList[4];
		boucheObject.sprite=spriteBouche4;
		yield return new WaitForSeconds(0.4f);
		oeilObject.sprite=oeilList[1];
		boucheObject.sprite=spriteBouche5;
	}

	public virtual void spalsh (  )
	{
		// Changes only the eyes and schedules no reset.
		oeilObject.sprite=oeilList[3];
	}

	public virtual IEnumerator touchSocle (  )
	{
		oeilObject.sprite=oeilList[3];
		boucheObject.sprite=spriteBouche2;
		yield return new WaitForSeconds(0.6f);
		oeilObject.sprite=oeilList[1];
		boucheObject.sprite=spriteBouche5;
	}

	public virtual void gameOver (  )
	{
	}

	public virtual void gameOverMulti (  )
	{
	}

	public virtual IEnumerator drop (  )
	{
		oeilObject.sprite=oeilList[3];
		boucheObject.sprite=spriteBouche3;
		yield return new WaitForSeconds(0.6f);
		oeilObject.sprite=oeilList[1];
		boucheObject.sprite=spriteBouche5;
	}
}
