using UnityEngine;

public class TrainLevelCamSwitch : MonoBehaviour {

   //map shows for this time period
    public float mapShowTime;

    //aerial map camera
    public Camera mapCam;

    //heroine camera
    public Camera playerCam;

    public Camera menuCam;

    // GUI skin for the countdown
    public GUISkin TimerSkin;

    // GUI text zone position and size
    private float textZonePositionX;
    private float textZonePositionY;
    private float textZoneWidth;
    private float textZoneHeight;

    public GameObject menuGame;

    //for timer
    private int iMapShowTime;

    // used to draw second menu only once
    private bool secondMenuShown;

    void Start() {
        //GUI text zone initialization
        textZoneHeight = Screen.height / 4;
        // Integer division happens before conversion: a 1920-wide screen gives a 640-wide box at x
        // 640, centred at the top.
        textZoneWidth = Screen.width / 3;
        textZonePositionX = (Screen.width - textZoneWidth) / 2;
        textZonePositionY = 0;

        mapCam.enabled = true;
        playerCam.enabled = false;
    }

    void Update() {
        // mapShowTime itself holds the remaining time, so the countdown box in OnGUI disappears
        // once it reaches zero.
        if (mapShowTime > 0) {
            mapShowTime -= Time.deltaTime;
        }
        else {
                mapCam.enabled = false;
                playerCam.enabled = false;
                menuCam.enabled = true;

                Debug.Log(menuGame.name);

                if(!secondMenuShown) {
                    menuGame.SetActive(true);
                    secondMenuShown = true;
                    // Disabling the component stops Update, so the cameras switch and the menu
                    // opens only once.
                    enabled = false;
                }
        }
    }

    void OnGUI() {
        GUI.skin = TimerSkin;
        
        if (mapShowTime > 0) {
            iMapShowTime = (int)mapShowTime;
            GUI.Box(new Rect(textZonePositionX, textZonePositionY, textZoneWidth, textZoneHeight), iMapShowTime.ToString());
        }
    }

}
