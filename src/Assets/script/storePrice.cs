// store settings: the prices as the player sees them ("0" hides their button) and the coin price of each character
public class storePrice
{
	public static string Branovel_NoAdsPrice = "$1.99";
	public static string BranovelUnlockLevel2Price = "$0.99";
	public static int[] characterCoinsPrixList = {100, 150, 200, 250, 300, 400, 500, 600, 750, 900, 1000};
}
