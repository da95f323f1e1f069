/*
 * Hides the level-failed panel at start, and each pointer press on this object takes one from
 * Weapon's shared static bullet count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BulletControl : MonoBehaviour, IPointerDownHandler
{

    public int bulletCounter;
    public Text BuletText;
    public GameObject LevelFailed;
    void Start()
    {
        LevelFailed.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Weapon.bulletCounter--;
    }
}
