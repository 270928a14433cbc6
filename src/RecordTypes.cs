/*
 * Record kinds whose names, with a language suffix, name the journal's resource prefabs.
 */
using UnityEngine;

public class RecordTypes : MonoBehaviour
{

    public enum RecordType
    {
        Door_panel_train,
		train_shatulka,
		train_labitint
    }

    public RecordType recordType;
}
