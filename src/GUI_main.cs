/*
 * The central game controller. Awake wires the TimeProg on child 1 into the Tobi_GameStart on
 * child 4, and the other methods forward start, success, failure and quit calls to them. After a
 * success that TimeProgress reports as the last, it schedules the ending at 4 seconds and the
 * teardown at 10 seconds; callStartScene cancels both if the player leaves first.
 */
using UnityEngine;

public class GUI_main : MonoBehaviour
{
	public FoodEat tobiEat;
	
	public GameObject startScene;
	public GameObject allGames;
	
	public GUI_homeButt homeButton;
	Tobi_GameStart tobiGameStart;
	TimeProg TimeProgress;
	void Awake () {
		
		
		tobiGameStart = transform.GetChild (4).GetComponent<Tobi_GameStart> ();
		// The chained assignment stores the same TimeProg in the local field and in tobiGameStart.
		tobiGameStart.TimeProgress = TimeProgress = transform.GetChild (1).GetComponent<TimeProg> ();
	}
	// Use this for initialization
	void Start () {
		
		
	}
	
	public void gamereStart(){
		homeButton.open ();
		// gameStart runs through Invoke instead of directly, so callStartScene's CancelInvoke can
		// still stop it during that 0.01 second delay.
		Invoke ("gameStart", 0.01f);
	
	}
	public void gameStart (){
		TimeProgress.slotnums.open();
		if(!this.allGames.activeSelf) {allGames.SetActive (true); }
		tobiGameStart.TobiBeyondGame ();
	}
	public void timeStop() {
		TimeProgress.timerStop ();
	}
	
	public void succ(){
		TimeProgress.succ();


		tobiGameStart.succ(TimeProgress.isLast());
		if(TimeProgress.isLast() ){
			Invoke("callEndScene", 4.0f);
			Invoke("callEndScene2", 10.0f);
		}
		
	}
	public void callStartScene(){
		CancelInvoke();
		TimeProgress.timerStop ();
		tobiGameStart.forceQuit ();
	}
	void callEndScene( ){
		tobiGameStart.ending ();
		GetComponent<EndingBridge>().startEnding();
	}
	void callEndScene2( ){
		// Clearing currentGame and resetting the timer here leaves the next gamereStart with a
		// fresh state.
		Info.currentGame = null;
		Info.allGames.gameEnd ();
		this.TimeProgress.timerReset();
	}
	
	public void fail() {		
		tobiGameStart.fail ();
		Info.snd.addVoc("ohoh");
		Info.snd.addEff("falling");
		Info.snd.addEff("tobi_d");
	}
}
