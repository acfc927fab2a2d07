/*
 * Adds the lobby's shop side. It builds a dagger rental shop with one button for each entry of the
 * paired limit and price tables. It builds a gold shop whose purchase buttons report failures to
 * one purchaser. It sets up Korean text and sprite swaps, keyed by number, on selected UI
 * elements. Objects that must outlive a scene, the language data and the ad counter, are created
 * only when GameObject.Find does not already see them from an earlier lobby; a repeated lobby gets
 * the ad updater instead.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    public static partial class Scenes
    {
        // the daggers for rent in the challenge shop: throws (limit) and price in gold
        static readonly int[] _DaggerLimits = { 16, 18, 20 };
        /// <summary>
        /// Paired by index with _DaggerLimits: dagger i+1 allows _DaggerLimits[i] throws for
        /// _DaggerPrices[i] gold, so both tables must stay the same length.
        /// </summary>
        static readonly int[] _DaggerPrices = { 1000, 2000, 3000 };

        /// <summary>The lobby's dagger rental shop, in-app purchases, interstitial ads, Korean texts, back key and quit.</summary>
        static partial void BuildLobyShop(LobyScene loby)
        {
            // The shop panel's transform is the parent of the dagger buttons and the gold shop;
            // the canvas parents the popups.
            Transform canvas = loby.Canvas, shop = loby.ChallengeShopPanel.transform;

            // the Korean texts and sprites: the first lobby holds the data, kept across scenes
            if (GameObject.Find("LanguageParsingManager") == null)
            {
                CLanguageParsingManager language = Add<CLanguageParsingManager>(Obj("LanguageParsingManager"));
                language._KoreaTextParsingData = Data("KoreanText.txt");
                // The order of this array matters: Sprite_Num 0 and 1 passed to Korean below pick
                // these sprites by index.
                language._KoreaSprite = new[] { Art("KoreanTitle"), Art("KoreanShopTitle") };
            }
            Korean(Image("TitleImage", loby.LobyPanel.transform), 0, "Title", 300);
            Korean(Image("ShopTitleImage", shop), 1, "ShopTitle", 100);
            Korean(Text("ShopTitleText", shop, "DAGGER RENTAL"), 2);
            // Each Korean(Text, pk) call keeps the English string as the default and tags the text
            // with a PK_Num for the Korean data.
            Korean(Text("QuitText", loby.QuitPanel.transform, "Quit the game?"), 1);

            // the dagger rental: a button per dagger, the rental panel and its popups
            CRenTalSystem rental = Add<CRenTalSystem>(loby.ChallengeShopPanel);
            GameObject rentalPanel = Panel("DaggerRentalPanel", canvas, false, "Panel");
            CDaagerRentalManager manager = Add<CDaagerRentalManager>(rentalPanel);
            manager._DaggerRentalImage = Image("DaggerRentalImage", rentalPanel.transform);
            manager._DaggerRentalLimitText = Text("DaggerRentalLimitText", rentalPanel.transform);
            manager._DaggerRentalPriceText = Text("DaggerRentalPriceText", rentalPanel.transform);
            manager._RentalInfoBtn = Ui("RentalInfoBtn", rentalPanel.transform, false);
            GameObject complete = manager._DaggerRentalCompleteobject = Panel("DaggerRentalCompletePanel", canvas, false, "Panel");
            manager._DaggerRentalCompleteAni = complete.GetComponent<Animator>();
            Korean(Text("RentalCompleteText", complete.transform, "Rental complete!"), 3);
            GameObject already = manager._AlreadyRentalPanel = Panel("AlreadyRentalPanel", canvas, false, "Panel");
            CAlreadyRentalCheckPanel check = Add<CAlreadyRentalCheckPanel>(already);
            check._DaggerPurchasePanel = rentalPanel;
            check._DaggerRentalManager = manager;
            Korean(Text("AlreadyRentalText", already.transform, "Already renting a dagger. Rent this one instead?"), 5);
            GameObject error = Panel("RentalErrorPanel", canvas, false, "Panel");
            Korean(Text("RentalErrorText", error.transform, "Not enough gold."), 4);
            GameObject info = Panel("DaggerInfoPanel", canvas, false, "Panel");
            Image infoImage = Image("DaggerInfoImage", info.transform);
            Text infoText = Text("DaggerInfoText", info.transform);
            // The complete, error and info popups all get the same CChallngePurchasePanel
            // behaviour.
            foreach (GameObject popup in new[] { complete, error, info }) Add<CChallngePurchasePanel>(popup);

            // The limits table's length sets how many dagger sprites are asked for, and so how
            // many buttons the loop makes.
            Sprite[] daggers = Arts("Dagger", _DaggerLimits.Length);
            // The rental system and the rental manager share one CDaggerInfo array, so the loop's
            // entries are visible to both.
            rental._DaggerInfos = manager._DaggerInfos = new CDaggerInfo[daggers.Length];
            for (int i = 0; i < daggers.Length; i++)
            {
                // For example, i = 0 gives the object Dagger1 with 16 throws, a price of 1000 and
                // image code 1, plus an inactive icon RentalIcon1 whose child is Dagger1Time.
                string name = "Dagger" + (i + 1);
                GameObject go = Ui(name, shop);
                CDaggerInfo dagger = rental._DaggerInfos[i] = Add<CDaggerInfo>(go);
                dagger.DaggerLimit = _DaggerLimits[i];
                dagger.DaggerPrice = _DaggerPrices[i];
                dagger.DaggerImageCode = i + 1;
                dagger._DaggerOriginImage = Image(name + "Image", go.transform);
                dagger._DaggerOriginImage.sprite = daggers[i];
                dagger._DaggerGoldText = Text(name + "Price", go.transform);
                dagger._RenTalInfoBtn = Ui("RentalIcon" + (i + 1), go.transform, false);
                dagger._DaggerTimeText = Text(name + "Time", dagger._RenTalInfoBtn.transform);
                dagger._ChallengeRentalErrorPanel = error;
                dagger._ChallengeRentalErrorAni = error.GetComponent<Animator>();
                dagger._DaggerRentalManager = manager;
                // Every dagger shares the one error popup and the one rental panel, along with
                // their animators.
                dagger._DaggerRentalMangerAni = rentalPanel.GetComponent<Animator>();
                // the rented dagger's icon shows its info
                CC_RentalInfo icon = Add<CC_RentalInfo>(dagger._RenTalInfoBtn);
                // The icon copies the limit and price values when it is built, so changing the
                // dagger's values afterwards leaves the icon's copies unchanged.
                icon.RentalLimit = dagger.DaggerLimit;
                icon.RentalPrice = dagger.DaggerPrice;
                icon._RentalImage = dagger._DaggerOriginImage;
                icon.ConfirmPanel = info;
                icon.ConfirmImage = infoImage;
                icon._ConfirmText = infoText;
                icon._DaggerInfoAni = info.GetComponent<Animator>();
            }

            // in-app purchases: the gold shop in the challenge shop; its buttons ask the billing, which answers unpaid
            GameObject goldShop = Ui("GoldShop", shop);
            CShopPanelAnalCheck anal = Add<CShopPanelAnalCheck>(goldShop);
            anal._GoldText = Text("ShopGoldText", goldShop.transform);
            CInAppPurchaser purchaser = Add<CInAppPurchaser>(Obj("InAppPurchaser"));
            purchaser._ShopPanelAnalCheck = anal;
            purchaser._ServerLodingPanel = Panel("ServerLoadingPanel", canvas);
            purchaser._ReStoreSuccessPanel = Panel("RestoreSuccessPanel", canvas, false, "Panel");
            purchaser._ReStoreFailPanel = Panel("RestoreFailPanel", canvas, false, "Panel");
            Korean(Text("RestoreSuccessText", purchaser._ReStoreSuccessPanel.transform, "Purchase restored."), 6);
            Korean(Text("RestoreFailText", purchaser._ReStoreFailPanel.transform, "No purchase to restore."), 7);
            // A local helper: each IAPButton gets its product id and sends failures to the one
            // purchaser; it returns the button's object so the caller can keep it.
            GameObject Buy(string name, string productId)
            {
                IAPButton buy = Add<IAPButton>(Ui(name, goldShop.transform));
                buy.productId = productId;
                buy.onPurchaseFailed = purchaser.OnPurchaseFailed;
                return buy.gameObject;
            }
            Buy("Gold5000Btn", "ninjatraning_5000gold");
            Buy("Gold50000Btn", "ninjatraning_50000gold");
            // The ad-removal button is kept on the purchaser as well.
            purchaser._ADREMOVEBTN = Buy("AdRemoveBtn", "ninjatraning_adremove");
            Add<CInAppRestorInfo>(Ui("RestoreBtn", goldShop.transform));

            // interstitial ads: the first lobby holds the counter, kept across scenes; a lobby loaded again reloads the ad
            if (GameObject.Find("AdmobCountCheck") == null) Add<CAdmobCountCheck>(Obj("AdmobCountCheck"));
            else Add<CAdmobUpdate>(Obj("AdmobUpdate"));

            // the gold effect: its clip's last event, GoldEffect, hides it
            Add<CGoldEffect>(Image("GoldEffect", loby.LobyPanel.transform).gameObject);
        }

        static void Korean(Text text, int pk)
        {
            CLanguageParsingText korean = Add<CLanguageParsingText>(text.gameObject);
            korean._TargetText = text;
            korean.PK_Num = pk;
        }

        static void Korean(Image image, int num, string sprite, float height)
        {
            image.sprite = Art(sprite);
            ((RectTransform)image.transform).sizeDelta = new Vector2(600, height);
            CLanguageParsingSprite korean = Add<CLanguageParsingSprite>(image.gameObject);
            korean._TargetImage = image;
            // Sprite_Num is an index into the language manager's _KoreaSprite array set above.
            korean.Sprite_Num = num;
        }
    }
}
