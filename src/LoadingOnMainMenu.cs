/*
 * Fills a loading bar over time after starting ads, then swaps the loading object for the main
 * canvas once the bar is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingOnMainMenu : MonoBehaviour
{
    public GameObject loadobj;
    public GameObject loadingBarFiller;
    public GameObject MainCanvas;
    public GameObject MainCam;


    public float Speed = 0.2f;





    private void Start()
    {

        ConsoliAds.Instance.initialize(true);
        ConsoliAds.Instance.ShowBanner(0);
        ConsoliAds.Instance.LoadRewarded(0);
        

        loadingBarFiller.GetComponent<Image>().fillAmount = 0;

    }


    private void Update()
    {
        // Image.fillAmount clamps to 0..1, so the bar reaches exactly 1; at the default Speed of
        // 0.2 that takes about five seconds.
        loadingBarFiller.GetComponent<Image>().fillAmount += Speed * Time.deltaTime;

        if(loadingBarFiller.GetComponent<Image>().fillAmount == 1)
        {
            loadobj.gameObject.SetActive(false);
            MainCanvas.gameObject.SetActive(true);


        }
    }
}
