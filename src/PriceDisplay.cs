/*
 * Shows the store price for productId and shrinks the font so a longer price fits roughly the
 * space of the text it replaces. It refreshes when enabled and when DataStore reports that prices
 * are initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class PriceDisplay : MonoBehaviour
{
	public string productId;
	public Text numberText;

	public string price = string.Empty;
	float originalSize;
	int originalLength;

	void Awake ()
	{
		DataStore.pricesInitialized += onPriceLoaded;
	}

	void OnDestroy ()
	{
		DataStore.pricesInitialized -= onPriceLoaded;
	}

	void onPriceLoaded ()
	{
		// Measured from the current text on each call, so after the first render the baseline is
		// the previous price.
		originalSize = numberText.fontSize;
		originalLength = numberText.text.Length;

		if(DataStore.instance != null)
			price = DataStore.instance.getPrice (productId);

		refreshRenderer ();
	}

	void OnEnable ()
	{
		onPriceLoaded ();
	}

	#region RENDERING
	void refreshRenderer ()
	{
		// While no price is known, the text and font size are left unchanged.
		if (price.Length != 0)
		{
			// Font size scales inversely with length, with a floor of two thirds; size 30 over 4
			// characters and an 8-character price gives 15, raised to 20.
			float newSize = (originalLength * originalSize) / price.Length;
			float minSize = originalSize * 2 / 3;
			if (newSize < minSize)
				newSize = minSize;

			numberText.fontSize = (int)newSize;
			numberText.text = price;
		}
	}
	#endregion
}
