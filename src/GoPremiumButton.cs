/*
 * Shows either a before-premium or an after-premium object, depending on whether the premium
 * license exists in DataStore. It checks again on Awake, on every balance change and when the
 * store finishes initializing. A click opens the base popup only while getNonConsItem reports no
 * license.
 */
using UnityEngine;

public class GoPremiumButton : PopUpButton {

	public GameObject beforePremium;
	public GameObject afterPremium;

	protected override void Awake(){
		base.Awake();
		DataStore.balancesChanged += handlebalancesChanged;
		DataStore.initialized += handlebalancesChanged;
		handlebalancesChanged();
	}

	private void handlebalancesChanged(){
		if(DataStore.instance.nonConsExists(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID)){
			afterPremium.SetActive(true);
			beforePremium.SetActive(false);
		}else{
			afterPremium.SetActive(false);
			beforePremium.SetActive(true);
		}
	}

	public override void onClick(){
		if(!DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID)){
			base.onClick();
		}
	}
}
