/*
 * On Start, derives a language code from the device's system language, then hides all six objects
 * in ga and reactivates only the Android one matching that code.
 */
using UnityEngine;

[System.Serializable]
public class mainScript : MonoBehaviour
{
    public GAObj ga;
    public string lg;

    public virtual void Start()
    {
        string systemLanguage = Application.systemLanguage.ToString();
        // Russian and the three listed neighbouring languages map to ru; any other value,
        // including Unknown, falls to en.
        if (
            systemLanguage == "Russian" ||
            systemLanguage == "Ukrainian" ||
            systemLanguage == "Belarusian" ||
            systemLanguage == "Bulgarian"
        )
        {
            lg = "ru";
        }
        else
        {
            lg = "en";
        }

        runGAForWeb();
    }

    public virtual void runGAForWeb()
    {
        ga.android_com.SetActiveRecursively(false);
        ga.android_ru.SetActiveRecursively(false);
        ga.ios_com.SetActiveRecursively(false);
        ga.ios_ru.SetActiveRecursively(false);
        ga.vk_com.SetActiveRecursively(false);
        ga.vk_ru.SetActiveRecursively(false);

        // The iOS and vk objects never get reactivated.
        switch (lg)
        {
            case "ru":
                ga.android_ru.SetActiveRecursively(true);
                break;
            default:
                ga.android_com.SetActiveRecursively(true);
                break;
        }
    }
}
