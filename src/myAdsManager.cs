/*
 * Plays a rewarded ad for zoneID when one is ready, and calls MenuManager's VidoFinished only when
 * the ad was watched to the end.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class myAdsManager : MonoBehaviour {
    public string zoneID;

    public GameObject menuManager;
    private MenuManager menuManagerScript;

    // Use this for initialization

    void Awake(){
        menuManagerScript = menuManager.GetComponent<MenuManager>();
        // Replaces any zone set in the Inspector.
        zoneID = "myRewardZone";
    }

    public void ShowAds(){

        

        var options = new ShowOptions { resultCallback = HandleShowResult };



        // When no ad is ready, nothing is shown and no callback runs.
        if (Advertisement.IsReady(zoneID))
        {
            Advertisement.Show(zoneID, options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                
            
               
                menuManagerScript.VidoFinished();
            
            break;
        }
    
    
    }
}
