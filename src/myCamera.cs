/*
 * Runs one game session from the camera. It shows the distance as the camera moves, recycles
 * objects that hit its trigger, and drives the start, speed, pause and tutorial UI. It also raises
 * static events for other scripts such as OpenDoor. At the end it waits two seconds, adds distance
 * and credits through the Soomla StoreInventory, checks ten once-only challenges, shows each one
 * newly completed, then opens the end panel. Awake clears every event, so subscribers must attach
 * after it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using Soomla;
using Soomla.Store;

public class myCamera : MonoBehaviour {

    public GameObject objectPool;
    private ObjectPool objectPoolScript;
    private Vector3 defaultPos;

    public Text distance;
    public Text finalDistance;

    /// <summary>
    /// Per-run flags: index i is set to 1 when challenge i was won this run, and it pairs with the
    /// text challenges[i], so challenges needs ten entries.
    /// </summary>
    private int[] challangesComplete;
    public Text completedChallenge;
    public string[] challenges;


    /// <summary>
    /// Metres shown to the player: half the camera's z after adding a 14 unit offset.
    /// </summary>
    private float distanceRan;
    private int topScore;

    public GameObject startButton;
    public GameObject leftButton;
    public GameObject rightButton;
    
    public GameObject endGamePanel;
    public GameObject score;
    public GameObject pauseButtom;
    public GameObject pauseMenu;
    public GameObject achievementMenu;

    public Text newBest;

    public GameObject tutorialWindow;
    public GameObject tutorialSlow;
    public GameObject tutorialRight;

    private GameObject player;


    /// <summary>
    /// Local copies of the stored totals, raised by hand after each run so CheckChallenges sees the
    /// new sums without reading the store again.
    /// </summary>
    private int todaysTotal;
    private int allTimeTotal;

    


    /// <summary>
    /// Static events let any script subscribe without a reference to this camera; they outlive
    /// scene loads, which is why Awake clears them.
    /// </summary>
    public delegate void SpeedChanger();

    public static event SpeedChanger speedBotUp;
    public static event SpeedChanger speedBotDown;
    public static event SpeedChanger speedBotReset;
    public static event SpeedChanger gameStarted;

    public float characterSpeed;

	// Use this for initialization
	void Awake () {

        challangesComplete = new int[10];

        for(int i = 0; i < 10; i++){

            challangesComplete[i] = 0;

        }
        

        // Best distance as stored when the scene loaded; EndMenu compares the run against this
        // value.
        topScore = StoreInventory.GetItemBalance("bestDistance_ID");
        distanceRan = 0.0f;

        speedBotUp = null;
        speedBotReset = null;
        speedBotDown = null;
        gameStarted = null;

        int selectedBot = StoreInventory.GetItemBalance("selectedBot_ID");

        // Loads the prefab at the Resources path Bots/Bot followed by the selected index, e.g.
        // Bots/Bot2.
        player = Instantiate(Resources.Load("Bots/Bot" + selectedBot.ToString()))as GameObject;

        defaultPos = new Vector3(0, 200, -100);
       
        objectPoolScript = objectPool.GetComponent<ObjectPool>();
        characterSpeed = 0.0f;

        

        // An unset Tutorial key reads as 0, so the tutorial appears once; ShowTutorial then stores
        // 1.
        if (PlayerPrefs.GetInt("Tutorial") == 0)
        {
            ShowTutorial();
        }


        todaysTotal = StoreInventory.GetItemBalance("todayDistance_ID");
        allTimeTotal = StoreInventory.GetItemBalance("totalDistance_ID");

    }

    /// <summary>
    /// Restores full time scale and volume after a scene load, undoing RestartLevel's muting or a
    /// pause.
    /// </summary>
    void OnLevelWasLoaded()
    {
        Time.timeScale = 1.0f;
        AudioListener.volume = 1.0f;
    }

    // Update is called once per frame
    void Update () {

        // E.g. camera z 186 gives (186 + 14) / 2 = 100 metres.
        distanceRan = ((this.transform.position.z + 14.0f)/ 2.0f);
        distance.text = ((int)distanceRan).ToString();

	}

    void OnTriggerEnter(Collider other)
    {
        // Everything entering the trigger is deactivated. Building blocks also pull the next block
        // forward, and spaceships are moved back to defaultPos, reactivated and reset through
        // OnEnabled.
        other.gameObject.SetActive(false);

        if(other.gameObject.tag == "Buildings"){
            objectPoolScript.SpawnNewBuildings();
        }

        if(other.gameObject.tag == "Spaceship"){
            other.gameObject.transform.position = defaultPos;
            other.gameObject.SetActive(true);
            other.gameObject.GetComponent<Spaceship>().OnEnabled();
        }
        
    }

    public void StartGame()
    {
        // With no subscribers the game does not start, and the start button stays visible.
        if (gameStarted == null)
        {
            return;
        }
        gameStarted();
        characterSpeed = 2.5f;

        startButton.SetActive(false);
        leftButton.SetActive(true);
        rightButton.SetActive(true);

        pauseButtom.SetActive(true);
    }

    /// <summary>
    /// Holding sets 5.0, and releasing restores 2.5 only if speed is still 5.0, so releasing after
    /// the slow button took over leaves the slow speed in place.
    /// </summary>
    public void SpeedUp(bool activate){
        if (activate)
        {
            characterSpeed = 5.0f;

            if (speedBotUp != null)
            {
                speedBotUp();
            }

            }else{
                if (characterSpeed == 5.0f)
                {
                    characterSpeed = 2.5f;

                    if (speedBotReset != null)
                    {
                        speedBotReset();
                    }
                }

            }
           

    }

    /// <summary>
    /// Mirrors SpeedUp, with 1.5 while the button is held.
    /// </summary>
    public void SpeedDown(bool activate){
        if(activate){
			 
            characterSpeed = 1.5f;

            if (speedBotDown != null)
            {
                speedBotDown();
            }
		 
            }else{
				if(characterSpeed == 1.5f){

					characterSpeed = 2.5f;
						
                    if (speedBotReset != null)
                    {
                        speedBotReset();
                    }
				}
		 
	 		}

    }

    public void EndGame()
    {

        rightButton.SetActive(false);
        leftButton.SetActive(false);

        StartCoroutine(WaitAndEnd());

    }

    IEnumerator WaitAndEnd()
    {

        // Play goes on for two seconds before rewards are given.
        yield return new WaitForSeconds(2.0f);

        // Runs longer than 99999 metres earn nothing; CheckChallenges and EndMenu also see this
        // capped value.
        if(distanceRan > 99999){
            distanceRan = 0.0f;
        }

        StoreInventory.GiveItem("totalDistance_ID", (int)distanceRan);
        StoreInventory.GiveItem("todayDistance_ID", (int)distanceRan);
        // One credit per five metres, truncated: 257 m gives 51.
        StoreInventory.GiveItem("credits_ID", (int)(distanceRan / 5));

        todaysTotal += ((int)distanceRan);
        allTimeTotal += ((int)distanceRan);

        CheckChallenges();


    }

    public void CheckChallenges()
    {
        // Each challenge pays once, because its item balance marks it as won. The bonus is 1000
        // credits for the first six, then 2000, 2000, 3000 and 5000.
        if (StoreInventory.GetItemBalance("chal1_ID") == 0 && todaysTotal >= 1000)
        {
            StoreInventory.GiveItem("chal1_ID", 1);
            StoreInventory.GiveItem("credits_ID", 1000);
            challangesComplete[0] = 1;
        }

        if (StoreInventory.GetItemBalance("chal2_ID") == 0 && allTimeTotal >= 500)
        {
            StoreInventory.GiveItem("chal2_ID", 1);
            StoreInventory.GiveItem("credits_ID", 1000);
            challangesComplete[1] = 1;
        }

        if (StoreInventory.GetItemBalance("chal3_ID") == 0 && (int)distanceRan >= 250)
        {
            StoreInventory.GiveItem("chal3_ID", 1);
            StoreInventory.GiveItem("credits_ID", 1000);
            challangesComplete[2] = 1;
        }

        if (StoreInventory.GetItemBalance("chal4_ID") == 0 && allTimeTotal >= 1000)
        {
            StoreInventory.GiveItem("chal4_ID", 1);
            StoreInventory.GiveItem("credits_ID", 1000);
            challangesComplete[3] = 1;
        }

        if (StoreInventory.GetItemBalance("chal5_ID") == 0 && allTimeTotal >= 5000)
        {
            StoreInventory.GiveItem("chal5_ID", 1);
            StoreInventory.GiveItem("credits_ID", 1000);
            challangesComplete[4] = 1;
        }

        if (StoreInventory.GetItemBalance("chal6_ID") == 0 && (int)distanceRan >= 500)
        {
            StoreInventory.GiveItem("chal6_ID", 1);
            StoreInventory.GiveItem("credits_ID", 1000);
            challangesComplete[5] = 1;
        }

        if (StoreInventory.GetItemBalance("chal7_ID") == 0 && allTimeTotal >= 10000)
        {
            StoreInventory.GiveItem("chal7_ID", 1);
            StoreInventory.GiveItem("credits_ID", 2000);
            challangesComplete[6] = 1;
        }

        if (StoreInventory.GetItemBalance("chal8_ID") == 0 && (int)distanceRan >= 1000)
        {
            StoreInventory.GiveItem("chal8_ID", 1);
            StoreInventory.GiveItem("credits_ID", 2000);
            challangesComplete[7] = 1;
        }

        if (StoreInventory.GetItemBalance("chal9_ID") == 0 && allTimeTotal >= 50000)
        {
            StoreInventory.GiveItem("chal9_ID", 1);
            StoreInventory.GiveItem("credits_ID", 3000);
            challangesComplete[8] = 1;
        }

        if (StoreInventory.GetItemBalance("chal10_ID") == 0 && allTimeTotal >= 100000)
        {
            StoreInventory.GiveItem("chal10_ID", 1);
            StoreInventory.GiveItem("credits_ID", 5000);
            challangesComplete[9] = 1;
        }

        DisplayChallenges();

    }

    /// <summary>
    /// Shows the first pending challenge and clears its flag, so each call shows the next one; once
    /// none are left, it opens the end menu instead.
    /// </summary>
    public void DisplayChallenges()
    {
        achievementMenu.SetActive(false);

        for(int i = 0; i < 10; i++){
            if(challangesComplete[i] == 1){
                challangesComplete[i] = 0;
                completedChallenge.text = challenges[i];
                achievementMenu.SetActive(true);
                return;
            }
        }


        // it will reach here if no challenges were completed

                EndMenu();
    }

    public void EndMenu()
    {
        achievementMenu.SetActive(false);

                // A new best is written through VirtualCurrencyStorage under
                // mySoomlaAssets.bestDISTANCE.
                if ((int)distanceRan > topScore)
                {
                    VirtualCurrencyStorage.SetBalance(mySoomlaAssets.bestDISTANCE, (int)distanceRan);

                    newBest.text = "NEW BEST SCORE! " + ((int)distanceRan).ToString();
                }
                else
                {
                    newBest.text = string.Empty;

                }
                // Credits are worked out from distanceRan the same way as in WaitAndEnd, so both
                // give the same number.
                finalDistance.text = "DISTANCE COMPLETED: " + ((int)distanceRan).ToString() + "M\n \n CREDITS EARNED: " + ((int)(distanceRan / 5)).ToString();
                pauseButtom.SetActive(false);
                score.SetActive(false);
                endGamePanel.SetActive(true);
    }

    public void RestartLevel()
    {
        // Volume comes back in OnLevelWasLoaded once the reloaded scene starts.
        AudioListener.volume = 0.0f;
        Destroy(player);
        SceneManager.LoadScene("Game");
    }

    public void LoadMenu()
    {
        SceneManager.LoadScene("MainMenuNew");
    }

    public void PauseLevel(){
        AudioListener.volume = 0.0f;
        // A time scale of 0 stops FixedUpdate and scaled waits such as WaitForSeconds; ResumeGame
        // sets it back to 1.
        Time.timeScale = 0;
        pauseButtom.SetActive(false);
        pauseMenu.SetActive(true);
    }

    public void ResumeGame(){

        // A sound setting of 1 means muted here.
        if (PlayerPrefs.GetInt("sound") == 1){
            AudioListener.volume = 0.0f;
        }else{
            AudioListener.volume = 1.0f;
        }

        Time.timeScale = 1.0f;
        pauseMenu.SetActive(false);
        pauseButtom.SetActive(true);
    }

    public void ShowTutorial(){
        pauseButtom.SetActive(false);
        PlayerPrefs.SetInt("Tutorial", 1);
        tutorialWindow.SetActive(true);
        startButton.SetActive(false);
    }

    public void ShowRightSide(){
        tutorialSlow.SetActive(false);
        tutorialRight.SetActive(true);

    }

    /// <summary>
    /// Brings back the start button that ShowTutorial hid; the pause button stays hidden until
    /// StartGame.
    /// </summary>
    public void EndTutorial(){
        tutorialWindow.SetActive(false);
        startButton.SetActive(true);
    }

}
