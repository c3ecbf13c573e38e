public class LifePurchaseCommand {
    [Inject] public PlayerGems playerGems { get; set; }
    [Inject] public PlayerLife playerLife { get; set; }

    /// <summary>
    /// Without enough gems nothing is bought.
    /// </summary>
    public void Execute(int amount, int gemAmount) {
        if (playerGems.GetAmount() >= gemAmount) {
            playerGems.Spend(gemAmount);
            playerLife.Add(amount);
        }
    }
}
