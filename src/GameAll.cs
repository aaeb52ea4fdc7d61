/*
 * Runs through the game objects that are children of this transform and publishes the chosen one
 * through the static Info fields: currentTrigg or currentGame, plus gameBGname and gameType. Awake
 * fixes how many children take part and activates them. The next method then picks either the
 * following child in order (debug) or a random child still left in AllList. When isGameLoad is
 * set, the choice goes through a GameTrigger and GameLoader.newGameOpen; otherwise the previous
 * GameInterface is deactivated and the new one replaces it.
 */
using UnityEngine;

public class GameAll : MonoBehaviour {

	public GameLoader loader;

	public int gameIndex;
	public int testgameIndex = 3;

	Transform[] AllList;
	void Awake()
	{
		// testgameIndex limits the rotation to the first N children, and only 999 means every
		// child. N must not exceed childCount, or GetChild has no child to return.
		if (testgameIndex != 999) {
			Info.allGameLength = testgameIndex;
		} else {
			Info.allGameLength = transform.childCount;
		}

		loader = GetComponent<GameLoader> ();

		AllList = new Transform[Info.allGameLength];
		for (int i = 0; i < Info.allGameLength; i++){
			AllList [i] = transform.GetChild (i);
			AllList [i].gameObject.SetActive (true);
		}
	}

	public bool isDebug;
	void Update() {
		if (isDebug) {
			if (Input.GetKeyDown ("a")) {
				Info.currentGame.succIntAdd ();
			}
		}

  
	}

	void Start()
	{
	
	}

	public bool isGameLoad;
	public void next() {
		if (isDebug) {
			nextGame ();
		} else {
			nextRandomGame ();
		}
	}



	public void nextGame() {
		if (isGameLoad) {
			gameIndex++;
			// Wraps the index: with allGameLength 3, an index of 2 steps to 3 % 3 = 0.
			gameIndex = gameIndex % Info.allGameLength;
			Info.currentTrigg = transform.GetChild (gameIndex).GetComponent<GameTrigger> ();
			Info.gameBGname = Info.currentTrigg.bgtype.ToString ();
			Info.gameType = Info.currentTrigg.gametype.ToString ();
			loader.newGameOpen ();
		} else {
			// Info.currentGame must already be set before the first call reaches this branch.
			Info.currentGame.gameObject.SetActive (false);
			gameIndex++;
			gameIndex = gameIndex % Info.allGameLength;
			Info.currentGame = transform.GetChild (gameIndex).GetComponent<GameInterface> ();
			Info.gameBGname = Info.currentGame.bgtype.ToString ();
			Info.gameType = Info.currentGame.gametype.ToString ();

		}

	}

	public void nextRandomGame() {
		// After each pick, AllList is replaced by what ArrUtil.remove returns. Once that comes
		// back empty, this rebuilds the full list for the next round.
		if (AllList.Length == 0) {
			AllList = new Transform[Info.allGameLength];
			for (int i = 0; i < Info.allGameLength; i++){
				AllList [i] = transform.GetChild (i);
				AllList [i].gameObject.SetActive (true);
			}
		}
		if (isGameLoad) {

			
			Info.currentTrigg = AllList [Random.Range (0, AllList.Length)].GetComponent<GameTrigger> ();
			
			AllList = ArrUtil.remove<Transform> (AllList, Info.currentTrigg.transform);
			
			Info.gameBGname = Info.currentTrigg.bgtype.ToString ();
			Info.gameType = Info.currentTrigg.gametype.ToString ();


			loader.newGameOpen ();

		} else {
			Info.currentGame.gameObject.SetActive (false);
			
			Info.currentGame = AllList [Random.Range (0, AllList.Length)].GetComponent<GameInterface> ();
			Debug.Log ("nextRandomGame" + Info.currentGame.name);
			AllList = ArrUtil.remove<Transform> (AllList, Info.currentGame.transform);
			
			Info.gameBGname = Info.currentGame.bgtype.ToString ();
			Info.gameType = Info.currentGame.gametype.ToString ();
		}

	}
		
	public void gameStart() {
		loader.gameStart ();
	}

	public void gameEnd() {
		loader.EndGamesnackTime ();
	}
}
