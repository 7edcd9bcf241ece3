using UnityEngine;

// "Scene Shop": a child lock in front of the catalogue (no ads), an ad button, and the way back.
public static class SceneShop
{
    public static void Build()
    {
        SceneKit.Doors();
        Transform ui = SceneKit.Add<UIRoot>("UI Root").transform;

        // The shop's content, shown once the lock opens.
        GameObject content = SceneKit.Go("Content", ui);
        PurchaseChecker noAds = SceneKit.Add<PurchaseChecker>("NoAds", content.transform, 0f, 60f);
        noAds.gameObject.AddComponent<BoxCollider>();
        noAds.purchasekey = gConstants.BuyList[BuysEnum.buy_no_ads];
        SceneKit.Label("Title", noAds.transform, "No ads", 0f, 60f);
        UILabel price = SceneKit.Label("Price", noAds.transform, "", 0f, -60f);
        price.gameObject.AddComponent<PriceGenerator>().Purchasename = noAds.purchasekey;
        noAds.SoldLabel = price.gameObject;
        SceneKit.Button("WatchAd", content.transform, null, null, "Watch an ad", 0f, -200f).AddComponent<ShowAdvertisingController>();
        content.SetActive(false);

        // Tapping the digits of the code shown opens the content.
        ChildLockController childLock = SceneKit.Add<ChildLockController>("ChildLock", ui);
        childLock.target = content;
        SceneKit.Label("Ask", childLock.transform, "Grown-ups: tap the number", 0f, 200f);
        childLock.label = SceneKit.Label("Code", childLock.transform, "", 0f, 120f);
        for (int d = 0; d < 10; d++)
            SceneKit.Button(d.ToString(), childLock.transform, null, null, d.ToString(), (d % 5 - 2) * 150f, d < 5 ? 0f : -150f)
                .AddComponent<ChildLockDigitsController>();

        FcSelectTheme back = SceneKit.Add<FcSelectTheme>("SelectTheme", ui);
        SceneKit.Button("Back", ui, back, "GoSelectMode", "Back", -560f, 300f);
        SceneKit.Panels();
    }
}
