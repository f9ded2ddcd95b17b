/*
 * Sets up the character-choice button from saved preferences. It counts characters that are not
 * yet owned and whose coin price the saved coin total covers, shows that count on a badge, and
 * shows the selected character's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class boutonCharacterChoice : MonoBehaviour
{
	public GameObject pastille;
	public Text affichageNbr;
	public Image affichagePerso;
	public Sprite[] spritePersoList;
	public Image bouton;
	private int NbrCoins;
	private int nbrCanBuy;

	// Use this for initialization
	virtual public void  Start (){
		nbrCanBuy=0;
		NbrCoins=PlayerPrefs.GetInt("coinsNumber");
		// Without a price list, the method returns early and skips the character sprite as well.
		if(storePrice.characterCoinsPrixList==null){return;}
		for (var j=0; j<storePrice.characterCoinsPrixList.Length; j++){
			if(PlayerPrefs.GetInt("character_"+j)==0 && NbrCoins>=storePrice.characterCoinsPrixList[j]){nbrCanBuy++;}
		}
		if(nbrCanBuy>0)
		{
			pastille.SetActive(true);
			affichageNbr.text=nbrCanBuy.ToString();
		}
		int idPerso=PlayerPrefs.GetInt("witchCharacter");
		affichagePerso.sprite=spritePersoList[idPerso];
		// Selecting character 2 dims the button to half opacity.
		if (idPerso==2){bouton.color=new Color (1,1,1,0.5f);}
	}
}
