/// <summary>On the train screen's "ShopCanvas": hides the buy buttons of what is already owned.</summary>
public class ButtonVisibilityForShopAndChangeText : CheckForButtons
{
	public void CheckButtonVisibility ()
	{
		CheckButton ();
	}
}
