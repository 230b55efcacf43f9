/*
 * Runs the car selection screen from PlayerPrefs. Start fills the nine video counts once, and
 * Update redraws the money, the price and the select or buy choice every frame for the car
 * CameraHandler shows. BuyVehicle writes the bought flag and the lowered money back. Bought cars
 * are kept as one string, with '1' at each bought car's index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The car selection's buttons and texts: money, the shown car's select or buy button and price,
/// the video unlock buttons with their counts, and the car store.
/// </summary>
public class CarSelectionUIHandler : MonoBehaviour
{
	public static CarSelectionUIHandler staticscript;

	[Header("Video unlock buttons, cars 2 to 10")]
	public GameObject watchVideoBtn1;
	public GameObject watchVideoBtn2;
	public GameObject watchVideoBtn3;
	public GameObject watchVideoBtn4;
	public GameObject watchVideoBtn5;
	public GameObject watchVideoBtn6;
	public GameObject watchVideoBtn7;
	public GameObject watchVideoBtn8;
	public GameObject watchVideoBtn9;

	public Text countText;
	public Text countText1;
	public Text countText2;
	public Text countText3;
	public Text countText4;
	public Text countText5;
	public Text countText6;
	public Text countText7;
	public Text countText8;

	public Text mtext_playerMoney;
	public Text mtext_price;
	public GameObject mg_buyBtn;
	public GameObject mg_selectBtn;
	/// <summary>
	/// One price a car, in the order of the cars.
	/// </summary>
	public int[] mi_carPrice;

	public SlideUI script_store;
	public Vector2 mv_store;
	public GameObject store_unlockAllCarsAndLevelsBtn;

	void OnEnable()
	{
		if (staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if (staticscript != null)
		{
			staticscript = null;
		}
	}

	void Start()
	{
		if (SoundManager.staticscript != null)
		{
			SoundManager.staticscript.CarSelectionPage();
		}

		// The counts are read once here and are not refreshed in Update.
		countText.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount).ToString();
		countText1.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount2).ToString();
		countText2.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount3).ToString();
		countText3.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount4).ToString();
		countText4.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount5).ToString();
		countText5.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount6).ToString();
		countText6.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount7).ToString();
		countText7.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount8).ToString();
		countText8.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount9).ToString();
	}

	void Update()
	{
		// CarSelected counts from 1, so subtracting 1 gives the index into the bought string and
		// mi_carPrice. Both must be long enough for every car, or indexing throws.
		int _car = CameraHandler.staticscript.CarSelected() - 1;
		// Car3 counts as bought when the character at index 2 is '1'.
		bool _bought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought)[_car] == '1';

		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
		mg_selectBtn.SetActive(_bought);
		mg_buyBtn.SetActive(!_bought);
		mtext_price.text = mi_carPrice[_car].ToString();
	}

	/// <summary>
	/// Buys car _index (from 0) with the saved money, or free while VehicleVideoManager.videounlock
	/// is set. A car already bought, or too little money, changes nothing.
	/// </summary>
	public void BuyVehicle(int _index)
	{
		// With 1200 money and index 2, priced 1500 in Scenes, it stops with a toast asking for 300
		// more. With 2000 it saves 500 and sets character 2 to '1'.
		char[] _vehicles = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought).ToCharArray();
		int _money = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);

		if (_vehicles[_index] == '1')
		{
			return;
		}

		// While videounlock is set, both the price check and the deduction are skipped.
		if (!VehicleVideoManager.videounlock)
		{
			if (_money < mi_carPrice[_index])
			{
				GirlGameConfigs.jarToast("Not enough money, earn " + (mi_carPrice[_index] - _money) + " more to buy this car");
				return;
			}
			PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, _money - mi_carPrice[_index]);
		}

		_vehicles[_index] = '1';
		PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, new string(_vehicles));
	}

	public void StoreIn()
	{
		// Both slides take 0.5 and 0 and differ only in target: mv_store to come in, (0, 1000) to
		// go out.
		script_store.SetSlideValue(0.5f, 0f, mv_store);
	}

	public void StoreOut()
	{
		script_store.SetSlideValue(0.5f, 0f, new Vector2(0, 1000));
	}
}
