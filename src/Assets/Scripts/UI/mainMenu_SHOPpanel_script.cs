/*
 * Runs the main-menu shop panel. It shows price labels that depend on the stored platform code,
 * starts EasyMobile in-app purchases from button presses, and applies each completed purchase by
 * adding coins or turning off ads. Purchase results arrive through EasyMobile events that are
 * subscribed only while the panel is enabled. The completed handler writes the new coin total to
 * EncryptedPlayerPrefs under "caid" and then fills the thanks panel labels. Restoring purchases
 * reads a platform receipt and then calls the option script's load routine, and closing the thanks
 * panel calls its save routine.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class mainMenu_SHOPpanel_script : MonoBehaviour {

	/// <summary>
	/// Working copy of the coin total, reloaded from "caid" at the start of each coin purchase.
	/// </summary>
	private int coins;
	/// <summary>
	/// Amount added by the latest coin purchase, shown in the summary.
	/// </summary>
	private int buyedCoinsInt;
	public Text coinsText;

	public mainMenu_controller_script MMC_script;
	public mainMenu_OPTION_script MMO_script;
	public mainMenu_script MM_script;
	public GameObject MMO_panel;

	/// <summary>
	/// Platform code read in Start; the restore path treats 1 as Google and 2 as Apple.
	/// </summary>
	int OSdetect;

	public Text basePriceText;
	public Text plusPriceText;
	public Text supportPriceText;
	public Text premiumPriceText;
	public Text fullPriceText;

	public GameObject thanksPanel;
	public Text thanksText;
	public Text currentCoins;
	public Text buyedCoins;
	public Text totalCoins;

	public GameObject noAdvertising;
	public GameObject riassuntoCoins;

	// NO ADS .... 
	public Button pulsanteNoAds;
	public GameObject noAdsBloccaClick;
	public GameObject erroreRestorePanel;

	public GameObject restoreDataPanel;
	public GameObject prezziCheCambiano;	


	// Use this for initialization
	void Start () {

		// With nothing stored this reads 0, which gets the same labels as 1. Any value other than
		// 0, 1 or 2 leaves the labels as set in the scene.
		OSdetect = EncryptedPlayerPrefs.GetInt ("OSdetect", 0);

		if (OSdetect == 0 || OSdetect == 1) {
			basePriceText.text = "0.59€";
			plusPriceText.text = "1.19€";
			supportPriceText.text = "2.39€";
			premiumPriceText.text = "3.59€";
			fullPriceText.text = "5.99€";

		}
		if(OSdetect == 2){
			basePriceText.text = "0.49€";
			plusPriceText.text = "0.99€";
			supportPriceText.text = "2.29€";
			premiumPriceText.text = "3.49€";
			fullPriceText.text = "5.49€";

		}

		// Popups start hidden and the changing-prices notice starts shown. Start runs once, so
		// later openings keep whatever state these were left in.
		thanksPanel.SetActive (false);
		noAdvertising.SetActive (false);
		riassuntoCoins.SetActive (false);
		erroreRestorePanel.SetActive (false);


		noAdsBloccaClick.SetActive (false);

		prezziCheCambiano.SetActive (true);

		restoreDataPanel.SetActive (false);

		checkPulsanteAds ();


	}



	/// <summary>
	/// Locks the no-ads button once "pubad" is 0. The default of 1 keeps the button usable when
	/// nothing is stored. This method only disables the button and never turns it back on.
	/// </summary>
	public void checkPulsanteAds(){

		int checkAds = EncryptedPlayerPrefs.GetInt ("pubad", 1);


		if (checkAds == 0) {

			pulsanteNoAds.interactable = false;
			// Overlay that catches clicks aimed at the locked button.
			noAdsBloccaClick.SetActive (true);

		}


	}


	public void prezziCheCambianoClose(){


		prezziCheCambiano.SetActive (false);


	}


	/// <summary>
	/// Shows achievements only when game services are ready; otherwise it asks the option script to
	/// connect.
	/// </summary>
	public void achievementButton_pressed(){
		if (EasyMobile.GameServices.IsInitialized ()) {
			EasyMobile.GameServices.ShowAchievementsUI ();
		} else {
			MMO_script.connectToService ();
		}
	}


	public void shareButton_pressed(){
		EasyMobile.Sharing.ShareURL ("https://games-studio.example/share", string.Empty);
	}




	/// <summary>
	/// Each buy button only logs when IAP is not initialized, so a press made before initialization
	/// is dropped.
	/// </summary>
	public void baseButton_pressed(){
		
		bool isInitialized = EasyMobile.InAppPurchasing.IsInitialized ();
		Debug.Log ("PURCHASE IS " + isInitialized );

		if (isInitialized) {
			PurchaseProduct_base ();
		}

	}
	public void plusButton_pressed(){
		
		bool isInitialized = EasyMobile.InAppPurchasing.IsInitialized ();
		Debug.Log ("PURCHASE IS " + isInitialized );

		if (isInitialized) {
			PurchaseProduct_plus ();
		}

	}
	public void supportButton_pressed(){
		
		bool isInitialized = EasyMobile.InAppPurchasing.IsInitialized ();
		Debug.Log ("PURCHASE IS " + isInitialized );

		if (isInitialized) {
			PurchaseProduct_support ();
		}

	}
	public void premiumButton_pressed(){
		
		bool isInitialized = EasyMobile.InAppPurchasing.IsInitialized ();
		Debug.Log ("PURCHASE IS " + isInitialized );
		if (isInitialized) {
			PurchaseProduct_premium ();
		}

	}
	public void fullButton_pressed(){
		
		bool isInitialized = EasyMobile.InAppPurchasing.IsInitialized ();
		Debug.Log ("PURCHASE IS " + isInitialized );

		if (isInitialized) {
			PurchaseProduct_full ();
		}

	}


	public void noAdsButton_pressed(){

		bool isInitialized = EasyMobile.InAppPurchasing.IsInitialized ();
		Debug.Log ("PURCHASE IS " + isInitialized );

		if (isInitialized) {
			PurchaseProduct_noAds ();
		}

	}


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps one subscription per enable. A
	/// purchase is therefore handled once, and only while the panel is active.
	/// </summary>
	void OnEnable ()
	{
		// Subscribe to complete/failed purchase events
		EasyMobile.InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
		EasyMobile.InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;

		// Checked again on every reopen, since "pubad" may have changed while the panel was off.
		checkPulsanteAds ();
	}

	void OnDisable ()
	{
		// Remember to unsubscribe
		EasyMobile.InAppPurchasing.PurchaseCompleted -= PurchaseCompletedHandler;
		EasyMobile.InAppPurchasing.PurchaseFailed -= PurchaseFailedHandler;
	}




	// PRODUCTS


	public void PurchaseProduct_base()
	{
		// The names passed to Purchase must match the case labels in PurchaseCompletedHandler, or
		// a completed purchase is ignored.
		EasyMobile.InAppPurchasing.Purchase ("Base");
	}

	public void PurchaseProduct_plus()
	{
		EasyMobile.InAppPurchasing.Purchase ("Plus");
	}

	public void PurchaseProduct_support()
	{
		EasyMobile.InAppPurchasing.Purchase ("Support us");
	}

	public void PurchaseProduct_premium()
	{
		EasyMobile.InAppPurchasing.Purchase ("Premium");
	}

	public void PurchaseProduct_full()
	{
		EasyMobile.InAppPurchasing.Purchase ("Full");
	}

	public void PurchaseProduct_noAds()
	{
		EasyMobile.InAppPurchasing.Purchase ("No Ads");
	}

	// thanks panel

	void PurchaseCompletedHandler (EasyMobile.IAPProduct product)
	{
		// Unknown product names match no case and have no effect. Each coin case reads the stored
		// total, adds a fixed amount, saves the result and shows the before, added and after
		// values. For example, 2500 stored plus Plus gives 40000 added and 42500 saved and shown.
		switch (product.Name)
		{

		case "Base":

			thanksPanel.SetActive (true);
			riassuntoCoins.SetActive (true);
			noAdvertising.SetActive (false);


			string a = MM_script.basePurchase;
			thanksText.text = a;

			MMC_script.playClick ();

			// Read from storage rather than the coins field, so the sum builds on the saved total.
			coins = EncryptedPlayerPrefs.GetInt ("caid");

			currentCoins.text = coins.ToString ();

			buyedCoinsInt = 10000; //TOT COINS TO ADD
			buyedCoins.text = buyedCoinsInt.ToString ();

			totalCoins.text = (buyedCoinsInt + coins).ToString ();

			coins = buyedCoinsInt + coins;

			// Saved here, before the player closes the thanks panel, which then calls the option
			// script's save routine.
			EncryptedPlayerPrefs.SetInt ("caid", coins);
			coinsText.text = coins.ToString ();

			MMC_script.debugText.text = "base comprato";
			break;

		case "Plus":
			
			thanksPanel.SetActive (true);
			riassuntoCoins.SetActive (true);
			noAdvertising.SetActive (false);
			a = MM_script.plusPurchase;
			thanksText.text = a;

			MMC_script.playClick ();

			coins = EncryptedPlayerPrefs.GetInt ("caid");

			currentCoins.text = coins.ToString ();

			buyedCoinsInt = 40000; //TOT COINS TO ADD
			buyedCoins.text = buyedCoinsInt.ToString ();

			totalCoins.text = (buyedCoinsInt + coins).ToString ();

			coins = buyedCoinsInt + coins;

			EncryptedPlayerPrefs.SetInt ("caid", coins);
			coinsText.text = coins.ToString ();

			MMC_script.debugText.text = "plus comprato";
			break;

		case "Support us":

			thanksPanel.SetActive (true);
			riassuntoCoins.SetActive (true);
			noAdvertising.SetActive (false);
			a = MM_script.supportPurchase;
			thanksText.text = a;

			MMC_script.playClick ();

			coins = EncryptedPlayerPrefs.GetInt ("caid");

			currentCoins.text = coins.ToString ();

			buyedCoinsInt = 100000; //TOT COINS TO ADD
			buyedCoins.text = buyedCoinsInt.ToString ();

			totalCoins.text = (buyedCoinsInt + coins).ToString ();

			coins = buyedCoinsInt + coins;

			EncryptedPlayerPrefs.SetInt ("caid", coins);
			coinsText.text = coins.ToString ();

			MMC_script.debugText.text = "support comprato";
			break;

		case "Premium":

			thanksPanel.SetActive (true);
			riassuntoCoins.SetActive (true);
			noAdvertising.SetActive (false);
			a = MM_script.premiumPurchase;
			thanksText.text = a;

			MMC_script.playClick ();

			coins = EncryptedPlayerPrefs.GetInt ("caid");

			currentCoins.text = coins.ToString ();

			buyedCoinsInt = 200000; //TOT COINS TO ADD
			buyedCoins.text = buyedCoinsInt.ToString ();

			totalCoins.text = (buyedCoinsInt + coins).ToString ();

			coins = buyedCoinsInt + coins;

			EncryptedPlayerPrefs.SetInt ("caid", coins);
			coinsText.text = coins.ToString ();

			MMC_script.debugText.text = "premium comprato";
			break;

		case "Full":

			thanksPanel.SetActive (true);
			riassuntoCoins.SetActive (true);
			noAdvertising.SetActive (false);
			a = MM_script.fullPurchase;
			thanksText.text = a;

			MMC_script.playClick ();

			coins = EncryptedPlayerPrefs.GetInt ("caid");

			currentCoins.text = coins.ToString ();

			buyedCoinsInt = 1000000; //TOT COINS TO ADD
			buyedCoins.text = buyedCoinsInt.ToString ();

			totalCoins.text = (buyedCoinsInt + coins).ToString ();

			coins = buyedCoinsInt + coins;

			EncryptedPlayerPrefs.SetInt ("caid", coins);
			coinsText.text = coins.ToString ();

			MMC_script.debugText.text = "full comprato";
			break;


		// Leaves coins alone. It hides the coin summary, stores 0 under "pubad" and runs
		// checkPulsanteAds so the button locks at once.
		case "No Ads":

			thanksPanel.SetActive (true);
			riassuntoCoins.SetActive (false);
			a = MM_script.noAdsPurchase;
			thanksText.text = a;

			MMC_script.playClick ();
			EncryptedPlayerPrefs.SetInt ("pubad", 0);
			EasyMobile.Advertising.RemoveAds ();

			noAdvertising.SetActive (true);


			MMC_script.debugText.text = "noAds comprato";
			checkPulsanteAds ();
			break;

		}

	}


	/// <summary>
	/// Only writes the product name to the debug text; no panel is shown.
	/// </summary>
	void PurchaseFailedHandler (EasyMobile.IAPProduct product)
	{
		// Log product name and error
		MMC_script.debugText.text = product.Name + " fallito.";
	}




	/// <summary>
	/// Deactivating this object also fires OnDisable. Purchases that complete after the shop is
	/// closed are then not handled by this panel.
	/// </summary>
	public void shopExitButton_pressed(){

		MMC_script.playClick ();

		gameObject.SetActive (false);
		MMO_panel.SetActive (false);

	}



	/// <summary>
	/// Closes the thanks panel.
	/// </summary>
	public void closeThanksPanel(){


		// After the panels are hidden, the option script's save routine runs, so each close of the
		// thanks panel also triggers that save.
		thanksPanel.SetActive (false);
		noAdvertising.SetActive (false);


		MMO_script.saveDataButtonYES_pressed ();

	}


	// RESTORE DATA 

	public void showRestoreDataPanel(){

		restoreDataPanel.SetActive (true);



	}



	public void closeRestoreDataPanel(){

		restoreDataPanel.SetActive (false);



	}


	/// <summary>
	/// Shows the option script's wait panel first. The branches below lead on to
	/// loadDataButtonYES_pressed directly, through the Apple callbacks, or through the error panel.
	/// </summary>
	public void restoreButton_pressed(){


		MMO_script.waitDataPanel.SetActive (true);

		restoreDataPanel.SetActive (false);


		// The default here is 1, unlike 0 in Start, so with nothing stored the restore takes the
		// Google path.
		int a = EncryptedPlayerPrefs.GetInt ("OSdetect", 1);

		if (a == 1) { // google
			ReadGooglePlayReceipt ();
		} else if (a == 2) { // apple
			ReadAppleInAppPurchaseReceipt ();
		} else {
			open_erroreRestorePanel ();
		}



	}




	/// <summary>
	/// Reads the AppleInAppPurchaseReceipt dictionary.
	/// </summary>
	private void ReadAppleInAppPurchaseReceipt ()
	{
		// Only the "No Ads" receipt is checked. If it is missing, the app receipt is refreshed and
		// the callbacks decide what happens next.
		var receipt = EasyMobile.InAppPurchasing.GetAppleIAPReceipt ("No Ads");
		if (receipt != null) {
			Debug.Log ("Product ID: " + receipt.productID);

			MMO_script.loadDataButtonYES_pressed ();

		} else {
			RefreshAppleAppReceipt();
		}
	}



	/// <summary>
	/// Helper function to refresh the Apple App Receipt.
	/// </summary>
	void RefreshAppleAppReceipt ()
	{
		EasyMobile.InAppPurchasing.RefreshAppleAppReceipt (SuccessCallback, ErrorCallback);
	}
		

	/// <summary>
	/// Success callback when the Apple App Receipt refreshed successfully.
	/// </summary>
	/// <param name="receipt">Encrypted Apple App Receipt.</param>
	void SuccessCallback(string receipt)
	{
		// Only a non-null receipt continues to loading.
		if (receipt != null) {// REFRESHED
			MMO_script.loadDataButtonYES_pressed ();
		}

	}

	/// <summary>
	/// Error callback when failed to refresh the Apple App Receipt.
	/// </summary>
	void ErrorCallback()
	{
		// A failed refresh also continues to loading, the same as a success.
		MMO_script.loadDataButtonYES_pressed ();
	}






	/// <summary>
	/// Reads the GooglePlayReceipt dictionary.
	/// </summary>
	private void ReadGooglePlayReceipt ()
	{
		
		// Found or not, this path ends in the same load call; a found receipt only adds log lines.
		var receipt = EasyMobile.InAppPurchasing.GetGooglePlayReceipt ("No Ads");

		if (receipt != null)
		{
			Debug.Log ("Package Name: " + receipt.packageName);
			Debug.Log ("Product ID: " + receipt.productID);
			Debug.Log ("Purchase Date: " + receipt.purchaseDate.ToShortDateString ());
			Debug.Log ("Purchase State: " + receipt.purchaseState.ToString ());
			Debug.Log ("Transaction ID: " + receipt.transactionID);
			Debug.Log ("Purchase Token: " + receipt.purchaseToken);

			MMO_script.loadDataButtonYES_pressed ();

		} else {
			// se non ha comprato niente:
			MMO_script.loadDataButtonYES_pressed ();
		}
			

	}




	// errore restore 


	public void open_erroreRestorePanel(){

		erroreRestorePanel.SetActive (true);

	}

	public void close_erroreRestorePanel(){

		erroreRestorePanel.SetActive (false);


		// Dismissing the error still goes on to loading.
		MMO_script.loadDataButtonYES_pressed ();

	}
	 

}
