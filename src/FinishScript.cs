/*
 * Times a level run and, when something enters this trigger, freezes the game, shows the finish
 * menu with the run time and stores a new best time in the level profile. Awake finds its scene
 * objects by name, so they must be active at load; it then hides the finish menu and, if ads are
 * enabled, caches a Chartboost interstitial. Start loads a bottom banner and a Google
 * interstitial, which the static showAd and Complete later use once the finish menu is closed.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class FinishScript : MonoBehaviour {

	/// <summary>
	/// Grows by scaled deltaTime in Update, so it stops counting while timeScale is 0 after the
	/// finish.
	/// </summary>
	private float resultTime;
	private float bestResultTime;
	public UILabel resultTimeLable;
	public UILabel bestResultTimeLable;
	GameObject resultTimeGO;
	GameObject bestResultTimeGO;
	GameObject finishMenu;
	GameObject leftJoystick;
	GameObject rightJoystick;
	/// <summary>
	/// Static and created in Start, so showAd relies on Start having already run.
	/// </summary>
	public static GoogleMobileAds.Api.InterstitialAd interstitial;

	/// <summary>
	/// Copied into the static enabledAd in Awake so the static showAd can read it.
	/// </summary>
	public bool isAdEnabled = true;
	// По умполчанию показываем рекламу в игре
	public static bool enabledAd = true;

	void Awake () {
		enabledAd = isAdEnabled;
	
		leftJoystick = GameObject.Find ("LeftJoystick");
		rightJoystick = GameObject.Find("RightJoystick");
		resultTimeGO = GameObject.Find("ResultTime");
		bestResultTimeGO = GameObject.Find("BestResultTime");
		finishMenu = GameObject.Find ("FinishMenu");
		bestResultTimeLable = bestResultTimeGO.GetComponent<UILabel>();
		resultTimeLable = resultTimeGO.GetComponent<UILabel>();
		// Read once here; a best saved on this finish is not written back into this field or
		// label.
		bestResultTime = MadLevelManager.MadLevelProfile.GetLevelFloat(MadLevelManager.MadLevel.currentLevelName,"bestResultTime");
		bestResultTimeLable.text = bestResultTime.ToString();
		finishMenu.SetActive (false);

		if (enabledAd) {
			Chartboost.cacheInterstitial(CBLocation.locationFromName ("Default"));
		}
	}
	
	void OnTriggerEnter(Collider Other) {
		Time.timeScale = 0;
		leftJoystick.SetActive (false);
		rightJoystick.SetActive (false);
		finishMenu.SetActive (true);
		Debug.Log("result timr"+resultTime);
		resultTimeLable.text = resultTime.ToString();
		// A stored best below 0.5 counts as no record: best 0 or best 12.3 with result 10.1 both
		// save the result.
		if (bestResultTime > resultTime || bestResultTime < 0.5f){
			MadLevelManager.MadLevelProfile.SetLevelFloat(MadLevelManager.MadLevel.currentLevelName,"bestResultTime", resultTime);
		}
	}

	void Start () {
		// Создание банера
		GoogleMobileAds.Api.BannerView  bannerButtom = new GoogleMobileAds.Api.BannerView                     ("ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
		// Загрузка банера и панели на экран
		GoogleMobileAds.Api.AdRequest requestButtom = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		// Both ad requests start loading here; nothing waits for them to complete.
		bannerButtom.LoadAd(requestButtom);

		// Инипиализация
		interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID");
		
		// Создание запроса для показа в рекламе	
		GoogleMobileAds.Api.AdRequest requestInterskit = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		// Коннектимся с рекламодателем и загружаем рекламу
		interstitial.LoadAd(requestInterskit);

	}

	void Update () {
		resultTime += Time.deltaTime;
	}

	// Во время фнала, закрыли final menu и возвращаемся в меню
	public static void Complete(){
		// Marks the current level completed before returning to the level selection scene.
		MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
		MadLevelManager.MadLevel.LoadLevelByName("LevelChoose");
	}


	// Показываем рекламу
	public static void showAd(){
		// Chartboost is tried first; the Google interstitial is only a fallback when Chartboost
		// has none cached, and only if it has finished loading.
		if (enabledAd) {
			// Проверяем хартбуст
			if (Chartboost.hasInterstitial(CBLocation.locationFromName("Default"))) {
				Chartboost.showInterstitial (CBLocation.locationFromName ("Default"));
				// Records a design event with value 1 for every ad shown.
				GA.API.Design.NewEvent("Ad:showed",1);
			} else {
				// Отправляем аналитике, что хартбуст не предоставил рекламу
				GA.API.Design.NewEvent("Ad:notShowed",1);
			if (interstitial.IsLoaded ()) {
					interstitial.Show ();
				}
			}
		}
	}
}
