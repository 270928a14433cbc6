/*
 * Plain data holder that pairs a record type with the header and description GameObjects that
 * RegistryContol instantiates for it.
 */
using UnityEngine;

public class Record
{
    private RecordTypes.RecordType recordType;
    private GameObject header;
    private GameObject description;

    public RecordTypes.RecordType RecordType
    {
        get
        {
            return recordType;
        }

        set
        {
            recordType = value;
        }
    }

    /// <summary>
    /// Header is also the key that GetRecordByGameObject matches against, by reference.
    /// </summary>
    public GameObject Header
    {
        get
        {
            return header;
        }

        set
        {
            header = value;
        }
    }

    public GameObject Description
    {
        get
        {
            return description;
        }

        set
        {
            description = value;
        }
    }
}
