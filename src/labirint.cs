/*
 * Switches the player between normal play and the player_lab view, and ends that view when this
 * trigger is touched. goback flips on the player flag. Its first call freezes look and movement,
 * turns off the player's lights and camera, shows player_lab and leaves only backBth. The next
 * call restores them. OnTriggerEnter reacts to any collider: it adds the item described by this
 * object's ItemTypes component, re-enables controls, lights and camera, and destroys the puzzle
 * objects and itself.
 */
using UnityEngine;

public class labirint : MonoBehaviour {
    /// <summary>
    /// True while the player_lab view is active; goback reads it to choose which way to switch.
    /// </summary>
    public bool player;
    public GameObject players;
    public GameObject player_lab;
    public GameObject invetBth, lightBth, activeBth, backBth;
    public GameObject box_zagadka;
    public GameObject scene_lab;
    public Camera player_cam;
    public Light player_light, player_flash;

    public InventoryControl inventoryControl;
    public language ads;

    public enum InventoryItemType { none, keyCasket, keyRoom, book, scroll, casket, train_key_102, train_key_106 }
    public InventoryItemType itemType = InventoryItemType.keyCasket;

    void OnTriggerEnter(Collider other)
    {

       
        // Needs an ItemTypes component on this same object, because the item passed on comes from
        // it and not from the itemType field declared here.
        ItemTypes itemTypes = gameObject.GetComponent<ItemTypes>();

        inventoryControl.AddInventoryItem(itemTypes.itemType, itemTypes.combineItem, itemTypes.resultItem); // Метод с перечислениями для добавления в инвентарь предмета
        ads.adv_show_now();
        players.GetComponent<MoveController>().active_walk = true;
        players.GetComponent<MoveController>().enabled = true;
        players.GetComponent<ViewController>().active_vies = true;
        players.GetComponent<ViewController>().enabled = true;
        player_light.enabled = true;
        player_flash.enabled = true;
        player_cam.enabled = true;
        player_lab.SetActive(false);
        player = false;
        invetBth.SetActive(true);
        lightBth.SetActive(true);
        backBth.SetActive(false);
        Destroy(box_zagadka);
        Destroy(scene_lab);

        // Destroyed last, after box_zagadka and scene_lab, so this trigger cannot run again.
        Destroy(gameObject);
    }

    public void goback()
    {
        if (player)
        {
            players.GetComponent<ViewController>().active_vies = true;
            players.GetComponent<ViewController>().stop_view();
            players.GetComponent<ViewController>().enabled = true;

            players.GetComponent<MoveController>().active_walk = true;
            players.GetComponent<MoveController>().stop_run();
            players.GetComponent<MoveController>().enabled = true;

            player_light.enabled = true;
            player_flash.enabled = true;
            player_cam.enabled = true;
            player_lab.SetActive(false);
            player = false;
            invetBth.SetActive(true);
            lightBth.SetActive(true);
            backBth.SetActive(false);
        }
        else
        {
            players.GetComponent<ViewController>().active_vies = false;
            players.GetComponent<ViewController>().stop_view();
            players.GetComponent<ViewController>().enabled = false;
          
            players.GetComponent<MoveController>().active_walk = false;
            players.GetComponent<MoveController>().stop_run();
            players.GetComponent<MoveController>().enabled = false;
            player_light.enabled = false;
            player_flash.enabled = false;
            player_cam.enabled = false;
            player_lab.SetActive(true);
            player = true;
            invetBth.SetActive(false);
            lightBth.SetActive(false);
            // activeBth is hidden here, but the restoring branch above does not show it again.
            activeBth.SetActive(false);
            backBth.SetActive(true);
        }
    }
}
