/*
 * Runs the score, lives, perfect combo and turn order of a single or multiplayer stacking round,
 * mostly in static fields that other scripts read directly. Awake resets those statics and
 * registers this instance as ScoreComponent, which the static pause routine depends on. Gameplay
 * scripts report events through drop, addPerfect, missed and the scoring methods. These update
 * counters and UI, play sounds through Sons, start animSpriteMaster coroutines, and start the
 * game-over coroutines when lives or players run out.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class Score : MonoBehaviour
{
	[NonSerialized]
	public static float score;

	[NonSerialized]
	public static int dropped;

	[NonSerialized]
	public static int caisseNbr;

	public GameObject menuGameOver;

	public GameObject menuFreeContinue;

	public Text onGameScore;

	public Text onGameScore2;

	public GameObject part;

	private GameObject ResultInstance;

	private GameObject ResultInstanceHabillage;

	public GameObject eclairBlanc;

	[NonSerialized]
	public static bool pause;

	[NonSerialized]
	public static bool gameOver;

	[NonSerialized]
	public static bool isPlaying;

	[NonSerialized]
	public static float inAir;

	[NonSerialized]
	public static float onGround;

	public GameObject menuPause;

	[NonSerialized]
	public static int vie;

	[NonSerialized]
	public static int nbrMissed;

	[NonSerialized]
	public static float hauteurCaisseLocked;

	[NonSerialized]
	public static Transform caisseLocked;

	[NonSerialized]
	public static int nbrPartie;

	private Sons sonComponent;

	public Sprite spriteVieVide;

	public Sprite spriteViePleine;

	public Image[] vieAffichage;

	public GameObject affichageMoins1;

	[NonSerialized]
	public static int comboPerfect;

	public GameObject partGameOver;

	public GameObject GUIToHide1;

	public GameObject GUIToHide2;

	public GameObject GUIToHide3;

	public GameObject GUIToHide4;

	public GameObject GUIToHide5;

	public GameObject GUIToHide6;

	public GameObject GUIToHide6Bis;

	public GameObject GUIToHide7;

	public GameObject GUIToHide8;

	public GameObject GUIToHide9;

	public GameObject GUIToHide10;

	public GameObject GUIToHide11;

	private float oldPositionCamera;

	private float oldCamSize;

	[NonSerialized]
	public static Score ScoreComponent;

	private bool usedFreeContinue;

	[NonSerialized]
	public static bool isMulti;

	public GameObject animNewHighScore;

	private int highScore;

	private bool animHighHappened;

	[NonSerialized]
	public static int playerNumber;

	[NonSerialized]
	public static int playerTurn;

	[NonSerialized]
	public static int nextPlayerTurn;

	/// <summary>
	/// Flags eliminated players by player number; Awake sizes it for six entries.
	/// </summary>
	[NonSerialized]
	public static bool[] playerDead;

	[NonSerialized]
	public static int playerLeft;

	[NonSerialized]
	public static int wicthWon;

	public GameObject menuGameOverMulti;

	public GameObject N_GUIMulti;

	public GameObject[] GUIperso;

	public GameObject[] GUIpersoCroix;

	public Sprite spritePersoLoose;

	public GameObject habillagePhoto;

	private animSpriteMaster animMaster;

	public GameObject tutorial;

	/// <summary>
	/// Static fields keep their values across scene loads, so each one is reset here before a round
	/// starts; vie starts at 3 to match the three heart images.
	/// </summary>
	public virtual void Awake()
	{
		isPlaying = false;
		gameOver = false;
		inAir = 0;
		onGround = 0;
		score = 0;
		dropped = 0;
		caisseNbr = 0;
		vie = 3;
		nbrMissed = 0;
		hauteurCaisseLocked = 0;
		usedFreeContinue = false;
		comboPerfect = 0;
		playerTurn = 0;
		nextPlayerTurn = 1;
		playerDead = new bool[6];
		pause = false;
		ScoreComponent = this;
		// Example key: level 2 reads "highScoreLevel2"; PlayerPrefs.GetInt returns 0 when the key
		// is absent.
		highScore = PlayerPrefs.GetInt(new StringBuilder("highScoreLevel").Append(gestionLevel.level).ToString());
		animMaster = GetComponent<animSpriteMaster>();
		caisseLocked = GameObject.Find("N_socle").transform;
	}

	public virtual void Start()
	{
		sonComponent = Sons.sonComponent;
	}

	/// <summary>
	/// Adds tmp to the running score and shows it in both score texts; in multiplayer the score is
	/// left untouched. standUp and flip behave the same way.
	/// </summary>
	public virtual void updateScore(int tmp)
	{
		if (!isMulti)
		{
			score = score + tmp;
			onGameScore.text = score.ToString();
			onGameScore2.text = score.ToString();
		}
	}

	public virtual void standUp(int tmp)
	{
		if (!isMulti)
		{
			score = score + tmp;
			onGameScore.text = score.ToString();
			onGameScore2.text = score.ToString();
		}
	}

	public virtual void flip(int tmp)
	{
		if (!isMulti)
		{
			score = score + tmp;
			onGameScore.text = score.ToString();
			onGameScore2.text = score.ToString();
		}
	}

	public virtual void drop()
	{
		if (!isMulti)
		{
			sonComponent.playDrop();
		}
		else
		{
			// The queued player becomes the current one, then the queue pointer advances past
			// every player flagged dead.
			playerTurn = nextPlayerTurn;
			getNextPlayer();
			while (playerDead[nextPlayerTurn])
			{
				getNextPlayer();
			}
			sonComponent.playDrop();
		}
		StartCoroutine(animMaster.drop());
		if (dropped == 1)
		{
			Destroy(tutorial);
		}
	}

	public virtual void addPerfect()
	{
		if (!isMulti)
		{
			// The clamp caps the combo at 9, so a tenth perfect in a row leaves it at 9.
			comboPerfect = Mathf.Clamp(comboPerfect + 1, 0, 9);
			sonComponent.playPerfect();
		}
		StartCoroutine(animMaster.perfect());
	}

	public virtual void missedPerfect()
	{
		if (!isMulti)
		{
			comboPerfect = 0;
		}
	}

	public virtual void addLife()
	{
		if (!pause && !gameOver)
		{
			// Clamping keeps vie at most 3, so at full health the third heart is just redrawn as
			// full.
			vie = Mathf.Clamp(vie + 1, 0, 3);
			vieAffichage[vie - 1].sprite = spriteViePleine;
		}
	}

	public virtual void missed()
	{
		if (!pause && !gameOver)
		{
			sonComponent.playMissed();
			StartCoroutine(animMaster.missed());
			if (!isMulti)
			{
				// Hearts are indexed by remaining lives: going from 3 to 2 empties
				// vieAffichage[2].
				vie--;
				nbrMissed++;
				vieAffichage[vie].sprite = spriteVieVide;
				if (vie <= 0)
				{
					StartCoroutine(GameOver());
				}
			}
			else
			{
				nbrMissed++;
				// The guard stops a later miss by an already eliminated player from lowering
				// playerLeft again.
				if (!playerDead[playerTurn])
				{
					playerDead[playerTurn] = true;
					GUIperso[playerTurn].GetComponent<Image>().sprite = spritePersoLoose;
					playerLeft--;
					checkForGameOverMulti();
				}
			}
		}
	}
}
