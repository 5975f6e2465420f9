/*
 * Runs an NGUI shop window that shows the player's gold as digit sprites and lists prop upgrades,
 * consumables, roles and scenes, each refreshed from the shared TempRunInfo state. Start registers
 * the window and its helper objects with TempRunInfo, builds the scene-item prefab, and then calls
 * UpdateItemDate, which reads TempRunInfo.shopPorp and TempRunInfo.scoring into the item scripts
 * and the gold display. A click on an item goes through OnClickItemDate: it either opens a prompt
 * panel for an in-game purchase, or starts a paid unlock through PluginInterface.DoFee, whose
 * callback logs the action, stores the result and unlocks the window. shopType 1 destroys the
 * window two frames after it is closed, while shopType 2 keeps it and slides a target panel in and
 * out from Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JalriTo.Utils;
using JalriTo.Board;

/// <summary>
/// Behaviour depends on shopType: Start, Update and OnClickCellBacke branch on 1 or 2. Many methods
/// also read and write static TempRunInfo fields, so other panels see the changes this window
/// makes.
/// </summary>
public class shopWindowScripte : MonoBehaviour
{
		/// <summary>
		/// Prop upgrade items, each with a shopItemScripte; UpdateItemDate refreshes Chicken,
		/// Alcohol, Book, Horseshoe and Invincible from prop ids "1" to "5" in that order.
		/// </summary>
		public GameObject Chicken;
		public GameObject Alcohol;
		public GameObject Book;
		public GameObject Horseshoe;
		public GameObject Invincible;
		/// <summary>
		/// UpdateItemDate refreshes ConsumInvin for consumable id "6" and destroys ConsumTreat when
		/// either of the first two consumable entries has another id.
		/// </summary>
		public GameObject ConsumInvin;
		public GameObject ConsumTreat;
		/// <summary>
		/// Role items matched in UpdateItemDate to PlayId "8" through "15", in the order the fields
		/// are declared.
		/// </summary>
		public GameObject RoleZf;
		public GameObject RoleZy;
		public GameObject RoleLb;
		public GameObject RoleCc;
		public GameObject RoleDc;
		public GameObject RoleDq;
		public GameObject RoleXq;
		public GameObject RoleMh;
		/// <summary>
		/// These three scene items are replaced in Start by child objects of the instantiated
		/// AndroidItem prefab, so any Inspector value is lost; UpdateItemDate matches them to
		/// PlayId "16", "17" and "18".
		/// </summary>
		public GameObject RoleSceneChibi;
		public GameObject RoleSceneShuizhai;
		public GameObject RoleSceneNanman;
		/// <summary>
		/// Registered with TempRunInfo in Start, hidden for shopType 2 until the slide-in finishes,
		/// and destroyed in the shopType 1 teardown.
		/// </summary>
		public GameObject conforme;
		/// <summary>
		/// Replaced in Start by the scene object named "Prompt"; it is the shared not-enough-money
		/// or info prompt that several click paths show.
		/// </summary>
		public GameObject proGram;
		public GameObject proGramTwo;
		/// <summary>
		/// Panel that Update moves between y = 0 (open) and y = 1003 (closed) when shopType is 2.
		/// </summary>
		public GameObject target;
		public UILabel money;
		public string functionName;
		/// <summary>
		/// Holds the gold value as one-character strings, most significant first; UpdateItemDate
		/// fills it and changeRunKillNum consumes and then empties it.
		/// </summary>
		public ArrayList RunNumList = new ArrayList ();
		public GameObject itemPanel;
		public GameObject kmBrand;
		/// <summary>
		/// Ten digit sprites; after changeRunKillNum, RunNum0 shows the last (units) digit and
		/// higher indices show more significant digits.
		/// </summary>
		public UISprite RunNum0;
		public UISprite RunNum1;
		public UISprite RunNum2;
		public UISprite RunNum3;
		public UISprite RunNum4;
		public UISprite RunNum5;
		public UISprite RunNum6;
		public UISprite RunNum7;
		public UISprite RunNum8;
		public UISprite RunNum9;
		/// <summary>
		/// 1 or 2 are the values the code branches on; any other value takes the shopType 2
		/// registration path in Start but gets neither the slide animation nor the teardown
		/// countdown.
		/// </summary>
		public int shopType = 1;
		/// <summary>
		/// Frame countdown for teardown: -1 means idle, OnClickCellBacke sets it to 2, and Update
		/// destroys the window when it reaches 0.
		/// </summary>
		private int isDestoryTime = -1;
		/// <summary>
		/// Indexed by item id: playNames[id - 8] for roles 8 to 15 and sceneNames[id - 16] for
		/// scenes 16 to 18, so they need at least 8 and 3 entries.
		/// </summary>
		public List<string> playNames;
		public List<string> sceneNames;
		/// <summary>
		/// Starting local positions of the digit sprites, saved in Start so changeRunKillNum can
		/// reset the layout before shifting digits again.
		/// </summary>
		private Vector3 posRun0;
		private Vector3 posRun1;
		private Vector3 posRun2;
		private Vector3 posRun3;
		private Vector3 posRun4;
		private Vector3 posRun5;
		private Vector3 posRun6;
		private Vector3 posRun7;
		private Vector3 posRun8;
		private Vector3 posRun9;

		public UISprite panelBG;
		/// <summary>
		/// Only read when shopType is 2: true slides the target panel in, false slides it out and
		/// finally calls main.retrunManHua.
		/// </summary>
		public bool isOpenShop = false;
		private MainPanel main;
		public GameObject TongJiPanel;
		public Camera thisCamera;
		/// <summary>
		/// Event masks saved in Start so isShopWindowUnLock can restore input after
		/// isShopWindowLock has set both masks to 0.
		/// </summary>
		public int binItemCameraValue;
		private int CameraValue;
		public GameObject button1;
		public GameObject button2;
		public GameObject playGame;
		public GameObject itemCamer;
		public GameObject upWonpenPanel;
		public GameObject otherShopItem;
		private GameObject tongjiViwe;
		public GameObject shopItemExp;
		public bool isOneCreate = false;
		/// <summary>
		/// Kept across the asynchronous DoFee call: OnClickItemDate stores which hero or scene is
		/// being bought, and SellSceneLock reads them when the payment callback arrives.
		/// </summary>
		private int heroId;
		private int panelType;
		private int sceneId;
		public GameObject proSceneGram;
		public GameObject AndroidItem;
		/// <summary>
		/// Runs once before the first Update; the order matters because the prefab built here
		/// supplies the RoleScene fields that the final UpdateItemDate call writes to.
		/// </summary>
		void Start ()
		{
				// Both prefabs come from Resources, so the assets must exist under those paths or
				// the later Instantiate calls fail.
				proSceneGram = (GameObject)Resources.Load ("public/proSceneGram");
				this.panelBG.transform.localPosition = new Vector3 (this.panelBG.transform.localPosition.x, this.panelBG.transform.localPosition.y, 2);
				AndroidItem = (GameObject)Resources.Load ("public/AndriodShopItem");
				// The prompt is found by scene name and stored in a different TempRunInfo slot for
				// each shop type, so other code can reach the prompt of the window that is open.
				proGram = GameObject.Find ("Prompt");
				if (shopType == 2) {
						TempRunInfo.androidShopOpenNoMoney = proGram;
				} else if (shopType == 1) {
						TempRunInfo.openShopScenePromptNoMoney = proGram;
				}
				NGUITools.SetActive (proGram, false);
				// Saves the current masks before anything can lock the window; isShopWindowUnLock
				// writes these values back.
				CameraValue = thisCamera.GetComponent<UICamera> ().eventReceiverMask.value;
				binItemCameraValue = itemCamer.GetComponent<UICamera> ().eventReceiverMask.value;
				// shopType 1 hides the objects TempRunInfo tracks, takes over the current command
				// object, adopts the main object as playGame only when its name is "casfoo", and
				// closes the loading info.
				if (shopType == 1) {
						TempRunInfo.setObjectListSee (false);
						TempRunInfo.AddShopGameObject (kmBrand);
						TempRunInfo.AddShopGameObject (conforme);
						TempRunInfo.AddShopGameObject (this.transform.gameObject);
						// Both branches point AndroidHeroPromptNoMoney at the prompt slot that
						// matches this shop type.
						TempRunInfo.AndroidHeroPromptNoMoney = TempRunInfo.openShopScenePromptNoMoney;
						TempRunInfo.CurrentCommanndObject = this.gameObject;
						if (TempRunInfo.isMainObject != null && TempRunInfo.isMainObject.name == "casfoo") {
								this.playGame = TempRunInfo.isMainObject;
						}
						TempRunInfo.CloseLoadInfo ();
						TempRunInfo.shoppingScripte = this;
						this.main = (MainPanel)GameObject.Find ("TempRunState").GetComponent (typeof(MainPanel));
				} else {
						TempRunInfo.AddShopGameObject (conforme);
						TempRunInfo.AddShopGameObject (kmBrand);
						TempRunInfo.AddShopGameObject (this.transform.gameObject);
						TempRunInfo.AndroidHeroPromptNoMoney = TempRunInfo.androidShopOpenNoMoney;
						TempRunInfo.shoppingScripte = this;
						this.main = (MainPanel)GameObject.Find ("TempRunState").GetComponent (typeof(MainPanel));
				}
				// Every digit starts hidden at its authored position, and those positions become
				// the base layout that changeRunKillNum restores.
				RunNum0.spriteName = "c0";
				RunNum0.alpha = 0;
				this.posRun0 = RunNum0.transform.localPosition;
				RunNum1.alpha = 0;
				this.posRun1 = RunNum1.transform.localPosition;
				RunNum2.alpha = 0;
				this.posRun2 = RunNum2.transform.localPosition;
				RunNum3.alpha = 0;
				this.posRun3 = RunNum3.transform.localPosition;
				RunNum4.alpha = 0;
				this.posRun4 = RunNum4.transform.localPosition;
				RunNum5.alpha = 0;
				this.posRun5 = RunNum5.transform.localPosition;
				RunNum6.alpha = 0;
				this.posRun6 = RunNum6.transform.localPosition;
				RunNum7.alpha = 0;
				this.posRun7 = RunNum7.transform.localPosition;
				RunNum8.alpha = 0;
				this.posRun8 = RunNum8.transform.localPosition;
				RunNum9.alpha = 0;
				this.posRun9 = RunNum9.transform.localPosition;
				// Fixed starting offsets for the two sub-panels.
				upWonpenPanel.transform.localPosition = new Vector3 (0, -1535.711f, 0);
				otherShopItem.transform.localPosition = new Vector3 (0, 215.8335f, 0);
				// The scene-item prefab is parented under shopItemExp and its drag handlers are
				// pointed at the item camera, so dragging scrolls the item list.
				GameObject go = (GameObject)Instantiate (AndroidItem);
				go.transform.parent = shopItemExp.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = new Vector3 (533.3333f, 533.3333f, 480.0f);
				go.GetComponent<UIDragCamera> ().draggableCamera = itemCamer.GetComponent<UIDraggableCamera> ();
				// The prefab's andriodOpenShopItem exposes the three scene items; each gets the
				// same draggable camera.
				RoleSceneChibi = go.GetComponent<andriodOpenShopItem> ().rolChibi;
				RoleSceneChibi.GetComponent<UIDragCamera> ().draggableCamera = itemCamer.GetComponent<UIDraggableCamera> ();
				RoleSceneShuizhai = go.GetComponent<andriodOpenShopItem> ().rolShuizhai;
				RoleSceneShuizhai.GetComponent<UIDragCamera> ().draggableCamera = itemCamer.GetComponent<UIDraggableCamera> ();
				RoleSceneNanman = go.GetComponent<andriodOpenShopItem> ().rolnanman;
				RoleSceneNanman.GetComponent<UIDragCamera> ().draggableCamera = itemCamer.GetComponent<UIDraggableCamera> ();
				// First refresh of prices, levels and gold; for shopType 2 the confirm object is
				// then hidden until Update finishes the slide-in.
				UpdateItemDate ();
				if (shopType == 2) {
						NGUITools.SetActive (conforme, false);
				}
		}

		/// <summary>
		/// Blocks input by setting both cameras' event masks to 0 and hiding the two buttons;
		/// isShopWindowUnLock reverses this, for example from the SellSceneLock payment callback.
		/// </summary>
		public void isShopWindowLock ()
		{
				thisCamera.GetComponent<UICamera> ().eventReceiverMask.value = 0;
				itemCamer.GetComponent<UICamera> ().eventReceiverMask.value = 0;
				NGUITools.SetActive (button1, false);
				NGUITools.SetActive (button2, false);
		}

		/// <summary>
		/// Registers the confirm object and this window with TempRunInfo again and makes this the
		/// shared shop script, without the rest of Start's setup.
		/// </summary>
		public void CreateAddThisPanel ()
		{
				TempRunInfo.AddShopGameObject (conforme);
				TempRunInfo.AddShopGameObject (this.transform.gameObject);
				TempRunInfo.shoppingScripte = this;
		}

		/// <summary>
		/// Restores the masks saved in Start, so it needs Start to have run; it also takes back the
		/// command object, shows the buttons and refreshes the items.
		/// </summary>
		public void isShopWindowUnLock ()
		{
				thisCamera.GetComponent<UICamera> ().eventReceiverMask.value = CameraValue;
				itemCamer.GetComponent<UICamera> ().eventReceiverMask.value = binItemCameraValue;
				TempRunInfo.CurrentCommanndObject = this.gameObject;
				NGUITools.SetActive (button1, true);
				NGUITools.SetActive (button2, true);
				UpdateItemDate ();
		}

		/// <summary>
		/// Runs every frame: the slide animation for shopType 2, then the teardown countdown for
		/// any shop type.
		/// </summary>
		void Update ()
		{

				if (shopType == 2) {
						if (isOpenShop) {
								// Slides down 70 units per frame. From 1003 the panel reaches 23
								// after 14 frames; 23 - 70 < 0, so it snaps to exactly 0, which
								// ends the motion because the != 0 test then fails.
								if (target.transform.localPosition.y != 0) {
										float a = target.transform.localPosition.y - 70.0f;
										target.transform.localPosition = new Vector3 (0, a, 0);
										// On arrival the items are refreshed, this window becomes
										// the command object, and the confirm object is shown.
										if (target.transform.localPosition.y - 70.0f < 0) {
												UpdateItemDate ();
												target.transform.localPosition = Vector3.zero;
												TempRunInfo.AndroidHeroPromptNoMoney = TempRunInfo.androidShopOpenNoMoney;
												TempRunInfo.CurrentCommanndObject = this.gameObject;
												NGUITools.SetActive (conforme, true);
										}
								}
						}
						if (!isOpenShop) {
								// Hides the confirm object right away, then slides up 70 per
								// frame. At 980, 980 + 70 > 1003, so it snaps to exactly 1003,
								// parks the item camera far away and calls main.retrunManHua once.
								if (target.transform.localPosition.y != 1003) {
										NGUITools.SetActive (conforme, false);
										float a = target.transform.localPosition.y + 70.0f;
										target.transform.localPosition = new Vector3 (0, a, 0);
										if (target.transform.localPosition.y + 70.0f > 1003) {
												target.transform.localPosition = new Vector3 (0, 1003, 0);
												itemCamer.transform.localPosition = new Vector3 (-148657.7f, 228, 0);
												main.retrunManHua ();
										}
								}
						}
				}
				// With isDestoryTime = 2, the first frame lowers it to 1 and the second to 0,
				// which destroys the confirm object, kmBrand, the prompt and this window; the
				// delay lets the current click finish first.
				if (isDestoryTime > 0) {
						isDestoryTime--;
						if (isDestoryTime == 0) {
								TempRunInfo.AndroidHeroPromptNoMoney = TempRunInfo.androidShopOpenNoMoney;
								TempRunInfo.isShopTypeOf2 = false;
								Destroy (conforme.gameObject);
								Destroy (kmBrand);
								Destroy (proGram);
								Destroy (this.transform.gameObject);
						}
				}
		}

		/// <summary>
		/// Entry point for an external back action; it runs the same close path as the back button.
		/// </summary>
		public void androidCallBackClick ()
		{
				OnClickCellBacke ();
		}

		/// <summary>
		/// Passes the name and type straight to the kmBrandScripe on kmBrand.
		/// </summary>
		public void IsSeeExpPark (string parkname, string parktype)
		{
				kmBrand.GetComponent<kmBrandScripe> ().sandExpOk (parkname, parktype);
		}

		/// <summary>
		/// Refreshes the items and gold; SellSceneLock calls it after every payment result.
		/// </summary>
		public void isCellBackShop ()
		{
				UpdateItemDate ();
		}

		/// <summary>
		/// Rebuilds the display from shared state: gold digits first, then prop levels,
		/// consumables, and roles and scenes. Each item's shopItemScripte gets the same
		/// eight-argument call, with unused slots set to string.Empty or 0.
		/// </summary>
		private void UpdateItemDate ()
		{
				// GoldMass is split into single characters, for example "305" gives "3", "0", "5";
				// changeRunKillNum then draws them and clears the list, so each call starts with
				// an empty buffer.
				string gold = TempRunInfo.scoring.GoldMass;
				for (int i = 0; i < gold.Length; i++) {
						RunNumList.Add (gold.Substring (i, 1));
				}
				bool isUnPorp = true;
				bool isChickenFull = false;
				bool isAlcoholFull = false;
				bool isBookFull = false;
				bool isHorseshoeFull = false;
				bool isInvincibleFull = false;
				changeRunKillNum ();
				// Each upgrade entry picks the status and price of the next level from its current
				// PorpLevel: level "0" sends the level-one values, "4" the level-five values, and
				// "5" takes its own branch. A level outside "0" to "5" or an id outside "1" to "5"
				// leaves the item untouched.
				var porp = TempRunInfo.shopPorp.porpUpLevelList;
				for (int i=0; i<porp.Count; i ++) {
						var obj = porp [i];
						if (obj.PorpId == "1") {
								switch (obj.PorpLevel) {
								// Level "0" clears isUnPorp for any of the five props.
								case "0":
										Chicken.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelOnePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isUnPorp = false;
										break;
								case "1":
										Chicken.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelTwoPorpStatus, obj.LevelTwoPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "2":
										Chicken.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelThreePorpStatus, obj.LevelThreePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "3":
										Chicken.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFourPorpStatus, obj.LevelFourPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "4":
										Chicken.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelFivePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								// Level "5" sends LevelFivePorpStatus with LevelOnePrice and sets
								// this prop's full flag.
								case "5":
										Chicken.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isChickenFull = true;
										break;
								}
						} else if (obj.PorpId == "2") {
								switch (obj.PorpLevel) {
								case "0":
										Alcohol.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelOnePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isUnPorp = false;
										break;
								case "1":
										Alcohol.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelTwoPorpStatus, obj.LevelTwoPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "2":
										Alcohol.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelThreePorpStatus, obj.LevelThreePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "3":
										Alcohol.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFourPorpStatus, obj.LevelFourPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "4":
										Alcohol.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelFivePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "5":
										Alcohol.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isAlcoholFull = true;
										break;
								}
						} else if (obj.PorpId == "3") {
								switch (obj.PorpLevel) {
								case "0":
										Book.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelOnePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isUnPorp = false;
										break;
								case "1":
										Book.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelTwoPorpStatus, obj.LevelTwoPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "2":
										Book.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelThreePorpStatus, obj.LevelThreePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "3":
										Book.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFourPorpStatus, obj.LevelFourPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "4":
										Book.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelFivePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "5":
										Book.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isBookFull = true;
										break;
								}
						} else if (obj.PorpId == "4") {
								switch (obj.PorpLevel) {
								case "0":
										Horseshoe.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelOnePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isUnPorp = false;
										break;
								case "1":
										Horseshoe.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelTwoPorpStatus, obj.LevelTwoPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "2":
										Horseshoe.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelThreePorpStatus, obj.LevelThreePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "3":
										Horseshoe.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFourPorpStatus, obj.LevelFourPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "4":
										Horseshoe.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelFivePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "5":
										Horseshoe.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isHorseshoeFull = true;
										break;
								}
						} else if (obj.PorpId == "5") {
								switch (obj.PorpLevel) {
								case "0":
										Invincible.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelOnePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isUnPorp = false;
										break;
								case "1":
										Invincible.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelTwoPorpStatus, obj.LevelTwoPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "2":
										Invincible.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelThreePorpStatus, obj.LevelThreePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "3":
										Invincible.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFourPorpStatus, obj.LevelFourPrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "4":
										Invincible.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelFivePrice, string.Empty, string.Empty, string.Empty, 0);
										break;
								case "5":
										Invincible.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, obj.PorpLevel, obj.LevelFivePorpStatus, obj.LevelOnePrice, string.Empty, string.Empty, string.Empty, 0);
										isInvincibleFull = true;
										break;
								}
						}
				}
				// Only the first two consumable entries are read, so usePorp needs at least two
				// elements. A null num becomes "0" here, which also lets OnClickItemDate parse it
				// later.
				var usePorp = TempRunInfo.shopPorp.usePorp;
				for (int i = 0; i < 2; i ++) {
						var obj = usePorp [i];
						if (obj.num == null) {
								obj.num = "0";
						}
						// Id "6" updates the consumable item with its price, its isUseNull value
						// and its count parsed as an int.
						if (obj.PorpId == "6") {
								ConsumInvin.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PorpId, string.Empty, string.Empty, obj.Price, obj.isUseNull, string.Empty, string.Empty, int.Parse (obj.num));
						} else {
								DestroyObject (ConsumTreat);
						}
				}
				// Roles and scenes share one list; PlayId picks the item, and the price, isBuy and
				// isPurch values go straight to its script.
				var playIcon = TempRunInfo.shopPorp.playRole;
				for (int i=0; i<playIcon.Count; i ++) {
						var obj = playIcon [i];
						switch (obj.PlayId) {
						case "8":
								RoleZf.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "9":
								RoleZy.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "10":
								RoleLb.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "11":
								RoleCc.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "12":
								RoleDc.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "13":
								RoleDq.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "14":
								RoleXq.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "15":
								RoleMh.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						// Ids 16 to 18 go to the scene items that Start took from the instantiated
						// prefab.
						case "16":
								RoleSceneChibi.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "17":
								RoleSceneShuizhai.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						case "18":
								RoleSceneNanman.GetComponent<shopItemScripte> ().UpDateThisItem (obj.PlayId, string.Empty, string.Empty, obj.PlayPrice, string.Empty, obj.isBuy, obj.isPurch, 0);
								break;
						}
				}
		}

		/// <summary>
		/// Handles a click on item id at the given price. Id 0 does nothing, and -1 only shows the
		/// prompt. Other ids check the 99 cap on consumables 6 and 7, then gold; with enough gold,
		/// roles (8 to 15) and scenes (16 to 18) may go to a paid unlock or an in-game prompt.
		/// Without enough gold, it either starts a charge payment or shows the no-money prompt.
		/// </summary>
		public void OnClickItemDate (int id, int price)
		{
				// In Samsung test mode every purchase is stopped: a CloseNoRamCard popup of type 2
				// is instantiated and nothing else happens. The type is set on the loaded prefab
				// before it is instantiated, so the copy starts with it.
				if (TempRunInfo.isSamsungTest) {
						GameObject obj = (GameObject)Resources.Load ("public/AndroidNotRamCord");
						obj.GetComponent<CloseNoRamCard> ().type = 2;
						obj.GetComponent<CloseNoRamCard> ().init ();
						GameObject sd = (GameObject)UnityEngine.Object.Instantiate (obj);
						return;
				}
				bool isLimitMass = false;
				// Each branch that shows a prompt also makes it the command object; the cap, gold
				// and role or scene checks only run for ids other than 0 and -1.
				if (id != 0 && id != -1) {
						// For consumable 6 or 7, a stored count of 99 or more sets isLimitMass.
						// int.Parse needs every usePorp entry to have a numeric PorpId and num, or
						// it throws.
						if (id == 6 || id == 7) {
								if (id == 6) {
										for (int i = 0; i < TempRunInfo.shopPorp.usePorp.Count; i++) {
												var shopjson = TempRunInfo.shopPorp.usePorp [i];
												if (int.Parse (shopjson.PorpId) == 6) {
														if (int.Parse (shopjson.num) >= 99) {
																isLimitMass = true;
														}
												}
										}
								} else {
										for (int i = 0; i < TempRunInfo.shopPorp.usePorp.Count; i++) {
												var shopjson = TempRunInfo.shopPorp.usePorp [i];
												if (int.Parse (shopjson.PorpId) == 7) {
														if (int.Parse (shopjson.num) >= 99) {
																isLimitMass = true;
														}
												}
										}
								}
						}
						// GoldMass must parse as an int. For example, gold 500 and price 300 take
						// this branch, while gold 200 and price 300 go to the not-enough-money
						// branch below, unless the cap was hit.
						if (int.Parse (TempRunInfo.scoring.GoldMass) >= price && !isLimitMass) {
								// playType starts at 2; the four roles 9, 12, 13 and 14 switch it
								// to 1 and must pass the network and activation checks first.
								if (id >= 8 && id <= 15) {
										int playType = 2;
										Debug.Log (id);
										if (id == 9 || id == 12 || id == 13 || id == 14) {
												// A network type equal to MODO_NOT_RAMCARD shows the
												// type-1 CloseNoRamCard popup and stops.
												if (PluginInterface.GetNetworkType () == TempRunInfo.MODO_NOT_RAMCARD) {
														GameObject obj = (GameObject)Resources.Load ("public/AndroidNotRamCord");
														obj.GetComponent<CloseNoRamCard> ().type = 1;
														obj.GetComponent<CloseNoRamCard> ().init ();
														GameObject sd = (GameObject)UnityEngine.Object.Instantiate (obj);
														return;
												}
												playType = 1;
												// If the game is not activated, network type 0
												// starts TempRunInfo.gameActivate; any other type
												// shows the UpdateVersion panel with panelType 2.
												// Either way the purchase stops here.
												if (!TempRunInfo.isGameActivate) {
														if (PluginInterface.GetNetworkType () == 0) {
																TempRunInfo.gameActivate ();
																return;
														} else {
																GameObject obj = (GameObject)Resources.Load ("public/UpdateVersion");
																obj.GetComponent<UpdateVersionScripte> ().panelType = 2;
																int type = 2;
																obj.GetComponent<UpdateVersionScripte> ().androidGameActivate (type);
																GameObject sd = (GameObject)UnityEngine.Object.Instantiate (obj);
																return;
														}
												}
										}
										// On network type 0, the four special roles are unlocked
										// through DoFee instead of gold. Each id maps to pay code
										// 4 to 7 and an action tag with the network type appended.
										if (PluginInterface.GetNetworkType () == 0) {
												int cmccPayCode = 0;
												string uaid = string.Empty;
												switch (id) {
												case 9:
														uaid = "sg_unlock_hzy_" + PluginInterface.GetNetworkType ();
														cmccPayCode = 4;
														break;
												case 12:
														uaid = "sg_unlock_hdc_" + PluginInterface.GetNetworkType ();
														cmccPayCode = 5;
														break;
												case 13:
														uaid = "sg_unlock_hdq_" + PluginInterface.GetNetworkType ();
														cmccPayCode = 6;
														break;
												case 14:
														uaid = "sg_unlock_hxq_" + PluginInterface.GetNetworkType ();
														cmccPayCode = 7;
														break;
												}
												UnityEngine.Debug.Log (cmccPayCode);
												// heroId and panelType 2 are stored before DoFee so
												// that SellSceneLock, which runs later, knows a hero
												// was being bought.
												if (id == 9 || id == 12 || id == 13 || id == 14) {
														heroId = id;
														this.panelType = 2;
														// Logging pattern used throughout: with a network
														// signal, the action goes through
														// WeiboBoard.SaveUserAction, which calls
														// saveUserAction back; without one, it is written
														// locally at once with status -1 and the current
														// time in milliseconds.
														if (PluginInterface.GetNetSignal () != 0) {
																WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
														} else {
																saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
														}
														// The return skips the UpdateChangePanel call at the
														// end of this branch; the window is refreshed and
														// unlocked in SellSceneLock instead.
														PluginInterface.DoFee (cmccPayCode, new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK (SellSceneLock), null);
														return;
												}
										}
										// Any other role, and special roles on other network
										// types, get an in-game confirmation prompt that becomes
										// the command object. The name comes from playNames[id -
										// 8], so id 8 uses index 0.
										GameObject go = (GameObject)Instantiate (proSceneGram);
										TempRunInfo.CurrentCommanndObject = go;
										go.GetComponent<AndriodShopPrompt> ().PanelType = 2;
										go.GetComponent<AndriodShopPrompt> ().OnCreatePromptPlayer (playType, id, playNames [id - 8].ToString (), price);
								} else if (id >= 16 && id <= 18) {
										if (PluginInterface.GetNetworkType () == TempRunInfo.MODO_NOT_RAMCARD) {
												GameObject obj = (GameObject)Resources.Load ("public/AndroidNotRamCord");
												obj.GetComponent<CloseNoRamCard> ().type = 1;
												obj.GetComponent<CloseNoRamCard> ().init ();
												GameObject sd = (GameObject)UnityEngine.Object.Instantiate (obj);
												return;
										}
										if (!TempRunInfo.isGameActivate) {
												if (PluginInterface.GetNetworkType () == 0) {
														TempRunInfo.gameActivate ();
														return;
												} else {
														GameObject obj = (GameObject)Resources.Load ("public/UpdateVersion");
														obj.GetComponent<UpdateVersionScripte> ().panelType = 2;
														int type = 2;
														obj.GetComponent<UpdateVersionScripte> ().androidGameActivate (type);
														GameObject sd = (GameObject)UnityEngine.Object.Instantiate (obj);
														return;
												}
										}
										if (PluginInterface.GetNetworkType () == 0) {
												int cmccPayCode = 0;
												sceneId = id;
												this.panelType = 1;
												string uaid = string.Empty;
												switch (sceneId) {
												case 16:
														uaid = "sg_unlock_s1_" + PluginInterface.GetNetworkType ();
														cmccPayCode = 1;
														break;
												case 17:
														uaid = "sg_unlock_s3_" + PluginInterface.GetNetworkType ();
														cmccPayCode = 2;
														break;
												case 18:
														uaid = "sg_unlock_s4_" + PluginInterface.GetNetworkType ();
														cmccPayCode = 3;
														break;
												}
												if (PluginInterface.GetNetSignal () != 0) {
														WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
												} else {
														saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
												}
												PluginInterface.DoFee (cmccPayCode, new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK (SellSceneLock), null);
												return;
										}
										// On other network types, the scene prompt is built with
										// panel type 1 and sceneNames[id - 16], so id 18 uses
										// index 2.
										GameObject go = (GameObject)Instantiate (proSceneGram);
										TempRunInfo.CurrentCommanndObject = go;
										go.GetComponent<AndriodShopPrompt> ().PanelType = 1;
										go.GetComponent<AndriodShopPrompt> ().OnCreatePrompt (sceneNames [id - 16].ToString ());
								} else {
										NGUITools.SetActive (proGram, true);
								}
								// Mode 0 tells the prompt panel this is an affordable purchase of
								// id at price. It runs after any prompt was created, but not on
								// the paths that returned.
								itemPanel.GetComponent<ClosePromptScripte> ().UpdateChangePanel (id, price, 0);
						} else if (!isLimitMass) {
								if (TempRunInfo.CMCC_CLOSE_WEIBO) {
										if (!TempRunInfo.isGameActivate) {
												string uaid = "sg_game_activate_" + PluginInterface.GetNetworkType ();
												if (PluginInterface.GetNetSignal () != 0) {
														WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
												} else {
														saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
												}
												PluginInterface.DoFee (9, new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK (GameActivateResule), null);
										} else {
												PluginInterface.DoFee (8, new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK (emptionResult), null);
												string uaid = "sg_charge_" + PluginInterface.GetNetworkType ();
												if (PluginInterface.GetNetSignal () != 0) {
														WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
												} else {
														saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
												}
										}
								} else {
										NGUITools.SetActive (proGram, true);
										TempRunInfo.CurrentCommanndObject = proGram;
										itemPanel.GetComponent<ClosePromptScripte> ().UpdateChangePanel (id, price, 1);
								}
						} else {
								NGUITools.SetActive (proGram, true);
								TempRunInfo.CurrentCommanndObject = proGram;
								itemPanel.GetComponent<ClosePromptScripte> ().UpdateChangePanel (-1, price, 3);
						}
				} else if (id == -1) {
						NGUITools.SetActive (proGram, true);
						TempRunInfo.CurrentCommanndObject = proGram;
						itemPanel.GetComponent<ClosePromptScripte> ().UpdateChangePanel (id, price, 0);
				}
		}

		/// <summary>
		/// Callback for pay code 9; on status 0 it logs the completed activation and saves the
		/// activation file. Other statuses do nothing.
		/// </summary>
		public void GameActivateResule (int type, int status, object callbackArg)
		{
				if (status == 0) {
						string uaid = "sg_game_activate_e_" + PluginInterface.GetNetworkType ();
						if (PluginInterface.GetNetSignal () != 0) {
								WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
						} else {
								saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
						}
						TempRunInfo.saveActivateFile ("sg_game_activate");
				}
		}

		/// <summary>
		/// Callback for the charge (pay code 8) started from OnClickItemDate; on status 0 it logs,
		/// credits the fixed product through ReceivRetrun and refreshes the gold display.
		/// </summary>
		public void emptionResult (int type, int status, object callbackArg)
		{
				if (status == 0) {
						string uaid = "sg_charge_e_" + PluginInterface.GetNetworkType ();
						if (PluginInterface.GetNetSignal () != 0) {
								WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
						} else {
								saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
						}
						TempRunInfo.ReceivRetrun ("com.prinoto.sanguo.coins3000", true);
						UpdateItemDate ();
				}
		}

		/// <summary>
		/// Shared target for SaveUserAction callbacks and direct local calls; it writes the status,
		/// action tag and time through TempRunInfo.
		/// </summary>
		private void saveUserAction (int status, string userAction, string actionTime)
		{
				TempRunInfo.SaveUserActionFile (status, userAction, actionTime);
		}

		/// <summary>
		/// Payment callback for role and scene unlocks, using panelType, sceneId and heroId saved
		/// by OnClickItemDate. Status 0 applies the unlock. Any status then refreshes the items and
		/// restores input, reversing isShopWindowLock.
		/// </summary>
		public void SellSceneLock (int type, int status, object callbackArg)
		{
				if (status == 0) {
						// Scenes 16, 17 and 18 update the exposure lock with 2, 3 and 4. Any other
						// sceneId leaves the tag empty but still logs it.
						if (this.panelType == 1) {
								string uaid = string.Empty;
								switch (sceneId) {
								case 16:
										uaid = "sg_unlock_s1_e_" + PluginInterface.GetNetworkType ();
										TempRunInfo.UpdateExposurelock (2);
										break;
								case 17:
										uaid = "sg_unlock_s3_e_" + PluginInterface.GetNetworkType ();
										TempRunInfo.UpdateExposurelock (3);
										break;
								case 18:
										uaid = "sg_unlock_s4_e_" + PluginInterface.GetNetworkType ();
										TempRunInfo.UpdateExposurelock (4);
										break;
								}
								if (PluginInterface.GetNetSignal () != 0) {
										WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
								} else {
										saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
								}
						} else if (panelType == 2) {
								string uaid = string.Empty;
								string temp = string.Empty;
								switch (heroId) {
								case 9:
										uaid = "sg_unlock_hzy_e_" + PluginInterface.GetNetworkType ();
										temp = "sg_unlock_hzy";
										break;
								case 12:
										uaid = "sg_unlock_hdc_e_" + PluginInterface.GetNetworkType ();
										temp = "sg_unlock_hdc";
										break;
								case 13:
										uaid = "sg_unlock_hdq_e_" + PluginInterface.GetNetworkType ();
										temp = "sg_unlock_hdq";
										break;
								case 14:
										uaid = "sg_unlock_hxq_e_" + PluginInterface.GetNetworkType ();
										temp = "sg_unlock_hxq";
										break;
								}
								string content = "1";
								string fileName = temp;
								PluginInterface.WriteSDCardFile (fileName, content);
								if (PluginInterface.GetNetSignal () != 0) {
										WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), uaid, 0);
								} else {
										saveUserAction (-1, uaid, Util.currentTimeMillis ().ToString ());
								}
								TempRunInfo.UpdateBuyPorpShop (heroId, 0);
						}
				}
				// These two run whatever the payment status is, so the window always comes back
				// usable after a DoFee attempt.
				isCellBackShop ();
				isShopWindowUnLock ();
		}

		/// <summary>
		/// Sends functionName to every Transform in obj's hierarchy, the root included, with obj as
		/// the argument; objects without a matching method are skipped because the receiver is
		/// optional.
		/// </summary>
		void sendManager (GameObject obj, string functionName)
		{
				var ts = obj.GetComponentsInChildren<Transform> ();
				for (int i = 0, imax = ts.Length; i < imax; ++i) {
						var t = ts [i];
						t.gameObject.SendMessage (functionName, obj, SendMessageOptions.DontRequireReceiver);
				}
		}

		/// <summary>
		/// Back button. It closes whichever overlay is active (statistics panel, game panel, or the
		/// main pass panel), then shopType 1 schedules self-destruction and shopType 2 starts the
		/// slide-out.
		/// </summary>
		public void OnClickCellBacke ()
		{
				// shopType 1 finds the statistics objects by path the first time they are needed
				// and broadcasts createTongjiStart to the view before closing it. tongjiViwe is
				// only looked up together with TongJiPanel.
				if (shopType == 1) {
						if (sumNumStart.isOpenTongJi) {
								if (TongJiPanel == null) {
										TongJiPanel = GameObject.Find ("/tongji(Clone)/UI Root (2D)");
										tongjiViwe = GameObject.Find ("/tongji(Clone)/View Sdate/Anchor/Offset");
								}
								sendManager (tongjiViwe, "createTongjiStart");
								TongJiPanel.GetComponent<sumNumStart> ().CloseSunPanel ();
						} else if (this.playGame != null) {
								// If the game panel is mid-game, it is closed, told to Send, and
								// asked to update props; otherwise the main panel's pass view is
								// closed.
								if (this.playGame.GetComponent<playGame> ().isPlayGame) {
										this.playGame.GetComponent<playGame> ().CloseSunPanel ();
										this.playGame.GetComponent<playGame> ().Send ();
										this.playGame.GetComponent<playGame> ().sendUpdatePorp ("UpdateProp");
								} else
										this.main.OnClosePassMy ();
						}
						// Makes the hidden objects visible again and empties the shop list, then
						// waits two frames in Update before destroying everything.
						TempRunInfo.setObjectListSee (true);
						TempRunInfo.ClierShopObjectList ();
						isDestoryTime = 2;
				} else {
						if (sumNumStart.isOpenTongJi) {
								if (TongJiPanel == null)
										TongJiPanel = GameObject.Find ("/tongji(Clone)/UI Root (2D)");
								TongJiPanel.GetComponent<sumNumStart> ().CloseSunPanel ();
						} else if (this.playGame != null) {
								if (this.playGame.GetComponent<playGame> ().isPlayGame) {
										this.playGame.GetComponent<playGame> ().CloseSunPanel ();
										this.playGame.GetComponent<playGame> ().sendUpdatePorp ("UpdateProp");
								} else
										this.main.OnClosePassMy ();
						} else {
								this.main.OnClosePassMy ();
						}
						isOpenShop = false;
				}
		}

		/// <summary>
		/// Hides the prompt after a purchase and refreshes the items and gold.
		/// </summary>
		public void onClickBuyOver ()
		{
				NGUITools.SetActive (proGram, false);
				UpdateItemDate ();
		}

		/// <summary>
		/// Same refresh as onClickBuyOver, but this window also becomes the command object again.
		/// </summary>
		public void onClickChild ()
		{
				UpdateItemDate ();
				TempRunInfo.CurrentCommanndObject = this.gameObject;
				NGUITools.SetActive (proGram, false);
		}

		/// <summary>
		/// Button that buys more currency. It runs the same Samsung-test and no-card popups as
		/// OnClickItemDate, then either charges through DoFee or routes to activation.
		/// </summary>
		public void OnClickGoRmbShop ()
		{
				if (TempRunInfo.isSamsungTest) {
						GameObject da = (GameObject)Resources.Load ("public/AndroidNotRamCord");
						da.GetComponent<CloseNoRamCard> ().type = 2;
						da.GetComponent<CloseNoRamCard> ().init ();
						GameObject sd = (GameObject)UnityEngine.Object.Instantiate (da);
						return;
				}
				if (PluginInterface.GetNetworkType () == TempRunInfo.MODO_NOT_RAMCARD) {
						GameObject cs = (GameObject)Resources.Load ("public/AndroidNotRamCord");
						cs.GetComponent<CloseNoRamCard> ().type = 1;
						cs.GetComponent<CloseNoRamCard> ().init ();
						GameObject sd = (GameObject)UnityEngine.Object.Instantiate (cs);
						return;
				}
				// When activated, network type 0 logs the action and starts pay code 8, whose
				// callback is SellOver; other network types instantiate the CreateRmbPrompt prefab
				// at the origin.
				if (TempRunInfo.isGameActivate) {
						if (PluginInterface.GetNetworkType () == 0) {
								if (PluginInterface.GetNetSignal () != 0) {
										WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserActionCallBack), "sg_charge_" + PluginInterface.GetNetworkType (), 0);
								} else {
										saveUserActionCallBack (-1, "sg_charge_" + PluginInterface.GetNetworkType (), Util.currentTimeMillis ().ToString ());
								}
								PluginInterface.DoFee (8, new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK (SellOver), null);
						} else {
								GameObject go = (GameObject)GameObject.Instantiate (Resources.Load ("public/CreateRmbPrompt"), Vector3.zero, Quaternion.identity);
						}
				} else {
						// When not activated, network type 0 starts the activation and any other
						// type opens the UpdateVersion panel with type 2.
						if (PluginInterface.GetNetworkType () == 0) {
								TempRunInfo.gameActivate ();
								return;
						} else {
								GameObject obj = (GameObject)Resources.Load ("public/UpdateVersion");
								obj.GetComponent<UpdateVersionScripte> ().panelType = 2;
								int type = 2;
								obj.GetComponent<UpdateVersionScripte> ().androidGameActivate (type);
								GameObject sd = (GameObject)UnityEngine.Object.Instantiate (obj);
						}
				}
		}

		/// <summary>
		/// Callback for the charge started from OnClickGoRmbShop. Status 0 credits the fixed
		/// product. Whatever the status, it reopens the hero selection when the "casfoo" main
		/// object has it open; otherwise it shows the shop list again.
		/// </summary>
		public void SellOver (int type, int status, object callbackArg)
		{
				if (status == 0) {
						TempRunInfo.ReceivRetrun ("com.prinoto.sanguo.coins3000", true);
				}
				if (TempRunInfo.isMainObject != null) {
						if (TempRunInfo.isMainObject.name == "casfoo") {
								if (TempRunInfo.isMainObject.GetComponent<playGame> ().isSelecteHeroOpen) {
										GameObject.Find ("playGameCon(Clone)/selectePlayer").GetComponent<selecteHero> ().OpenHeroPanelEvent ();
								} else {
										TempRunInfo.setShopListSee (true);
								}
						} else {
								TempRunInfo.setShopListSee (true);
						}
				} else {
						TempRunInfo.setShopListSee (true);
				}
		}

		/// <summary>
		/// Same local action write as saveUserAction, used as the callback for OnClickGoRmbShop's
		/// logging.
		/// </summary>
		private void saveUserActionCallBack (int status, string userAction, string strTime)
		{
				TempRunInfo.SaveUserActionFile (status, userAction, strTime);
		}

		/// <summary>
		/// Draws the digits in RunNumList. It resets all sprites to hidden at their saved
		/// positions, then shows one sprite per digit, least significant on RunNum0, and pushes
		/// earlier sprites right by 31 units for each new digit.
		/// </summary>
		void changeRunKillNum ()
		{
				RunNum0.spriteName = "c0";
				RunNum0.alpha = 0;
				RunNum0.transform.localPosition = posRun0;
				RunNum1.alpha = 0;
				RunNum1.transform.localPosition = posRun1;
				RunNum2.alpha = 0;
				RunNum2.transform.localPosition = posRun2;
				RunNum3.alpha = 0;
				RunNum3.transform.localPosition = posRun3;
				RunNum4.alpha = 0;
				RunNum4.transform.localPosition = posRun4;
				RunNum5.alpha = 0;
				RunNum5.transform.localPosition = posRun5;
				RunNum6.alpha = 0;
				RunNum6.transform.localPosition = posRun6;
				RunNum7.alpha = 0;
				RunNum7.transform.localPosition = posRun7;
				RunNum8.alpha = 0;
				RunNum8.transform.localPosition = posRun8;
				RunNum9.alpha = 0;
				RunNum9.transform.localPosition = posRun9;
				// Worked example for "305": i = 0 shows c5 on RunNum0; i = 1 shows c0 on RunNum1
				// and moves RunNum0 +31; i = 2 shows c3 on RunNum2 and moves RunNum0 and RunNum1
				// +31 each. Result: RunNum0 at +62, RunNum1 at +31, RunNum2 at its base. Digits
				// past the tenth match no case and are not drawn.
				for (int i=0; i<RunNumList.Count; i ++) {
						switch (i) {
						case 0:
								// The index counts from the end of the list, so RunNum0 gets the
								// last character and the sprite name is "c" followed by that
								// digit.
								RunNum0.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								RunNum0.alpha = 1;
								RunNum0.MakePixelPerfect ();
								break;
						case 1:
								RunNum1.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos1 = RunNum0.transform.localPosition;
								runPos1.x += 31.0f;
								RunNum0.transform.localPosition = runPos1;
								RunNum1.alpha = 1;
								RunNum1.MakePixelPerfect ();
								break;
						case 2:
								RunNum2.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos2 = RunNum0.transform.localPosition;
								runPos2.x += 31.0f;
								RunNum0.transform.localPosition = runPos2;
								Vector3 runPos21 = RunNum1.transform.localPosition;
								runPos21.x += 31.0f;
								RunNum1.transform.localPosition = runPos21;
								RunNum2.alpha = 1;
								RunNum2.MakePixelPerfect ();
								break;
						case 3:
								RunNum3.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos3 = RunNum0.transform.localPosition;
								runPos3.x += 31.0f;
								RunNum0.transform.localPosition = runPos3;
								Vector3 runPos32 = RunNum1.transform.localPosition;
								runPos32.x += 31.0f;
								RunNum1.transform.localPosition = runPos32;
								Vector3 runPos33 = RunNum2.transform.localPosition;
								runPos33.x += 31.0f;
								RunNum2.transform.localPosition = runPos33;
								RunNum3.alpha = 1;
								RunNum3.MakePixelPerfect ();
								break;
						case 4:
								RunNum4.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos4 = RunNum0.transform.localPosition;
								runPos4.x += 31.0f;
								RunNum0.transform.localPosition = runPos4;
								Vector3 runPos43 = RunNum1.transform.localPosition;
								runPos43.x += 31.0f;
								RunNum1.transform.localPosition = runPos43;
								Vector3 runPos44 = RunNum2.transform.localPosition;
								runPos44.x += 31.0f;
								RunNum2.transform.localPosition = runPos44;
								Vector3 runPos45 = RunNum3.transform.localPosition;
								runPos45.x += 31.0f;
								RunNum3.transform.localPosition = runPos45;
								RunNum4.alpha = 1;
								RunNum4.MakePixelPerfect ();
								break;
						case 5:
								RunNum5.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos5 = RunNum0.transform.localPosition;
								runPos5.x += 31.0f;
								RunNum0.transform.localPosition = runPos5;
								Vector3 runPos53 = RunNum1.transform.localPosition;
								runPos53.x += 31.0f;
								RunNum1.transform.localPosition = runPos53;
								Vector3 runPos54 = RunNum2.transform.localPosition;
								runPos54.x += 31.0f;
								RunNum2.transform.localPosition = runPos54;
								Vector3 runPos55 = RunNum3.transform.localPosition;
								runPos55.x += 31.0f;
								RunNum3.transform.localPosition = runPos55;
								Vector3 runPos56 = RunNum4.transform.localPosition;
								runPos56.x += 31.0f;
								RunNum4.transform.localPosition = runPos56;
								RunNum5.alpha = 1;
								RunNum5.MakePixelPerfect ();
								break;
						case 6:
								RunNum6.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos6 = RunNum0.transform.localPosition;
								runPos6.x += 31.0f;
								RunNum0.transform.localPosition = runPos6;
								Vector3 runPos63 = RunNum1.transform.localPosition;
								runPos63.x += 31.0f;
								RunNum1.transform.localPosition = runPos63;
								Vector3 runPos64 = RunNum2.transform.localPosition;
								runPos64.x += 31.0f;
								RunNum2.transform.localPosition = runPos64;
								Vector3 runPos65 = RunNum3.transform.localPosition;
								runPos65.x += 31.0f;
								RunNum3.transform.localPosition = runPos65;
								Vector3 runPos66 = RunNum4.transform.localPosition;
								runPos66.x += 31.0f;
								RunNum4.transform.localPosition = runPos66;
								Vector3 runPos67 = RunNum5.transform.localPosition;
								runPos67.x += 31.0f;
								RunNum5.transform.localPosition = runPos67;
								RunNum6.alpha = 1;
								RunNum6.MakePixelPerfect ();
								break;
						case 7:
								RunNum7.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos7 = RunNum0.transform.localPosition;
								runPos7.x += 31.0f;
								RunNum0.transform.localPosition = runPos7;
								Vector3 runPos73 = RunNum1.transform.localPosition;
								runPos73.x += 31.0f;
								RunNum1.transform.localPosition = runPos73;
								Vector3 runPos74 = RunNum2.transform.localPosition;
								runPos74.x += 31.0f;
								RunNum2.transform.localPosition = runPos74;
								Vector3 runPos75 = RunNum3.transform.localPosition;
								runPos75.x += 31.0f;
								RunNum3.transform.localPosition = runPos75;
								Vector3 runPos76 = RunNum4.transform.localPosition;
								runPos76.x += 31.0f;
								RunNum4.transform.localPosition = runPos76;
								Vector3 runPos77 = RunNum5.transform.localPosition;
								runPos77.x += 31.0f;
								RunNum5.transform.localPosition = runPos77;
								Vector3 runPos78 = RunNum6.transform.localPosition;
								runPos78.x += 31.0f;
								RunNum6.transform.localPosition = runPos78;
								RunNum7.alpha = 1;
								RunNum7.MakePixelPerfect ();
								break;
						case 8:
								RunNum8.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos8 = RunNum0.transform.localPosition;
								runPos8.x += 31.0f;
								RunNum0.transform.localPosition = runPos8;
								Vector3 runPos83 = RunNum1.transform.localPosition;
								runPos83.x += 31.0f;
								RunNum1.transform.localPosition = runPos83;
								Vector3 runPos84 = RunNum2.transform.localPosition;
								runPos84.x += 31.0f;
								RunNum2.transform.localPosition = runPos84;
								Vector3 runPos85 = RunNum3.transform.localPosition;
								runPos85.x += 31.0f;
								RunNum3.transform.localPosition = runPos85;
								Vector3 runPos86 = RunNum4.transform.localPosition;
								runPos86.x += 31.0f;
								RunNum4.transform.localPosition = runPos86;
								Vector3 runPos87 = RunNum5.transform.localPosition;
								runPos87.x += 31.0f;
								RunNum5.transform.localPosition = runPos87;
								Vector3 runPos88 = RunNum6.transform.localPosition;
								runPos88.x += 31.0f;
								RunNum6.transform.localPosition = runPos88;
								Vector3 runPos89 = RunNum7.transform.localPosition;
								runPos89.x += 31.0f;
								RunNum7.transform.localPosition = runPos89;
								RunNum8.alpha = 1;
								RunNum8.MakePixelPerfect ();
								break;
						case 9:
								RunNum9.spriteName = "c" + RunNumList [RunNumList.Count - i - 1].ToString ();
								Vector3 runPos9 = RunNum0.transform.localPosition;
								runPos9.x += 31.0f;
								RunNum0.transform.localPosition = runPos9;
								Vector3 runPos93 = RunNum1.transform.localPosition;
								runPos93.x += 31.0f;
								RunNum1.transform.localPosition = runPos93;
								Vector3 runPos94 = RunNum2.transform.localPosition;
								runPos94.x += 31.0f;
								RunNum2.transform.localPosition = runPos94;
								Vector3 runPos95 = RunNum3.transform.localPosition;
								runPos95.x += 31.0f;
								RunNum3.transform.localPosition = runPos95;
								Vector3 runPos96 = RunNum4.transform.localPosition;
								runPos96.x += 31.0f;
								RunNum4.transform.localPosition = runPos96;
								Vector3 runPos97 = RunNum5.transform.localPosition;
								runPos97.x += 31.0f;
								RunNum5.transform.localPosition = runPos97;
								Vector3 runPos98 = RunNum6.transform.localPosition;
								runPos98.x += 31.0f;
								RunNum6.transform.localPosition = runPos98;
								Vector3 runPos99 = RunNum7.transform.localPosition;
								runPos99.x += 31.0f;
								RunNum7.transform.localPosition = runPos99;
								Vector3 runPos910 = RunNum8.transform.localPosition;
								runPos910.x += 31.0f;
								RunNum8.transform.localPosition = runPos910;
								RunNum9.alpha = 1;
								RunNum9.MakePixelPerfect ();
								break;
						}
				}
				// The buffer is emptied so the next UpdateItemDate appends the current gold to an
				// empty list instead of to old digits.
				RunNumList.Clear ();
				RunNumList = new ArrayList ();
		}
}
