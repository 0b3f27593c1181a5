/*
 * Carries a single public Spider_script reference and no behaviour.
 */
using UnityEngine;

public class soldier : MonoBehaviour {

	public Spider_script TS;
}
