/*
 * Fills this Text with a "to be continued" line in the saved language.
 */
using UnityEngine;
using UnityEngine.UI;
public class change_ending_text : MonoBehaviour {
    
        const string to_be_continued_fr = "a suivre !";
        const string to_be_continued_en = "to be continued !";
        const string to_be_continued_chin = "待续 !";
        string language;
        Text text;

        void Start()
        {
            text = GetComponent<Text>();
            language = PlayerPrefs.GetString("language");
            // Only exact matches for "français" or "english" pick those lines; any other value
            // shows the Chinese one.
            text.text = (language == "français") ? to_be_continued_fr : ((language == "english") ? to_be_continued_en : to_be_continued_chin);
        }
    }
