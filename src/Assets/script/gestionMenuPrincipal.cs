using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class gestionMenuPrincipal : MonoBehaviour
{
	
	public GameObject[] menuPrincipalList ;

	public GameObject[] menuPrincipalLockedList ;
	public UnityEngine.UI.Text textLocked1 ;
	public UnityEngine.UI.Text textLocked2 ;


	public GameObject[] boutonMultiList ;	
	public GameObject[] boutonSelectLevelList ;	
	public GameObject[] menuGameList ;
	public GameObject[] menuGameMultiList ;
	public GameObject[] GUIpersoMulti ;	




	public GameObject boutonNoAds ;    
	public Animator titreAnim ;
	public GameObject boutonSonOn ;
	public GameObject boutonSonOff ;
	private Sons sonComponent;
	public UnityEngine.UI.Text affichageBest ;
	public UnityEngine.UI.Text affichageLevel ;
	public UnityEngine.UI.Text affichageCoins ;
	public Animator animatorMenu ; 	
	public musicBackground musicBackgroundComponent ;
	
	public GameObject N_socle ;


	public GameObject boutonUnlockLevel ;
	public UnityEngine.UI.Text textUnlockLevelPrice ;







	public GameObject UCPgameObject ;


	// Use this for initialization
	void Start () {
		
		sonComponent = Sons.sonComponent;
		if(Score.playerNumber==0) Score.playerNumber = 1 ;


		EnterMenu();

	}
	
	// Update is called once per frame
	void Update () {

	}
	

	public void PlayPressed() {
		// press play to start the game from the menu
		sonComponent.playPlay();
		EnterGame() ;
	}


	// press multi to change the number of players for the next game
	public void MultiPressed() {
		sonComponent.playMenu();
		Score.playerNumber ++ ;
		if(Score.playerNumber > 5) Score.playerNumber = 1 ; // max of players in multiMode 
		refreshBoutonMulti();
	}



	public void nextLevelPressed()
	{
		sonComponent.playMenu();
		gestionLevel.level = Mathf.Clamp(gestionLevel.level+1,gestionLevel.nbrLevelMin, gestionLevel.nbrLevelMax) ;
		SceneManager.LoadScene("game_01");
	}

	public void nextPreviousPressed()
	{
		sonComponent.playMenu();
		gestionLevel.level = Mathf.Clamp( gestionLevel.level-1 , gestionLevel.nbrLevelMin , gestionLevel.nbrLevelMax ) ;
		SceneManager.LoadScene("game_01");
	}


	public void refreshBoutonMulti()
	{
		// hide all multi button
		foreach(GameObject bouton in boutonMultiList)
		{
			if(bouton) bouton.SetActive(false);
		}
		// activate the right one
		boutonMultiList[Score.playerNumber].SetActive(true);
	}




	
	// switch on sound state in options 
	public void SoundOnPressed() {
		PlayerPrefs.SetInt("switchSon",1) ;
		boutonSonOn.SetActive(false) ;
		boutonSonOff.SetActive(true) ;
		sonComponent.refreshIsMute();
		sonComponent.playMenu();
		musicBackgroundComponent.ResumeMusic() ;

	}
	
	// switch off sound state in options 
	public void SoundOffPressed() {
		PlayerPrefs.SetInt("switchSon",0) ;
		boutonSonOn.SetActive(true) ;
		boutonSonOff.SetActive(false) ;
		sonComponent.refreshIsMute();
		sonComponent.playMenu();
		musicBackgroundComponent.StopMusic() ;
	}



	// Load noAds scene in menuNoAds_01
	public void NoAdsPressed() {
		sonComponent.playMenu();
		SceneManager.LoadScene("menuNoAds_01");
	}



	public void FacebookPressed()
	{
		Application.OpenURL("https://www.facebook.com/examplegamestudio");
	}



	
	public void CharacterChoicePressed() {
		sonComponent.playMenu();
		SceneManager.LoadScene("menuCharacterChoice");
	}






	// This function is used to initialise the menu after each game		
	public void EnterMenu()
	{


		// refresh bestScore in menu
		affichageBest.text = PlayerPrefs.GetInt("highScoreLevel"+gestionLevel.level).ToString();
		affichageLevel.text = "Level "+gestionLevel.level.ToString() ;
		affichageCoins.text = PlayerPrefs.GetInt("coinsNumber").ToString();


		//Security if playerNumber = 0
		if(Score.playerNumber==0) Score.playerNumber = 1 ;


		// jouer l'animation du titre 
		titreAnim.Play("animationTitre_01") ;
		// animation du panneau arriere et des boutons supérieurs
		sonComponent.playAnimationMenu() ;



		// check if level is locked or unlocked 
		if( PlayerPrefs.GetInt("level"+gestionLevel.level+"unlocked") == 1)
		{
			// activate the objects for unlocked
			foreach( GameObject obj in menuPrincipalList)
			{
				if(obj)obj.SetActive(true) ;
			}
			if(PlayerPrefs.GetInt("switchSon")== 0)
			{
				boutonSonOn.SetActive(true) ;
				boutonSonOff.SetActive(false) ;
			}
			else
			{
				boutonSonOn.SetActive(false) ;
				boutonSonOff.SetActive(true) ;
			}

			refreshBoutonMulti() ;

				boutonNoAds.SetActive(true) ;
		}
		else
		{

			textLocked2.text = "at level "+(gestionLevel.level-1).ToString() ;
			// activate the objects for locked
			foreach( GameObject objA in menuPrincipalLockedList)
			{
				if(objA)objA.SetActive(true) ;
			}
			// hide the junction box 
			N_socle.SetActive(false);

			if(PlayerPrefs.GetInt("level"+(gestionLevel.level-1)+"unlocked") == 1)
			{
				// show button unlock the level by skill or by coins
				if(storePrice.BranovelUnlockLevel2Price != "0")
				{
					textUnlockLevelPrice.text = storePrice.BranovelUnlockLevel2Price ;
					boutonUnlockLevel.SetActive(true) ;
				}
				else boutonUnlockLevel.SetActive(false) ;
			}
			else boutonUnlockLevel.SetActive(false) ;



		}
		//hide bouton if limit of displayable level
			if(gestionLevel.level != gestionLevel.nbrLevelMin )boutonSelectLevelList[0].SetActive(true) ;
			if(gestionLevel.level != gestionLevel.nbrLevelMax )boutonSelectLevelList[1].SetActive(true) ;

			sonComponent.playAnimationMenu() ;
	}
	
	
	
	// this is used to transit between menu principal and game
	public void EnterGame()
	{

		if(UCPgameObject != null) UCPgameObject.SendMessage("HideCrossPromotion") ;

		PlayerPrefs.SetInt("lastLevelPlayed",gestionLevel.level) ;
		//nombre de partie
		Score.nbrPartie = PlayerPrefs.GetInt("nbrPartie") ;
		Score.nbrPartie ++ ;
		PlayerPrefs.SetInt("nbrPartie",Score.nbrPartie) ;
		
		if(Score.playerNumber >1)
		{
			Score.isMulti = true ;
			Score.playerLeft = Score.playerNumber ;
		}
		else Score.isMulti = false ;
		
		
		// playing mode
		Score.isPlaying = true ;
		// fire to generate base
		GetComponent<Drop>().fire();
		
		// animation titre
		titreAnim.Play("animationTitreOut_01");
		
		
		// deactivate menu object
		foreach( GameObject obj in menuPrincipalList)
		{
			if(obj)obj.SetActive(false) ;
		}
		
		boutonNoAds.SetActive(false) ;
		
		
		
		
		
		boutonSonOn.SetActive(false) ;
		boutonSonOff.SetActive(false) ;
		foreach(GameObject bouton in boutonMultiList)
		{
			if(bouton) bouton.SetActive(false);
		}
		foreach( GameObject objA in menuPrincipalLockedList)
		{
			if(objA)objA.SetActive(false) ;
		}
		
		boutonSelectLevelList[0].SetActive(false) ;
		boutonSelectLevelList[1].SetActive(false) ;
		
		
		if(!Score.isMulti)
		{
			foreach( GameObject objG in menuGameList)
			{
				if(objG)objG.SetActive(true) ;
			}
			GetComponent<creaLigne>().enabled = true ;
		}
		else
		{
			foreach( GameObject objM in menuGameMultiList)
			{
				if(objM)objM.SetActive(true) ;
			}
			for(int n=1 ; n<=Score.playerNumber ; n++)
			{
				GUIpersoMulti[n].SetActive(true) ;
			}
		}
		musicBackgroundComponent.PlayMusicGame() ;
		
	}
	





}
