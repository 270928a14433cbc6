/*
 * Keeps the journal. AddRecord loads a localized header and description prefab for a record type,
 * stacks the header under recordsParent, grows that parent to fit, and stores both objects in a
 * Record. One record is active at a time: its header is bold, and its description is visible and
 * drives the shared scrollbar. OnEnable selects the first record whenever the journal is shown,
 * and ShowDescription switches to the record whose header GameObject is passed in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RegistryContol : MonoBehaviour
{
    public GameObject recordsParent;
    public GameObject descriptionParent;
    public GameObject descriptionScrollBar;
    /// <summary>
    /// Null until OnEnable runs with records present; DeactivateRecord dereferences it, so it must
    /// be set before that is called.
    /// </summary>
    private Record activeRecord;
    private List<Record> records = new List<Record>();
	
    /// <summary>
    /// Keeps the last suffix chosen, so a language value outside 0–4 reuses the previous one;
    /// before any match it is "ru", without the underscore.
    /// </summary>
    private string lang = "ru";

    /// <summary>
    /// Добавить запись в журнал
    /// </summary>
    /// <param name="_recordType"></param>
    public void AddRecord(RecordTypes.RecordType _recordType)
    {
				//---------------------------------------------------
		if (PlayerPrefs.GetInt("language") == 0)
		{
			lang = "_ru";
		}
		else
		if (PlayerPrefs.GetInt("language") == 1)
		{
			lang = "_en";
		}
		else
		if (PlayerPrefs.GetInt("language") == 2)
		{
			lang = "_de";
		}
		else
		if (PlayerPrefs.GetInt("language") == 3)
		{
			lang = "_pl";
		}
		else
		if (PlayerPrefs.GetInt("language") == 4)
		{
			lang = "_uk";
		}
        //заполняем запись
        Record record = new Record();
        record.RecordType = _recordType;
        // Example: Door_panel_train with language 1 gives resourceName Door_panel_train_en, loaded
        // from _en/Door_panel_train_en, with the description loaded from
        // _en/Door_panel_train_en_Description.
        string resourceName = record.RecordType.ToString()+lang;
        //подгружаем префаб из ресурсов, с названием _recordType + язык
        GameObject recordResource = Resources.Load(lang+"/"+resourceName, typeof(GameObject)) as GameObject;
        //Добавление названия рекорда в журнал
        Transform recordTransform = Instantiate(recordResource.transform);
        recordTransform.SetParent(recordsParent.transform);
        recordTransform.localPosition = Vector3.zero;
        recordTransform.localRotation = Quaternion.identity;
        recordTransform.localScale = Vector3.one;
        recordTransform.gameObject.name = resourceName;
        // records.Count is read before the new record is added, so with 30-unit headers the third
        // record (Count 2) is placed at y = -60.
        float headerPosition = records.Count * recordTransform.GetComponent<RectTransform>().sizeDelta.y;
        recordTransform.localPosition = new Vector3(0, -headerPosition, 0);
        //Добавление описания
        string resourceDescriptionName = resourceName + "_Description";
        GameObject descriptionResource = Resources.Load(lang+"/"+resourceDescriptionName, typeof(GameObject)) as GameObject;
        Transform descriptionTransform = Instantiate(descriptionResource.transform);
        descriptionTransform.SetParent(descriptionParent.transform);
        descriptionTransform.localPosition = Vector3.zero;
        descriptionTransform.localRotation = Quaternion.identity;
        descriptionTransform.localScale = Vector3.one;
        descriptionTransform.gameObject.name = resourceDescriptionName;
        record.Header = recordTransform.gameObject; //заголовок записи - этот объект
        record.Description = descriptionTransform.gameObject; //описание записи - этот объект
        //добавление того, что было добавлено в список и запоминание обьекта
        records.Add(record);
        // After the Add, the parent height covers every header using the new header's height:
        // three 30-unit headers give 90.
        float parentSizeY = records.Count * recordTransform.GetComponent<RectTransform>().sizeDelta.y;
        Vector2 parentSizeDelta = recordTransform.parent.GetComponent<RectTransform>().sizeDelta; 
        recordTransform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(parentSizeDelta.x, parentSizeY);
    }

	/// <summary>
	/// Passing the header that is already active does nothing; otherwise the current record is
	/// deactivated first, which needs an active record.
	/// </summary>
	public void ShowDescription(GameObject _activeRecord)
	{
		//Находим запись по заголовку
		Record record = GetRecordByGameObject(_activeRecord);
        //Если запись не совпадает и нужно активировать определенную запись
        if (record != activeRecord)
        {
            DeactivateRecord();
            ActivateRecord(record);
        }
	}

    private void OnEnable()
    {
        //Если в журнале есть записи, активной делается первая запись
        if (records.Count != 0)
        {
            // The previous active record is hidden unless it is already the first; records[0] is
            // then activated again either way.
            if ((activeRecord != null) && (activeRecord != records[0]))
            {
                DeactivateRecord();
            }
            ActivateRecord(records[0]);
        }
    }

    private void ActivateRecord(Record _newActiveRecord)
    {
        activeRecord = _newActiveRecord;
        activeRecord.Header.GetComponent<Text>().fontStyle = FontStyle.Bold;
        activeRecord.Description.SetActive(true);
        // The single descriptionScrollBar is handed to whichever description is active, and
        // DeactivateRecord takes it back before hiding that description.
        activeRecord.Description.GetComponent<ScrollRect>().verticalScrollbar = descriptionScrollBar.GetComponent<Scrollbar>();
        activeRecord.Description.GetComponent<ScrollRect>().verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }

    private void DeactivateRecord()
    {
        activeRecord.Header.GetComponent<Text>().fontStyle = FontStyle.Normal;
        activeRecord.Description.GetComponent<ScrollRect>().verticalScrollbar = null;
        activeRecord.Description.SetActive(false);
    }

    /// <summary>
    /// Linear search comparing Header by reference; returns null when the object is not a stored
    /// header.
    /// </summary>
    private Record GetRecordByGameObject(GameObject _recordGameObject)
    {
        for (int i = 0; i < records.Count; i++)
        {
            if (records[i].Header == _recordGameObject)
            {
                return records[i];
            }
        }
        return null;
    }
}
