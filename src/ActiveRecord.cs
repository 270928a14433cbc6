/*
 * Forwards a record click to the RegistryContol three parents up, passing this GameObject so it
 * can show the matching description.
 */
using UnityEngine;

public class ActiveRecord : MonoBehaviour {

	private GameObject registryPage;
	private GameObject description;
	private RegistryContol registryControl;

	void Start () {
		registryPage = transform.parent.parent.parent.gameObject;
		registryControl = registryPage.GetComponent<RegistryContol> ();
	}

	public void ShowDescription() {
		registryControl.ShowDescription (gameObject);
	}

}
