/*
 * Groups six GameObject references, one per platform and language pair.
 */
using UnityEngine;

[System.Serializable]
public class GAObj
{
    public GameObject android_com;
    public GameObject android_ru;
    public GameObject ios_com;
    public GameObject ios_ru;
    public GameObject vk_com;
    public GameObject vk_ru;
}
