/*
 * Chooses the startup screen. With ifVideo set, the first launch plays an intro video for eight
 * seconds and then shows the loading canvas, while later loads show the main canvas directly.
 * Without ifVideo, the loading canvas shows at once. The static firstLaunch flag is what separates
 * the first visit from later ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class PlayVideo : MonoBehaviour
{
    public GameObject mainCanvas;
    public GameObject Exitscreen;
    public GameObject MainCam;
    public GameObject Video;
    public GameObject LoadingCanvas;
    /// <summary>
    /// Static, so it keeps its value across scene reloads within one run of the app.
    /// </summary>
    public static bool firstLaunch = true;
    public bool ifVideo = true;


    private void Awake()
    {
        if (ifVideo)
        {
            Screen.SetResolution(1280, 720, true);
            if (firstLaunch)
            {
                firstLaunch = false;
                print("first");
                Video.gameObject.SetActive(true);
                mainCanvas.SetActive(false);
                Exitscreen.SetActive(false);
                LoadingCanvas.SetActive(false);
                MainCam.gameObject.SetActive(false);
                StartCoroutine(VideoPlay());
            }
            else
            {
                print("second");
                MainCam.gameObject.SetActive(true);
                Video.gameObject.SetActive(false);
                LoadingCanvas.SetActive(false);
                mainCanvas.SetActive(true);
                // Deactivates this object itself, since the video is not played on later visits.
                gameObject.SetActive(false);
            }
        }
        else
        {
            Video.gameObject.SetActive(false);
            mainCanvas.SetActive(false);
            Exitscreen.SetActive(false);
            LoadingCanvas.SetActive(true);
            MainCam.gameObject.SetActive(true);

        }
       
    }
    IEnumerator VideoPlay()
    {
        yield return new WaitForSeconds(8);
        MainCam.gameObject.SetActive(true);
        Video.gameObject.SetActive(false);
        LoadingCanvas.gameObject.SetActive(true);
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
