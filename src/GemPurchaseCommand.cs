public class GemPurchaseCommand {
    [Inject] public PlayerGems playerGems { get; set; }
    [Inject] public PlayerBoosterAsset playerBoosterAsset { get; set; }

    public void Execute(GemItemData itemData) {
        playerGems.Add(itemData.amount);
        if (itemData.boosters != null) {
            foreach (BoosterItemData booster in itemData.boosters) {
                playerBoosterAsset.Add(booster.boosterType, booster.boosterAmount);
            }
        }
    }
}
