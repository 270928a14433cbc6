/*
 * Performs one effect on a scene object, chosen by the activationType set in the inspector.
 */
using UnityEngine;

public class ActiveObject : MonoBehaviour {

	public enum ActivationType {none, PlayAnimation, PlayParentAnimation, DestroyObject, HideObject, OpenDoor}

	public ItemTypes.InventoryItemType itemForActivation;
	public ActivationType activationType;

    public void Activation()
    {
        switch (activationType)
        {
            case ActivationType.none:
                break;

            case ActivationType.PlayAnimation:
                GetComponent<Animation>().Play();
                break;

            case ActivationType.PlayParentAnimation:
                // This case needs an Animation component on the parent object.
                gameObject.transform.parent.GetComponent<Animation>().Play();
                break;

            case ActivationType.DestroyObject:
                Destroy(gameObject);
                break;

            case ActivationType.HideObject:
                gameObject.SetActive(false);
                break;
            // Unlocking the door also resets this object's ActiveObject type and required item to
            // none, so later Activation calls fall into the none case and do nothing.
            case ActivationType.OpenDoor:
                Debug.Log("Opened Door");
                GetComponent<trains_doors>().locked_now = false;
                GetComponent<trains_doors>().locked = false;
                GetComponent<ActiveObject>().activationType = ActiveObject.ActivationType.none;
                GetComponent<ActiveObject>().itemForActivation = ItemTypes.InventoryItemType.none;
                break;

        }
    }

}
