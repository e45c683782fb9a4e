/*
 * Writes the RPM and speed, rounded, every frame from the sibling RCCDashboardInputs.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (RCCDashboardInputs))]
public class RCCUIDashboardDisplay : MonoBehaviour {

	private RCCDashboardInputs inputs;

	public Text RPMLabel;
	public Text KMHLabel;
	public Text GearLabel;

	void Start () {
		inputs = GetComponent<RCCDashboardInputs> ();
	}

	void Update () {

		RPMLabel.text = inputs.RPM.ToString("0");
		KMHLabel.text = inputs.KMH.ToString("0");
		// The gear is shown one-based, so gear 0 reads 1, and any negative gear reads R.
		GearLabel.text = inputs.Gear >= 0f ? (inputs.Gear + 1).ToString ("0") : "R";

	}

}
